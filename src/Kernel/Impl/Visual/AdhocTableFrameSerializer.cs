/*
 * Writes frames whose type is table as a Table element, with the shared frame serializer filling
 * in all the common content and adding reference checks to the caller's list. IsMyVisualItem
 * rejects other visual items and frames of other types, so the cast in Serialize holds when
 * callers check first.
 */
using System.Collections.Generic;
using System.Xml;

using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class AdhocTableFrameSerializer : IAdhocVisualItemSerializer
    {
        public bool IsMyVisualItem(P5AdhocVisualItem visualItem)
        {
            if(!(visualItem is P5AdhocFrame))
            {
                return false;
            }
            P5AdhocFrame adhocFrame = (P5AdhocFrame) visualItem;
            return adhocFrame.GetFrameType() == AdhocFrameType.aftTable;
        }

        public XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml,
            List<IAdhocReferenceResolver> verifyReferences)
        {
            P5AdhocFrame adhocFrame = (P5AdhocFrame) visualItem;
            XmlBuilder builder = new XmlBuilder(xml);
            builder.CreateChild("Table");
            new AdhocFrameCommonSerializer(adhocFrame, "Table", verifyReferences).SerializeAll(builder.GetCurrentElement());
            return builder.GetCurrentElement();
        }
    }
}
