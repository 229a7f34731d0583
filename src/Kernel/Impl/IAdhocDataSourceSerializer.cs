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
        /// Определить, является ли данный обхект хмл описанием конкретного источника данных
        /// </summary>
        /// <param name="dataSource">Объект источника данных</param>
        /// <returns>Возвращает true, если переданный объект является объектом конкретного описанного в сериализаторе источника данных</returns>
        bool IsMyDataSource(P5AdhocDataSource dataSource);

        /// <summary>
        /// Сериализовать описание источника данных
        /// </summary>
        /// <param name="dataSource">Объект источника данных</param>
        /// <param name="xml">Xml-элемент, описывающий источник данных</param>
        /// <param name="verifyReferences">Список проверяемых ссылок</param>
        /// <returns>Xml-элемент, описывающий объект источника данных</returns>
        XmlElement SerializeDataSource(P5AdhocDataSource dataSource, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences);
    }
}
