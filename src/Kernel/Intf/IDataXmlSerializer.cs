using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Writes result data to XML and reads it back.
    /// </summary>
    public interface IDataXmlSerializer
    {
        void Serialize(IData data, XmlElement xml);

        IData DeSerialize(XmlElement xml);
    }
}
