using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Сериализатор описания источника данных.
	/// Вводится в связи с необходимостью сериализации собственных описаний источников данных для проектов, не являющихся проектами "Эксперт".
	/// </summary>
    public interface IAdhocDataSourceSerializer
    {
        /// <summary>
        /// Определить, является&nbsp?является&nbspли&nbspданный&nbspобхект&nbspхмл&nbspописанием&nbspконкретного&nbspисточника&nbspданных
        /// </summary>
        /// <param Name="dataSource">Объект источника данных</param>
        /// <returns>Возвращает true, если переданный объект является объектом конкретного описанного в сериализаторе источника данных</returns>
        bool IsMyDataSource(P5AdhocDataSource dataSource);

        /// <summary>
        /// Сериализовать описание источника данных
        /// </summary>
        /// <param Name="dataSource">Объект источника данных</param>
        /// <param Name="xml">Xml-элемент, описывающий источник данных</param>
        /// <param Name="verifyReferences">Список проверяемых ссылок</param>
        /// <returns>Xml-элемент, описывающий объект источника данных</returns>
        XmlElement SerializeDataSource(P5AdhocDataSource dataSource, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences);
    }
}
