/*
 * A container that lays out child visual items in a matrix of cells, with one column definition
 * per matrix column and one row definition per matrix row. Spacing, inner margin and
 * AdhocGridVisualData describe its appearance. AdhocGridDeSerializer fills it by adding
 * definitions first and then placing items. AdhocGridSerializer and VisualItemVisitor read the
 * cells back through GetItem and GetItems.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class P5AdhocGrid : P5AdhocContainer {

        private int verticalSpacing;
        private int horizontalSpacing;

        private AdhocGridVisualData visualData = new AdhocGridVisualData();

        /// <summary>
        /// A cell holds null where no item has been placed, and both the serializer and
        /// VisualItemVisitor skip such cells.
        /// </summary>
        private P5Matrix<P5AdhocVisualItem> items = new P5Matrix<P5AdhocVisualItem>();
        /// <summary>
        /// columns and rows stay in step with the matrix only because AddColumn and AddRow always
        /// grow both together.
        /// </summary>
        private P5Vector<P5AdhocColumnDefinition> columns = new P5Vector<P5AdhocColumnDefinition>();
        private P5Vector<P5AdhocRowDefinition> rows = new P5Vector<P5AdhocRowDefinition>();

        private AdhocMargin innerMargin = new AdhocMargin();

        public P5AdhocGrid(P5AdhocContainer owner)
            : base(owner) { 
        }

        public int GetVerticalSpacing() {
            return verticalSpacing;
        }

        public void SetVerticalSpacing(int verticalSpacing) {
            this.verticalSpacing = verticalSpacing;
        }

        public int GetHorizontalSpacing() {
            return horizontalSpacing;
        }

        public void SetHorizontalSpacing(int horizontalSpacing) {
            this.horizontalSpacing = horizontalSpacing;
        }

        public AdhocMargin GetInnerMargin() {
            return innerMargin;
        }

        public void SetInnerMargin(AdhocMargin innerMargin) {
            this.innerMargin = innerMargin;
        }

        public AdhocGridVisualData GetVisualData() {
            return visualData;
        }

        public void SetVisualData(AdhocGridVisualData visualData) {
            this.visualData = visualData;
        }

        /// <summary>
        /// This adds a matrix column as well as its definition. For example, after two AddColumn
        /// calls and three AddRow calls, GetWidth returns 2 and GetHeight returns 3.
        /// </summary>
        public void AddColumn(P5AdhocColumnDefinition column) {
            items.AddColumn();
            columns.Add(column);
        }

        public P5Vector<P5AdhocColumnDefinition> GetColumns() {
            return columns;
        }

        public void AddRow(P5AdhocRowDefinition row) {
            items.AddRow();
            rows.Add(row);
        }

        public P5Vector<P5AdhocRowDefinition> GetRows() {
            return rows;
        }

        /// <summary>
        /// Width and height are taken from the matrix, not from the definition lists.
        /// </summary>
        public int GetWidth() {
            return items.GetWidth();
        }

        public int GetHeight() {
            return items.GetHeight();
        }

        public P5AdhocVisualItem GetItem(int row, int column) {
            return items.GetItem(row, column);
        }

        /// <summary>
        /// This replaces whatever the cell holds; the check against placing two items in one cell
        /// is done in AdhocGridDeSerializer.
        /// </summary>
        public void SetItem(int row, int column, P5AdhocVisualItem item) {
            items.SetItem(row, column, item);
        }

        public P5Matrix<P5AdhocVisualItem> GetItems() {
            return items;
        }

    }

}
