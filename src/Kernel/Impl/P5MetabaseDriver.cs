/*
 * Two metabase driver kinds backed by int: mdOracle is 0, mdMssql 1.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public enum P5MetabaseDriver : int
    {
        mdOracle,
        mdMssql
    }
}
