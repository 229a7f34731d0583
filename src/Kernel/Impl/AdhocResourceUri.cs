using System.Text.RegularExpressions;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// URI для ресурса адхока
	/// </summary>
	public sealed class AdhocResourceUri : AdhocUri
	{

		// ссылка на ресурс
		private string resourceId;

		/// <summary>
		/// Конструктор
		/// </summary>
		public AdhocResourceUri() : base(AdhocUriType.autResource)
		{

		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public AdhocResourceUri(string resourceId)
			: this()
		{
			this.resourceId = resourceId;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public AdhocResourceUri(AdhocResource resource)
			: this()
		{
			resourceId = resource.GetId();
		}

		/// <summary>
		/// get ResourceId
		/// </summary>
		public string GetResourceId()
		{
			return resourceId;
		}

		/// <summary>
		/// set ResourceId
		/// </summary>
		public void SetResourceId(string resourceId)
		{
			this.resourceId = resourceId;
		}

		/// <summary>
		/// Получить uri в текстовом представлении
		/// </summary>
		public override string ToString()
		{
			return RESOURCE + resourceId;
		}

		/// <summary>
		/// Разобрать URI
		/// </summary>
		public static AdhocResourceUri Parse(string uri)
		{
			Regex containsResidAndIsCorrect = new Regex("^resource://[A-Za-z_]{1}[A-Za-z0-9_]*$");
			if (!containsResidAndIsCorrect.IsMatch(uri))
			{
				AdhocError.Throw(AdhocErrorMessages.INCORRECT_RESOURCE_URI, uri);
			}
			AdhocResourceUri returnValue = new AdhocResourceUri();
			// The id is everything after the fixed prefix, so ToString gives back the same text.
			returnValue.SetResourceId(uri.Substring(RESOURCE.Length));
			return returnValue;
		}

	}

}
