/*
 * Visualizer view contract: returns its model and frame, states its desired DataFormat, and
 * refreshes from IData.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	public interface IAdhocVisualizerView
	{
		AdhocVisualizer GetModel();

		IAdhocFrameView GetFrame();

		void RefreshData(IData data);

		DataFormat GetDesiredFormat();
	}
}
