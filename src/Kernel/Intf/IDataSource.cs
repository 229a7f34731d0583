namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Source of result data in one of its supported formats.
    /// </summary>
    public interface IDataSource
    {
        IAdhocDataSourceParamsDesc GetParamsDesc();

        DataFormat[] GetSupportedFormats();

        IData GetData(DataFormat desiredFormat, DataSourceParam[] parameters);
    }
}
