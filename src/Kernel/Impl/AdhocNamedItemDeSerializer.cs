using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Десериализатор именованного объекта адхока
	/// </summary>
	public sealed class AdhocNamedItemDeSerializer
	{

		/// <summary>
		/// Десериализовать именованный объек адхока
		/// </summary>
		public void DeSerialize(P5AdhocNamedItem adhocNamedItem, XmlElement xml)
		{
			XmlBrowser b = new XmlBrowser(xml);
			// Id is read as a plain value, while Name and Description become null when absent.
			adhocNamedItem.SetId(b.GetAttrValue("Id"));
			adhocNamedItem.SetName(b.GetAttrValueOrNull("Name"));
			adhocNamedItem.SetDescription(b.GetAttrValueOrNull("Description"));
		}

	}

}
