using System;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// URI адхока
	/// </summary>
	public abstract class AdhocUri
	{

		/// <summary>
		/// ресурс
		/// </summary>
		public const string RESOURCE = "resource://";

		/// <summary>
		/// файл
		/// </summary>
		public const string FILE = "file://";

		/// <summary>
		/// объект P5
		/// </summary>
		public const string P5_OBJECT = "p5object://";

		private AdhocUriType uriType;

		/// <summary>
		/// Конструктор
		/// </summary>
		public AdhocUri(AdhocUriType uriType)
		{
			this.uriType = uriType;
		}

		/// <summary>
		/// Тип URI
		/// </summary>
		public AdhocUriType GetUriType()
		{
			return uriType;
		}

		/// <summary>
		/// Разобрать URI
		/// </summary>
		public static AdhocUri Parse(string uri)
		{
			if (uri.StartsWith(FILE))
			{
				return AdhocFileUri.Parse(uri);
			}
			else if (uri.StartsWith(RESOURCE))
			{
				return AdhocResourceUri.Parse(uri);
			}
			else
			{
				AdhocError.Throw(AdhocErrorMessages.UNKNOWN_URI_TYPE, uri);
				// Lets every path return a value after AdhocError.Throw.
				return null;
			}
		}

	}

}
