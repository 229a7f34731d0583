/*
 * Exception thrown by XmlBrowser whose message XmlErrors.INST.PrepareErrorMessage builds from the
 * given arguments. The element overload also records the element's line and position when it is a
 * P5XmlElement; otherwise both stay -1.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Utils.Xml
{
	public sealed class XmlBrowserError : Exception
	{
		private int lineNumber = -1;
		private int linePosition = -1;

		public XmlBrowserError(string message)
			:
			base(message)
		{
		}

		public XmlBrowserError(string message, int lineNumber, int linePosition)
			:
			this(message)
		{
			this.lineNumber = lineNumber;
			this.linePosition = linePosition;
		}

		public int GetLineNumber()
		{
			return this.lineNumber;
		}

		public int GetLinePosition()
		{
			return this.linePosition;
		}

		/// <summary>
		/// Never returns normally, so code after a call that fires is not reached.
		/// </summary>
		public static void Throw(params object[] args)
		{
			throw new XmlBrowserError(XmlErrors.INST.PrepareErrorMessage(args));
		}

		public static void Throw(XmlElement xmlElement, params object[] args)
		{			
			// Line and position are added as extra arguments after a newline and translated
			// labels, and are also stored on the exception; any other element, null included, gets
			// the plain message.
			if (xmlElement is P5XmlElement)
			{
				var p5XmlElement = (P5XmlElement)xmlElement;
				var listArgs = new List<object>(args);
				listArgs.Add("\n");
				listArgs.Add(XmlErrors.INST.TranslateString(XmlErrors.XML_LINE));						
				listArgs.Add(p5XmlElement.GetLineNumber().ToString());
				listArgs.Add(XmlErrors.INST.TranslateString(XmlErrors.XML_POSITION));				
				listArgs.Add(p5XmlElement.GetLinePosition().ToString());
				throw new XmlBrowserError(XmlErrors.INST.PrepareErrorMessage(listArgs.ToArray()), p5XmlElement.GetLineNumber(), p5XmlElement.GetLinePosition());
			}
			throw new XmlBrowserError(XmlErrors.INST.PrepareErrorMessage(args));			
		}
	}
}
