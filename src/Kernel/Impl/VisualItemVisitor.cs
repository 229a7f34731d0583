/*
 * Walks a tree of visual items depth first and calls a delegate on each one, parent before
 * children. Views and page control pages contribute their content when it is non-null, stack
 * panels contribute their children, and grids contribute their non-null cells. Any other item type
 * is treated as a leaf. The constructor fixes the starting item and the delegate, and Visit runs
 * the whole walk.
 */
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Kernel.Impl {
    public sealed class VisualItemVisitor {

        private P5AdhocVisualItem visualItem;
        private Visitor visitor;

        public VisualItemVisitor(P5AdhocVisualItem visualItem, Visitor visitor) {
            this.visualItem = visualItem;
            this.visitor = visitor;
        }

        public void Visit() {
            Visit(visualItem);
        }

        /// <summary>
        /// Recursion depth equals the nesting depth of containers. Nothing records which items have
        /// been visited, so an item reachable by two paths is visited twice.
        /// </summary>
        private void Visit(P5AdhocVisualItem root) {
            visitor(root);
            if (root is P5AdhocView) {
                P5AdhocView view = (P5AdhocView)root;
                if (view.GetContent() != null) {
                    Visit(view.GetContent());
                }
            } else if (root is P5AdhocStackPanel) {
                P5AdhocStackPanel stackPanel = (P5AdhocStackPanel)root;
                foreach (P5AdhocVisualItem visualItem in stackPanel.GetChildren()) {
                    Visit(visualItem);
                }
            } else if (root is P5AdhocGrid) {
                P5AdhocGrid grid = (P5AdhocGrid)root;
                // The predicate drops empty cells, so the delegate is never called with null for a
                // grid cell.
                foreach (P5AdhocVisualItem visualItem in grid.GetItems().GetItems(
                    delegate(P5AdhocVisualItem t) {
                        return t != null;
                    })) {
                    Visit(visualItem);
                }
            } else if (root is P5AdhocPageControl) {
                P5AdhocPageControl pageControl = (P5AdhocPageControl)root;
                foreach (P5AdhocPageControlPage page in pageControl.GetPages()) {
                    if (page.GetContent() != null) {
                        Visit(page.GetContent());
                    }
                }
            }
        }

        /// <summary>
        /// The delegate runs before an item's children are read, so any change it makes to a
        /// container's children affects what is visited next.
        /// </summary>
        public delegate void Visitor(P5AdhocVisualItem visualItem);


    }

}
