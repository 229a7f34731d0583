using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Node of a table header tree.
    /// </summary>
    public interface ITableHeaderItem
    {
        string GetName();

        void SetName(string name);

        int GetChildrenCount();

        IEnumerable<ITableHeaderItem> GetChildren();

        void AddChild(ITableHeaderItem child);
    }
}
