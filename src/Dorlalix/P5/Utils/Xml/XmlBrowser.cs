/*
 * Walks an XML tree through one cursor: a current element with before-first and after-last flags,
 * plus a stack of saved cursors for Push and Pop. Child iteration is MoveToChild() followed by
 * MoveToNextSibling() in a loop, which visits each child element in order and skips other nodes.
 * Every child, text and attribute query goes through GetCurrentElement, so it throws while the
 * cursor is before the first or past the last element. Errors name the element's line and position
 * when it is a P5XmlElement.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl;

namespace Dorlalix.P5.Utils.Xml
{
	public sealed class XmlBrowser
	{
		#region XmlBrowser.State

		/// <summary>
		/// A struct, so Push stores a copy and later moves leave saved cursors unchanged.
		/// </summary>
		private struct State
		{
			public XmlElement element;
			public bool beforeFirst;
			public bool afterLast;
		}

		#endregion

		private State state;
		private Stack<State> stack = new Stack<State>();				

		public XmlBrowser(XmlElement element)
		{
			Init(element);
		}

		/// <summary>
		/// Parsing through P5XmlDocument lets elements carry the source position that error
		/// messages report.
		/// </summary>
		public XmlBrowser(string xmlFile)
		{
			XmlDocument doc = new P5XmlDocument();
			doc.Load(xmlFile);
			Init(doc.DocumentElement);
		}

		private void Init(XmlElement element)
		{
			if (element == null)
			{
				XmlBrowserError.Throw(XmlErrors.XMLELEM_CANNOT_BE_NULL);
			}
			state.element = element;
			state.beforeFirst = false;
			state.afterLast = false;
		}

		public XmlElement GetCurrentElement()
		{
			if (state.beforeFirst)
			{
				XmlBrowserError.Throw(XmlErrors.POSITION_BEFORE_FIRST);
			}
			if (state.afterLast)
			{
				XmlBrowserError.Throw(XmlErrors.POSITION_AFTER_LAST);
			}
			return state.element;
		}

		public string GetCurrentElementName()
		{
			return GetCurrentElement().Name;
		}

		public void Push()
		{
			stack.Push(state);
		}

		/// <summary>
		/// Throws STACK_IS_EMPTY when Pop is called more times than Push.
		/// </summary>
		public void Pop()
		{
			if (stack.Count == 0)
			{
				XmlBrowserError.Throw(XmlErrors.STACK_IS_EMPTY);
			}
			state = stack.Pop();
		}

		/// <summary>
		/// Before the first step the candidate is the stored first child itself; after it, the
		/// candidate is the next element sibling.
		/// </summary>
		private bool CanMoveToNext()
		{
			if (state.beforeFirst)
			{
				//так пропускаем комментарии
				return PassComments(state.element) != null;
			}
			//так пропускаем комментарии
			return state.element != null && PassComments(state.element.NextSibling) != null;
		}

		/// <summary>
		/// Example with children a, a comment, b: after MoveToChild the first call returns true and
		/// stays on a, the second skips the comment to b, and the third returns false and sets
		/// afterLast.
		/// </summary>
		public bool MoveToNextSibling()
		{
			bool canMoveTo = CanMoveToNext();
			if (canMoveTo)
			{
				if (state.beforeFirst)
				{
					state.beforeFirst = false;
				}
				else
				{
					//так пропускаем комментарии
					state.element = PassComments(state.element.NextSibling);
				}
			}
			else
			{
				state.afterLast = true;
			}
			return canMoveTo;
		}

		/// <summary>
		/// Returns node if it is an element, else the nearest following element sibling, skipping
		/// text, CDATA and comments alike; null when there is none.
		/// </summary>
		private XmlElement PassComments(XmlNode node)
		{
			if (node is XmlElement)
			{
				return (XmlElement)node;
			}
			var current = node;
			while (true)
			{
				if (current == null)
				{
					return null;
				}
				if (current is XmlElement)
				{
					return (XmlElement)current;
				}
				current = current.NextSibling;
			}
		}

		public int ChildrenCount()
		{
			return P5Enumerable.Count(this.GetChildNodes(), xmlNode => xmlNode is XmlElement);
		}

		public bool ContainsChild(string childName)
		{			
			return P5Enumerable.Count(this.GetChildNodes(), xmlNode => xmlNode is XmlElement && xmlNode.Name == childName) > 0;
		}

		/// <summary>
		/// With no child elements both flags end up set, so the first MoveToNextSibling returns
		/// false; like every query, this throws unless the cursor is on an element.
		/// </summary>
		public void MoveToChild()
		{
			state.element = P5Enumerable.ElementAtOrDefault(GetChildElements(), 0);
			state.beforeFirst = true;
			if (state.element == null)
			{
				state.afterLast = true;
			}
		}

		/// <summary>
		/// The index is zero-based and counts child elements only; a miss throws with the parent's
		/// position.
		/// </summary>
		public void MoveToChild(int index)
		{
			var childElem = P5Enumerable.ElementAtOrDefault(this.GetChildElements(), index);
			if (childElem == null)
			{
				XmlBrowserError.Throw(GetCurrentElement(), XmlErrors.CHILD_DOESNOT_EXIST_INDEX, index);
			}
			state.element = childElem;
			state.beforeFirst = false;
			state.afterLast = false;
		}

		public void MoveToChild(string childName)
		{
			var childElem = P5Enumerable.FirstOrDefault(GetChildElements(), x => x.Name == childName);
			if (childElem == null)
			{
				XmlBrowserError.Throw(GetCurrentElement(), XmlErrors.CHILD_DOESNOT_EXIST, childName);
			}
			state.element = childElem;
			state.beforeFirst = false;
			state.afterLast = false;
		}

		/// <summary>
		/// Uses the first child element with that qualified name and the value of its first text or
		/// CDATA node; an empty child gives null.
		/// </summary>
		public string GetChildTextOrNull(string childName)
		{
			var childElem = P5Enumerable.FirstOrDefault(GetChildElements(), x => x.Name == childName);
			if (childElem == null)
			{
				return null;
			}
			var childNode = P5Enumerable.FirstOrDefault(GetChildNodes(childElem), xmlNode => xmlNode is XmlText || xmlNode is XmlCDataSection);
			if (childNode == null)
			{
				return null;
			}
			return childNode.Value;
		}

		public string GetChildText(string childName)
		{
			string text = GetChildTextOrNull(childName);
			if (text == null)
			{
				XmlBrowserError.Throw(GetCurrentElement(), XmlErrors.CHILD_ELEMENT_HAS_NO_TEXT, childName);
			}
			return text;
		}

		public bool ParentExists()
		{
			return this.GetCurrentElement().ParentNode != null && this.GetCurrentElement().ParentNode is XmlElement;
		}

		public void MoveToParent()
		{
			// At the root the parent is the document, not an element, so this throws before moving,
			// and the error carries the current element's line and position.
			if (!ParentExists())
			{
				XmlBrowserError.Throw(GetCurrentElement(), XmlErrors.CURRENT_ELEM_HASNO_PARENT);
			}
			state.element = this.GetCurrentElement().ParentNode as XmlElement;
			state.beforeFirst = false;
			state.afterLast = false;
		}

		/// <summary>
		/// True only for exactly one text node or exactly one CDATA section, so text split into two
		/// text nodes by a comment, with no CDATA, gives false.
		/// </summary>
		public bool IsNodeTextExists()
		{
			return P5Enumerable.Count(this.GetChildNodes(), xmlNode => xmlNode is XmlText) == 1 || this.IsCDataExists();
		}

		/// <summary>
		/// Returns the first text or CDATA node only, not all of them joined.
		/// </summary>
		public string GetNodeText()
		{
			var node = P5Enumerable.FirstOrDefault(this.GetChildNodes(), xmlNode => xmlNode is XmlText || xmlNode is XmlCDataSection);
			if (node == null)
			{
				XmlBrowserError.Throw(GetCurrentElement(), XmlErrors.CURRENT_ELEM_HASNO_TEXT);
			}
			return node.Value;
		}

		public bool IsCDataExists()
		{
			return P5Enumerable.Count(this.GetChildNodes(), x => x is XmlCDataSection) == 1;
		}

		/// <summary>
		/// decimal.Parse and DateTime.Parse use the current culture and throw FormatException on
		/// bad text.
		/// </summary>
		public decimal GetNodeTextAsDecimal()
		{
			return decimal.Parse(this.GetNodeText());
		}

		public DateTime GetNodeTextAsDateTime()
		{
			return DateTime.Parse(this.GetNodeText());
		}

		public bool IsAttrExists(string attrName)
		{
			return P5Enumerable.Count(this.GetAttributes(), xmlAttr => xmlAttr.Name == attrName) > 0;
		}

		/// <summary>
		/// Matches the qualified name; an attribute with an empty value gives an empty string, not
		/// null, so GetAttrValue accepts it.
		/// </summary>
		public string GetAttrValueOrNull(string attrName)
		{
			var attr = P5Enumerable.FirstOrDefault(this.GetAttributes(), xmlAttr => xmlAttr.Name == attrName);
			if (attr == null)
			{
				return null;
			}
			return attr.Value;
		}

		public string GetAttrValue(string attrName)
		{
			string value = this.GetAttrValueOrNull(attrName);
			if (value == null)
			{
				XmlBrowserError.Throw(GetCurrentElement(), XmlErrors.ATTR_DOESNOT_EXIST, attrName);
			}
			return value;
		}

		public decimal GetAttrValueAsDecimal(string attrName)
		{
			return decimal.Parse(this.GetAttrValue(attrName));
		}

		public int GetAttrValueAsInt(string attrName)
		{
			return int.Parse(this.GetAttrValue(attrName));
		}

		public DateTime GetAttrValueAsDateTime(string attrName)
		{
			return DateTime.Parse(this.GetAttrValue(attrName));
		}

		public bool GetAttrValueAsBool(string attrName)
		{
			return bool.Parse(this.GetAttrValue(attrName));
		}

		private IEnumerable<XmlNode> GetChildNodes(XmlElement element)
		{
			return P5Enumerable.Cast<XmlNode>(element.ChildNodes);
		}

		private IEnumerable<XmlNode> GetChildNodes()
		{
			return GetChildNodes(GetCurrentElement());
		}

		private IEnumerable<XmlElement> GetChildElements(XmlElement element)
		{
			return P5Enumerable.Cast<XmlElement>(P5Enumerable.Where(GetChildNodes(element), xmlNode => xmlNode is XmlElement));
		}

		private IEnumerable<XmlElement> GetChildElements()
		{
			return GetChildElements(GetCurrentElement());
		}

		private IEnumerable<XmlAttribute> GetAttributes()
		{
			return P5Enumerable.Cast<XmlAttribute>(GetCurrentElement().Attributes);
		}
	}
}
