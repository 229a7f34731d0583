using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Default interface for visual items de-serialization
	/// </summary>
	public interface IAdhocVisualItemDeSerializer
	{
		/// <summary>
		/// Возвращает правду, если DeSerializer обрабатывает xml for a visual item 
		/// </summary>
		/// <param name="xml">Элемент Xml структуры метаданных для дессериализации </param>
		/// <returns>
		/// True если  DeSerializer определяет данный элемент, иначе - false
		/// </returns>
		bool IsMyXml(XmlElement xml);
		/// <summary>
		/// The owner is passed in so that the new item is created inside its container; references
		/// not yet resolvable go into the list.
		/// </summary>
		P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences);
	}
}
