/*
 * Rebuilds a P5DataSources object from XML, taken either from an in-memory element or from a file
 * path. DeSerialize walks a Connections section and then a DataSources section. For each child
 * element it asks P5SerializersHolder for a matching deserializer and adds the result to the
 * product. References that cannot be settled while reading are collected as resolvers in a shared
 * list. The caller reads that list through GetUnresolvedReferences after DeSerialize and has to
 * resolve the entries itself.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Utils;
using Dorlalix.P5.Adhoc.Kernel;

namespace Dorlalix.P5.Adhoc.Kernel.Impl {
    public sealed class P5DataSourcesDeSerializer {

        /// <summary>
        /// The constructors set exactly one of xml and xmlFile, and DeSerialize uses xml whenever
        /// it is non-null.
        /// </summary>
        private XmlElement xml;
        private string xmlFile;
        private P5DataSources product;
        /// <summary>
        /// This is false by default, so an element with no registered deserializer is reported as
        /// an error. When true, DeSerialize skips such elements without a trace.
        /// </summary>
        private bool ignoreUnknown;
        /// <summary>
        /// The connection and data source deserializers fill this list during DeSerialize. Each
        /// entry still has to be resolved against a references holder before the product is fully
        /// linked.
        /// </summary>
        private List<IAdhocReferenceResolver> unresolvedReferences = new List<IAdhocReferenceResolver>();

        public P5DataSourcesDeSerializer(P5DataSources product, XmlElement xml) {
            this.product = product;
            this.xml = xml;
        }

        public P5DataSourcesDeSerializer(P5DataSources product, string xmlFile) {
            this.product = product;
            this.xmlFile = xmlFile;
        }

        /// <summary>
        /// These overloads start from a new, empty P5DataSources, which is read back through
        /// GetProduct after DeSerialize.
        /// </summary>
        public P5DataSourcesDeSerializer(XmlElement xml)
            : this(new P5DataSources(), xml) { }

        public P5DataSourcesDeSerializer(string xmlFile)
            : this(new P5DataSources(), xmlFile) { }

        /// <summary>
        /// This has to be called before DeSerialize to have any effect on it.
        /// </summary>
        public void SetIgnoreUnknown(bool ignoreUnknown) {
            this.ignoreUnknown = ignoreUnknown;
        }

        public P5DataSources GetProduct() {
            return product;
        }

        /// <summary>
        /// Reads from the element when one was given, otherwise from the file. The product and the
        /// unresolved references are cleared first, so anything they held before is replaced, not
        /// merged.
        /// </summary>
        public void DeSerialize() {

            product.Clear();
            unresolvedReferences.Clear();

            XmlBrowser xmlBrowser;
            if (xml != null) {
                xmlBrowser = new XmlBrowser(xml);
            } else {
                xmlBrowser = new XmlBrowser(xmlFile);
            }

            // Push and Pop bracket the section walk so that the DataSources search below starts
            // from the same position as this one.
            xmlBrowser.Push();
            xmlBrowser.MoveToChild("Connections");
            xmlBrowser.MoveToChild();
            while (xmlBrowser.MoveToNextSibling()) {
                XmlElement element = xmlBrowser.GetCurrentElement();
                // The holder chooses a deserializer by looking at the element itself; null means
                // no registered deserializer claims it.
                IAdhocConnectionDeSerializer deSerializer = P5SerializersHolder.INST.GetConnectionDeSerializer(element);
                if (deSerializer == null) {
                    if (ignoreUnknown) {
                        continue;
                    } else {
                        AdhocError.Throw("No deserializer for connection", element.Name);
                    }
                }
                // Connections are read before data sources, so resolvers added by connection
                // deserializers come first in the list.
                product.AddConnection(deSerializer.DeSerializeConnection(element, unresolvedReferences));
            }
            xmlBrowser.Pop();

            xmlBrowser.Push();
            xmlBrowser.MoveToChild("DataSources");
            xmlBrowser.MoveToChild();
            while (xmlBrowser.MoveToNextSibling()) {
                XmlElement element = xmlBrowser.GetCurrentElement();
                IAdhocDataSourceDeSerializer deSerializer = P5SerializersHolder.INST.GetDataSourceDeSerializer(element);
                if (deSerializer == null) {
                    if (ignoreUnknown) {
                        continue;
                    } else {
                        AdhocError.Throw("No deserializer for data source", element.Name);
                    }
                }
                product.AddDataSource(deSerializer.DeSerializeDataSource(element, unresolvedReferences));
            }
            xmlBrowser.Pop();

        }

        public IEnumerable<IAdhocReferenceResolver> GetUnresolvedReferences() {
            return unresolvedReferences;
        }


    }

}
