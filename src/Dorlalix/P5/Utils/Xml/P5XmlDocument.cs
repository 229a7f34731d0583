/*
 * Makes each element the document creates a P5XmlElement stamped with the line and position the
 * reader has reached.
 */
using System.Xml;

namespace Dorlalix.P5.Utils.Xml
{
	public sealed class P5XmlDocument : XmlDocument
	{
		private XmlTextReader xmlReader;

		public P5XmlDocument()
		{
			this.XmlResolver = null;
		}

		public override XmlElement CreateElement(string prefix, string localname, string nsURI)
		{
			return new P5XmlElement(prefix, localname, nsURI, this, xmlReader.LineNumber, xmlReader.LinePosition);
		}

		public override void Load(System.Xml.XmlReader reader)
		{
			// The cast requires an XmlTextReader, whose position CreateElement reads for each
			// element.
			this.xmlReader = (XmlTextReader)reader;
			base.Load(reader);
		}
	}
}
