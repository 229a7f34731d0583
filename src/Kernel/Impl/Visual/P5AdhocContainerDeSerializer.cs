/*
 * Restores a container from XML by running the generic visual-item deserializer with the same
 * container, prefix and shared resolver list, and then clearing the container's style.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocContainerDeSerializer
    {
        private P5AdhocContainer adhocContainer;
        private string xmlPrefix;
        private List<IAdhocReferenceResolver> unresolvedReferences;

        public P5AdhocContainerDeSerializer(P5AdhocContainer adhocContainer, string xmlPrefix, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            this.adhocContainer = adhocContainer;
            this.xmlPrefix = xmlPrefix;
            this.unresolvedReferences = unresolvedReferences;
        }

        public void DeSerialize(XmlElement xml)
        {
            P5AdhocVisualItemDeSerializer visualItemDeSerializer = new P5AdhocVisualItemDeSerializer(adhocContainer, xmlPrefix, unresolvedReferences);
            visualItemDeSerializer.DeSerialize(xml);

            // Runs after the item-level read, so the container ends with no style whatever that
            // read or earlier state left.
            adhocContainer.SetStyle(null);
        }
    }
}
