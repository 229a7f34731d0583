/*
 * Rebuilds a chart frame from a "Chart" element: common frame settings first, then the frame type,
 * then the optional Type attribute, which is applied only when the frame's visualizer is an
 * AdhocFusionChartVisualizer and is otherwise ignored.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class AdhocChartFrameDeSerializer : IAdhocVisualItemDeSerializer
	{
		#region IAdhocVisualItemDeSerializer implementation			
		
		public bool IsMyXml(XmlElement xml)
		{
			return xml.Name == "Chart";
		}

		public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			var frame = new P5AdhocFrame(owner);
			new AdhocFrameCommonDeSerializer(frame, "Chart", unresolvedReferences).DeSerialize(xml);
			frame.SetFrameType(AdhocFrameType.aftChart);
			var browser = new Dorlalix.P5.Utils.Xml.XmlBrowser(xml);
			// Checked after the common step, so it sees the visualizer that step left on the
			// frame.
			if (browser.IsAttrExists("Type") && (frame.GetVisualizer() is AdhocFusionChartVisualizer))
			{
				var visualizer = (AdhocFusionChartVisualizer)frame.GetVisualizer();
				visualizer.SetChartType(P5AdhocChartType.Parse(browser.GetAttrValue("Type")));
			}
			return frame;
		}

		#endregion
	}
}
