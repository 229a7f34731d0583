using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Цвет визуального элемента
	/// </summary>
	[CLSCompliant(false)]
	public sealed class AdhocColor
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||								fields								||
		/// <summary>
		/// Значение красного цвета.
		/// Диапазон: [0..255].
		/// </summary>
		private byte r;

		/// <summary>
		/// Значение зеленого цвета.
		/// Диапазон: [0..255].
		/// </summary>
		private byte g;

		/// <summary>
		/// Значение синего цвета.
		/// Диапазон: [0..255].
		/// </summary>
		private byte b;

		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								fields								||
		//||								Начало								||
		//||								конструктор							||

		/// <summary>
		/// Таким образом создаем "пустое" значение цвета
		/// </summary>
		public AdhocColor()
		{

		}

		/// <summary>
		/// Создаем конкретное значение цвета
		/// </summary>
		/// <param name="r">Значение красного цвета.</param>
		/// <param name="g">Значение зеленого цвета.</param>
		/// <param name="b">Значение синего цвета.</param>
		public AdhocColor(byte r, byte g, byte b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}
		//||                              конструктор                        ||
		//||    ||-----------------------------------------------------------------||
		//||								Конец								||
		//||								конструктор							||

		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                              properties                         ||

		/// <summary>
		/// Function GetR
		/// Начиная с версии 12.0
		/// Возвращает Значение красного цвета.
		/// </summary>
		public byte GetR()
		{
			return r;
		}
		/// <summary>
		/// Function SetR
		/// Начиная с версии 12.0
		/// Устанавливает Значение красного цвета.
		/// </summary>
		public void SetR(byte r)
		{
			this.r = r;
		}

		/// <summary>
		/// Function GetG
		/// Начиная с версии 12.0
		/// Возвращает Значение зеленого цвета.
		/// </summary>
		public byte GetG()
		{
			return g;
		}
		/// <summary>
		/// Function SetG
		/// Начиная с версии 12.0
		/// Устанавливает Значение зеленого цвета.
		/// </summary>
		public void SetG(byte g)
		{
			this.g = g;
		}

		/// <summary>
		/// Function GetB
		/// Начиная с версии 12.0
		/// Возвращает Значение синего цвета.
		/// </summary>
		public byte GetB()
		{
			return b;
		}
		/// <summary>
		/// Function SetB
		/// Начиная с версии 12.0
		/// Устанавливает Значение синего цвета.
		/// </summary>
		public void SetB(byte b)
		{
			this.b = b;
		}

		//||                              properties                         ||
		//||    ||-----------------------------------------------------------------||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||							properties								||

		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                                методы							||

		/// <summary>
		/// Function ToString
		/// Начиная с версии 12.0
		/// Класс сериализатора трактует цвет визуального элемента
		/// Serialize
		/// .Color - > Строка 
		/// </summary>
		public override string ToString()
		{
			// Two uppercase hex digits per channel in R, G, B order: (255, 128, 0) gives "FF8000".
			return String.Format("{0:X2}{1:X2}{2:X2}", r, g, b);
		}

		/// <summary>
		/// Function Parse
		/// Начиная с версии 12.0
		/// Класс ДЕСериализатора  дешифрирует цвет визуального элемента
		/// DeSerialize
		/// Строка - > .Color
		/// </summary>
		public static AdhocColor Parse(string s)
		{
			// Exactly six hex digits, with no '#' prefix and no alpha channel. Both upper and
			// lower case are accepted.
			Regex inputRegEx = new Regex("^[0-9A-Fa-f]{6}$");
			if (!(inputRegEx.IsMatch(s)))
			{
				AdhocError.Throw("Incorrect color string:", s);
			}
			AdhocColor result = new AdhocColor();
			// Each pair of characters is one byte, so "0a0B0c" gives R=10, G=11, B=12.
			result.SetR(byte.Parse(s.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
			result.SetG(byte.Parse(s.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
			result.SetB(byte.Parse(s.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
			return result;
		}
		//||                              методы							||
		//||								Конец								||
		//||    ||-----------------------------------------------------------------||
	}
}
