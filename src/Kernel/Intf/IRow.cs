namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Row of table cells.
    /// </summary>
    public interface IRow
    {
        object GetCellValue(int columnIndex);

        int GetCellCount();
    }
}
