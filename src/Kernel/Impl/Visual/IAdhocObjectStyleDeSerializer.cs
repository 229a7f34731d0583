using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Paired with IAdhocObjectStyleSerializer; IsMyXml picks which deserializer handles an
	/// element.
	/// </summary>
	public interface IAdhocObjectStyleDeSerializer
	{
		/// <summary>
		/// Проверяет является ли DeSerializer соотвествующим для данного objectStyle (для выполнения десериализации)
		/// </summary>
		/// <param name="xml">Подлежащий десериализации XML</param>
		/// <returns>true, если IAdhocSerializer является подходящим (для этого xml)</returns>
		bool IsMyXml(XmlElement xml);

		/// <summary>
		/// References that cannot be resolved yet are added to the list so that they can be
		/// resolved after the whole document is read.
		/// </summary>
		P5AdhocObjectStyle DeSerialize(XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences);
	}
}
