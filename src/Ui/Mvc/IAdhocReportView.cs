/*
 * Report view contract: returns its P5AdhocReport model, maps a view model to its view, and is
 * told when views or the default view change.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	public interface IAdhocReportView
	{
		P5AdhocReport GetModel();

		IAdhocViewView GetDefaultView();

		IAdhocViewView GetViewView(P5AdhocView viewModel);

		void ViewOnAdd(P5AdhocView view);

		void ViewOnRemove(P5AdhocView view);

		void DefaultViewOnChange();
	}
}
