/*
 * Converts between AdhocChartType values and their text names, with ToStr and Parse as exact
 * inverses over the same twenty types. Each name is spelled exactly as its enum member. Values
 * outside that set go through AdhocError.Throw with UNKNOWN_CHART_TYPE.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Вспомогательный класс для работы с типами диаграмм
	/// </summary>
	public static class P5AdhocChartType
	{

		/// <summary>
		/// Получить строковый идентификатор типа диаграммы в адхоке
		/// </summary>
		public static string ToStr(AdhocChartType chartType)
		{
			// For example, AdhocChartType.MSCombyDY2D gives "MSCombyDY2D", and Parse turns that
			// string back into the same value. A new chart type must be added to both switches to
			// round-trip.
			switch (chartType)
			{
				case AdhocChartType.Bubble: return "Bubble";
				case AdhocChartType.Column3D: return "Column3D";
				case AdhocChartType.Doughnut2D: return "Doughnut2D";
				case AdhocChartType.Doughnut3D: return "Doughnut3D";
				case AdhocChartType.Line: return "Line";
				case AdhocChartType.MSArea: return "MSArea";
				case AdhocChartType.MSBar2D: return "MSBar2D";
				case AdhocChartType.MSBar3D: return "MSBar3D";
				case AdhocChartType.MSColumn2D: return "MSColumn2D";
				case AdhocChartType.MSColumn3D: return "MSColumn3D";
				case AdhocChartType.MSColumn3DLineDY: return "MSColumn3DLineDY";
				case AdhocChartType.MSColumnLine3D: return "MSColumnLine3D";
				case AdhocChartType.MSCombyDY2D: return "MSCombyDY2D";
				case AdhocChartType.MSLine: return "MSLine";
				case AdhocChartType.MSStackedColumn2D: return "MSStackedColumn2D";
				case AdhocChartType.MSStackedColumn2DLineDY: return "MSStackedColumn2DLineDY";
				case AdhocChartType.Pie3D: return "Pie3D";
				case AdhocChartType.StackedBar2D: return "StackedBar2D";
				case AdhocChartType.StackedColumn2D: return "StackedColumn2D";
				case AdhocChartType.StackedColumn3D: return "StackedColumn3D";
				// The null return after the throw call gives the compiler a value on this path.
				default: AdhocError.Throw(AdhocErrorMessages.UNKNOWN_CHART_TYPE, chartType); return null;
			}
		}

		/// <summary>
		/// Определить тип на основе строкового идентификатора типа диаграммы в адхоке
		/// </summary>
		public static AdhocChartType Parse(string str)
		{
			// Matching is exact and case-sensitive: "Pie3D" parses, while "pie3d" or " Pie3D" with
			// a leading space falls to the default.
			switch (str)
			{
				case "Bubble": return AdhocChartType.Bubble;
				case "Column3D": return AdhocChartType.Column3D;
				case "Doughnut2D": return AdhocChartType.Doughnut2D;
				case "Doughnut3D": return AdhocChartType.Doughnut3D;
				case "Line": return AdhocChartType.Line;
				case "MSArea": return AdhocChartType.MSArea;
				case "MSBar2D": return AdhocChartType.MSBar2D;
				case "MSBar3D": return AdhocChartType.MSBar3D;
				case "MSColumn2D": return AdhocChartType.MSColumn2D;
				case "MSColumn3D": return AdhocChartType.MSColumn3D;
				case "MSColumn3DLineDY": return AdhocChartType.MSColumn3DLineDY;
				case "MSColumnLine3D": return AdhocChartType.MSColumnLine3D;
				case "MSCombyDY2D": return AdhocChartType.MSCombyDY2D;
				case "MSLine": return AdhocChartType.MSLine;
				case "MSStackedColumn2D": return AdhocChartType.MSStackedColumn2D;
				case "MSStackedColumn2DLineDY": return AdhocChartType.MSStackedColumn2DLineDY;
				case "Pie3D": return AdhocChartType.Pie3D;
				case "StackedBar2D": return AdhocChartType.StackedBar2D;
				case "StackedColumn2D": return AdhocChartType.StackedColumn2D;
				case "StackedColumn3D": return AdhocChartType.StackedColumn3D;
				// Bubble after the throw call only supplies a value for this path, since every
				// path of the switch must return an AdhocChartType.
				default: AdhocError.Throw(AdhocErrorMessages.UNKNOWN_CHART_TYPE, str); return AdhocChartType.Bubble;
			}
		}

	}

}
