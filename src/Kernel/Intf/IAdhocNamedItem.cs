namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Item with a name and a description.
    /// </summary>
    public interface IAdhocNamedItem
    {
        string GetName();

        string GetDescription();
    }
}
