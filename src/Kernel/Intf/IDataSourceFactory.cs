namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Creates data sources from their XML form.
    /// </summary>
    public interface IDataSourceFactory
    {
        IDataSources CreateDataSources(string xml);
    }
}
