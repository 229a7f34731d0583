/*
 * Defines the combo-box selector, an AdhocSelector of frame type aftComboBox, and its XML round
 * trip. The serializer opens a ComboBox child and hands it to the shared selector serializer. The
 * deserializer is picked by that element name, builds a new combo box for the owner and hands the
 * element to the selector deserializer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class P5AdhocComboBox : AdhocSelector
	{
		public P5AdhocComboBox(P5AdhocContainer owner)
			: base(owner, AdhocFrameType.aftComboBox)
		{
		}
	}

	public sealed class P5AdhocComboBoxSerializer : IAdhocVisualItemSerializer
	{
		public Boolean IsMyVisualItem(P5AdhocVisualItem visualItem)
		{
			return visualItem is P5AdhocComboBox;
		}

		public XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{
			P5AdhocComboBox comboBox = (P5AdhocComboBox)visualItem;
			XmlBuilder x = new XmlBuilder(xml);
			x.CreateChild("ComboBox");
			new AdhocSelectorSerializer(comboBox, "ComboBox", verifyReferences).Serialize(x.GetCurrentElement());
			// Returns the ComboBox child pushed by CreateChild, not the parent element.
			return x.GetCurrentElement();
		}

	}

	public sealed class P5AdhocComboBoxDeSerializer : IAdhocVisualItemDeSerializer
	{
		public Boolean IsMyXml(XmlElement xml)
		{
			return xml.Name == "ComboBox";
		}

		public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			P5AdhocComboBox comboBox = new P5AdhocComboBox(owner);
			new AdhocSelectorDeSerializer(comboBox, "ComboBox", unresolvedReferences).DeSerialize(xml);
			return comboBox;
		}
	}
}
