/*
 * Pattern resource shared by chart visualizers and chart styles; null means no Pattern attribute
 * is written.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class FusionChartVisualizerData
	{
		private AdhocResource pattern;

		public AdhocResource GetPattern()
		{
			return this.pattern;
		}

		public void SetPattern(AdhocResource pattern)
		{
			this.pattern = pattern;
		}
	}
}
