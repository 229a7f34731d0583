using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Table of typed columns with optional top and left headers.
    /// </summary>
    public interface ITableData : IData
    {
        ITableHeader GetLeftHeader();

        ITableHeader GetTopHeader();

        int GetColumnsCount();

        DataType GetColumnType(int columnIndex);

        int GetRowsCount();

        IRow GetRow(int rowIndex);

        IEnumerable<IRow> GetRows();

        object GetCell(int rowIndex, int columnIndex);
    }
}
