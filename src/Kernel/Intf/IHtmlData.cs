using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// HTML code with its linked files.
    /// </summary>
    public interface IHtmlData
    {
        string GetHtml();

        IHtmlLinkedObject GetLinkedObject(string name);

        IEnumerable<IHtmlLinkedObject> GetLinkedObjects();
    }
}
