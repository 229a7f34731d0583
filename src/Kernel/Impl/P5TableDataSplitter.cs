/*
 * Splits one table into pages with a fixed number of rows, 20 unless set otherwise. Every page
 * gets the source's top header and column types, and pages reference the source's row objects
 * instead of copying them. Split may run only once, and pages collect in a list read through
 * GetResult and its neighbours. The left header is split with the rows only when its leaf count
 * equals the row count; otherwise the pages get no left header.
 */
#region

using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  public sealed class P5TableDataSplitter : ITableDataSplitter
  {
    private ITableData source;
    private readonly List<ITableData> result = new List<ITableData>();
    private int rowsPerPage;
    private bool needSplitLeftHeader;
    private TableHeaderUtil leftHeaderUtil;
    private List<ITableHeaderItem> leftHeaderLeafs;
    private bool used;

    public P5TableDataSplitter(ITableData source)
    {
      this.source = source;
      rowsPerPage = 20;
    }

    public P5TableDataSplitter() : this(null)
    {

    }

    public void SetSource(ITableData source)
    {
      this.source = source;
    }

    public void SetRowsPerPage(int rowsPerPage)
    {
      this.rowsPerPage = rowsPerPage;
    }
    
    public void Split()
    {

      if (used)
        AdhocError.Throw("Can not use splitter more than one time");

      used = true;

      SplitHorizontal();
    }

    public int GetResultCount()
    {
      return result.Count;
    }

    public ITableData GetResultItem(int i)
    {
      return result[i];
    }

    public IEnumerable<ITableData> GetResult()
    {
      return result;
    }

    /// <summary>
    /// Так что сплтить можно только горизонтально, фиксированным количеством строчек на странице
    /// </summary>
    private void SplitHorizontal()
    {
      // A table that fits on one page is returned as the same object, left header included.
      if (rowsPerPage >= source.GetRowsCount())
      {
        result.Add(source);
        return;
      }

      if (source.GetLeftHeader() != null)
      {
        leftHeaderUtil = new TableHeaderUtil(source.GetLeftHeader());
        leftHeaderLeafs = leftHeaderUtil.GetLeafs();
        needSplitLeftHeader = leftHeaderLeafs.Count == source.GetRowsCount();
      }

      // For example, 45 rows at 20 per page gives fullPages 2, covering rows 0–19 and 20–39; the
      // remainder of 5 then makes a third page of rows 40–44.
      int fullPages = source.GetRowsCount() / rowsPerPage;
      for (int i = 0; i < fullPages; i++)
      {
        ExtractHorizontalPart(i * rowsPerPage, rowsPerPage);
      }
      if (source.GetRowsCount() % rowsPerPage != 0)
      {
        ExtractHorizontalPart(fullPages * rowsPerPage, source.GetRowsCount() % rowsPerPage);
      }
    }

    private void ExtractHorizontalPart(int startFrom, int count)
    {
      P5TableData page = new P5TableData();
      page.SetTopHeader(source.GetTopHeader());
      for (int i = 0; i < source.GetColumnsCount(); i++)
        page.AddColumn(source.GetColumnType(i));
      for (int i = startFrom; i < startFrom + count; i++)
      {
        page.AddRow((TableRow)source.GetRow(i));
      }

      if (needSplitLeftHeader)
      {
        // The leaf range lines up with the page's row range because the leaves were gathered in
        // order, one per row. Extract keeps only the branches above those leaves.
        List<ITableHeaderItem> subLeafs = leftHeaderLeafs.GetRange(startFrom, count);
        page.SetLeftHeader(leftHeaderUtil.Extract(subLeafs));
      }

      result.Add(page);
    }

  }
}
