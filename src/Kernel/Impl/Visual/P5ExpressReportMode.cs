/*
 * Converts between ExpressReportMode and the names stored in the Type attribute, and back. The two
 * switches must stay in step: ermChart gives "Chart", and "Chart" parses back to ermChart.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5ExpressReportMode
    {
        public static string ToString(ExpressReportMode mode)
        {
            switch (mode)
            {
                case ExpressReportMode.ermTable: return "Table";
                case ExpressReportMode.ermChart: return "Chart";
                case ExpressReportMode.ermMap: return "Map";
                default:
                    // A mode outside the three cases is reported. The null after the call is
                    // returned only if AdhocError.Throw returns.
                    AdhocError.Throw("Unknown express report mode"); return null;
            }
        }

        public static ExpressReportMode Parse(string s)
        {
            // Matching is exact and case-sensitive, so "table" or " Table" is reported as unknown.
            switch (s)
            {
                case "Table": return ExpressReportMode.ermTable;
                case "Chart": return  ExpressReportMode.ermChart;
                case "Map": return ExpressReportMode.ermMap;
                default:
                    AdhocError.Throw("Unknown express report mode", s); return ExpressReportMode.ermTable;
            }
        }
    }
}
