/*
 * XmlElement that keeps the line number and position handed in by P5XmlDocument at parse time, for
 * use in error messages.
 */
using System.Xml;

namespace Dorlalix.P5.Utils.Xml
{
	public sealed class P5XmlElement : XmlElement
	{
		private int lineNumber;
		private int linePosition;

		public P5XmlElement(string prefix, string localname, string nsURI, XmlDocument doc, int lineNumber, int linePosition)
			:
			base(prefix, localname, nsURI, doc)
		{
			this.lineNumber = lineNumber;
			this.linePosition = linePosition;
		}

		public int GetLineNumber()
		{
			return lineNumber;
		}

		public int GetLinePosition()
		{
			return linePosition;
		}
	}
}
