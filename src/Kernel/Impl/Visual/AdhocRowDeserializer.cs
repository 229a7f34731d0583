/*
 * Reads one row definition element into a P5AdhocRowDefinition, the counterpart of
 * AdhocRowSerializer.
 */
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocRowDeSerializer {

        public P5AdhocRowDefinition DeSerialize(XmlElement xml) {
            P5AdhocRowDefinition row = new P5AdhocRowDefinition();

            XmlBrowser xmlBrowser = new XmlBrowser(xml);
            // Without MinHeight, the new definition keeps its minimum of 0.
            if (xmlBrowser.IsAttrExists("MinHeight")) {
                row.SetMinHeight(xmlBrowser.GetAttrValueAsInt("MinHeight"));
            }

            // A Height attribute marks a fixed height, and without it the row fills vertically.
            // For example, MinHeight="20" alone gives a minimum of 20 and fill set to true.
            if (xmlBrowser.IsAttrExists("Height")) {
                row.SetFillVertical(false);
                row.SetHeight(P5AdhocSize.Parse(xmlBrowser.GetAttrValue("Height")));
            } else {
                row.SetFillVertical(true);
            }

            return row;
        }

    }

}
