/*
 * Declares setters for a source table and a page size, a Split call, and access to the resulting
 * tables by count, index or sequence.
 */
using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Splits a table into pages.
    /// </summary>
    public interface ITableDataSplitter
    {
        void SetSource(ITableData source);

        void SetRowsPerPage(int rowsPerPage);

        void Split();

        int GetResultCount();

        ITableData GetResultItem(int i);

        IEnumerable<ITableData> GetResult();
    }
}
