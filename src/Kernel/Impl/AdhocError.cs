using System;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// The error type for report failures. Its message is built by AdhocErrorMessages from the
	/// arguments passed.
	/// </summary>
	public sealed class AdhocError : Exception
	{
	    public AdhocError( string message )
			: base( message )
		{
		}

		/// <summary>
		/// Сгенерировать Exception "Ошибка Ahdoc" с сообщением, собранным из args.
		/// </summary>
		public static void Throw( params object[] args)
		{
			// Always throws. Callers put a return after it only to satisfy the compiler.
			throw new AdhocError( AdhocErrorMessages.INST.PrepareErrorMessage( args ) );
		}

		/// <summary>
		/// Тоже самое, но если в метод передать Ксмл, над которым произошло исключение, то номер строки и символа будет визуализирован в ошибке.
		/// </summary>
		public static void Throw( XmlElement xmlElement, params object[] args )
		{
			// Only P5XmlElement carries a line and position. A plain XmlElement gets the message
			// without a location.
			if (xmlElement is P5XmlElement)
			{
				P5XmlElement xml = (P5XmlElement) xmlElement;

				List<object> errorArgs = P5Enumerable.ToList( args );
				// The location goes on a new line, e.g. "...\nXml-line: 12 Position in line: 5".
				errorArgs.Add( "\n");
				errorArgs.Add( XmlErrors.INST.TranslateString("Xml-line:") );
				errorArgs.Add( xml.GetLineNumber().ToString() );

				errorArgs.Add( XmlErrors.INST.TranslateString("Position in line:") );
				errorArgs.Add( xml.GetLinePosition().ToString() );

				throw new AdhocError( AdhocErrorMessages.INST.PrepareErrorMessage( errorArgs.ToArray() ) );
			}
			// Also reached for a null xmlElement, since null is not a P5XmlElement.
			throw new AdhocError( AdhocErrorMessages.INST.PrepareErrorMessage( args ) );
		}
	}
}
