/*
 * Reads a PageControl element into a P5AdhocPageControl: common visual-item data, SelectedIndex,
 * then each Page under PageControl.Pages/Pages with its name, description and one content item.
 * The content item is built by the deserializer the shared holder picks for that child.
 * SelectedIndex is checked only after all pages are read.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Десериализатор P5AdhocPageControl
	/// </summary>
	public sealed class AdhocPageControlDeSerializer : IAdhocVisualItemDeSerializer
	{

		/// <summary>
		/// Является ли расширение десериализатором объекта с текущим xml
		/// </summary>
		public bool IsMyXml(XmlElement xml)
		{
			return xml.Name == "PageControl";
		}

		/// <summary>
		/// Десериализовать визуальный элемент в его определении
		/// </summary>
		public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			P5AdhocPageControl pageControl = new P5AdhocPageControl(owner);
			new P5AdhocVisualItemDeSerializer(pageControl, "PageControl", unresolvedReferences).DeSerialize(xml);
			XmlBrowser b = new XmlBrowser(xml);
			pageControl.SetSelectedIndex(b.GetAttrValueAsInt("SelectedIndex"));
			b.MoveToChild("PageControl.Pages");
			b.MoveToChild("Pages");
			b.MoveToChild();
			while (b.MoveToNextSibling())
			{
				if (b.GetCurrentElementName() == "Page")
				{
					P5AdhocPageControlPage page = new P5AdhocPageControlPage();
					page.SetName(b.GetAttrValueOrNull("Name"));
					page.SetDescription(b.GetAttrValueOrNull("Description"));
					if (b.ChildrenCount() > 0)
					{
						// Push and Pop save and restore the browser position, so the sibling loop
						// resumes on the Page element after descending into its content.
						b.Push();
						// Only the first child becomes the content. A Page with no children keeps
						// null content but is still added to the list.
						b.MoveToChild(0);
						IAdhocVisualItemDeSerializer d = AdhocVisualItemSerializersHolder.INST.GetDeSerializer(b.GetCurrentElement());
						page.SetContent(d.DeSerialize(pageControl, b.GetCurrentElement(), unresolvedReferences));
						b.Pop();
					}
					pageControl.GetPages().Add(page);
				}
			}
			// For example, with three pages a SelectedIndex of 3 or more is rejected, while 0 to 2
			// pass.
			if (pageControl.GetSelectedIndex() >= pageControl.GetPages().Count)
			{
				AdhocError.Throw(xml, AdhocErrorMessages.SELINDEX_OUT_OF_BOUNDS, pageControl.GetSelectedIndex());
			}
			return pageControl;
		}
	}
}
