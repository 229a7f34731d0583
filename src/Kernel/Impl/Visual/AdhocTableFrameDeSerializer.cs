/*
 * Turns a Table element into a P5AdhocFrame owned by the given container. The shared frame
 * deserializer reads the common content under the Table tag, and then the frame type is set to
 * table so that the table serializer accepts the frame again.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class AdhocTableFrameDeSerializer : IAdhocVisualItemDeSerializer
    {
        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "Table";
        }

        public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            P5AdhocFrame adhocFrame = new P5AdhocFrame(owner);
            new AdhocFrameCommonDeSerializer(adhocFrame, "Table", unresolvedReferences).DeSerialize(xml);
            adhocFrame.SetFrameType(AdhocFrameType.aftTable);
            return adhocFrame;
        }
    }
}
