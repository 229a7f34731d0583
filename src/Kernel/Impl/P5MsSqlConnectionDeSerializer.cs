/*
 * Recognizes an MSSQLConnection element and rebuilds an AdhocMsSqlConnection from it. The shared
 * connection fields are read by AdhocConnectionDeSerializer, then the connection string, server
 * name, login and password attributes.
 */
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5MsSqlConnectionDeSerializer : IAdhocConnectionDeSerializer
    {
        #region Implementation of IAdhocConnectionDeSerializer

        public bool IsMyConnectionDefinition(System.Xml.XmlElement xml)
        {
            var browser = new XmlBrowser(xml);
            return browser.GetCurrentElementName() == "MSSQLConnection";
        }

        public P5AdhocConnection DeSerializeConnection(System.Xml.XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            var result = new AdhocMsSqlConnection();
            var browser = new XmlBrowser(xml);

            new AdhocConnectionDeSerializer().DeSerialize(result, xml);

            // GetAttrValueOrNull leaves a setting null when its attribute is absent. The
            // serializer writes these attributes with CreateAttrNotEmpty, so a missing value on
            // read is expected.
            result.SetConnectionString(browser.GetAttrValueOrNull("ConnectionString"));
            result.SetServerName(browser.GetAttrValueOrNull("ServerName"));

            result.SetLogin(browser.GetAttrValueOrNull("Login"));
            result.SetPassword(browser.GetAttrValueOrNull("Password"));

            return result;
        }

        #endregion
    }
}
