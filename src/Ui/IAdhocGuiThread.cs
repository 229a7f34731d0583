/*
 * Runs parameterless GuiThreadWorkItem delegates through a synchronous and an asynchronous entry
 * point.
 */
namespace Dorlalix.P5.Adhoc.Ui
{
	public interface IAdhocGuiThread
	{
		void SyncExecute(GuiThreadWorkItem workItem);
		void AsyncExecute(GuiThreadWorkItem workItem);
	}

	public delegate void GuiThreadWorkItem();
}
