/*
 * Fills a P5TableData row by row. Columns are declared first; then each AddRow starts a new row,
 * and AddCell appends values left to right, with nextCellIndex tracking the column the next cell
 * falls into. AddCellParseValue parses text by that column's type, so columns must exist before
 * any cells are added.
 */
#region

using System;
using System.Data.Common;
using Dorlalix.P5.Adhoc.Kernel.Intf;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// Билдер таблиц данных
  /// </summary>
  public sealed class P5TableDataBuilder
  {
    private P5TableData product;
    private TableRow currentRow;
    private int nextCellIndex;

    public P5TableDataBuilder(P5TableData product)
    {
      this.product = product;
    }

    public P5TableDataBuilder() : this(new P5TableData())
    {

    }

    public P5TableData GetProduct()
    {
      return product;
    }

    public void SetLeftHeader(ITableHeader header)
    {
      product.SetLeftHeader(header);
    }

    public void SetTopHeader(ITableHeader header)
    {
      product.SetTopHeader(header);
    }

    public void AddColumn(DataType columnType)
    {
      product.AddColumn(columnType);
    }

    public void AddColumn(Object myType)
    {
      if (myType == null)
        AdhocError.Throw("myType can not be null");
      AddColumn(AdHocDataTypes.ToAdhoc(myType.GetType()));
    }

    public void AddRow()
    {
      currentRow = new TableRow();
      product.AddRow(currentRow);
      nextCellIndex = 0;
    }

    public void AddCellParseValue(string value)
    {
      AddCell(AdHocDataTypes.ParseAdhocValue(product.GetColumnType(nextCellIndex), value));
    }

    public void AddCell(object value)
    {
      // A row may stop short of the column count, but a cell past the last column throws. For
      // example, with 3 columns, the fourth AddCell in one row raises an error.
      if (nextCellIndex >= product.GetColumnsCount())
        AdhocError.Throw("Too many cells in row!");

      currentRow.AddCell(value);
      nextCellIndex++;
    }
  }
}
