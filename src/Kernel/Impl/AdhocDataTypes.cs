using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Maps the adhoc DataType enum to and from its text form and runtime types. The names here
	/// must match ParseDataType exactly, or saved reports will not load.
	/// </summary>
	public static class AdHocDataTypes
	{
		/// <summary>
		/// Получить тек данных из типа адхок.
		/// </summary>
		public static string DataTypeToString(DataType dataType)
		{
			// dtVariant has a text name but no runtime type, so FromAdHoc and ParseAdhocValue
			// reject it.
			switch (dataType)
			{
				case DataType.dtString:
					return "string";
				case DataType.dtNumber:
					return "number";
				case DataType.dtDate:
					return "date";
				case DataType.dtBoolean:
					return "boolean";
				case DataType.dtVariant:
					return "variant";
				default:
					// Throw always raises, so the break and the return null below are never
					// reached.
					AdhocError.Throw("Unknown data type:", dataType);
					break;
			}
			return null;
		}

		/// <summary>
		/// Конвертация строкового представления типа данных, к типу типов данных адхок.
		/// </summary>
		public static DataType ParseDataType(string dataType)
		{
			// The match is case-sensitive: "String" or "NUMBER" is rejected as unknown.
			switch (dataType)
			{
				case "string":
					return DataType.dtString;
				case "number":
					return DataType.dtNumber;
				case "date":
					return DataType.dtDate;
				case "boolean":
					return DataType.dtBoolean;
				case "variant":
					return DataType.dtVariant;
				default:
					AdhocError.Throw("Unknown data type:", dataType);
					break;
			}
			// Not reached, because Throw in the default branch always raises.
			return DataType.dtString;
		}

		/// <summary>
		/// Конвертация строкового представления константного значения в само значение.
		/// </summary>
		public static object ParseAdhocValue(DataType dataType, string s)
		{
			// Converts constant text into a runtime value. A null s throws for boolean, date and
			// number.
			switch (dataType)
			{
				case DataType.dtBoolean:
					// Any text other than "true" in any case gives false. It does not raise an
					// error.
					return s.ToUpper() == "TRUE" ;
				case DataType.dtDate:
					// Read with the invariant culture that the serializers write with, so a
					// report loads the same whatever the machine's locale.
					return System.DateTime.Parse( s, System.Globalization.CultureInfo.InvariantCulture );
				case DataType.dtNumber:
					return decimal.Parse( s, System.Globalization.CultureInfo.InvariantCulture );
				case DataType.dtString:
					return s;
				default:
					AdhocError.Throw("Unknown data source param type:", dataType);
					break;
			}
			return null;
		}

		/// <summary>
		/// Конвертация типов под адхок.
		/// </summary>
		public static DataType ToAdhoc(System.Type type)
		{
			// decimal and the integer and floating types a data reader gives are numbers; nullable
			// and other types fall through to the error.
			if (type == typeof (decimal) || type == typeof(byte) || type == typeof(short) || type == typeof(int)
				|| type == typeof(long) || type == typeof(float) || type == typeof(double))
			{
				return DataType.dtNumber;
			}
			if (type == typeof(string))
			{
				return DataType.dtString;
			}
			if (type == typeof(System.DateTime))
			{
				return DataType.dtDate;
			}
			if (type == typeof(bool))
			{
				return DataType.dtBoolean;
			}
			// A null type throws NullReferenceException here, not AdhocError.
			AdhocError.Throw("Unknown type:", type.Name);
			return DataType.dtString;
		}

		/// <summary>
		/// Конвертация типов из Адхок.
		/// </summary>
		public static System.Type FromAdHoc( DataType type )
		{
			// The inverse of ToAdhoc. dtVariant has no runtime type and raises an error.
			switch ( type )
			{
				case DataType.dtBoolean:
					return typeof( bool );
				case DataType.dtDate:
					return typeof( System.DateTime );
				case DataType.dtNumber:
					return typeof( decimal );
				case DataType.dtString:
					return typeof( string );
				default:
					AdhocError.Throw( "Unknown type:", type );
					break;
			}
			return null;
		}

	}
}
