/*
 * Writes a P5AdhocTabControl as a "TabControl" child element under the given XML, fills it through
 * AdhocSelectorSerializer with the "TabControl" prefix, and returns that new element. The cast in
 * Serialize relies on IsMyVisualItem having matched first.
 */
using System.Collections.Generic;

using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocTabControlSerializer : IAdhocVisualItemSerializer
    {

        public bool IsMyVisualItem(P5AdhocVisualItem visualItem)
        {
            return visualItem is P5AdhocTabControl;
        }

        public XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            P5AdhocTabControl selector = (P5AdhocTabControl)visualItem;
            XmlBuilder builder = new XmlBuilder(xml);

            builder.CreateChild("TabControl");
            new AdhocSelectorSerializer(selector, "TabControl", verifyReferences).Serialize(builder.GetCurrentElement());
            return builder.GetCurrentElement();
        }
    }
}
