/*
 * Three in-memory containers. TableHeaderItem forms a tree of named header cells, TableHeader
 * holds the top-level items, and TableRow holds cell values by column position. All of them keep
 * items in insertion order.
 */
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class TableHeaderItem : ITableHeaderItem
    {
        private string name;
        private List<ITableHeaderItem> children = new List<ITableHeaderItem>();

        /// <summary>
        /// The default constructor leaves the name null until SetName.
        /// </summary>
        public TableHeaderItem()
        {
        }

        public TableHeaderItem(string name)
        {
            this.name = name;
        }

        #region Implementation of ITableHeaderItem

        public string GetName()
        {
            return name;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public int GetChildrenCount()
        {
            return children.Count;
        }

        public IEnumerable<ITableHeaderItem> GetChildren()
        {
            // Returns the internal list itself, so children added later also appear to callers
            // that already hold it.
            return children;
        }

        public void AddChild(ITableHeaderItem child)
        {
            children.Add(child);
        }

        #endregion
    }

    public sealed class TableHeader : ITableHeader
    {
        private List<ITableHeaderItem> items = new List<ITableHeaderItem>();

        public TableHeader()
        {
        }

        #region Implementation of ITableHeader

        public int GetItemCount()
        {
            return items.Count;
        }

        public IEnumerable<ITableHeaderItem> GetItems()
        {
            // Returns the internal list itself, so later AddItem calls show through.
            return items;
        }

        public void AddItem(ITableHeaderItem item)
        {
            items.Add(item);
        }

        #endregion
    }

    public sealed class TableRow : IRow
    {
        /// <summary>
        /// Values are positional. AddCell appends at index Count, so the first call fills column 0.
        /// </summary>
        private List<object> cells = new List<object>();

        public TableRow()
        {
        }

        #region Implementation of IRow

        public void AddCell(object value)
        {
            cells.Add(value);
        }

        /// <summary>
        /// Only replaces an existing cell. After three AddCell calls, indexes 0 to 2 are valid, and
        /// index 3 throws ArgumentOutOfRangeException from List.
        /// </summary>
        public void SetCellValue(int index, object value)
        {
            cells[index] = value;
        }

        public object GetCellValue(int columnIndex)
        {
            // Reading past the last added cell throws ArgumentOutOfRangeException.
            return cells[columnIndex];
        }

        public int GetCellCount()
        {
            return cells.Count;
        }

        #endregion
    }
}
