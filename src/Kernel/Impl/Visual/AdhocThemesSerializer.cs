using System;
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Writes all themes under one Themes element and gathers each theme's verify references.
	/// </summary>
	[CLSCompliant(false)]
	/// <summary>
	/// Класс сериализатора коллекции тем
	/// </summary>
	public sealed class AdhocThemesSerializer
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||								fields								||
		private XmlElement xml;

		private AdhocThemes adhocThemes;

		private List<IAdhocReferenceResolver> verifyReferences = new List<IAdhocReferenceResolver>();

		//||                                fields                           ||
		//||    ||-----------------------------------------------------------------||
		//||								Конец								||
		//||								fields								||
		//||								Начало								||
		//||                              конструктор
		public AdhocThemesSerializer(AdhocThemes adhocThemes, XmlElement xml)
		{
			this.adhocThemes = adhocThemes;
			this.xml = xml;
		}
		//||                              конструктор                        ||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								конструктор							||

		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                                методы							||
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
		/// Сериализация тем
		/// </summary>
		#endregion
		public void Serialize()
		{
			Dorlalix.P5.Utils.Xml.XmlBuilder xmlBuilder = new Dorlalix.P5.Utils.Xml.XmlBuilder(xml);
			// Each theme is written under the new Themes element, and CloseBranch returns the
			// builder to the parent afterwards.
			xmlBuilder.CreateChild("Themes");
			// перебираем темы
			foreach (AdhocTheme theme in adhocThemes)
			{
				AdhocThemeSerializer adhocThemeSerializer = new AdhocThemeSerializer(theme, xmlBuilder.GetCurrentElement());
				adhocThemeSerializer.Serialize();
				// The references of every theme are added to one list, so the caller checks them
				// all together.
				this.verifyReferences.AddRange(adhocThemeSerializer.GetVerifyReferences());
			}
			xmlBuilder.CloseBranch();
		}
		//||                                методы							||
		//||								Конец								||
		//||-----------------------------------------------------------------||
	}
}
