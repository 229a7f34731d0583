/*
 * Appends one RowDefintion element for a row under the given element.
 */
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocRowSerializer {

        public void Serialize(P5AdhocRowDefinition row, XmlElement xml) {
            XmlBuilder xb = new XmlBuilder(xml);
            xb.CreateChild("RowDefintion");
            xb.CreateAttr("MinHeight", row.GetMinHeight().ToString());
            // Height is left out for filling rows, because its absence is what the row
            // deserializer reads as fill.
            if (!row.IsFillVertical()) {
                xb.CreateAttr("Height", P5AdhocSize.ToStr(row.GetHeight()));
            }
            xb.CloseBranch();
        }

    }

}
