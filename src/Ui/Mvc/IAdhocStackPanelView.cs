/*
 * Stack panel view contract, told of item additions and removals, mapping each item model to its
 * view.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	public interface IAdhocStackPanelView : IAdhocContainerView, IAdhocVisualItemView
	{
		void ItemOnAdd(P5AdhocVisualItem item);
		void ItemOnRemove(P5AdhocVisualItem item);
		IAdhocVisualItemView GetItemView(P5AdhocVisualItem itemModel);
	}
}
