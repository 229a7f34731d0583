using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Десериализатор описания источников данных.
	/// Вводится в связи с необходимостью разбора собственных описаний источников данных в конфигах проектов, не являющихся проектами "Эксперт".
	/// </summary>
    public interface IAdhocDataSourceDeSerializer
    {
        /// <summary>
        /// Определить, является ли данный обхект хмл описанием конкретного источника данных
        /// </summary>
        /// <param name="xml">ХМЛ</param>
        /// <returns>Возвращает true, если найденный объект является хмл-описанием данного источника данных</returns>
        bool IsMyDataSourceDefinition(XmlElement xml);

        /// <summary>
        /// Десериализовать описание источника данных
        /// </summary>
        /// <param name="xml">Xml-элемент, описывающий конфигурацию источника данных</param>
        /// <param name="unresolvedReferences">Список нераспознанных ссылок, который необходимо заполнить в процессе разбора xml-описания</param>
        /// <returns>Источник данных</returns>
        P5AdhocDataSource DeSerializeDataSource(XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences);
    }
}
