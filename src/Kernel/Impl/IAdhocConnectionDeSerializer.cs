using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Десериализатор описания подключений.
	/// Вводится в связи с необходимостью разбора собственных описаний источников данных в конфигах проектов, не являющихся проектами "Эксперт".
	/// </summary>
    public interface IAdhocConnectionDeSerializer
	{
		/// <summary>
		/// Определить, является ли данный обхект хмл описанием конкретного подключения данных
		/// </summary>
		/// <param name="xml">ХМЛ</param>
        /// <returns>Возвращает true, если найденный объект является хмл-описанием данного подключения</returns>
		bool IsMyConnectionDefinition(XmlElement xml);
		/// <summary>
		/// Десериализовать описание подключения к данным
		/// </summary>
		/// <param name="xml">Xml-элемент, описывающий конфигурацию подключения данных</param>
		/// <param name="unresolvedReferences">Список нераспознанных ссылок, который необходимо заполнить в процессе разбора xml-описания</param>
        /// <returns>Подключения к данным</returns>
        P5AdhocConnection DeSerializeConnection(XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences);
	}
}
