/*
 * Writes an AdhocSelector into an existing element in the layout AdhocSelectorDeSerializer reads.
 * It writes common frame data and SelectedIndex, then one <prefix>Item child with a Text attribute
 * per item under <prefix>.Items/Items.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Сериализатор AdhocSelector
	/// </summary>
	public sealed class AdhocSelectorSerializer
	{

		private string xmlPrefix;

		private AdhocSelector selector;

		private List<IAdhocReferenceResolver> verifyReferences;

		/// <summary>
		/// Конструктор
		/// </summary>
		public AdhocSelectorSerializer(AdhocSelector selector, string xmlPrefix, List<IAdhocReferenceResolver> verifyReferences)
		{
			this.selector = selector;
			this.xmlPrefix = xmlPrefix;
			this.verifyReferences = verifyReferences;
		}

		/// <summary>
		/// Сериализовать
		/// </summary>
		public void Serialize(XmlElement xml)
		{
			XmlBuilder b = new XmlBuilder(xml);
			new AdhocFrameCommonSerializer(selector, xmlPrefix, verifyReferences).SerializeAll(b.GetCurrentElement());
			b.CreateAttr("SelectedIndex", selector.GetSelectedIndex().ToString());
			// An empty item list writes no Items branch at all; the deserializer checks for the
			// branch and leaves the list empty.
			if (selector.GetItems().Count > 0)
			{
				b.CreateChild(xmlPrefix + ".Items");
				b.CreateChild("Items");
				foreach (string item in selector.GetItems())
				{
					b.CreateChild(xmlPrefix + "Item");
					b.CreateAttr("Text", item);
					b.CloseBranch();
				}
				// The two closes leave the Items and <prefix>.Items branches, returning to the
				// element that was passed in.
				b.CloseBranch();
				b.CloseBranch();
			}
		}

	}

}
