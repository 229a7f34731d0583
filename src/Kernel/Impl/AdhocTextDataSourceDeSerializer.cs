/*
 * Reads a P5TextDataSource from a "TextDataSource" element. The shared data-source fields come
 * through AdhocDataSourceDeSerializer, then the text from an optional "TextDataSource.Text" child.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	public sealed class AdhocTextDataSourceDeSerializer : IAdhocDataSourceDeSerializer
	{
		#region Public methods

		public bool IsMyDataSourceDefinition(XmlElement xml)
		{
			// The match is by exact element name, the same name AdhocTextDataSourceSerializer
			// writes.
			return xml.Name == "TextDataSource";
		}

		public P5AdhocDataSource DeSerializeDataSource(XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			P5TextDataSource dataSource = new P5TextDataSource();

			XmlBrowser browser = new XmlBrowser(xml);
			AdhocDataSourceDeSerializer dsSerializer =
				new AdhocDataSourceDeSerializer("TextDataSource");

			//Десериализация.
			dsSerializer.DeSerialize(dataSource, xml);
				
			// The serializer omits this child for empty text, so when it is missing the text stays
			// null.
			if (browser.ContainsChild("TextDataSource.Text"))
			{
				browser.MoveToChild("TextDataSource.Text");
				dataSource.SetText(browser.GetNodeText());
			}

			return dataSource;
		}

		#endregion
	}
}
