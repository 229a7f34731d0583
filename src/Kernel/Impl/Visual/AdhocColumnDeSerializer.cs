/*
 * Reads one column definition element into a P5AdhocColumnDefinition, the inverse of
 * AdhocColumnSerializer.
 */
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocColumnDeSerializer {

        public P5AdhocColumnDefinition DeSerialize(XmlElement xml) {

            P5AdhocColumnDefinition column = new P5AdhocColumnDefinition();

            XmlBrowser xmlBrowser = new XmlBrowser(xml);

            // Without MinWidth, the new definition keeps its default minimum of 0.
            if (xmlBrowser.IsAttrExists("MinWidth")) {
                column.SetMinWidth(xmlBrowser.GetAttrValueAsInt("MinWidth"));
            }

            // A Width attribute means a fixed width, and its absence means the column fills. For
            // example, MinWidth="40" with no Width gives a minimum of 40 and fill set to true.
            if (xmlBrowser.IsAttrExists("Width")) {
                column.SetFillHorizontal(false);
                column.SetWidth(P5AdhocSize.Parse(xmlBrowser.GetAttrValue("Width")));
            } else {
                column.SetFillHorizontal(true);
            }

            return column;
        }

    }

}
