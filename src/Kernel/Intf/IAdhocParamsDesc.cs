using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Parameters of a frame or data source.
    /// </summary>
    public interface IAdhocParamsDesc
    {
        int GetParamsCount();

        IEnumerable<IAdhocParamDesc> GetParams();

        bool IsReservedParam(IAdhocParamDesc param);
    }
}
