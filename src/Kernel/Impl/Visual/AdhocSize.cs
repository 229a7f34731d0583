using System;
using System.Text.RegularExpressions;
using Dorlalix.P5.Utils.Strings;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Размер одного визуального элемента
	/// </summary>
	[CLSCompliant(false)]
	public sealed class AdhocSize
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||								fields								||
		/// <summary>
		/// Значение размера в единицах заданных соответствующим типом
		/// </summary>
		private int value;

		/// <summary>
		/// Тип размера
		/// </summary>
		private AdhocSizeType sizeType;
		
		//||                                fields							||
		//||-----------------------------------------------------------------||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								fields								||
		//||								Начало								||
		//||								конструктор							||
		/// <summary>
		/// Таким образом создаем "пустое" значение
		/// </summary>
		public AdhocSize()
		{

		}

		/// <summary>
		/// Создаем конкретное значение размера
		/// </summary>
		/// <param name="value">значение размера в единицах заданных <b>sizeType</b></param>
		/// <param name="sizeType">Тип размера</param>
		public AdhocSize(int value, AdhocSizeType sizeType)
		{
			this.value = value;
			this.sizeType = sizeType;
		}
		//||                              конструктор                        ||
		//||    ||-----------------------------------------------------------------||
		//||								Конец								||
		//||								конструктор							||

		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                             properties                          ||

		/// <summary>
		/// Function GetValue
		/// Начиная с версии 12.0
		/// Возвращает Значение и размера в единицах заданных соответствующим типом
		/// </summary>
		public int GetValue()
		{
			return value;
		}

		/// <summary>
		/// Function SetValue
		/// Начиная с версии 12.0
		/// Устанавливает Значение и размера в единицах заданных соответствующим типом	
		/// </summary>
		public void SetValue(int value)
		{
			this.value = value;
		}

		/// <summary>
		/// Function GetSizeType
		/// Начиная с версии 12.0
		/// Возвращает Тип размера
		/// </summary>
		public AdhocSizeType GetSizeType()
		{
			return sizeType;
		}

		/// <summary>
		/// Function SetSizeType
		/// Начиная с версии 12.0
		/// Устанавливает Тип размера
		/// </summary>
		public void SetSizeType(AdhocSizeType sizeType)
		{
			this.sizeType = sizeType;
		}
		//||                              properties                         ||
		//||    ||-----------------------------------------------------------------||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||							properties								||
	}

	[CLSCompliant(false)]
	/// <summary>
	/// Класс вспомогательных функций для типов размеров
	/// </summary>
	public static class P5AdhocSize
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                                методы							||

		/// <summary>
		/// Класс сериализатора трактует свойства расположения визуального элемента в контейнере
		/// Serialize
		/// AdhocSize - > Строка
		/// </summary>
		public static string ToStr(AdhocSize adhocSize)
		{
			// Text forms: absolute 120 gives "120", percent 50 gives "50%", proportional 2 gives
			// "2*". Parse reads each of them back to the same type.
			string result = adhocSize.GetValue().ToString();
			if (adhocSize.GetSizeType() == AdhocSizeType.astPercent)
			{
				result += "%";
			}
			if (adhocSize.GetSizeType() == AdhocSizeType.astProportional)
			{
				result += "*";
			}
			return result;
		}

		/// <summary>
		/// Класс ДЕсериализатора трактует свойства расположения визуального элемента в контейнере
		/// DeSerialize
		/// Строка -> AdhocSize
		/// </summary>
		public static AdhocSize Parse(string s)
		{
			// Digits with one optional trailing % or *. "50%" and "3*" pass; "%", "50%*" and "-5"
			// do not.
			Regex regExp = new Regex("^[\\d]+[%*]?$");
			if (!regExp.IsMatch(s))
			{
				AdhocError.Throw("Incorrect size string:", s);
			}
			AdhocSize result = new AdhocSize();
			// The suffix decides the type. No suffix means absolute, so "40" is 40 absolute units.
			if (P5StringUtils.Contains(s, '%'))
			{
				// Splitting on the suffix leaves only the digits, so "25%" gives 25.
				result.SetValue(int.Parse(s.Split('%')[0]));
				result.SetSizeType(AdhocSizeType.astPercent);
				return result;
			}
			if (P5StringUtils.Contains(s, '*'))
			{
				result.SetValue(int.Parse(s.Split('*')[0]));
				result.SetSizeType(AdhocSizeType.astProportional);
				return result;
			}
			result.SetValue(int.Parse(s));
			result.SetSizeType(AdhocSizeType.astAbsolute);
			return result;
		}
		//||                                методы							||
		//||								Конец								||
		//||-----------------------------------------------------------------||
	}
}
