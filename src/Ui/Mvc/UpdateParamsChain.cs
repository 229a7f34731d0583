/*
 * Propagates a parameter change across visual items whose parameters are bound to each other.
 * UpdateChain sets a new value and pushes it forward to each parameter that depends on the changed
 * one. UpdateChainReverse pulls a value back along a parameter's binding, falling back to the
 * parameter's own value or its default. Both record visited parameters to stop on cycles, so the
 * visited list must be emptied or replaced before a chain object is reused. When refreshViews is
 * set, selected-index changes are also sent to views found through the Model2View map, which must
 * be set beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
    /// <summary>
    /// model-view update on parameters change chain.
    /// </summary>
    public sealed class UpdateParamsChain
    {
        //---   F I E L D S   ----------

        private Model2View model2view;

        /// <summary>
        /// When false, only the models change; when true, model2view must be set, because
        /// SetVisualItemParamValue looks up views through it.
        /// </summary>
        private bool refreshViews;

        /// <summary>
        /// Visited params. Used to break cycles.
        /// </summary>
        private List<AdhocParam> visited = new List<AdhocParam>();

        //---   P U B L I C   ----------

        public UpdateParamsChain()
        {
        }

        public List<AdhocParam> GetVisited()
        {
            return visited;
        }

        public void SetVisited(List<AdhocParam> visited)
        {
            this.visited = visited;
        }

        public Model2View GetModel2View()
        {
            return model2view;
        }

        public void SetModel2View(Model2View model2view)
        {
            this.model2view = model2view;
        }

        public bool IsRefreshViews()
        {
            return refreshViews;
        }

        public void SetRefreshViews(bool refreshViews)
        {
            this.refreshViews = refreshViews;
        }

        public void UpdateChain(P5AdhocVisualItem paramOwner, AdhocParam param, object newValue)
        {
            // A parameter already visited is skipped, so a loop such as A to B to A stops at the
            // second A and each parameter is set at most once per chain.
            if (visited.Contains(param))
                return;

            visited.Add(param);

            #region Set Value

            SetVisualItemParamValue(paramOwner, param, newValue);

            #endregion

            #region Update remap chain

            // Every dependent parameter receives the same newValue passed in at the start.
            foreach (AdhocVisualItemParam visualParam in paramOwner.GetParamsBinding().GetDependOnMe(param))
            {
                UpdateChain(visualParam.GetParamOwner(), visualParam.GetParam(), newValue);
            }

            #endregion
        }

        public object UpdateChainReverse(P5AdhocVisualItem paramOwner, AdhocParam param)
        {
            // When a cycle is reached, the walk stops and returns the parameter's current value
            // unchanged.
            if (visited.Contains(param))
                return param.GetValue();

            visited.Add(param);

            object result = null;
            // A bound parameter first takes its source's value, found recursively. For example, if
            // the source holds 3, this parameter becomes 3; if the source yields null, this
            // parameter's value is null and its default is 0, it becomes 0.
            if (paramOwner.GetParamsBinding().IsBinded(param))
            {
                AdhocVisualItemParam binding = paramOwner.GetParamsBinding().GetBinding(param);
                result = UpdateChainReverse(binding.GetParamOwner(), binding.GetParam());
            }

            if (result == null)
            {
                result = param.GetValue();
                if (result == null)
                    result = param.GetDefaultValue();
            }

            // A null result leaves the parameter and its control untouched.
            if (result != null)
                SetVisualItemParamValue(paramOwner, param, result);
            
            return result;
        }

        private void SetVisualItemParamValue(P5AdhocVisualItem visualItem, AdhocParam param, object newValue)
        {
            // The value is stored on the parameter for every item type; only SelectedIndex on the
            // three control types below also updates the control.
            param.SetValue(newValue);

            if (visualItem is P5AdhocComboBox && param.GetName() == "SelectedIndex")
            {
                P5AdhocComboBox cbx = (P5AdhocComboBox)visualItem;
                // Converted to int, as numbers are decimal at run time.
                cbx.SetSelectedIndex(Convert.ToInt32(newValue));
                if (refreshViews)
                {
                    // The combo box must be registered in model2view, since GetView throws
                    // otherwise; a frame with no visualizer gets no notification.
                    IAdhocFrameView cbxView = (IAdhocFrameView)model2view.GetView(cbx);
                    IAdhocComboVisualizerView visualizer = (IAdhocComboVisualizerView)cbxView.GetVisualizer();
                    if (visualizer != null)
                        visualizer.SelectedIndexOnChange();
                }
            }

            if (visualItem is P5AdhocTabControl && param.GetName() == "SelectedIndex")
            {
                P5AdhocTabControl tabs = (P5AdhocTabControl)visualItem;
                // Same conversion as for the combo box, followed by the same view refresh through
                // the tab control's visualizer.
                tabs.SetSelectedIndex(Convert.ToInt32(newValue));

                if (refreshViews)
                {
                    IAdhocFrameView tabsView = (IAdhocFrameView)model2view.GetView(tabs);
                    IAdhocSimpleTabControlVisualizerView visualizer = (IAdhocSimpleTabControlVisualizerView)tabsView.GetVisualizer();
                    if (visualizer != null)
                        visualizer.SelectedIndexOnChange();
                }
            }

            // As above, only the SelectedIndex parameter of a page control is its selected index.
            if (visualItem is P5AdhocPageControl && param.GetName() == "SelectedIndex")
            {
                P5AdhocPageControl pageControl = (P5AdhocPageControl)visualItem;
                pageControl.SetSelectedIndex(Convert.ToInt32(newValue));
                if (refreshViews)
                {
                    // A page control is notified on its own view, with no visualizer in between.
                    IAdhocPageControlView pageControlView = (IAdhocPageControlView)model2view.GetView(pageControl);
                    if (pageControlView != null)
                        pageControlView.SelectedIndexOnChange();
                }
            }
        }
    }
}
