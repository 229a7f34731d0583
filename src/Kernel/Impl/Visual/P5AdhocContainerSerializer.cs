/*
 * Writes a container to XML through a P5AdhocVisualItemSerializer built once in the constructor
 * with the same container, prefix and verifyReferences list. Serialize only adds that serializer's
 * attributes to the given element.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocContainerSerializer
    {
        private P5AdhocContainer adhocContainer;
        private string xmlPrefix;
        private List<IAdhocReferenceResolver> verifyReferences;
        
        private P5AdhocVisualItemSerializer visualItemSerializer;

        public P5AdhocContainerSerializer(P5AdhocContainer adhocContainer, string xmlPrefix, List<IAdhocReferenceResolver> verifyReferences)
        {
            this.adhocContainer = adhocContainer;
            this.xmlPrefix = xmlPrefix;
            this.verifyReferences = verifyReferences;
            // Built here so every Serialize call reuses one item serializer bound to this
            // container.
            this.visualItemSerializer = new P5AdhocVisualItemSerializer(adhocContainer, xmlPrefix, verifyReferences);
        }

        public void Serialize(XmlElement xml)
        {
            visualItemSerializer.SerializeAttrs(xml);
        }
    }
}
