/*
 * Gives every parameter of a report its starting value in two passes over all views. The first
 * pass sets each parameter to its default. The second runs a reverse UpdateParamsChain from each
 * item's parameters, sharing one visited list across all chains so that a parameter recorded there
 * is not started again.
 */
using System;
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
    public sealed class ParamsInitializer
    {
        private P5AdhocReport report;
        private List<AdhocParam> initialized = new List<AdhocParam>();

        public ParamsInitializer(P5AdhocReport report)
        {
            this.report = report;
        }

        public void InitializeParams()
        {
            foreach (P5AdhocView view in report.GetViews())
            {
                VisualItemVisitor visitor = new VisualItemVisitor(view, SetValueToDefaultValue);
                visitor.Visit();
            }
            // Starts only after every view's defaults are in place, so no chain runs while
            // parameters in later views still hold old values.
            foreach (P5AdhocView view in report.GetViews())
            {
                new VisualItemVisitor(view, InitializeVisualItem).Visit();
            }
        }

        private void SetValueToDefaultValue(P5AdhocVisualItem visualItem)
        {
            foreach (AdhocParam param in visualItem.GetParameters())
            {
                param.SetValue(param.GetDefaultValue());
            }
        }

        private void InitializeVisualItem(P5AdhocVisualItem visualItem)
        {
            foreach (AdhocParam param in visualItem.GetParameters())
            {
                // Contains uses AdhocParam equality on the shared list that each chain receives
                // through SetVisited.
                if (!initialized.Contains(param))
                {
                    UpdateParamsChain chain = new UpdateParamsChain();
                    chain.SetVisited(initialized);
                    chain.UpdateChainReverse(visualItem, param);
                }
            }
        }
    }
}
