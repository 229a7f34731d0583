/*
 * Converts HTML data to and from an HtmlData XML element that holds the HTML source and its linked
 * objects. IsMyData and IsMyXml let a caller pick this serializer by data type or by element name
 * before calling Serialize or DeSerialize. Text is written as CDATA, and each linked object keeps
 * its name as an attribute and its Base64 content as the element text.
 */
using System.Xml;

using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5HtmlDataSerializer : IP5DataXmlSerializer
    {
        public bool IsMyData(IData data)
        {
            return data is IHtmlData;
        }

        public void Serialize(IData data, XmlElement xml)
        {
            // The cast relies on IsMyData having been checked first; other data types throw
            // InvalidCastException here.
            IHtmlData htmlData = (IHtmlData) data;
            XmlBuilder builder = new XmlBuilder(xml);
            builder.CreateChild("HtmlData");
            builder.CreateChild("HtmlSource");
            builder.SetTextCData(htmlData.GetHtml());
            builder.CloseBranch();
            builder.CreateChild("LinkedObjects");
            foreach(IHtmlLinkedObject linkedObject in htmlData.GetLinkedObjects())
            {
                builder.CreateChild("LinkedObject");
                builder.CreateAttr("Name", linkedObject.GetName());
                builder.SetTextCData(linkedObject.GetBase64());
                builder.CloseBranch();
            }
            builder.CloseBranch();
            builder.CloseBranch();
        }

        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "HtmlData";
        }

        public IData DeSerialize(XmlElement xml)
        {
            P5HtmlData htmlData = new P5HtmlData();
            XmlBrowser browser = new XmlBrowser(xml);

            browser.Push();
            browser.MoveToChild("HtmlSource");
            htmlData.SetHtml(browser.GetNodeText());
            browser.Pop();

            // LinkedObjects is optional on read, so HTML without linked objects still loads;
            // Serialize always writes the element, even when it is empty.
            if(browser.ContainsChild("LinkedObjects"))
            {
                browser.Push();
                browser.MoveToChild("LinkedObjects");
                browser.MoveToChild();
                while(browser.MoveToNextSibling())
                {
                    browser.Push();
                    P5HtmlLinkedObject linkedObject = new P5HtmlLinkedObject();
                    linkedObject.SetName(browser.GetAttrValue("Name"));
                    linkedObject.SetBase64(browser.GetNodeText());
                    htmlData.AddLinkedObject(linkedObject);
                    browser.Pop();
                }
                browser.Pop();
            }
            return htmlData;
        }
    }
}
