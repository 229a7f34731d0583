namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
	/// <summary>
	/// View that holds the views of other visual items.
	/// </summary>
	public interface IAdhocContainerView
	{
	}
}
