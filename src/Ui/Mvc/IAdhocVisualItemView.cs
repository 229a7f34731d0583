/*
 * Base view contract: lays itself out and returns its model and owning container view.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	public interface IAdhocVisualItemView
	{
		void Layout();

		P5AdhocVisualItem GetModel();

		IAdhocContainerView GetOwner();
	}
}
