/*
 * Writes a P5AdhocPageControl as a PageControl element in the layout AdhocPageControlDeSerializer
 * reads. Common attributes and SelectedIndex go on the element, then a PageControl.Pages/Pages
 * branch with one Page per page, then parameters and parameter bindings. Each page's content is
 * written inside its Page by the serializer the shared holder picks for it.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Strings;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Сериализатор P5AdhocPageControl
	/// </summary>
	public sealed class AdhocPageControlSerializer : IAdhocVisualItemSerializer
	{

		/// <summary>
		/// Проверка является ли объект визуальным элементом текущего типа
		/// </summary>
		public bool IsMyVisualItem(P5AdhocVisualItem visualItem)
		{
			return visualItem is P5AdhocPageControl;
		}

		/// <summary>
		/// Сериализация визуального элемента
		/// </summary>
		public XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{
			P5AdhocPageControl pageControl = (P5AdhocPageControl)visualItem;
			XmlBuilder b = new XmlBuilder(xml);
			b.CreateChild("PageControl");
			// One serializer instance is kept because it writes in two stages: attributes before
			// the pages and parameters after them.
			P5AdhocVisualItemSerializer visualItemSerializer = new P5AdhocVisualItemSerializer(pageControl, "PageControl", verifyReferences);
			visualItemSerializer.SerializeAttrs(b.GetCurrentElement());
			b.CreateAttr("SelectedIndex", pageControl.GetSelectedIndex().ToString());
			b.CreateChild("PageControl.Pages");
			b.CreateChild("Pages");
			foreach (P5AdhocPageControlPage page in pageControl.GetPages())
			{
				b.CreateChild("Page");
				// Name and Description are written only when not empty, so an empty string
				// produces no attribute.
				if (!P5StringUtils.IsEmpty(page.GetName()))
				{
					b.CreateAttr("Name", page.GetName());
				}
				if (!P5StringUtils.IsEmpty(page.GetDescription()))
				{
					b.CreateAttr("Description", page.GetDescription());
				}
				// A page without content gets an empty Page element, which the deserializer turns
				// back into a page with no content because it finds no children.
				if (page.GetContent() != null)
				{
					IAdhocVisualItemSerializer s = AdhocVisualItemSerializersHolder.INST.GetSerializer(page.GetContent());
					s.Serialize(page.GetContent(), b.GetCurrentElement(), verifyReferences);
				}
				b.CloseBranch();
			}
			b.CloseBranch();
			// After both closes the builder is back on the PageControl element, so the parameters
			// and their bindings land there.
			b.CloseBranch();
			visualItemSerializer.SerializeParams(b.GetCurrentElement());
			visualItemSerializer.SerializeParamsBinding(b.GetCurrentElement());
			return b.GetCurrentElement();
		}
	}
}
