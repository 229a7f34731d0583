/*
 * Tab-control visualizer view, told when its selected index changes.
 */
namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	public interface IAdhocSimpleTabControlVisualizerView : IAdhocVisualizerView
	{
        void SelectedIndexOnChange();
	}
}
