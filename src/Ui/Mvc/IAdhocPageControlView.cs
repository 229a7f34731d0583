/*
 * Page control view contract, told of page additions, removals and selected index changes;
 * GetPageContent returns a page's content view.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	public interface IAdhocPageControlView : IAdhocContainerView, IAdhocVisualItemView
	{
		void SelectedIndexOnChange();
		void PageOnAdd(P5AdhocPageControlPage page);
		void PageOnRemove(P5AdhocPageControlPage page);
		IAdhocVisualItemView GetPageContent(P5AdhocPageControlPage page);
	}
}
