/*
 * Recognizes an OraConnection element and rebuilds an AdhocOracleConnection: first the shared
 * connection fields, then the connection string, service, user name and password attributes.
 */
using Dorlalix.P5.Utils.Xml;
using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5OracleConnectionDeSerializer : IAdhocConnectionDeSerializer
    {
        #region IAdhocConnectionDeSerializer members

        public bool IsMyConnectionDefinition(System.Xml.XmlElement xml)
        {
            // XmlElement.Name includes any namespace prefix, so a prefixed element does not match.
            return xml.Name == "OraConnection";
        }

        public P5AdhocConnection DeSerializeConnection(System.Xml.XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            AdhocOracleConnection result = new AdhocOracleConnection();
            XmlBrowser browser = new XmlBrowser(xml);

            new AdhocConnectionDeSerializer().DeSerialize(result, xml);	

			result.SetConnectionString(browser.GetAttrValueOrNull("ConnectionString"));
			result.SetService(browser.GetAttrValueOrNull("Service"));
			// The attribute is spelled "Username". It must match the name the Oracle connection
			// serializer writes.
			result.SetUserName(browser.GetAttrValueOrNull("Username"));
			result.SetPassword(browser.GetAttrValueOrNull("Password"));

            return result;
        }

        #endregion
    }
}
