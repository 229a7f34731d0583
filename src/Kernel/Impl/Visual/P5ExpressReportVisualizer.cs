/*
 * Visualizer for express report frames. It stores only the display mode, which stays
 * default(ExpressReportMode) until SetMode is called.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5ExpressReportVisualizer : AdhocVisualizer
    {
        private ExpressReportMode mode;

        public P5ExpressReportVisualizer(P5AdhocFrame frame) : base(frame)
        {
        }

        public ExpressReportMode GetMode()
        {
            return mode;
        }

        public void SetMode(ExpressReportMode mode)
        {
            this.mode = mode;
        }
    }
}
