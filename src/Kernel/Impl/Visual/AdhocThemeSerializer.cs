/*
 * Writes an AdhocTheme to XML, either as a child Theme element under a given element or as the
 * root of a new document saved to a file. The default style becomes a DefaultStyleId attribute and
 * each style becomes a child element. References found in the styles are collected for the caller
 * to verify.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    [CLSCompliant(false)]
	public sealed class AdhocThemeSerializer
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||								fields								||
		private XmlElement xml;

		/// <summary>
		/// When set, Serialize saves the finished document to this file.
		/// </summary>
		private string xmlFile;
		private AdhocTheme theme;
		private List<IAdhocReferenceResolver> verifyReferences = new List<IAdhocReferenceResolver>();

		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								fields								||
		//||								Начало								||
		//||								конструктор
		public AdhocThemeSerializer(AdhocTheme theme, XmlElement xml)
		{
			this.theme = theme;
			this.xml = xml;
		}

		/// <summary>
		/// Конструктор класса сериализатора.
		/// </summary>
		/// <param name="theme">Объект Сериализатора.</param>
		/// <param name="xmlFile">Файл конфига.</param>
		public AdhocThemeSerializer(AdhocTheme theme, string xmlFile)
		{
			this.theme = theme;
			this.xmlFile = xmlFile;
		}
		//||                              конструктор                        ||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								конструктор							||

		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                               methods							||
		#region "GetVerifyReferences"
		/// <summary>
		/// Function GetVerifyReferences
		/// Начиная с версии 12.0
		/// Возвращает нераспознанные ссылки из конфига
		/// </summary>
		/// <returns>Список нераспознанных ссылок</returns>
		#endregion
		public List<IAdhocReferenceResolver> GetVerifyReferences()
		{
			return this.verifyReferences;
		}

		#region "Serialize"
		/// <summary>
		/// Function Serialize
		/// Начиная с версии 12.0
		/// Сериализация темы
		/// </summary>
		#endregion
		public void Serialize()
		{
			Dorlalix.P5.Utils.Xml.XmlBuilder xmlBuilder;
			// With an element, CreateChild adds a Theme element under it and makes that element
			// current. Otherwise Theme is the root of a new document.
			if (xml != null)
			{
				xmlBuilder = new Dorlalix.P5.Utils.Xml.XmlBuilder(xml);
				xmlBuilder.CreateChild("Theme");
			}
			else
			{
				xmlBuilder = new Dorlalix.P5.Utils.Xml.XmlBuilder("Theme");
			}

			new AdhocNamedItemSerializer().Serialize(theme, xmlBuilder.GetCurrentElement());
			if (theme.GetDefaultStyle() != null)
			{
				// Checked again here because the styles collection can be changed or replaced
				// after SetDefaultStyle accepted the style.
				if (!P5Enumerable.Contains<P5AdhocStyle>(theme.GetStyles(), theme.GetDefaultStyle()))
				{
					AdhocError.Throw("Default style is not in styles. Id=", theme.GetDefaultStyle().GetId());
				}
				// The attribute name matches the one AdhocThemeDeSerializer reads back.
				xmlBuilder.CreateAttr("DefaultStyleId", theme.GetDefaultStyle().GetId());
			}
			foreach (P5AdhocStyle style in theme.GetStyles())
			{
				// Each style is written under the Theme element and appends its references to
				// verifyReferences.
				new P5AdhocStyleSerializer().Serialize(style, xmlBuilder.GetCurrentElement(), this.verifyReferences);
			}

			// The element-based constructor saves nothing, so the output stays in the caller's
			// document.
			if (xmlFile != null)
			{
				xmlBuilder.SaveXmlTo(this.xmlFile);
			}
		}
		//||                               methods							||
		//||								Конец								||
		//||-----------------------------------------------------------------||
	}
}
