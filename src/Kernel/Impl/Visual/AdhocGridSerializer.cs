/*
 * Writes a P5AdhocGrid as a Grid element appended to the given element and returns that new
 * element. It emits container and visual data attributes, the spacings, the margin when it is
 * non-empty, and wrapped column and row definition lists. It then writes one child per occupied
 * cell, each serialized through AdhocVisualItemSerializersHolder and tagged with its cell
 * position. This layout mirrors what AdhocGridDeSerializer reads.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocGridSerializer : IAdhocVisualItemSerializer{

        public bool IsMyVisualItem(P5AdhocVisualItem visualItem) {
            return visualItem is P5AdhocGrid;
        }

        public XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences) {
            P5AdhocGrid grid = (P5AdhocGrid)visualItem;

            XmlBuilder xb = new XmlBuilder(xml);
            xb.CreateChild("Grid");

            new P5AdhocContainerSerializer(grid, "Grid", verifyReferences).Serialize(xb.GetCurrentElement());
            new AdhocGridVisualDataSerializer().Serialize(grid.GetVisualData(), xb.GetCurrentElement(), verifyReferences);

            // Spacings are always written, even when they are 0, although the deserializer treats
            // them as optional.
            xb.CreateAttr("VerticalSpacing", grid.GetVerticalSpacing().ToString());
            xb.CreateAttr("HorizontalSpacing", grid.GetHorizontalSpacing().ToString());

            if (grid.GetInnerMargin().IsNotEmpty()) {
                xb.CreateAttr("InnerMargin", grid.GetInnerMargin().ToString());
            }

            // Each definition list sits two levels deep, Grid.ColumnDefinitions and then
            // ColumnDefinitions. The paired CloseBranch calls return to the Grid element before
            // the next list starts.
            xb.CreateChild("Grid.ColumnDefinitions");
            xb.CreateChild("ColumnDefinitions");
            foreach (P5AdhocColumnDefinition column in grid.GetColumns()) {
                new AdhocColumnSerializer().Serialize(column, xb.GetCurrentElement());
            }
            xb.CloseBranch();
            xb.CloseBranch();

            xb.CreateChild("Grid.RowDefintions");
            xb.CreateChild("RowDefintions");
            foreach (P5AdhocRowDefinition row in grid.GetRows()) {
                new AdhocRowSerializer().Serialize(row, xb.GetCurrentElement());
            }
            xb.CloseBranch();
            xb.CloseBranch();

            // Cells are walked row by row, and empty cells produce no element. For example, an
            // item at row 1, column 2 is written with Grid.Column="2" and Grid.Row="1".
            for (int r = 0; r < grid.GetHeight(); r++) {
                for (int c = 0; c < grid.GetWidth(); c++) {
                    if (grid.GetItem(r, c) != null) {
                        P5AdhocVisualItem item = grid.GetItem(r, c);
                        IAdhocVisualItemSerializer serializer = AdhocVisualItemSerializersHolder.INST.GetSerializer(item);
                        XmlElement itemEle = serializer.Serialize(item, xb.GetCurrentElement(), verifyReferences);
                        // The position attributes are added after the item's serializer returns,
                        // on the element that serializer created, so item serializers need no
                        // knowledge of the grid.
                        XmlBuilder itemXB = new XmlBuilder(itemEle);
                        itemXB.CreateAttr("Grid.Column", c.ToString());
                        itemXB.CreateAttr("Grid.Row", r.ToString());
                    }
                }
            }

            // This is still the Grid element, because every branch opened after it has been
            // closed.
            return xb.GetCurrentElement();
        }

    }

}
