/*
 * Turns an XML string into data sources. It parses the document, deserializes it with the current
 * ignore-unknown setting, then resolves the references collected during deserialization against
 * the data sources just built.
 */
using System;
using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public class P5DataSourceFactory : IDataSourceFactory
    {
        private bool ignoreUnknown;

        #region Public Methods

        public IDataSources CreateDataSources(String xml)
        {
            XmlDocument doc = new XmlDocument();

            // With no resolver, external DTDs and entities named in the input are not fetched.
            doc.XmlResolver = null;
            // Malformed input makes LoadXml throw an XmlException before any deserialization
            // starts.
            doc.LoadXml(xml);

            P5DataSourcesDeSerializer deSerializer = new P5DataSourcesDeSerializer(doc.DocumentElement);
            deSerializer.SetIgnoreUnknown(ignoreUnknown);
            deSerializer.DeSerialize();

            P5AdhocReferencesHolder refHolder = new P5AdhocReferencesHolder();
            refHolder.AddDataSources(deSerializer.GetProduct());
            // Resolution has to follow AddDataSources, because the reference targets are the data
            // sources just read.
            refHolder.ResolveReferences(deSerializer.GetUnresolvedReferences());

            return deSerializer.GetProduct();
        }

        #endregion
        
        #region Public methods

        /// <summary>
        /// Affects later CreateDataSources calls only; the default is false.
        /// </summary>
        public void SetIgnoreUnknown(bool ignoreUnknown)
        {
            this.ignoreUnknown = ignoreUnknown;
        }
        
        #endregion

    }
}
