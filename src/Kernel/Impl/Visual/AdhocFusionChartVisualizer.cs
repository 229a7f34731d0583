/*
 * Visualizer state for a chart frame: the chart type, which the chart frame serializers keep in
 * the frame's Type attribute, and the data that holds the pattern resource.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class AdhocFusionChartVisualizer : AdhocVisualizer
	{
		private AdhocChartType chartType;
		private FusionChartVisualizerData data = new FusionChartVisualizerData();

		public AdhocFusionChartVisualizer(P5AdhocFrame frame)
			:
			base(frame)
		{
		}

		public AdhocChartType GetChartType()
		{
			return this.chartType;
		}

		public void SetChartType(AdhocChartType chartType)
		{
			this.chartType = chartType;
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
