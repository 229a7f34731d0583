using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Десериализатор тем
	/// </summary>
	[CLSCompliant(false)]
	public sealed class AdhocThemesDeSerializer
	{
        //||-----------------------------------------------------------------||
        //||								Начало								||
        //||                                fields							||
        private XmlElement xml;
        private AdhocThemes product;

        private List<IAdhocReferenceResolver> unresolvedReferences = new List<IAdhocReferenceResolver>();
        //||                                fields							||
        //||-----------------------------------------------------------------||
        //||								Конец								||
        //||								fields								||
        //||								Начало								||
        //||                              конструктор                        ||
        public AdhocThemesDeSerializer(XmlElement xml, AdhocThemes product)
		{
			this.xml = xml;
			this.product = product;
		}

		public AdhocThemesDeSerializer(XmlElement xml): this(xml, new AdhocThemes()){

		}
		//||                              конструктор                        ||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								конструктор							||
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                                методы							||

		#region "GetProduct"
		/// <summary>
		/// Function GetProduct
		/// Начиная с версии 12.0
		/// Возвращает результат десериализации
		/// </summary>
		#endregion
		public AdhocThemes GetProduct()
		{
			return this.product;
		}

		#region "DeSerialize"
		/// <summary>
		/// Function DeSerialize
		/// Начиная с версии 12.0
		/// Десериализация тем
		/// </summary>
		#endregion
		public void DeSerialize()
		{
			// The collection is cleared first, so reading into an existing AdhocThemes replaces
			// its themes instead of adding to them.
			product.Clear();
			XmlBrowser xmlBrowser = new XmlBrowser(xml);
			xmlBrowser.MoveToChild(); //кушаем Themes
			while (xmlBrowser.MoveToNextSibling())
			{
				AdhocThemeDeSerializer adhocThemeDeSerializer = new AdhocThemeDeSerializer(xmlBrowser
					.GetCurrentElement());
				adhocThemeDeSerializer.DeSerialize();
				// Each theme's unresolved style references are gathered here. They still have to
				// be resolved by the caller; DeSerialize does not resolve them.
				this.unresolvedReferences.AddRange(adhocThemeDeSerializer.GetUnresolvedReferences());
				this.product.Add(adhocThemeDeSerializer.GetProduct());
			}
		}

		/// <summary>
		/// Function GetUnresolvedReferences
		/// Начиная с версии 12.0
		/// Возвращает незарегистрированные ссылки на объекты.
		/// </summary>
		/// <returns>Коллекция незарегистрированных ссылок на объекты</returns>
		public List<IAdhocReferenceResolver> GetUnresolvedReferences()
		{
			return this.unresolvedReferences;
		}
		//||                                методы                           ||
		//||								Конец								||
		//||-----------------------------------------------------------------||
    }
}
