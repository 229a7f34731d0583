/*
 * Data source that serves one stored string, either as plain text or as HTML depending on the
 * requested format. The parameters passed to GetData don't change the result.
 */
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	public sealed class P5TextDataSource : P5AdhocDataSource
	{
		private DataFormat[] supportedFormats = new DataFormat[]
		{
			DataFormat.dfText,
			DataFormat.dfHtml
		};
		
		private string text;
		
		public P5TextDataSource() : base()
		{
		}

		public string GetText()
		{
			return text;
		}

		public void SetText(string text)
		{
			this.text = text;
		}

		public override DataFormat[] GetSupportedFormats()
		{
			return supportedFormats;
		}
		
		public override IData GetData(DataFormat desiredFormat, DataSourceParam[] parameters)
		{
			switch (desiredFormat)
			{
				case DataFormat.dfText: return new P5TextData(text);
				case DataFormat.dfHtml: return new P5HtmlData(text);
				// Any format other than dfText and dfHtml goes to AdhocError.Throw. The null
				// return after it only keeps every path returning a value.
				default:
					AdhocError.Throw("Format not supported:", desiredFormat);
					return null;
			}
		}
	}
}
