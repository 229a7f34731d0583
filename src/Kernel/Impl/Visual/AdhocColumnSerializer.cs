/*
 * Appends one ColumnDefinition element for a column under the given element, in the form
 * AdhocColumnDeSerializer reads back.
 */
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocColumnSerializer {

        public void Serialize(P5AdhocColumnDefinition column, XmlElement xml) {
            XmlBuilder xb = new XmlBuilder(xml);
            xb.CreateChild("ColumnDefinition");
            xb.CreateAttr("MinWidth", column.GetMinWidth().ToString());
            // Width is written only for fixed columns, because a missing Width is what marks a
            // filling column when read.
            if (!column.IsFillHorizontal()) {
                xb.CreateAttr("Width", P5AdhocSize.ToStr(column.GetWidth()));
            }
            xb.CloseBranch();
        }

    }

}
