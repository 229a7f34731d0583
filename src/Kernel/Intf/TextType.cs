namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Kind of text in text data; ttPlain is the default.
    /// </summary>
    public enum TextType
    {
        ttPlain,
        ttHtml
    }
}
