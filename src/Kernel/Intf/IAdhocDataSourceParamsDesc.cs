namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Parameters of a data source; optional ones may be left without a value.
    /// </summary>
    public interface IAdhocDataSourceParamsDesc : IAdhocParamsDesc
    {
        bool IsOptionalParam(IAdhocParamDesc param);
    }
}
