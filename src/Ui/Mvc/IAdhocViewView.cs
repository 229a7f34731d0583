/*
 * View contract with one content view and its owning report view, told when the content changes.
 */
namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	public interface IAdhocViewView : IAdhocContainerView, IAdhocVisualItemView
	{
		void ContentOnChange();

		IAdhocVisualItemView GetContentView();

		IAdhocReportView GetReportView();
	}
}
