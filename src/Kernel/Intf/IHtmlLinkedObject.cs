namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// File linked from an HTML page: its relative name and base64 content.
    /// </summary>
    public interface IHtmlLinkedObject
    {
        string GetName();

        string GetBase64();
    }
}
