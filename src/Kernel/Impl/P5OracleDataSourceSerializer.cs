using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5OracleDataSourceSerializer : IAdhocDataSourceSerializer
    {
        #region Implementation of IAdhocDataSourceSerializer

        /// <summary>
        /// Writes a P5OracleDataSource as an OracleDataSource child element: shared fields, an
        /// optional connection id, the SQL text, then the parameters. Instead of a link, the
        /// connection is stored as its id, and a VerifyConnectionRef is queued so that the caller
        /// can later check that the id names a registered connection.
        /// </summary>
        public bool IsMyDataSource(P5AdhocDataSource dataSource)
        {
            return dataSource is P5OracleDataSource;
        }

        public System.Xml.XmlElement SerializeDataSource(P5AdhocDataSource dataSource, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
        	P5OracleDataSource ds = (P5OracleDataSource) dataSource;

			XmlBuilder builder = new XmlBuilder(xml);
			builder.CreateChild("OracleDataSource");
			// The serializer is kept in a variable because it writes both the shared fields and
			// the parameters.
			AdhocDataSourceSerializer serializer = new AdhocDataSourceSerializer("OracleDataSource", ds);
			serializer.Serialize(builder.GetCurrentElement());
            
            // With no connection, no ConnectionId attribute is written, and the deserializer then
            // queues no resolver.
            if (ds.GetConnection() != null)
            {
                verifyReferences.Add(new VerifyConnectionRef(ds.GetConnection()));
                builder.CreateAttr("ConnectionId", ds.GetConnection().GetId());
            }
            
            builder.CreateAttr("Sql", ds.GetSql());
			// Parameters are written after the Sql attribute, using the same serializer that wrote
			// the common fields.
			serializer.SerializeParams(builder.GetCurrentElement());

			return builder.GetCurrentElement();
        }

        #endregion
    }
}
