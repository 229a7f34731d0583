/*
 * Object style for fusion chart visualizers of one chart type, carrying its own pattern data; the
 * style serializer combines the style target and chartTypeAppliedTo into the AppliedTo attribute.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class FusionChartVisualizerStyle : P5AdhocObjectStyle
	{
		private AdhocChartType chartTypeAppliedTo;
		private FusionChartVisualizerData data = new FusionChartVisualizerData();		

		public FusionChartVisualizerStyle()
			:
			base(StyleAppliedTo.satFusionChartVisualizer)
		{
		}

		public AdhocChartType GetChartTypeAppliedTo()
		{
			return this.chartTypeAppliedTo;
		}

		public void SetChartTypeAppliedTo(AdhocChartType chartTypeAppliedTo)
		{
			this.chartTypeAppliedTo = chartTypeAppliedTo;
		}

		public FusionChartVisualizerData GetData()
		{
			return this.data;
		}

		public void SetData(FusionChartVisualizerData data)
		{
			this.data = data;
		}
	}
}
