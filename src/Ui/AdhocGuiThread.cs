/*
 * Process-wide holder for the GUI-thread executor: GetInstance returns whatever Initialize last
 * stored, or null before any call.
 */
namespace Dorlalix.P5.Adhoc.Ui
{
	public abstract class AdhocGuiThread : IAdhocGuiThread
	{
		private static IAdhocGuiThread instance; 
	
		public static void Initialize(IAdhocGuiThread inst)
		{
			instance = inst;
		}

		public static IAdhocGuiThread GetInstance()
		{
			return instance;
		}

		public abstract void SyncExecute(GuiThreadWorkItem workItem);
		public abstract void AsyncExecute(GuiThreadWorkItem workItem);
	}
}
