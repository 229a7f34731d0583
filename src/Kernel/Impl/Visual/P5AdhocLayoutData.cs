using System;
using System.Text.RegularExpressions;
using Dorlalix.P5.Utils.Strings;
using Dorlalix.P5.Utils.Xml;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Значения отступа от границ контейнера одного визуального элемента
	/// </summary>
	[CLSCompliant(false)]
	public sealed class AdhocMargin
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||								fields								||

		/// <summary>
		/// Значения отступов слева
		/// </summary>
		private int left;

		/// <summary>
		/// Значения отступов сверху
		/// </summary>
		private int top;
		/// <summary>
		/// Значения отступов справа
		/// </summary>
		private int right;

		/// <summary>
		/// Значения отступов снизу
		/// </summary>
		private int bottom;

		//||                                fields                           ||
		//||-----------------------------------------------------------------||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								fields								||
		//||								Начало								||
		//||								конструктор							||

		public AdhocMargin()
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
		/// Значение отступа слева
		/// </summary>
		public int GetLeft()
		{
			return left;
		}

		/// <summary>
		/// Значение отступа слева
		/// </summary>
		public void SetLeft(int left)
		{
			this.left = left;
		}
		/// <summary>
		/// Значение отступа сверху
		/// </summary>
		public int GetTop()
		{
			return top;
		}
		/// <summary>
		/// Значение отступа сверху
		/// </summary>
		public void SetTop(int top)
		{
			this.top = top;
		}
		/// <summary>
		/// Значение отступа справа
		/// </summary>
		public int GetRight()
		{
			return right;
		}

		/// <summary>
		/// Значение отступа справа
		/// </summary>
		public void SetRight(int right)
		{
			this.right = right;
		}

		/// <summary>
		/// Значение отступа снизу
		/// </summary>
		public int GetBottom()
		{
			return bottom;
		}

		/// <summary>
		/// Значение отступа снизу
		/// </summary>
		public void SetBottom(int bottom)
		{
			this.bottom = bottom;
		}

		//||                            properties                           ||
		//||    ||-----------------------------------------------------------------||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||							properties								||

		//||								методы								||
		//||								Начало								||

		/// <summary>
		/// Function IsNotEmpty
		/// Начиная с версии 12.0
		/// Значения отступов не равны 0
		/// </summary>
		public bool IsNotEmpty()
		{
			// A margin of all zeros counts as empty, and the serializer then omits the Margin
			// attribute.
			return (this.top != 0 || this.right != 0 || this.bottom != 0 || this.left != 0);
		}

		/// <summary>
		/// Перпеодит значения отступов в строку
		/// </summary>
		public override string ToString()
		{
			//Function ToString
			//Начиная с версии 12.0
			return string.Format("{0},{1},{2},{3}", top, right, bottom, left);
		}

		/// <summary>
		/// Значения отступов из строки
		/// </summary>
		/// <param name="s">Строка значений отступов</param>
		public static AdhocMargin Parse(string s)
		{
			//Function Parse
			//Начиная с версии 12.0
			Regex regExp = new Regex("^[\\d]+,[\\d]+,[\\d]+,[\\d]+$");
			// Only four comma-separated non-negative integers are accepted, with no spaces or
			// signs. "5,10,5,10" passes; "5, 10,5,10" and "-1,0,0,0" do not.
			if (!regExp.IsMatch(s))
			{
				AdhocError.Throw("Incorrect margin string:", s);
			}
			AdhocMargin result = new AdhocMargin();
			// The order is top, right, bottom, left, the same as ToString writes. "1,2,3,4" gives
			// top 1, right 2, bottom 3, left 4.
			string[] parts = s.Split(',');
			// int.Parse can still overflow on a string of very many digits, because the pattern
			// does not limit the length.
			result.SetTop(int.Parse(parts[0]));
			result.SetRight(int.Parse(parts[1]));
			result.SetBottom(int.Parse(parts[2]));
			result.SetLeft(int.Parse(parts[3]));
			return result;
		}

		//||                              методы                           ||
		//||								Конец								||
		//||    ||-----------------------------------------------------------------||
	}

	/// <summary>
	/// Свойства расположения визуального элемента в контейнере
	/// </summary>
	[CLSCompliant(false)]
	public sealed class P5AdhocLayoutData
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||								fields								||

		/// <summary>
		/// Ширина визуального элемента
		/// </summary>
		private AdhocSize width = new AdhocSize();

		/// <summary>
		/// Необходимо ли заполнять свободное место по горизонтали
		/// </summary>
		private bool fillHorizontal = true;

		/// <summary>
		///  Минимальная ширина
		/// </summary>
		private int minWidth;

		/// <summary>
		/// Высота визуального элемента
		/// </summary>
		private AdhocSize height = new AdhocSize();

		/// <summary>
		/// Необходимо ли заполнять свободное место по вертикали
		/// </summary>
		private bool fillVertical = true;

		/// <summary>
		///  Минимальная высота
		/// </summary>
		private int minHeight;

		/// <summary>
		///  Значения отступов
		/// </summary>
		private AdhocMargin margin = new AdhocMargin();

		//||                                fields                           ||
		//||-----------------------------------------------------------------||
		//||-----------------------------------------------------------------||
		//||								Конец								||
		//||								fields								||
		//||								Начало								||
		//||								конструктор							||
		public P5AdhocLayoutData()
		{

		}

		//||                              конструктор                        ||
		//||    ||-----------------------------------------------------------------||
		//||								Конец								||
		//||								конструктор							||

		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||                                методы							||

		/// <summary>
		/// Function GetMinWidth
		/// Начиная с версии 12.0
		/// Возвращает Минимальная ширина
		/// </summary>
		public int GetMinWidth()
		{
			return minWidth;
		}
		/// <summary>
		/// Function SetMinWidth
		/// Начиная с версии 12.0
		/// Устанавливает Минимальная ширина
		/// </summary>
		public void SetMinWidth(int minWidth)
		{
			this.minWidth = minWidth;
		}

		/// <summary>
		/// Function GetWidth
		/// Начиная с версии 12.0
		/// Ширина визуального элемента
		/// </summary>
		public AdhocSize GetWidth()
		{
			return width;
		}

		/// <summary>
		/// Function SetWidth
		/// Начиная с версии 12.0
		/// Ширина визуального элемента
		/// </summary>
		public void SetWidth(AdhocSize width)
		{
			this.width = width;
		}

		/// <summary>
		/// Function IsFillHorizontal
		/// Начиная с версии 12.0
		/// Необходимо ли заполнять свободное место по горизонтали
		/// </summary>
		public bool IsFillHorizontal()
		{
			return fillHorizontal;
		}
		/// <summary>
		/// Function SetFillHorizontal
		/// Начиная с версии 12.0
		/// Необходимо ли заполнять свободное место по горизонтали
		/// </summary>
		public void SetFillHorizontal(bool fillHorizontal)
		{
			this.fillHorizontal = fillHorizontal;
		}

		/// <summary>
		/// Function GetMinHeight
		/// Начиная с версии 12.0
		/// Минимальная высота
		/// </summary>
		public int GetMinHeight()
		{
			return minHeight;
		}
		/// <summary>
		/// Function SetMinHeight
		/// Начиная с версии 12.0
		/// Минимальная высота
		/// </summary>
		public void SetMinHeight(int minHeight)
		{
			this.minHeight = minHeight;
		}

		/// <summary>
		/// Function GetHeight
		/// Начиная с версии 12.0
		/// Высота визуального элемента
		/// </summary>
		public AdhocSize GetHeight()
		{
			return height;
		}
		/// <summary>
		/// Function SetHeight
		/// Начиная с версии 12.0
		/// Высота визуального элемента
		/// </summary>
		public void SetHeight(AdhocSize height)
		{
			this.height = height;
		}

		/// <summary>
		/// Function IsFillVertical
		/// Начиная с версии 12.0
		/// Необходимо ли заполнять свободное место по вертикали
		/// </summary>
		public bool IsFillVertical()
		{
			return fillVertical;
		}
		/// <summary>
		/// Function SetFillVertical
		/// Начиная с версии 12.0
		/// Необходимо ли заполнять свободное место по вертикали
		/// </summary>
		public void SetFillVertical(bool fillVertical)
		{
			this.fillVertical = fillVertical;
		}

		/// <summary>
		/// Function GetMargin
		/// Начиная с версии 12.0
		/// Отступы
		/// </summary>
		public AdhocMargin GetMargin()
		{
			return margin;
		}
		/// <summary>
		/// Function SetMargin
		/// Начиная с версии 12.0
		/// Отступы
		/// </summary>
		public void SetMargin(AdhocMargin margin)
		{
			this.margin = margin;
		}

		//||                                методы							||
		//||								Конец								||
		//||-----------------------------------------------------------------||
	}

	/// <summary>
	/// Класс сериализатора значений отступа от границ контейнера одного визуального элемента
	/// </summary>
	[CLSCompliant(false)]
	public sealed class P5AdhocLayoutDataSerializer
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||								methods								||
		#region "Serialize"
		/// <summary>
		/// Function Serialize
		/// Начиная с версии 12.0
		/// 
		/// P5AdhocLayoutData -> .Xml
		/// Сериализация свойств расположения визуального элемента в контейнере
		/// </summary>
		#endregion
		public void Serialize(XmlElement xml, P5AdhocLayoutData layoutData)
		{
			XmlBuilder xmlBuilder = new XmlBuilder(xml);
			// Width is written only for a fixed width. When the attribute is absent, the
			// deserializer reads that as "fill horizontally", so these two must stay paired.
			if (!layoutData.IsFillHorizontal())
			{
				xmlBuilder.CreateAttr("Width", P5AdhocSize.ToStr(layoutData.GetWidth()));
			}
			// A zero minimum is not written, so zero and "not set" are indistinguishable after a
			// round trip.
			if (layoutData.GetMinWidth() > 0)
			{
				xmlBuilder.CreateAttr("MinWidth", layoutData.GetMinWidth().ToString());
			}
			// Height mirrors width: the attribute is present exactly when the item does not fill
			// vertically.
			if (!layoutData.IsFillVertical())
			{
				xmlBuilder.CreateAttr("Height", P5AdhocSize.ToStr(layoutData.GetHeight()));
			}
			if (layoutData.GetMinHeight() > 0)
			{
				xmlBuilder.CreateAttr("MinHeight", layoutData.GetMinHeight().ToString());
			}
			if (layoutData.GetMargin().IsNotEmpty())
			{
				xmlBuilder.CreateAttr("Margin", layoutData.GetMargin().ToString());
			}
		}
		//||                                methods						    ||
		//||								Конец								||
		//||    ||-----------------------------------------------------------------||
	}

	/// <summary>
	/// Класс Десериализатора свойств расположения визуального элемента в контейнере
	/// </summary>
	[CLSCompliant(false)]
	public sealed class P5AdhocLayoutDataDeSerializer
	{
		//||-----------------------------------------------------------------||
		//||								Начало								||
		//||								methods								||
		#region "DeSerialize"
		/// <summary>
		/// Function DeSerialize
		/// Начиная с версии 12.0
		/// 
		/// .Xml -> P5AdhocLayoutData
		/// Десериализация свойств расположения визуального элемента в контейнере
		/// </summary>
		#endregion
		public P5AdhocLayoutData DeSerialize(XmlElement xml)
		{
			// The start state matches the serializer's omissions: no Width means fill, no Min*
			// means 0, no Margin means an empty margin.
			P5AdhocLayoutData resultLayoutData = new P5AdhocLayoutData();
			XmlBrowser xmlBrowser = new XmlBrowser(xml);
			if (xmlBrowser.IsAttrExists("Width"))
			{
				resultLayoutData.SetWidth(P5AdhocSize.Parse(xmlBrowser.GetAttrValue("Width")));
				// Fill and a fixed size exclude each other. Reading a size always turns fill off.
				resultLayoutData.SetFillHorizontal(false);
			}
			else
			{
				// Set explicitly so that the result does not depend on the field initializer.
				resultLayoutData.SetFillHorizontal(true);
			}
			if (xmlBrowser.IsAttrExists("MinWidth"))
			{
				resultLayoutData.SetMinWidth(xmlBrowser.GetAttrValueAsInt("MinWidth"));
			}
			if (xmlBrowser.IsAttrExists("Height"))
			{
				resultLayoutData.SetHeight(P5AdhocSize.Parse(xmlBrowser.GetAttrValue("Height")));
				resultLayoutData.SetFillVertical(false);
			}
			else
			{
				resultLayoutData.SetFillVertical(true);
			}
			if (xmlBrowser.IsAttrExists("MinHeight"))
			{
				resultLayoutData.SetMinHeight(xmlBrowser.GetAttrValueAsInt("MinHeight"));
			}
			if (xmlBrowser.IsAttrExists("Margin"))
			{
				resultLayoutData.SetMargin(AdhocMargin.Parse(xmlBrowser.GetAttrValue("Margin")));
			}
			return resultLayoutData;
		}
		//||                                methods						    ||
		//||								Конец								||
		//||    ||-----------------------------------------------------------------||
	}
}
