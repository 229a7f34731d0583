/*
 * Reads the selector part of a frame element. Common frame data comes through
 * AdhocFrameCommonDeSerializer, then the SelectedIndex attribute, then the item texts under
 * <prefix>.Items/Items, where the prefix is passed in by the caller. It pairs with
 * AdhocSelectorSerializer.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Десериализатор AdhocSelector
	/// </summary>
	public sealed class AdhocSelectorDeSerializer
	{

		private AdhocSelector selector;

		private string xmlPrefix;

		private List<IAdhocReferenceResolver> unresolvedReferences;

		/// <summary>
		/// Конструктор
		/// </summary>
		public AdhocSelectorDeSerializer(AdhocSelector selector, string xmlPrefix, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			this.selector = selector;
			this.xmlPrefix = xmlPrefix;
			this.unresolvedReferences = unresolvedReferences;
		}

		/// <summary>
		/// Десериализовать
		/// </summary>
		public void DeSerialize(XmlElement xml)
		{
			XmlBrowser b = new XmlBrowser(xml);
			AdhocFrameCommonDeSerializer frameComDeSerializer = new AdhocFrameCommonDeSerializer(selector, xmlPrefix, unresolvedReferences);
			frameComDeSerializer.DeSerialize(xml);
			selector.SetSelectedIndex(b.GetAttrValueAsInt("SelectedIndex"));
			// The list is cleared first so the result holds only the texts in this element; with
			// no Items branch it stays empty.
			selector.GetItems().Clear();
			if (b.ContainsChild(xmlPrefix + ".Items"))
			{
				b.MoveToChild(xmlPrefix + ".Items");
				b.MoveToChild("Items");
				b.MoveToChild();
				while (b.MoveToNextSibling())
				{
					// Every sibling contributes its Text attribute, whatever its element name.
					selector.GetItems().Add(b.GetAttrValue("Text"));
				}
			}
		}

	}

}
