/*
 * Writes an AdhocOracleConnection as an OraConnection child element. The shared connection fields
 * come first, followed by four optional attributes whose names match what
 * P5OracleConnectionDeSerializer reads back.
 */
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5OracleConnectionSerializer : IAdhocConnectionSerializer
    {
        #region IAdhocConnectionSerializer members

        public bool IsMyConnection(P5AdhocConnection connection)
        {
            return connection is AdhocOracleConnection;
        }

        public System.Xml.XmlElement SerializeConnection(P5AdhocConnection connection, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            // The cast expects a prior IsMyConnection check. Other connection types throw
            // InvalidCastException.
            AdhocOracleConnection oracleConnection = (AdhocOracleConnection)connection;

            XmlBuilder builder = new XmlBuilder(xml);
            builder.CreateChild("OraConnection");

            new AdhocConnectionSerializer().Serialize(oracleConnection, builder.GetCurrentElement());
            
            builder.CreateAttrNotEmpty("ConnectionString", oracleConnection.GetConnectionString());
            builder.CreateAttrNotEmpty("Service", oracleConnection.GetService());
            // The attribute is named "Username", the same spelling the deserializer reads.
            builder.CreateAttrNotEmpty("Username", oracleConnection.GetUserName());
            builder.CreateAttrNotEmpty("Password", oracleConnection.GetPassword());

            return builder.GetCurrentElement();
        }

        #endregion
    }
}
