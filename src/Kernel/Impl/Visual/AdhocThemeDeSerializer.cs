/*
 * Rebuilds an AdhocTheme from its XML description, read either from a given XmlElement or from a
 * config file. DeSerialize resets the target theme, reads its named-item attributes, parses each
 * child element as a style, and then picks the default style by id from the styles it has just
 * parsed. References that styles cannot resolve while parsing are collected as resolvers, which
 * the caller must run once every referenced object is registered.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    [CLSCompliant(false)]
	public sealed class AdhocThemeDeSerializer
	{
        //||-----------------------------------------------------------------||
        //||								Начало								||
        //||								fields								||
        private XmlElement xml;
        /// <summary>
        /// Used only when xml is null. Each constructor sets either the element or the file name,
        /// never both.
        /// </summary>
        private string xmlFile;
        /// <summary>
        /// The object being filled. The one-argument constructors pass a new AdhocTheme; the others
        /// let the caller refill an existing theme.
        /// </summary>
        private AdhocTheme product;
        /// <summary>
        /// Collects resolvers and is never cleared, so a second DeSerialize on the same instance
        /// keeps the entries from the first run as well.
        /// </summary>
        private List<IAdhocReferenceResolver> unresolvedReferences = new List<IAdhocReferenceResolver>();
        //||								fields								||
        //||    ||-----------------------------------------------------------------||
        //||								Конец								||
        //||								fields								||
        //||								Начало								||
        //||                              конструктор                         ||
        public AdhocThemeDeSerializer(XmlElement xml, AdhocTheme product)
		{
			this.xml = xml;
			this.product = product;
		}

		public AdhocThemeDeSerializer(XmlElement xml): this(xml, new AdhocTheme())
		{

		}

		/// <summary>
		/// Конструктор класса деыерализатора.
		/// </summary>
		/// <param name="xmlFile">Имя файла конфига</param>
		/// <param name="product">Объект, заполняемый десериализатором.</param>
		public AdhocThemeDeSerializer(string xmlFile, AdhocTheme product)
		{
			this.xmlFile = xmlFile;
			this.product = product;
		}

		/// <summary>
		/// Конструктор класса деыерализатора.
		/// </summary>
		/// <param name="xmlFile">Имя файла конфига</param>
		public AdhocThemeDeSerializer(string xmlFile)
			: this(xmlFile, new AdhocTheme())
		{

		}
		//||                              конструктор                        ||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								конструктор							||

		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                               methods							||
		#region "GetProduct"
		/// <summary>
		/// Function GetProduct
		/// Начиная с версии 12.0
		/// Возвращает результат десериализации
		/// </summary>
		#endregion
		public AdhocTheme GetProduct()
		{
			return this.product;
		}

		#region "DeSerialize"
		/// <summary>
		/// Function DeSerialize
		/// Начиная с версии 12.0
		/// Десериализация темы
		/// </summary>
		#endregion
		public void DeSerialize()
		{
			// An element given to the constructor takes precedence over a file name.
			XmlBrowser xmlBrowser;
			if (xml != null)
			{
				xmlBrowser = new XmlBrowser(xml);
			}
			else
			{
				xmlBrowser = new XmlBrowser(xmlFile);
			}
			// The default style is dropped before the styles are cleared, so the theme does not
			// keep a default that is no longer in its collection.
			product.SetDefaultStyle(null);
			product.GetStyles().Clear();
			new AdhocNamedItemDeSerializer().DeSerialize(product, xmlBrowser.GetCurrentElement());
			// Push saves the position on the theme element. Pop below returns to it, so
			// DefaultStyleId is read from the theme rather than from the last style.
			xmlBrowser.Push();
			xmlBrowser.MoveToChild();
			while (xmlBrowser.MoveToNextSibling())
			{
				P5AdhocStyle style = new P5AdhocStyleDeSerializer().DeSerialize(xmlBrowser
						.GetCurrentElement(), unresolvedReferences);
				this.product.GetStyles().Add(style);
			}
			xmlBrowser.Pop();
			// The default style is resolved here by id, not through a resolver, because it must be
			// one of this theme's styles, which are already loaded. This step must follow the
			// loop, since SetDefaultStyle rejects a style that is not in the collection.
			if (xmlBrowser.IsAttrExists("DefaultStyleId"))
			{
				string styleId = xmlBrowser.GetAttrValue("DefaultStyleId");
				P5AdhocStyle defaultStyle = product.GetStyles().GetById(styleId);
				if (defaultStyle == null)
				{
					AdhocError.Throw("Default style is not in styles. Id=", styleId);
				}
				product.SetDefaultStyle(defaultStyle);
			}
		}

		/// <summary>
		/// Function GetUnresolvedReferences
		/// Начиная с версии 12.0
		/// Незарегистрированные ссылки.
		/// </summary>
		public IEnumerable<IAdhocReferenceResolver> GetUnresolvedReferences()
		{
			return this.unresolvedReferences;
		}
		//||                               methods							||
        //||								Конец								||
        //||-----------------------------------------------------------------||
    }
}
