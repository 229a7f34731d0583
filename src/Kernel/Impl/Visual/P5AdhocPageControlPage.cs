namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Страница адхока
	/// </summary>
	public sealed class P5AdhocPageControlPage
	{
		/// <summary>
		/// Null or empty name and description are not written to XML.
		/// </summary>
		private string name;
		private string description;
		private P5AdhocVisualItem content;

		/// <summary>
		/// get Name
		/// </summary>
		public string GetName()
		{
			return name;
		}

		/// <summary>
		/// set Name
		/// </summary>
		public void SetName(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// get Description
		/// </summary>
		public string GetDescription()
		{
			return description;
		}

		/// <summary>
		/// set Description
		/// </summary>
		public void SetDescription(string description)
		{
			this.description = description;
		}

		/// <summary>
		/// get Content
		/// </summary>
		public P5AdhocVisualItem GetContent()
		{
			return content;
		}

		/// <summary>
		/// set Content
		/// </summary>
		public void SetContent(P5AdhocVisualItem content)
		{
			this.content = content;
		}

	}

}
