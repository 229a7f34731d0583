/*
 * Concrete style classes that pair each StyleAppliedTo kind with its visual data type.
 * P5AdhocObjectStyleDeSerializer creates them through their parameterless constructors, and each
 * constructor fixes the kind passed to the base.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class P5AdhocGridStyle : P5AdhocObjectStyleExt<AdhocGridVisualData>
	{
		public P5AdhocGridStyle()
			: base(StyleAppliedTo.satGrid)
		{
		}
	}

	public sealed class P5AdhocFrameStyle : P5AdhocObjectStyleExt<AdhocFrameVisualData>
	{
		public P5AdhocFrameStyle()
			: base(StyleAppliedTo.satFrame)
		{
		}
	}

	public sealed class P5AdhocHtmlTextVisualizerStyle : P5AdhocObjectStyleExt<AdhocHtmlTextVisualizerData>
	{
		public P5AdhocHtmlTextVisualizerStyle()
			: base(StyleAppliedTo.satHtmlTextVisualizer)
		{
		}
	}

    public sealed class FlashMapVisualizerStyle : P5AdhocObjectStyleExt<FlashMapVisualizerData>
    {
        public FlashMapVisualizerStyle() : base(StyleAppliedTo.satFlashMapVisualizer) { }
    }

}
