using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Панель со страницами
	/// </summary>
	public sealed class P5AdhocPageControl : P5AdhocContainer
	{

		private int selectedIndex;

		private List<P5AdhocPageControlPage> pages = new List<P5AdhocPageControlPage>();

		/// <summary>
		/// Конструктор
		/// </summary>
		public P5AdhocPageControl(P5AdhocContainer owner) : base(owner)
		{
			// Exposes SelectedIndex as a reserved integer parameter, so it cannot be removed like
			// an ordinary one.
			GetParameters().AddReservedParam(new AdhocParam("SelectedIndex", Dorlalix.P5.Adhoc.Kernel.Intf.DataType.dtInteger));
		}

		/// <summary>
		/// get SelectedIndex
		/// </summary>
		public int GetSelectedIndex()
		{
			return selectedIndex;
		}

		/// <summary>
		/// set SelectedIndex
		/// </summary>
		public void SetSelectedIndex(int selectedIndex)
		{
			this.selectedIndex = selectedIndex;
		}

		/// <summary>
		/// get Pages
		/// </summary>
		public List<P5AdhocPageControlPage> GetPages()
		{
			return pages;
		}

		/// <summary>
		/// set Pages
		/// </summary>
		public void SetPages(List<P5AdhocPageControlPage> pages)
		{
			// Keeps the given list itself; later changes to it affect this control.
			this.pages = pages;
		}

	}

}
