using System;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Тема
	/// </summary>
	[CLSCompliant(false)]
	public sealed class AdhocTheme : P5AdhocNamedItem
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||								fields								||
		private P5AdhocStyle defaultStyle;

		/// <summary>
		/// Starts as an empty collection, so GetStyles is never null unless SetStyles is passed
		/// null.
		/// </summary>
		private P5AdhocStyles styles = new P5AdhocStyles();

		//||                                fields                           ||
		//||-----------------------------------------------------------------||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								fields								||
		//||								Начало								||
		//||								конструктор							||
		public AdhocTheme()
		{

		}

		//||                              конструктор                        ||
		//||    ||-----------------------------------------------------------------||
		//||								Конец								||
		//||								конструктор							||

		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                            properties                           ||

		/// <summary>
		/// Function GetStyles
		/// Начиная с версии 12.0
		/// Возвращает Тема Все описанные стили
		/// </summary>
		public P5AdhocStyles GetStyles()
		{
			return this.styles;
		}
		/// <summary>
		/// Intermediate SetStyles
		/// Задает Тема Все описанные стили
		/// </summary>
		public void SetStyles(P5AdhocStyles styles)
		{
			this.styles = styles;
		}

		/// <summary>
		/// Function GetDefaultStyle
		/// Начиная с версии 12.0
		/// Возвращает Тема Стиль по умолчанию
		/// </summary>
		public P5AdhocStyle GetDefaultStyle()
		{
			return this.defaultStyle;
		}
		/// <summary>
		/// Function SetDefaultStyle
		/// Начиная с версии 12.0
		/// Задает Тема Стиль по умолчанию
		/// </summary>
		public void SetDefaultStyle(P5AdhocStyle defaultStyle)
		{
			// Rule: the default style must be one of this theme's styles. Null is allowed and
			// clears it. Replace the styles before setting the default, because the check runs
			// against the current collection.
			if (defaultStyle != null && !P5Enumerable.Contains<P5AdhocStyle>(this.styles, defaultStyle))
			{
				AdhocError.Throw("Default style is not in styles. Id=", defaultStyle.GetId());
			}
			this.defaultStyle = defaultStyle;
		}
		//||                            properties                           ||
		//||    ||-----------------------------------------------------------------||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||							properties								||
	}
}
