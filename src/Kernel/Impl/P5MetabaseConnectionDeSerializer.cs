/*
 * Rebuilds an AdhocMetabaseConnection from a P5MetabaseConnection element.
 * IsMyConnectionDefinition matches the element name. DeSerializeConnection then fills the shared
 * connection fields, followed by the driver, server, schema, user and password attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Десериализатор P5MetabaseConnection
	/// </summary>
	public sealed class P5MetabaseConnectionDeSerializer : IAdhocConnectionDeSerializer
	{

		/// <summary>
		/// Является ли расширение десериализатором объекта с текущим xml
		/// </summary>
		public bool IsMyConnectionDefinition(XmlElement xml)
		{
			return xml.Name == "P5MetabaseConnection";
		}

		/// <summary>
		/// десериализовать определение соединения в соединение
		/// </summary>
		public P5AdhocConnection DeSerializeConnection(XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			AdhocMetabaseConnection connection = new AdhocMetabaseConnection();
			XmlBrowser b = new XmlBrowser(xml);
			// Shared connection fields are read first from the same element, so only the
			// metabase-specific attributes follow.
			new AdhocConnectionDeSerializer().DeSerialize(connection, xml);
			// The driver is compared after ToUpper, so "orcl", "Orcl" and "ORCL" all map to
			// mdOracle. Any other value goes to the error message with the raw attribute text.
			switch (b.GetAttrValue("Driver").ToUpper())
			{
				case "ORCL": connection.SetDriver(P5MetabaseDriver.mdOracle); break;
				case "MSSQL": connection.SetDriver(P5MetabaseDriver.mdMssql); break;
				default: AdhocError.Throw(b.GetCurrentElement(), AdhocErrorMessages.UNKNOWN_METABASE_DRIVER, b.GetAttrValue("Driver")); break;
			}
			connection.SetServer(b.GetAttrValue("Server"));
			connection.SetSchema(b.GetAttrValue("Schema"));
			connection.SetUser(b.GetAttrValue("User"));
			connection.SetPassword(b.GetAttrValue("Password"));
			return connection;
		}
	}
}
