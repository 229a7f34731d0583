namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Named, typed value of a tree node.
    /// </summary>
    public interface IAttribute
    {
        string GetName();

        DataType GetValueType();

        object GetValue();
    }
}
