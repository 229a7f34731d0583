/*
 * Coordinates a report model with its view. The constructor initialises all parameters before any
 * view exists. SetView must then be called once, since it creates the Model2View map that
 * parameter changes and refreshes use to find frame views. Parameter edits run through an
 * UpdateParamsChain that refreshes affected views, and data arriving for a frame goes straight to
 * that frame's visualizer.
 */
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
    public sealed class AdhocController
    {
        private P5AdhocReport model;
        private IAdhocReportView view;
        private AdhocStyleManager styleManager;
        private Model2View model2view;

        public AdhocController(P5AdhocReport model)
        {
            this.model = model;
            styleManager = new AdhocStyleManager(model);
            // Runs during construction, so parameters hold their defaults and chained values
            // before a view is attached.
            new ParamsInitializer(model).InitializeParams();
        }
         
        public P5AdhocReport GetModel()
        {
            return model;
        }

        public IAdhocReportView GetView()
        {
            return view;
        }

        public void SetView(IAdhocReportView view)
        {
            // When a view is already set, this call reaches AdhocError.Throw with a message.
            if (this.view != null)
            {
                AdhocError.Throw("Model already has view");
            }

            this.view = view;
            this.model2view = new Model2View(view);
        }

        public AdhocStyleManager GetStyleManager()
        {
            return styleManager;
        }

        public void OnFrameParamChange(IAdhocFrameView frameView, AdhocParam param, object newValue)
        {
            UpdateParamsChain chain = new UpdateParamsChain();
            chain.SetModel2View(model2view);
            chain.SetRefreshViews(true);
            chain.UpdateChain((P5AdhocFrame)frameView.GetModel(), param, newValue);
        }

        public void OnFrameRefresh(IAdhocFrameView frameView)
        {
            RefreshFrameData((P5AdhocFrame)frameView.GetModel());
        }

        private void RefreshFrameData(P5AdhocFrame adhocFrame)
        {
            // model2view is null until SetView runs, so calling this earlier throws
            // NullReferenceException. Only chart frames are refreshed, with null data; other frame
            // types do nothing.
            IAdhocFrameView frameView = (IAdhocFrameView)model2view.GetView(adhocFrame);
            if (adhocFrame.GetFrameType() == AdhocFrameType.aftChart)
            {
                frameView.GetVisualizer().RefreshData(null);
            }
        }

        public void RefreshAllFrames()
        {
            foreach (P5AdhocView view in model.GetViews())
            {
                VisualItemVisitor visitor = new VisualItemVisitor(view, RefreshVisualItem);
                visitor.Visit();
            }
        }

        private void RefreshVisualItem(P5AdhocVisualItem visualItem)
        {
            if (visualItem is P5AdhocFrame)
            {
                RefreshFrameData((P5AdhocFrame)visualItem);
            }
        }

        internal void OnFrameDataReady(IAdhocFrameView frameView, IData data)
        {
            frameView.GetVisualizer().RefreshData(data);
        }
    }
}
