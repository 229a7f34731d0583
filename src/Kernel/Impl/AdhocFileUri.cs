using System.Text.RegularExpressions;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// URI для файла на компьютере
	/// </summary>
	public sealed class AdhocFileUri : AdhocUri
	{

		// имя файла
		private string fileName;

		/// <summary>
		/// Конструктор
		/// </summary>
		public AdhocFileUri()
			: base(AdhocUriType.autFile)
		{

		}

		/// <summary>
		/// get FileName
		/// </summary>
		public string GetFileName()
		{
			return fileName;
		}

		/// <summary>
		/// set FileName
		/// </summary>
		public void SetFileName(string fileName)
		{
			this.fileName = fileName;
		}

		/// <summary>
		/// Получить uri в текстовом представлении
		/// </summary>
		public override string ToString()
		{
			return FILE + fileName;
		}

		/// <summary>
		/// Разобрать URI
		/// </summary>
		public static AdhocFileUri Parse(string uri)
		{
			Regex containsFileNameAndIsCorrect = new Regex("^file://.+$"); // могут быть не только буквы, но и любые другие символы
			if (!containsFileNameAndIsCorrect.IsMatch(uri))
			{
				AdhocError.Throw(AdhocErrorMessages.INCORRECT_FILE_URI, uri);
			}
			AdhocFileUri returnValue = new AdhocFileUri();
			returnValue.SetFileName(uri.Substring(FILE.Length));
			return returnValue;
		}

	}

}
