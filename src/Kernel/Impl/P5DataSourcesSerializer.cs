/*
 * Writes a P5DataSources object out as XML. The result is either a DataProviders child appended to
 * a given element or a new DataProviders document saved to a file. Serialize emits a DataSources
 * section and then a Connections section. For each item it looks up a serializer in
 * P5SerializersHolder, which appends its own child under the current section element. The
 * serializers record the objects they reference in verifyReferences, which the caller reads
 * through GetVerifyReferences.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Utils;
using Dorlalix.P5.Adhoc.Kernel;

namespace Dorlalix.P5.Adhoc.Kernel.Impl {
    public sealed class P5DataSourcesSerializer {

        private XmlElement xml;
        private P5DataSources dataSources;
        private string xmlFile;

        /// <summary>
        /// Serialize does not clear this list, so calling it twice on the same instance appends a
        /// second set of entries.
        /// </summary>
        private List<IAdhocReferenceResolver> verifyReferences = new List<IAdhocReferenceResolver>();

        public P5DataSourcesSerializer(P5DataSources dataSources, XmlElement xml) {
            this.dataSources = dataSources;
            this.xml = xml;
        }

        public P5DataSourcesSerializer(P5DataSources dataSources, String xmlFile) {
            this.dataSources = dataSources;
            this.xmlFile = xmlFile;
        }

        public void Serialize() {
            XmlBuilder xmlBuilder;
            // Given an element, the builder wraps it and opens a DataProviders child. Without one,
            // DataProviders becomes the new root. In both cases the current element is
            // DataProviders before the sections are added.
            if (xml != null) {
                xmlBuilder = new XmlBuilder(xml);
                xmlBuilder.CreateChild("DataProviders");
            } else {
                xmlBuilder = new XmlBuilder("DataProviders");
            }
            xmlBuilder.CreateChild("DataSources");
            foreach(P5AdhocDataSource dataSource in dataSources.GetP5DataSources()) {
                IAdhocDataSourceSerializer serializer = P5SerializersHolder.INST.GetDataSourceSerializer(dataSource);
                if (serializer == null) {
                    AdhocError.Throw("No serializer for data source. Id=", dataSource.GetType().Name, dataSource.GetId());
                }
                serializer.SerializeDataSource(dataSource, xmlBuilder.GetCurrentElement(), verifyReferences);
            }
            // Each CloseBranch steps back to the parent, and the third one closes DataProviders
            // itself.
            xmlBuilder.CloseBranch();
            xmlBuilder.CreateChild("Connections");
            foreach (P5AdhocConnection connection in dataSources.GetConnections()) {
                IAdhocConnectionSerializer serializer = P5SerializersHolder.INST.GetConnectionSerializer(connection);
                if (serializer == null) {
                    AdhocError.Throw("No serializer for connection. Id=", connection.GetType().Name, connection.GetId());
                }
                serializer.SerializeConnection(connection, xmlBuilder.GetCurrentElement(), verifyReferences);
            }
            xmlBuilder.CloseBranch();
            xmlBuilder.CloseBranch();

            // Only the file constructor sets xmlFile. The element form leaves the result in the
            // caller's element and writes no file.
            if (xmlFile != null) {
                xmlBuilder.SaveXmlTo(xmlFile);
            }

        }

        public List<IAdhocReferenceResolver> GetVerifyReferences() {
            return verifyReferences;
        }

    }

}
