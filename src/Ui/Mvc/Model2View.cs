/*
 * Maps each model object of a report to the view object that displays it, so code holding a model
 * can find its view. The constructor registers the report first. It then walks each report view
 * recursively and registers every item it meets, descending into view content, stack panel
 * children, non-null grid items and page contents. Frames also register their visualizer. A model
 * can be registered only once, and looking up an unregistered model fails.
 */
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
    /// <summary>
    /// Due to "business needs" [:)] views has preference over
    /// models. That is you may change rendering parameters of your
    /// Datagrid, but this will not change content of your report.
    /// Thus, changing type of datagrid (i.e. to page control)
    /// may lead to loosing some content.
    /// </summary>
    public sealed class Model2View
    {
        /// <summary>
        /// Typed as object so that reports, visual items and visualizers can share one map.
        /// </summary>
        private Dictionary<object, object> model2view = new Dictionary<object, object>();

        public Model2View(IAdhocReportView view)
        { 
            // The report is registered before any of its views are visited.
            AddModelView(view.GetModel(), view);

            P5AdhocReport report = view.GetModel();
            foreach (P5AdhocView viewModel in report.GetViews())
            {
                VisitView(view.GetViewView(viewModel));
            }
        }

        public void AddModelView(object model, object view)
        {
            if (model == null || view == null)
                AdhocError.Throw("Argument can not be null");

            // A second registration of the same model is rejected, so an item reached twice during
            // the walk raises an error on the second visit.
            if (model2view.ContainsKey(model))
                AdhocError.Throw("Model already has view", model.GetType().Name);

            model2view.Add(model, view);
        }

        public void RemoveModel(object model)
        {
            if (!model2view.ContainsKey(model))
                AdhocError.Throw("Model is not registered:", model.GetType().Name);

            model2view.Remove(model);
        }

        public object GetView(object model)
        {
            // The dictionary indexer throws KeyNotFoundException for an unregistered model instead
            // of returning null.
            return model2view[model];
        }

        private void VisitView(IAdhocVisualItemView root)
        {
            if (root is IAdhocViewView)
            {
                IAdhocViewView view = (IAdhocViewView)root;
                P5AdhocView model = (P5AdhocView)view.GetModel();
                AddModelView(model, view);
                // The content view is fetched and visited only when the view model has content.
                if (model.GetContent() != null)
                    VisitView(view.GetContentView());
            }
            else if (root is IAdhocStackPanelView)
            {
                IAdhocStackPanelView view = (IAdhocStackPanelView)root;
                AddModelView(view.GetModel(), view);

                P5AdhocStackPanel stack = (P5AdhocStackPanel)view.GetModel();
                foreach (P5AdhocVisualItem item in stack.GetChildren())
                    VisitView(view.GetItemView(item));
            }
            else if (root is IAdhocGridView)
            {
                IAdhocGridView view = (IAdhocGridView)root;
                AddModelView(view.GetModel(), view);

                P5AdhocGrid grid = (P5AdhocGrid)view.GetModel();
                // Only non-null grid items are passed on, so empty grid cells get no view lookup.
                foreach (P5AdhocVisualItem item in grid.GetItems().GetItems(i => i != null))
                    VisitView(view.GetItemView(item));
            }
            else if (root is IAdhocPageControlView)
            {
                IAdhocPageControlView view = (IAdhocPageControlView)root;
                P5AdhocPageControl model = (P5AdhocPageControl)view.GetModel();

                AddModelView(view.GetModel(), view);

                foreach (P5AdhocPageControlPage page in model.GetPages())
                {
                    IAdhocVisualItemView pageView = view.GetPageContent(page);
                    // Pages without a content view are skipped.
                    if (pageView != null)
                    {
                        VisitView(pageView);
                    }
                }
            }
            else if (root is IAdhocFrameView)
            {
                IAdhocFrameView frame = (IAdhocFrameView)root;
                AddModelView(frame.GetModel(), frame);
                if (frame.GetVisualizer() != null)
                    AddModelView(frame.GetVisualizer(), frame.GetVisualizer().GetModel());
            }
            else
            {
                // Any other view type stops the walk with an AdhocError.
                throw new AdhocError("Unknown view type: " + root.GetType().Name);
            }
        }
    }
}
