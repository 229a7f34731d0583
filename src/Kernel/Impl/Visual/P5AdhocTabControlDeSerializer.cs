/*
 * Recognises "TabControl" elements and rebuilds a P5AdhocTabControl from them. It runs
 * AdhocSelectorDeSerializer with the "TabControl" prefix, which must match the prefix the
 * serializer writes with, and passes the shared unresolvedReferences list along.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocTabControlDeSerializer : IAdhocVisualItemDeSerializer
    {
        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "TabControl";
        }

        public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            P5AdhocTabControl selector = new P5AdhocTabControl(owner);
            new AdhocSelectorDeSerializer(selector, "TabControl", unresolvedReferences).DeSerialize(xml);

            return selector;
        }
    }
}
