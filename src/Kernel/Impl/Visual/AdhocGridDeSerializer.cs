/*
 * Rebuilds a P5AdhocGrid from a Grid element. Shared container data and grid visual data are read
 * first, then the optional spacing and margin attributes, then the column and row definitions.
 * Each remaining child element is dispatched through AdhocVisualItemSerializersHolder and placed
 * in the cell named by its Grid.Row and Grid.Column attributes. References found at any step go
 * into the caller's unresolvedReferences list.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocGridDeSerializer : IAdhocVisualItemDeSerializer{

        /// <summary>
        /// The match is made on the element name alone, which AdhocGridSerializer writes as Grid.
        /// </summary>
        public bool IsMyXml(XmlElement xml) {
            return xml.Name == "Grid";
        }

        public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences) {
            P5AdhocGrid grid = new P5AdhocGrid(owner);

            new P5AdhocContainerDeSerializer(grid, "Grid", unresolvedReferences).DeSerialize(xml);
            new AdhocGridVisualDataDeSerializer().DeSerialize(grid.GetVisualData(), xml, unresolvedReferences);

            XmlBrowser xmlBrowser = new XmlBrowser(xml);

            // A missing spacing attribute leaves the grid's default of 0.
            if(xmlBrowser.IsAttrExists("VerticalSpacing")) {
                grid.SetVerticalSpacing(xmlBrowser.GetAttrValueAsInt("VerticalSpacing"));
            }
            if(xmlBrowser.IsAttrExists("HorizontalSpacing")) {
                grid.SetHorizontalSpacing(xmlBrowser.GetAttrValueAsInt("HorizontalSpacing"));
            }

            if (xmlBrowser.IsAttrExists("InnerMargin")) {
                grid.SetInnerMargin(AdhocMargin.Parse(xmlBrowser.GetAttrValue("InnerMargin")));
            }

            // Definitions are read before items because AddColumn and AddRow also grow the item
            // matrix, which needs its cells before SetItem places anything.
            xmlBrowser.Push();
            xmlBrowser.MoveToChild("Grid.ColumnDefinitions");
            xmlBrowser.MoveToChild("ColumnDefinitions");
            xmlBrowser.MoveToChild();
            while (xmlBrowser.MoveToNextSibling()) {
                grid.AddColumn(new AdhocColumnDeSerializer().DeSerialize(xmlBrowser.GetCurrentElement()));
            }
            xmlBrowser.Pop();

            xmlBrowser.Push();
            xmlBrowser.MoveToChild("Grid.RowDefintions");
            xmlBrowser.MoveToChild("RowDefintions");
            xmlBrowser.MoveToChild();
            while (xmlBrowser.MoveToNextSibling()) {
                grid.AddRow(new AdhocRowDeSerializer().DeSerialize(xmlBrowser.GetCurrentElement()));
            }
            xmlBrowser.Pop();

            // After Pop the browser is back on the Grid element, so this loop walks its direct
            // children. Those children include the two definition wrappers, which are skipped
            // below.
            xmlBrowser.MoveToChild();
            while (xmlBrowser.MoveToNextSibling()) {
                if (xmlBrowser.GetCurrentElementName() == "Grid.ColumnDefinitions" ||
                    xmlBrowser.GetCurrentElementName() == "Grid.RowDefintions") {
                    continue;
                }
                IAdhocVisualItemDeSerializer deSerializer = AdhocVisualItemSerializersHolder.INST.GetDeSerializer(xmlBrowser.GetCurrentElement());
                // Each child is built with the grid as its owner before its target cell is
                // checked.
                P5AdhocVisualItem item = deSerializer.DeSerialize(grid, xmlBrowser.GetCurrentElement(), unresolvedReferences);
                // The cell position comes from attributes on the current child element, as written
                // by AdhocGridSerializer.
                int column = xmlBrowser.GetAttrValueAsInt("Grid.Column");
                int row = xmlBrowser.GetAttrValueAsInt("Grid.Row");
                // Two children naming the same row and column are treated as an error, rather than
                // the later one replacing the earlier.
                if (grid.GetItem(row, column) != null) {
                    AdhocError.Throw(xmlBrowser.GetCurrentElement(), "Grid cell already occupied.");
                }
                grid.SetItem(row, column, item);
            }

            return grid;
        }

    }

}
