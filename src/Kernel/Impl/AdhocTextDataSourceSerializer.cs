/*
 * Writes a P5TextDataSource as a "TextDataSource" element under the given element and returns that
 * element. It writes the shared fields first, then the text as a CDATA child, then the parameters.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Utils.Strings;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	public sealed class AdhocTextDataSourceSerializer : IAdhocDataSourceSerializer
	{
		#region Public methods

		/// <summary>
		/// Callers check this before SerializeDataSource, whose cast throws InvalidCastException
		/// for any other data source type.
		/// </summary>
		public bool IsMyDataSource(P5AdhocDataSource dataSource)
		{
			return dataSource is P5TextDataSource;
		}

		public XmlElement SerializeDataSource(P5AdhocDataSource dataSource, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{
			P5TextDataSource dataSourceNative = (P5TextDataSource)dataSource;
			
			XmlBuilder builder = new XmlBuilder(xml);

			builder.CreateChild("TextDataSource");

			AdhocDataSourceSerializer dsSerializer = new AdhocDataSourceSerializer("TextDataSource", dataSource);

			dsSerializer.Serialize(builder.GetCurrentElement());

			// Empty text writes no Text child, and the deserializer reads that back as unset text.
			if (!P5StringUtils.IsEmpty(dataSourceNative.GetText()))
			{
				builder.CreateChild("TextDataSource.Text");
				builder.SetTextCData(dataSourceNative.GetText());
				builder.CloseBranch();
			}
			// After the Text branch is closed the builder is back on the TextDataSource element,
			// so the parameters and the returned element belong to it.
			dsSerializer.SerializeParams(builder.GetCurrentElement());

			return builder.GetCurrentElement();
		}

		#endregion
	}
}
