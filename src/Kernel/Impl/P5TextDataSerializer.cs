/*
 * Converts ITextData to and from a "TextData" XML element that has a Type attribute and CDATA
 * text. Serialize appends that element under the element it is given. DeSerialize expects the
 * "TextData" element itself, which IsMyXml identifies by name.
 */
using System;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5TextDataSerializer : IP5DataXmlSerializer
    {
        #region Public Methods

        public bool IsMyData(IData data)
        {
            return data is ITextData;
        }
        
        public void Serialize(IData data, XmlElement xml)
        {
            ITextData myData = (ITextData)data;
            XmlBuilder builder = new XmlBuilder(xml);

            builder.CreateChild("TextData");
            // P5TextType.ToString maps only ttHtml and ttPlain and passes any other value to
            // AdhocError.Throw.
            builder.CreateAttr("Type", P5TextType.ToString(myData.GetTextType()));
            builder.SetTextCData(myData.GetText());
            builder.CloseBranch();
        }

        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "TextData";
        }

        public IData DeSerialize(XmlElement xml)
        {
            P5TextData data = new P5TextData();
            XmlBrowser browser = new XmlBrowser(xml);

            // Parsing is case-sensitive, so only "html" and "plain" are accepted.
            data.SetTextType(P5TextType.Parse(browser.GetAttrValue("Type")));
            data.SetText(browser.GetNodeText());

            return data;
        }

        #endregion
    }
}
