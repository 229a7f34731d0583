using System.Xml;
using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Default interface for visual data serialization
	/// </summary>
	public interface IAdhocVisualDataSerializer
	{
		/// <summary>
		/// Возвращает правду, если сериализатор обрабатывает визуальные данные типа data (выполняет сериализацию)
		/// </summary>
		/// <param name="data">Визуальные данные, которые необходимо сериализовать</param>
		/// <returns>
		/// True если сериализатор обрабатывает данный тип visual data, иначе - false
		/// </returns>
		bool IsMyData(object data);
		/// <summary>
		/// Writes into the given host element; unlike the item and style serializers, nothing is
		/// returned.
		/// </summary>
		void Serialize(object data, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences);
	}
}
