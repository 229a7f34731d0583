/*
 * Rebuilds a P5OracleDataSource from an OracleDataSource element. The shared data source fields
 * are read first, then the SQL text. The connection cannot be linked while reading, because
 * connections may not be registered yet. Instead, a nested resolver holding the connection id is
 * queued in unresolvedReferences. P5AdhocReferencesHolder.ResolveReferences runs it later, once
 * every report's connections are registered, and it sets the connection on the data source.
 */
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5OracleDataSourceDeSerializer : IAdhocDataSourceDeSerializer
    {
        /// <summary>
        /// Keeps the target data source and the connection id until the holder is filled.
        /// </summary>
        private class OracleConnectionReferenceResolver : IAdhocReferenceResolver
        {
            private P5OracleDataSource dataSource;
            private string connectionId;

            public OracleConnectionReferenceResolver(P5OracleDataSource dataSource, string connectionId)
            {
                this.dataSource = dataSource;
                this.connectionId = connectionId;
            }

            #region IAdhocReferenceResolver members

            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                P5AdhocConnection con = referencesHolder.FindConnection(connectionId);
                // An id that exists but belongs to a non-Oracle connection, such as an
                // AdhocMsSqlConnection, is rejected the same way as a missing id.
                if (con == null || !(con is AdhocOracleConnection)) AdhocError.Throw("Can not resolve reference to OracleConnection. Id=", connectionId);
                dataSource.SetConnection((AdhocOracleConnection) con);
            }

            #endregion
        }

        #region IAdhocDataSourceDeSerializer members

        public bool IsMyDataSourceDefinition(System.Xml.XmlElement xml)
        {
            return xml.Name == "OracleDataSource";
        }

        public P5AdhocDataSource DeSerializeDataSource(System.Xml.XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            XmlBrowser browser = new XmlBrowser(xml);
            P5OracleDataSource result = new P5OracleDataSource();

            new AdhocDataSourceDeSerializer("OracleDataSource").DeSerialize(result, xml);   
            
            // ConnectionId is optional. Without it no resolver is queued and the data source keeps
            // no connection.
            if (browser.IsAttrExists("ConnectionId"))
                unresolvedReferences.Add(new OracleConnectionReferenceResolver(result, browser.GetAttrValue("ConnectionId")));
            
            result.SetSql(browser.GetAttrValue("Sql"));

            return result;
        }

        #endregion
    }
}
