namespace Dorlalix.P5.Adhoc.Ui
{
	public interface IAdhocGuiThread
	{
		/// <summary>
		/// SyncExecute runs the work item on the GUI thread and waits for it to finish;
		/// AsyncExecute queues it and returns.
		/// </summary>
		void SyncExecute(GuiThreadWorkItem wotkItem);
		void AsyncExecute(GuiThreadWorkItem wotkItem);
	}

	public delegate void GuiThreadWorkItem();
}
