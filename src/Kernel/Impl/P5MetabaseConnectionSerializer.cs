/*
 * Writes an AdhocMetabaseConnection as a P5MetabaseConnection child element, as the counterpart of
 * P5MetabaseConnectionDeSerializer. IsMyConnection selects the type. SerializeConnection adds the
 * shared connection attributes, the driver code and the four connection strings, and returns the
 * new element.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Сериализатор P5MetabaseConnection
	/// </summary>
	public sealed class P5MetabaseConnectionSerializer : IAdhocConnectionSerializer
	{

		/// <summary>
		/// Проверка является ли объект соединением текущего типа
		/// </summary>
		public bool IsMyConnection(P5AdhocConnection connection)
		{
			return connection is AdhocMetabaseConnection;
		}

		/// <summary>
		/// Сериализация соединения
		/// </summary>
		public XmlElement SerializeConnection(P5AdhocConnection connection, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{

			// The cast depends on IsMyConnection having matched; any other connection type fails
			// here with an InvalidCastException.
			AdhocMetabaseConnection metabaseConnection = (AdhocMetabaseConnection)connection;
			XmlBuilder b = new XmlBuilder(xml);
			b.CreateChild("P5MetabaseConnection");
			new AdhocConnectionSerializer().Serialize(metabaseConnection, b.GetCurrentElement());
			switch (metabaseConnection.GetDriver())
			{
				// Driver codes are written in upper case, the form the deserializer compares
				// against after ToUpper, so a written connection reads back with the same driver.
				case P5MetabaseDriver.mdOracle: b.CreateAttr("Driver", "ORCL"); break;
				case P5MetabaseDriver.mdMssql: b.CreateAttr("Driver", "MSSQL"); break;
				default: AdhocError.Throw(AdhocErrorMessages.UNKNOWN_METABASE_DRIVER, metabaseConnection.GetDriver()); break;
			}
			b.CreateAttr("Server", metabaseConnection.GetServer());
			b.CreateAttr("Schema", metabaseConnection.GetSchema());
			b.CreateAttr("User", metabaseConnection.GetUser());
			b.CreateAttr("Password", metabaseConnection.GetPassword());
			return b.GetCurrentElement();

		}

	}

}
