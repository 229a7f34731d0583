using System.Xml;
using Dorlalix.P5.Utils.Threading;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс для хранения зарегистрированных Ad hoc компонентов низкого уровня компонентов.
    /// </summary>
    /// <remarks>
    /// Регистрация компонентов, по сути, означает сообщение Ad hoc'у, что
    /// старый компонент при определенных условиях \ определенном типе данных, может определенным
    /// образом сериализоваться\десериализоваться.
    /// </remarks>
    public sealed class P5SerializersHolder
    {
        #region Static Fields

        /// <summary>
        /// Process-wide registry, filled once in the private constructor.
        /// </summary>
        public static readonly P5SerializersHolder INST = new P5SerializersHolder();
        
        #endregion
        
        #region Private Fields
        
        // List of registered serializers for data sources.
        private List<IAdhocDataSourceSerializer> dataSourceSerializers = new List<IAdhocDataSourceSerializer>();
        
        // List of registered de serializers for data sources.
        private List<IAdhocDataSourceDeSerializer> dataSourceDeSerializers = new List<IAdhocDataSourceDeSerializer>();
        
        private List<IAdhocConnectionSerializer> connectionSerializers = new List<IAdhocConnectionSerializer>();
        private List<IAdhocConnectionDeSerializer> connectionDeSerializers = new List<IAdhocConnectionDeSerializer>();
        
        private System.Threading.ReaderWriterLock swmr = new System.Threading.ReaderWriterLock();
        #endregion

        #region Constructors

        /// <summary>
        /// Lookups return the first match, so registration order decides precedence. Built-in
        /// handlers come before plug-in ones and therefore win when both claim the same source or
        /// element.
        /// </summary>
        private P5SerializersHolder()
        {   
            // seri/deSeri dataSrc
            RegisterDataSourceSerializer(new P5MsSqlDataSourceSerializer());
            RegisterDataSourceDeSerializer(new P5MsSqlDataSourceDeSerializer());
   
            RegisterConnectionSerializer(new P5MsSqlConnectionSerializer());
            RegisterConnectionDeSerializer(new P5MsSqlConnectionDeSerializer());
             
            RegisterDataSourceSerializer(new P5OracleDataSourceSerializer());
            RegisterDataSourceDeSerializer(new P5OracleDataSourceDeSerializer());

            RegisterConnectionSerializer(new P5OracleConnectionSerializer());
            RegisterConnectionDeSerializer(new P5OracleConnectionDeSerializer());

            RegisterConnectionSerializer(new P5MetabaseConnectionSerializer());
            RegisterConnectionDeSerializer(new P5MetabaseConnectionDeSerializer());

            RegisterDataSourceSerializer(new AdhocTextDataSourceSerializer());
            RegisterDataSourceDeSerializer(new AdhocTextDataSourceDeSerializer());

            // Plug-in serializers are registered only if the assembly loaded. If it did not, those
            // source types have no handler and the lookups return null.
            if (KeAdhoc.INST.IsLoaded())
            {
                RegisterDataSourceSerializer(KeAdhoc.INST.CreateExpressReportDSSerializer());
                RegisterDataSourceDeSerializer(KeAdhoc.INST.CreateExpressReportDSDeSerializer());

                RegisterDataSourceSerializer(KeAdhoc.INST.CreateProceduralReportDSSerializer());
                RegisterDataSourceDeSerializer(KeAdhoc.INST.CreateProceduralReportDSDeSerializer());

                RegisterDataSourceSerializer(KeAdhoc.INST.CreateP5SqlDataSourceSerializer());
                RegisterDataSourceDeSerializer(KeAdhoc.INST.CreateP5SqlDataSourceDeSerializer());
            }
        }
        #endregion

        #region Public Methods
        
        /*!
\~russian
\brief Зарегистрировать сериализатор источника данных.
\~english
\brief Register serializer for data source.
\param[in] serializer - сериализатор источника данных, your own class.
*/

        public void RegisterDataSourceSerializer(IAdhocDataSourceSerializer serializer)
        {
            // Takes the writer lock because lookups may read the lists from other threads. The
            // same serializer can be added twice, and only its first entry is ever matched.
            using (new WriterLock(swmr))
            {
                dataSourceSerializers.Add(serializer);
            }
        }
        
        /*!
\~russian
\brief Зарегистрировать десериализатор источника данных.
\~english
\brief Register deserializer for data source.
\param[in] deSerializer - десериализатор источника данных, your own class.
*/

        public void RegisterDataSourceDeSerializer(IAdhocDataSourceDeSerializer deSerializer)
        {
            using (new WriterLock(swmr))
            {
                dataSourceDeSerializers.Add(deSerializer);
            }
        }
        
        public void RegisterConnectionSerializer(IAdhocConnectionSerializer serializer)
        {
            using (new WriterLock(swmr))
            {
                connectionSerializers.Add(serializer);
            }
        }
        
        public void RegisterConnectionDeSerializer(IAdhocConnectionDeSerializer deSerializer)
        {
            using (new WriterLock(swmr))
            {
                connectionDeSerializers.Add(deSerializer);
            }
        }

        /*!
\~russian
\brief Получить десериализатор источника данных, зарегистрированный для XML-элемента `xml`.
\~english
\brief Get deserializer for data source that was registered for given type of XML-element - `xml`.
\param[in] xml - XML-элемент
*/
		public IAdhocDataSourceDeSerializer GetDataSourceDeSerializer(XmlElement xml)
		{
			using (new ReaderLock(swmr))
			{
				// Returns null when no deserializer claims the element. The predicates run while
				// the reader lock is held.
				return P5Enumerable.FirstOrDefault(dataSourceDeSerializers,
								serializer => serializer.IsMyDataSourceDefinition(xml));
			}
		}
        
        /*!
\~russian
\brief Получить сериализатор источника данных, зарегистрированный для данного типа источника данных.
\~english
\brief Get serializer for data source that was registered for given type of data source.
\param[in] dataSource - источник данных
*/
        public IAdhocDataSourceSerializer GetDataSourceSerializer(P5AdhocDataSource dataSource)
        {
            using (new ReaderLock(swmr))
            {
                return P5Enumerable.FirstOrDefault(dataSourceSerializers,
                                serializer => serializer.IsMyDataSource(dataSource));
            }
        }
        
        public IAdhocConnectionDeSerializer GetConnectionDeSerializer(XmlElement xml)
        {
            using (new ReaderLock(swmr))
            {
                return P5Enumerable.FirstOrDefault(connectionDeSerializers,
                                serializer => serializer.IsMyConnectionDefinition(xml));
            }
        }
        
        /// <summary>
        /// Returns null when no serializer claims the connection.
        /// </summary>
        public IAdhocConnectionSerializer GetConnectionSerializer(P5AdhocConnection conn)
        {
            using (new ReaderLock(swmr))
            {
                return P5Enumerable.FirstOrDefault(connectionSerializers,
                                serializer => serializer.IsMyConnection(conn));
            }
        }
        #endregion
    }
}
