/*
 * Reads the properties that visual items share from an item's XML element into a given
 * P5AdhocVisualItem: named-item fields, layout data, custom parameters and their bindings. Theme
 * and style ids are not looked up right away. Instead they are wrapped in resolvers and added to a
 * list the caller owns, which the caller resolves later against an IAdhocReferencesHolder. Child
 * sections are found by the constructor's prefix plus a fixed suffix.
 */
using System;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using System.Xml;
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	[CLSCompliant(false)]
	public class P5AdhocVisualItemDeSerializer
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                              конструктор                        ||
		private P5AdhocVisualItem visualItem;

		/// <summary>
		/// Element-name prefix for the child sections. With the prefix DataGrid, parameters are
		/// read from DataGrid.CustomProperties and bindings from DataGrid.PropertiesBinding.
		/// </summary>
		private string xmlPrefix;

		/// <summary>
		/// A shared list supplied by the caller; this class only appends to it.
		/// </summary>
		private List<IAdhocReferenceResolver> unresolvedReferences;

		/// <summary>
		/// Конструктор класса DeSerializer-а.
		///</summary>
		/// <param name="visualItem">Объект DeSerializer-а</param>
		/// <param name="xmlPrefix">Префикс конфига</param>
		/// <param name="unresolvedReferences">Список нераспознанных ссылок</param>
		public P5AdhocVisualItemDeSerializer(P5AdhocVisualItem visualItem, string xmlPrefix, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			this.visualItem = visualItem;
			this.xmlPrefix = xmlPrefix;
			this.unresolvedReferences = unresolvedReferences;
		}
		//||                              конструктор                        ||
		//||-----------------------------------------------------------------||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||							конструктор								||

		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                                методы							||


		/// <summary>
		/// Function DeSerialize
		/// Начиная с версии 12.0
		/// Разбор конфига элемента паспорта
		/// </summary>
		/// <param name="xml">Xml-элемент, описывающий визуальный элемент</param>
		public void DeSerialize(XmlElement xml)
		{
			new AdhocNamedItemDeSerializer().DeSerialize(visualItem, xml);

			P5AdhocLayoutDataDeSerializer p5AdhocLayoutDataDeSerializer = new P5AdhocLayoutDataDeSerializer();
			// The layout data is replaced with a new object built from the attributes of the same
			// element.
			visualItem.SetLayoutData(p5AdhocLayoutDataDeSerializer.DeSerialize(xml));

			XmlBrowser xmlBrowser = new XmlBrowser(xml);

			if (xmlBrowser.IsAttrExists("ThemeId"))
			{
				// Deferred because the theme may not be registered yet. The resolver calls
				// FindTheme later.
				unresolvedReferences.Add(new ThemeReferenceResolver(visualItem, xmlBrowser.GetAttrValue("ThemeId")));
			}

			if (xmlBrowser.IsAttrExists("StyleId"))
			{
				unresolvedReferences.Add(new StyleReferenceResolver(visualItem, xmlBrowser.GetAttrValue("StyleId")));
			}

			//DataGrid.Param.Properties
			if (xmlBrowser.ContainsChild(xmlPrefix + ".CustomProperties"))
			{
				// Push and Pop keep the browser on the item element, so the later ContainsChild
				// check looks at the item's own children.
				xmlBrowser.Push();
				xmlBrowser.MoveToChild(xmlPrefix + ".CustomProperties");
				xmlBrowser.MoveToChild();
				while (xmlBrowser.MoveToNextSibling())
				{
					AdhocParam param = new AdhocParam();
					param.SetName(xmlBrowser.GetAttrValue("PropertyName"));
					if (xmlBrowser.IsAttrExists("DataType"))
					{
						param.SetDataType(AdHocDataTypes.ParseDataType(xmlBrowser.GetAttrValue("DataType")));
					}
					else
					{
						//по умолчанию DOUBLE
						param.SetDataType(Intf.DataType.vtDouble);
					}
					// DefaultValue is parsed with the data type chosen just above, so the type
					// must be set first. For example, with no DataType attribute the value text is
					// parsed as a double.
					if (xmlBrowser.IsAttrExists("DefaultValue"))
					{
						param.SetDefaultValue(AdHocDataTypes.ParseAdhocValue(param.GetDataType(), xmlBrowser.GetAttrValue("DefaultValue")));
					}
					// Parameters are added to the item's existing ones; nothing here clears them
					// first.
					visualItem.GetParameters().AddParam(param);
				}
				xmlBrowser.Pop();
			}
			// A new binding is always set, even when there is no PropertiesBinding section, and it
			// is created only after the parameters have been added.
			visualItem.SetParamsBinding(new AdhocVisualItemParamsBinding(visualItem));
			//DataGrid.PropertiesBinding
			if (xmlBrowser.ContainsChild(xmlPrefix + ".PropertiesBinding"))
			{
				xmlBrowser.Push();
				xmlBrowser.MoveToChild(xmlPrefix + ".PropertiesBinding");
				// Resolvers found inside the binding section go to the same shared list.
				new AdhocVisualItemParamsBindingDeSerializer(visualItem.GetParamsBinding(), null,
					unresolvedReferences).DeSerialize(xmlBrowser.GetCurrentElement());
				xmlBrowser.Pop();
			}
		}

		private sealed class ThemeReferenceResolver : IAdhocReferenceResolver
		{
			private P5AdhocVisualItem visualItem;
			private string themeId;

			public ThemeReferenceResolver(P5AdhocVisualItem visualItem, string themeId)
			{
				this.visualItem = visualItem;
				this.themeId = themeId;
			}

			/// <summary>
			/// Runs after all objects are registered. An unknown id is reported through
			/// AdhocError.Throw before SetTheme is called.
			/// </summary>
			public void ResolveReference(IAdhocReferencesHolder referencesHolder)
			{
				AdhocTheme theme = referencesHolder.FindTheme(themeId);
				if (theme == null)
				{
					AdhocError.Throw("Can not resolve reference to theme. Id=", themeId);
				}
				visualItem.SetTheme(theme);
			}
		}

		private sealed class StyleReferenceResolver : IAdhocReferenceResolver
		{
			private P5AdhocVisualItem visualItem;
			private string styleId;

			public StyleReferenceResolver(P5AdhocVisualItem visualItem, string styleId)
			{
				this.visualItem = visualItem;
				this.styleId = styleId;
			}

			/// <summary>
			/// Follows the same pattern as the theme resolver, looking the id up with FindStyle and
			/// assigning the result with SetStyle.
			/// </summary>
			public void ResolveReference(IAdhocReferencesHolder referencesHolder)
			{
				P5AdhocStyle style = referencesHolder.FindStyle(styleId);
				if (style == null)
				{
					AdhocError.Throw("Can not resolve reference to style. Id=", styleId);
				}
				visualItem.SetStyle(style);
			}
		}

		//||                                методы							||
		//||								Конец								||
		//||-----------------------------------------------------------------||
	}
}
