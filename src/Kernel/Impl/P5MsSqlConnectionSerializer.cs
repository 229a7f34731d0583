/*
 * Writes an AdhocMsSqlConnection as an MSSQLConnection child of the given element. The shared
 * connection fields are written first, then four optional attributes. IsMyConnection selects this
 * serializer by the connection's runtime type.
 */
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5MsSqlConnectionSerializer : IAdhocConnectionSerializer
    {
        #region Implementation of IAdhocConnectionSerializer

        public bool IsMyConnection(P5AdhocConnection connection)
        {
            return connection is AdhocMsSqlConnection;
        }

        public System.Xml.XmlElement SerializeConnection(P5AdhocConnection connection, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            // The cast expects IsMyConnection to have returned true. Any other connection type
            // throws InvalidCastException.
            AdhocMsSqlConnection conn = (AdhocMsSqlConnection) connection;

            var builder = new XmlBuilder(xml);
            builder.CreateChild("MSSQLConnection");

            // Everything after CreateChild writes into the element that GetCurrentElement returns.
            // That same element is the return value.
            new AdhocConnectionSerializer().Serialize(conn, builder.GetCurrentElement());

            builder.CreateAttrNotEmpty("ConnectionString", conn.GetConnectionString());
            builder.CreateAttrNotEmpty("ServerName", conn.GetServerName());
            builder.CreateAttrNotEmpty("Login", conn.GetLogin());
            builder.CreateAttrNotEmpty("Password", conn.GetPassword());

            return builder.GetCurrentElement();
        }

        #endregion
    }
}
