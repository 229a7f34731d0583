namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Formats of result data. HTML is another name of dfHtml, and Table of TableDataDset.
    /// </summary>
    public enum DataFormat
    {
        dfText,
        dfHtml,
        dfTree,
        TableDataDset,
        HTML = dfHtml,
        Table = TableDataDset
    }
}
