/*
 * Builds an AdhocFusionChartVisualizer from a "FusionChartVisualizer" element; the common
 * visualizer settings and the pattern data are both read from that same element, and the pattern
 * is only queued in unresolvedReferences. The chart type is not read here.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class AdhocFusionChartVisualizerDeSerializer : IAdhocVisualizerDeSerializer
	{
		#region IAdhocVisualizerDeSerializer implementation

		public bool IsMyXml(XmlElement xml)
		{
			return xml.Name == "FusionChartVisualizer";
		}

		public AdhocVisualizer DeSerialize(P5AdhocFrame frame, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			var visualizer = new AdhocFusionChartVisualizer(frame);
			new AdhocCommonVisualizerDeSerializer().DeSerialize(visualizer, xml, unresolvedReferences);
			new FusionChartVisualizerDataDeSerializer().DeSerialize(visualizer.GetData(), xml, unresolvedReferences);
			return visualizer;
		}

		#endregion
	}
}
