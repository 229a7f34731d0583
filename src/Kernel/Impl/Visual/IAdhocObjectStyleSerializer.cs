using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Each implementation handles the style kinds for which IsMyObjectStyle returns true; a caller
	/// should check that first before calling Serialize.
	/// </summary>
	public interface IAdhocObjectStyleSerializer
	{
		/// <summary>
		/// Возвращает правда, если сериализатор готов сериализовать style
		/// </summary>
		/// <param name="style">Стиль, который необходимо сериализовать</param>
		/// <returns>
		/// True если сериализатор обрабатывает данный тип style, иначе - false
		/// </returns>
		bool IsMyObjectStyle(P5AdhocObjectStyle style);

		/// <summary>
		/// Сериализовать style
		/// </summary>
		/// <param name="style">Подлежит сериализации</param>
		/// <param name="xml">Хост xml для сериализации (нового элемента) - опционально</param>
		/// <param name="verifyReferences">ресурсы, вложенные в стиль</param>
		/// <returns>
		/// Создает необходимые tags в хосте xml  и устанавливает необходимые атрибуты. 
		/// Если хост xml не указан - new XmlElement - который позже можно добавить
		/// в родительский узел xml используя XmlNode.AppendChild
		/// </returns>
		XmlElement Serialize(P5AdhocObjectStyle style, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences);
	}
}
