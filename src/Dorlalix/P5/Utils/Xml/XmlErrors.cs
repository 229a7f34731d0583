/*
 * Message constants for XmlBrowser errors, plus one shared instance that XmlBrowserError uses to
 * build and translate messages.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl;

namespace Dorlalix.P5.Utils.Xml
{
	public sealed class XmlErrors : ErrorMessages
	{
		public const string XMLELEM_CANNOT_BE_NULL = "XML-element can not be null";
		public const string POSITION_BEFORE_FIRST = "Position before first element";
		public const string POSITION_AFTER_LAST = "Position after last element";
		public const string STACK_IS_EMPTY = "Stack is empty";
		/// <summary>
		/// Callers pass the missing name or index as the argument right after texts ending in ':'
		/// or '='.
		/// </summary>
		public const string CHILD_DOESNOT_EXIST = "Child does not exist:";
		public const string CHILD_DOESNOT_EXIST_INDEX = "Child does not exist. Index=";
		public const string CHILD_ELEMENT_HAS_NO_TEXT = "Child element has no text";
		public const string CURRENT_ELEM_HASNO_PARENT = "Current element has no parent";
		public const string CURRENT_ELEM_HASNO_TEXT = "Current element has no text";
		public const string ATTR_DOESNOT_EXIST = "Attribute does not exist:";
		public const string XML_LINE = "Xml-line:";
		public const string XML_POSITION = "Position in line:";

		public static readonly XmlErrors INST = new XmlErrors();

		/// <summary>
		/// Runs once, when INST is first initialized; translation is applied only if KeAdhoc.INST
		/// is loaded at that moment, and a later load does not rerun it.
		/// </summary>
		private XmlErrors()
		{
			if (KeAdhoc.INST.IsLoaded())
			{
				KeAdhoc.INST.CreateXmlErrorMessagesTranslator().TranslateErrorMessages(this);
			}
		}
	}
}
