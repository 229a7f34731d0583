/*
 * Writes a fusion chart visualizer as a new "FusionChartVisualizer" element holding the common
 * visualizer output and the Pattern attribute, the layout AdhocFusionChartVisualizerDeSerializer
 * reads back. The chart type is left to the chart frame serializer.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class AdhocFusionChartVisualizerSerializer : IAdhocVisualizerSerializer
	{
		#region IAdhocVisualizerSerializer implementation

		public bool IsMyVisualizer(AdhocVisualizer visualizer)
		{
			return visualizer is AdhocFusionChartVisualizer;
		}

		public XmlElement Serialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{
			// The cast assumes IsMyVisualizer returned true for this visualizer.
			var fusionVisualizer = (AdhocFusionChartVisualizer)visualizer;
			var builder = new XmlBuilder(xml);
			builder.CreateChild("FusionChartVisualizer");
			new AdhocCommonVisualizerSerializer().Serialize(fusionVisualizer, builder.GetCurrentElement(), verifyReferences);
			new FusionChartVisualizerDataSerializer().Serialize(fusionVisualizer.GetData(), builder.GetCurrentElement(), verifyReferences);
			return builder.GetCurrentElement();
		}

		#endregion
	}
}
