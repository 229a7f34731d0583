using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Сериализатор описания подключения к данным.
	/// Вводится в связи с необходимостью сериализации собственных описаний подключений для данных проектов, не являющихся проектами "Эксперт".
	/// </summary>
    public interface IAdhocConnectionSerializer
    {
        /// <summary>
        /// Определить, является ли данный обхект хмл описанием конкретного подключения
        /// </summary>
        /// <param name="connection">Объект подключения к данным</param>
        /// <returns>Возвращает true, если переданный объект является классом данного типа</returns>
        bool IsMyConnection(P5AdhocConnection connection);

        /// <summary>
        /// Сериализовать описание подключения
        /// </summary>
        /// <param name="connection">Объект подключения к данным</param>
        /// <param name="xml">Xml-элемент, описывающий описание подключения к данным</param>
        /// <param name="verifyReferences">Список проверяемых ссылок</param>
        /// <returns>xml-элемент, описывающий объект подключения к данным</returns>
        XmlElement SerializeConnection(P5AdhocConnection connection, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences);
    }
}
