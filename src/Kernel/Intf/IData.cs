namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Result data of a data source.
    /// </summary>
    public interface IData
    {
        DataFormat getFormat();
    }
}
