namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Description of a parameter: name, type and default value.
    /// </summary>
    public interface IAdhocParamDesc
    {
        string GetName();

        string GetDescription();

        DataType GetDataType();

        object GetDefaultValue();
    }
}
