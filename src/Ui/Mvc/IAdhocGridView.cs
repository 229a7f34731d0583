/*
 * Grid view contract with paired add and remove notices for items, rows and columns, plus
 * GetItemView, which maps a child item model to its view.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	public interface IAdhocGridView : IAdhocContainerView, IAdhocVisualItemView
	{
		void ItemOnAdd(P5AdhocVisualItem item);
		void ItemOnRemove(P5AdhocVisualItem item);
		void RowOnAdd(P5AdhocRowDefinition row);
		void RowOnRemove(P5AdhocRowDefinition row);
		void ColumnOnAdd(P5AdhocColumnDefinition column);
		void ColumnOnRemove(P5AdhocColumnDefinition column);
		IAdhocVisualItemView GetItemView(P5AdhocVisualItem itemModel);
	}
}
