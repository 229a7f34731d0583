namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Text result data.
    /// </summary>
    public interface ITextData : IData
    {
        TextType GetTextType();

        string GetText();
    }
}
