using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Сериализатор именованного объекта адхока
	/// </summary>
	public sealed class AdhocNamedItemSerializer
	{

		/// <summary>
		/// Сериализовать именованный объект адхока
		/// </summary>
		public void Serialize(P5AdhocNamedItem adhocNamedItem, XmlElement xml)
		{
			XmlBuilder b = new XmlBuilder(xml);
			// Id is always written; Name and Description only when they are not empty.
			b.CreateAttr("Id", adhocNamedItem.GetId());
			b.CreateAttrNotEmpty("Name", adhocNamedItem.GetName());
			b.CreateAttrNotEmpty("Description", adhocNamedItem.GetDescription());
		}
	}
}
