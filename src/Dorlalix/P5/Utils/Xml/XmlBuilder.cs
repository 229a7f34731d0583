using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Threading;
using Dorlalix.P5.Utils.Strings;

namespace Dorlalix.P5.Utils.Xml
{
	/// <summary>
	/// Build xml
	/// </summary>
	public sealed class XmlBuilder
	{
		/// <summary>
		/// Nodes must be created by the root's owner document, or appending them throws.
		/// </summary>
		private XmlDocument xmlDoc;
		/// <summary>
		/// The top of the stack is the current element; CreateChild pushes and CloseBranch pops, so
		/// the calls must balance. Popping the root leaves the builder empty, and the next Peek
		/// throws.
		/// </summary>
		private Stack<XmlElement> stack = new Stack<XmlElement>();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="root"></param>
		public XmlBuilder(XmlElement root)
		{
			// With this constructor xmlDoc is the given element's document, so SaveXmlTo writes
			// that whole document, not only this subtree.
			xmlDoc = root.OwnerDocument;
			stack.Push(root);
		}

		/// <summary>
		/// Constructor create root
		/// </summary>
		/// <param name="rootName">root name</param>
		public XmlBuilder(String rootName)
		{
			xmlDoc = new XmlDocument();
			XmlElement root = xmlDoc.CreateElement(rootName);
			xmlDoc.AppendChild(root);
			stack.Push(xmlDoc.DocumentElement);
		}

		/// <summary>
		/// Get current branch
		/// </summary>
		public XmlElement GetCurrentElement()
		{
			return stack.Peek();
		}

		/// <summary>
		/// Add text inner
		/// </summary>
		/// <param name="text">Text</param>
		public void SetText(String text)
		{
			XmlText elementText = GetCurrentElement().OwnerDocument.CreateTextNode(text);
			GetCurrentElement().AppendChild(elementText);
		}

		public void SetText(Decimal text)
		{
			// Uses decimal.ToString with the current culture, so the decimal separator depends on
			// the thread culture.
			SetText(text.ToString());
		}

		/// <summary>
		/// Add in CDATA inner
		/// </summary>
		/// <param name="text">Text</param>
		public void SetTextCData(String text)
		{
			XmlCDataSection elementText = GetCurrentElement().OwnerDocument.CreateCDataSection(text);
			GetCurrentElement().AppendChild(elementText);
		}

		/// <summary>
		/// Create child element
		/// </summary>
		/// <param name="name">Name element</param>
		public void CreateChild(String name)
		{
			XmlElement e = GetCurrentElement().OwnerDocument.CreateElement(name);
			GetCurrentElement().AppendChild(e);
			// The new child becomes current, so later attributes and text go on it until
			// CloseBranch.
			stack.Push(e);
		}

		/// <summary>
		/// Create branch with text
		/// </summary>
		/// <param name="name">Elelemt name</param>
		/// <param name="text">Value</param>
		public void CreateChildText(String name, String text)
		{
			CreateChild(name);
			SetText(text);
			CloseBranch();
		}

		/// <summary>
		/// Add attribute to current branch
		/// </summary>
		/// <param name="name">Name attribute</param>
		/// <param name="value">Value</param>
		public void CreateAttr(String name, String value)
		{
			// Attributes.Append replaces an existing attribute of the same name, so the last value
			// written wins.
			XmlAttribute att = GetCurrentElement().OwnerDocument.CreateAttribute(name);
			att.Value = value;
			GetCurrentElement().Attributes.Append(att);
		}

		/// <summary>
		/// Add attribute if value not empty
		/// </summary>
		/// <param name="name">Name attribute</param>
		/// <param name="value">Value</param>
		public void CreateAttrNotEmpty(String name, String value)
		{
			// Whatever P5StringUtils.IsEmpty accepts produces no attribute at all, so it reloads
			// as missing, not as blank.
			if (!P5StringUtils.IsEmpty(value))
			{
				CreateAttr(name, value);
			}
		}

		/// <summary>
		/// Close current branch
		/// </summary>
		public void CloseBranch()
		{
			stack.Pop();
		}

		/// <summary>
		/// Save xml to file
		/// </summary>
		/// <param name="fileName"></param>
		public void SaveXmlTo(string fileName)
		{
			// FileMode.Create truncates an existing file.
			using (System.IO.FileStream fStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
			{
				xmlDoc.Save(fStream);
			}
		}

	}
}
