/*
 * Frame view contract with one visualizer view, told when the visualizer or the data changes.
 */
namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	public interface IAdhocFrameView : IAdhocVisualItemView
	{
		IAdhocVisualizerView GetVisualizer();
		void VisualizerOnChange();
		void VisualDataOnChange();
	}
}
