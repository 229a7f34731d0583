namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Item with a unique id.
    /// </summary>
    public interface IIdentificable
    {
        string GetId();
    }
}
