/*
 * Holds tabular data: an ordered list of column types, a list of rows, and optional top and left
 * headers kept as separate trees. Columns and rows are added independently, and this class never
 * checks a row's cell count against the columns; P5TableDataBuilder limits cells per row when
 * filling. Create builds one from an open IDataReader by reading its schema, then every row, then
 * the column names as a flat top header.
 */
#region

using System.Collections.Generic;
using System.Data;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Utils.Xml;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// Представляет собой данные в виде таблицы, имеющей формат Table
  /// </summary>
  public sealed class P5TableData : ITableData
  {
    private ITableHeader leftHeader;
    private ITableHeader topHeader;

    /// <summary>
    /// Index i holds the type of column i, and GetColumnsCount is this list's length.
    /// </summary>
    private readonly List<DataType> columnTypes = new List<DataType>();
    private readonly List<TableRow> rows = new List<TableRow>();

    public P5TableData()
    {
    }

    public ITableHeader GetLeftHeader()
    {
      return leftHeader;
    }

    public void SetLeftHeader(ITableHeader leftHeader)
    {
      this.leftHeader = leftHeader;
    }

    public ITableHeader GetTopHeader()
    {
      return topHeader;
    }

    public void SetTopHeader(ITableHeader topHeader)
    {
      this.topHeader = topHeader;
    }

    public void AddColumn(DataType columnType)
    {
      columnTypes.Add(columnType);
    }

    public int GetColumnsCount()
    {
      return columnTypes.Count;
    }
    
    public DataType GetColumnType(int columnIndex)
    {
      return columnTypes[columnIndex];
    }

    public int GetRowsCount()
    {
      return rows.Count;
    }

    public IRow GetRow(int rowIndex)
    {
      return rows[rowIndex];
    }

    public IEnumerable<IRow> GetRows()
    {
      return P5Enumerable.Cast<IRow>(rows);
    }

    public void AddRow(TableRow row)
    {
      rows.Add(row);
    }

    public object GetCell(int rowIndex, int columnIndex)
    {
      return GetRow(rowIndex).GetCellValue(columnIndex);
    }

    public DataFormat getFormat()
    {
      return DataFormat.Table;
    }

    public static ITableData Create(IDataReader reader)
    {
      P5TableDataBuilder result = new P5TableDataBuilder();

      int columnsCount = reader.FieldCount;
      // The types are kept in a local array so that each cell can be checked against its column
      // type while reading rows.
      DataType[] columnTypes = new DataType[columnsCount];
      for (int i = 0; i < columnsCount; i++)
      {
        columnTypes[i] = AdHocDataTypes.ToAdhoc(reader.GetFieldType(i));
        result.AddColumn(columnTypes[i]);
      }

      int columnIndex;
      while (reader.Read())
      {
        result.AddRow();
        for (columnIndex = 0; columnIndex < columnsCount; columnIndex++)
        {
          // Number cells are stored as decimal, as the table's XML form reads them back; NULL stays as read.
          object value = reader[columnIndex];
          if (columnTypes[columnIndex] == DataType.dtNumber && !reader.IsDBNull(columnIndex))
            value = System.Convert.ToDecimal(value);
          result.AddCell(value);
        }
      }

      // The header is built after all rows are read, with one top-level item per column named by
      // GetName; no left header is set.
      P5TableHeaderBuilder th = new P5TableHeaderBuilder();
      for (int i = 0; i < columnsCount; i++)
      {
        th.AddHeaderItem(reader.GetName(i));
      }

      result.SetTopHeader(th.GetProduct());

      return result.GetProduct();
    }
  }
}
