/*
 * Writes a P5MsSqlDataSource as an MsSqlDataSource element, writing the common attributes first,
 * then ConnectionId and Sql, then the parameters, and returns the new element. When a connection
 * is set, its id is written and a VerifyConnectionRef is added to the shared list.
 */
using System.Collections.Generic;
using System.Xml;

using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5MsSqlDataSourceSerializer : IAdhocDataSourceSerializer
    {
        public bool IsMyDataSource(P5AdhocDataSource dataSource)
        {
            return dataSource is P5MsSqlDataSource;
        }

        public XmlElement SerializeDataSource(P5AdhocDataSource dataSource, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            P5MsSqlDataSource mssqlDataSource = (P5MsSqlDataSource) dataSource;
            XmlBuilder builder = new XmlBuilder(xml);
            builder.CreateChild("MsSqlDataSource");
            AdhocDataSourceSerializer serializer = new AdhocDataSourceSerializer("MsSqlDataSource", dataSource);
            serializer.Serialize(builder.GetCurrentElement());
            // A data source with no connection writes no ConnectionId, so reading it back adds no
            // resolver.
            if(mssqlDataSource.GetConnection() != null)
            {
                builder.CreateAttr("ConnectionId", mssqlDataSource.GetConnection().GetId());
                verifyReferences.Add(new VerifyConnectionRef(mssqlDataSource.GetConnection()));
            }
            builder.CreateAttr("Sql", mssqlDataSource.GetSql());
            serializer.SerializeParams(builder.GetCurrentElement());
            return builder.GetCurrentElement();
        }
    }
}
