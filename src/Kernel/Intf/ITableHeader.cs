using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Top-level items of a table header.
    /// </summary>
    public interface ITableHeader
    {
        int GetItemCount();

        IEnumerable<ITableHeaderItem> GetItems();

        void AddItem(ITableHeaderItem item);
    }
}
