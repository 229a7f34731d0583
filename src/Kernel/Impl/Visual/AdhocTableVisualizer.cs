/*
 * A table visualizer that adds nothing to the base visualizer for its frame.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class AdhocTableVisualizer : AdhocVisualizer
    {
        public AdhocTableVisualizer(P5AdhocFrame frame) : base(frame)
        {
        }
    }
}
