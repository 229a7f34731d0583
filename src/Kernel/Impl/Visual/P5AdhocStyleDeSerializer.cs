/*
 * Rebuilds a P5AdhocStyle from XML. The named-item fields are read first, then child elements are
 * walked, and each one is passed to the object style deserializer that
 * P5AdhocObjectStyleSerializersHolder picks for it. Resolvers those deserializers queue go into
 * unresolvedReferences.
 */
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocStyleDeSerializer
    {
        public P5AdhocStyle DeSerialize(System.Xml.XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            var browser = new XmlBrowser(xml);
            var style = new P5AdhocStyle();

            new AdhocNamedItemDeSerializer().DeSerialize(style, xml);
            
            browser.MoveToChild();

            // Only the children that MoveToNextSibling reaches after MoveToChild are deserialized,
            // in document order.
            while (browser.MoveToNextSibling())
            {
            	IAdhocObjectStyleDeSerializer deser = P5AdhocObjectStyleSerializersHolder.INST.GetDeSerializer(browser.GetCurrentElement());
                style.GetObjectStyles().Add(deser.DeSerialize(browser.GetCurrentElement(), unresolvedReferences));
            }
            return style;
        }
    }
}
