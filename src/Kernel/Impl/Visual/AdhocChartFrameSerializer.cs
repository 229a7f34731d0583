/*
 * Writes a chart frame as a new "Chart" element under the given parent, filled by the common frame
 * serializer and, for a fusion chart visualizer, a Type attribute; AdhocChartFrameDeSerializer
 * reads the same names back.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class AdhocChartFrameSerializer : IAdhocVisualItemSerializer
	{
		#region IAdhocVisualItemSerializer implementation			

		public bool IsMyVisualItem(P5AdhocVisualItem visualItem)
		{
			if (!(visualItem is P5AdhocFrame))
			{
				return false;
			}
			var frame = (P5AdhocFrame)visualItem;
			return frame.GetFrameType() == AdhocFrameType.aftChart;
		}

		public XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{
			// The cast relies on IsMyVisualItem having accepted the item; anything other than a
			// P5AdhocFrame throws InvalidCastException.
			var frame = (P5AdhocFrame)visualItem;
			var builder = new Dorlalix.P5.Utils.Xml.XmlBuilder(xml);
			builder.CreateChild("Chart");
			new AdhocFrameCommonSerializer(frame, "Chart", verifyReferences).SerializeAll(builder.GetCurrentElement());
			if (frame.GetVisualizer() is AdhocFusionChartVisualizer)
			{
				var visualizer = (AdhocFusionChartVisualizer)frame.GetVisualizer();
				builder.CreateAttr("Type", P5AdhocChartType.ToStr(visualizer.GetChartType()));
			}
			return builder.GetCurrentElement();
		}

		#endregion
	}
}
