/*
 * Defines the map frame, which reserves a decimal CurrentRegionId parameter, and its XML round
 * trip under a Map element. The common frame serializer writes the shared frame content first. A
 * CurrentRegionId attribute is then added only when the frame's visualizer is a
 * FlashMapVisualizer. Reading mirrors this, restoring the id onto that visualizer after the common
 * deserializer has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class AdhocMapFrame : P5AdhocFrame
    {
        public AdhocMapFrame(P5AdhocContainer owner)
            : base(owner, AdhocFrameType.aftMap)
        {
            GetParameters().AddReservedParam(new AdhocParam("CurrentRegionId", DataType.dtDecimal));
        }
    }

    public sealed class AdhocMapFrameSerializer : IAdhocVisualItemSerializer
    {
        public Boolean IsMyVisualItem(P5AdhocVisualItem visualItem)
        {
            return visualItem is AdhocMapFrame;
        }

        public XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            AdhocMapFrame mapFrame = (AdhocMapFrame)visualItem;
            XmlBuilder x = new XmlBuilder(xml);
            x.CreateChild("Map");
            new AdhocFrameCommonSerializer(mapFrame,"Map",verifyReferences).SerializeAll(x.GetCurrentElement());
            if (mapFrame.GetVisualizer() is FlashMapVisualizer)
            {
                FlashMapVisualizer visualizer = (FlashMapVisualizer)mapFrame.GetVisualizer();
                // The id is written with int.ToString, so region 42 becomes "42", and it is read
                // back with GetAttrValueAsInt.
                x.CreateAttr("CurrentRegionId", visualizer.GetCurrentRegionId().ToString());
            }
            return x.GetCurrentElement();
        }
    }

	public sealed class AdhocMapFrameDeSerializer : IAdhocVisualItemDeSerializer
	{
		public Boolean IsMyXml(XmlElement xml)
		{
			return xml.Name == "Map";
		}

		public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
            AdhocMapFrame frame = new AdhocMapFrame(owner);
			frame.SetFrameType(AdhocFrameType.aftMap);
			new AdhocFrameCommonDeSerializer(frame, "Map", unresolvedReferences).DeSerialize(xml);
			XmlBrowser xb = new XmlBrowser(xml);
			// Checked after the common deserializer has run, so GetVisualizer reflects what was
			// read. A CurrentRegionId attribute is ignored unless that visualizer is a
			// FlashMapVisualizer.
			if (frame.GetVisualizer() is FlashMapVisualizer && xb.IsAttrExists("CurrentRegionId"))
			{
                FlashMapVisualizer visualizer = (FlashMapVisualizer)frame.GetVisualizer();
				visualizer.SetCurrentRegionId(xb.GetAttrValueAsInt("CurrentRegionId"));
			}
			return frame;
		}

	}
}
