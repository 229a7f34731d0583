/*
 * Declares the closed sets of the visual model. No member has an explicit value, so each member's
 * integer is its position from 0, and reordering the members changes those integers.
 * AdhocChartType's twenty names equal P5DSXML's chart strings in order, so ToString and Enum.Parse
 * convert between them.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public enum StackPanelOrientation
	{
		spoVertical,
		spoHorizontal
	}

	public enum ExpressReportMode
	{
		ermTable,
		ermChart,
		ermMap
	}

	public enum AdhocFrameType
	{
		aftText,
		aftChart,
		aftMap,
		aftTabControl,
		aftComboBox,
		aftTable,
		aftExpressReport,
		aftProceduralReport
	}

	public enum AdhocSizeType
	{
		astAbsolute,
		astProportional,
		astPercent
	}

	public enum StyleAppliedTo
	{
		satGrid,
		satFrame,
		satFlashMapVisualizer,
		satHtmlTextVisualizer,
		satFusionChartVisualizer
	}

	public enum AdhocChartType
	{
		Bubble,
		Column3D,
		Doughnut2D,
		Doughnut3D,
		Line,
		MSArea,
		MSBar2D,
		MSBar3D,
		MSColumn2D,
		MSColumn3D,
		MSColumn3DLineDY,
		MSColumnLine3D,
		MSCombyDY2D,
		MSLine,
		MSStackedColumn2D,
		MSStackedColumn2DLineDY,
		Pie3D,
		StackedBar2D,
		StackedColumn2D,
		StackedColumn3D
	}
}
