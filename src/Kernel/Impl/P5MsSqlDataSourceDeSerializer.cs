/*
 * Reads an MsSqlDataSource element into a P5MsSqlDataSource. It leaves the common data source
 * attributes to AdhocDataSourceDeSerializer and reads the Sql attribute itself. The ConnectionId
 * attribute is not looked up here: a resolver is added to the caller's list and later fetches the
 * connection from a references holder.
 */
using System.Collections.Generic;
using System.Xml;

using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5MsSqlDataSourceDeSerializer : IAdhocDataSourceDeSerializer
    {
        public bool IsMyDataSourceDefinition(XmlElement xml)
        {
            return xml.Name == "MsSqlDataSource";
        }

        public P5AdhocDataSource DeSerializeDataSource(XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            XmlBrowser browser = new XmlBrowser(xml);
            P5MsSqlDataSource mssqlDataSource = new P5MsSqlDataSource();
            new AdhocDataSourceDeSerializer("MsSqlDataSource").DeSerialize(mssqlDataSource, xml);
            // Without ConnectionId no resolver is added, and the data source's connection stays
            // null.
            if(browser.IsAttrExists("ConnectionId"))
            {
                unresolvedReferences.Add(
                    new MsSqlConnectionReferenceResolver(mssqlDataSource, browser.GetAttrValue("ConnectionId")));
            }
            // A missing Sql attribute leaves the SQL null.
            mssqlDataSource.SetSql(browser.GetAttrValueOrNull("Sql"));
            return mssqlDataSource;
        }

        private class MsSqlConnectionReferenceResolver : IAdhocReferenceResolver
        {
            private P5MsSqlDataSource dataSource;
            private string connectionId;

            public MsSqlConnectionReferenceResolver(P5MsSqlDataSource dataSource, string connectionId)
            {
                this.dataSource = dataSource;
                this.connectionId = connectionId;
            }

            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                P5AdhocConnection connection = referencesHolder.FindConnection(connectionId);
                // The id must name an AdhocMsSqlConnection; a missing connection, or a connection
                // of another kind such as an Oracle one, throws.
                if(connection == null || !(connection is AdhocMsSqlConnection))
                {
                    AdhocError.Throw("Can not resolve reference to MssqlConnection. Id=", connectionId);
                }
                dataSource.SetConnection((AdhocMsSqlConnection) connection);
            }
        }
    }
}
