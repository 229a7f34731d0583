namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Row of table cells.
    /// </summary>
    public interface IRow
    {
        void AddCell(object value);

        void SetCellValue(int index, object value);

        object GetCellValue(int columnIndex);

        int GetCellCount();
    }
}
