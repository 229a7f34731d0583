using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Интерфейс для доступа к объектам по их ссылкам
	/// </summary>
    public interface IAdhocReferencesHolder
	{
		//DataSource
		//--------------------------------------------

		/// <summary>
		/// Function FindConnection
		/// Начиная с версии 12.0
		/// 
		/// Поиск подключения к данным по идентификатору
		/// </summary>
		/// <param name="connectionId">Идентификатор искомого подключения к данным</param>
        /// <returns>Найденное по идентификатору подключение к данным</returns>
        P5AdhocConnection FindConnection(string connectionId);

		/// <summary>
		/// Function FindDataSource
		/// Начиная с версии 12.0
		/// 
		/// Поиск источника данных по идентификатору
		/// </summary>
		/// <param name="dataSourceId">Идентификатор искомого источника данных</param>
        /// <returns>Найденный по идентификатору источник данных</returns>
        IDataSource FindDataSource(string dataSourceId);

		//Visual
		//---------------------------------------------------

		/// <summary>
		/// Function FindTheme
		/// Начиная с версии 12.0
		/// 
		/// Поиск темы по идентификатору
		/// </summary>
		/// <param name="themeId">Идентификатор искомой темы</param>
        /// <returns>Найденное по идентификатору тема</returns>
        AdhocTheme FindTheme(string themeId);

		/// <summary>
		/// Function FindObjectStyle
		/// Начиная с версии 12.0
		/// 
		/// Поиск стиля свойств объекта по идентификатору
		/// </summary>
		/// <param name="objectStyleId">Идентификатор искомого объекта</param>
        /// <returns>Найденный по идентификатору объект</returns>
        P5AdhocObjectStyle FindObjectStyle(string objectStyleId);

		/// <summary>
		/// Function FindStyle
		/// Начиная с версии 12.0
		/// 
		/// Поиск стиля по идентификатору
		/// </summary>
		/// <param name="styleId">Идентификатор искомого стиля.</param>
        /// <returns>Найденный по идентификатору стиль</returns>
        P5AdhocStyle FindStyle(string styleId);

		/// <summary>
		/// Function FindFrame
		/// Начиная с версии 12.0
		/// 
		/// Поиск фрейма по идентификатору
		/// </summary>
		/// <param name="frameId">Идентификатор искомого фрейма</param>
        /// <returns>Найденный по идентификатору фрейм</returns>
        P5AdhocFrame FindFrame(string frameId);

		/// <summary>
		/// Function FindVisualItem
		/// Начиная с версии 12.0
		/// 
		/// Поиск визуального элемента по идентификатору
		/// </summary>
		/// <param name="itemId">Идентификатор искомого визуального элемента</param>
        /// <returns>Найденный по идентификатору визуальный элемент</returns>
        P5AdhocVisualItem FindVisualItem(string itemId);
 
		/// <summary>
		/// Function FindResource
		/// Начиная с версии 12.0
		/// 
		/// Поиск ресурса по идентификатору
		/// </summary>
		/// <param name="resourceId">Идентификатор искомого ресурса</param>
        /// <returns>Найденный по идентификатору ресурс</returns>
        AdhocResource FindResource(string resourceId);

		/// <summary>
		/// Function FindResource
		/// Начиная с версии 12.0
		/// 
		/// Поиск ресурса по ссылке и типу
		/// </summary>
		/// <param name="resourceUri">Ссылка</param>
		/// <param name="resourceType">Тип ресурса</param>
        /// <returns>Найденный ресурс</returns>
        AdhocResource FindResource(AdhocUri resourceUri, AdhocResourceType resourceType);
	}
}
