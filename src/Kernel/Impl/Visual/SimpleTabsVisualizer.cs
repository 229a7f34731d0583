/*
 * Visualizer for tab frames that keeps no state of its own beyond the common visualizer base.
 */
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class SimpleTabsVisualizer : AdhocVisualizer
    {
        public SimpleTabsVisualizer(P5AdhocFrame frame)
            : base(frame)
        {
        }
    }
}
