using System.Threading;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Base for all data sources. It holds the parameter set and a reader/writer lock for derived
	/// classes.
	/// </summary>
	public abstract class P5AdhocDataSource : P5AdhocNamedItem, IDataSource
	{
		#region Fields

		protected AdhocDataSourceParams parameters = new AdhocDataSourceParams();
		protected ReaderWriterLock swmr = new ReaderWriterLock();

		#endregion

		#region Abstract methods

		/*!
\~russian
\brief Получить список форматов, поддерживаемых источником данных.
\~english
\brief Get list of formats supported by data source.
*/
		public abstract DataFormat[] GetSupportedFormats();

		/*!
\~russian
\brief	Получить данные из источника данных в нужном формате.
\~english
\brief Get data from data source in the desired format.
*/
		public abstract IData GetData(DataFormat desiredFormat, DataSourceParam[] parameters);
		#endregion
		
		#region Public methods
		
		/// <summary>
		/// The interface view returns the same parameters object as GetParameters, not a copy.
		/// </summary>
		IAdhocDataSourceParamsDesc IDataSource.GetParamsDesc()
		{
			return parameters;
		}
	
		public AdhocDataSourceParams GetParameters()
		{
			return parameters;
		}

		/// <summary>
		/// Replaces the reference without taking swmr.
		/// </summary>
		public void SetParameters(AdhocDataSourceParams parameters)
		{
			this.parameters = parameters;
		}
		#endregion
	}
}
