/*
 * HTML text plus its linked objects, kept both in insertion order and in a lookup by name.
 */
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	public sealed class P5HtmlData : IHtmlData, IData
	{
		private string htmlCode;
		private List<IHtmlLinkedObject> linkedObjects = new List<IHtmlLinkedObject>();
		private Dictionary<string, IHtmlLinkedObject> name2linkedObject = new Dictionary<string, IHtmlLinkedObject>();

		public P5HtmlData()
		{
		}

		public P5HtmlData(string htmlCode)
		{
			this.htmlCode = htmlCode;
		}

		#region IData

		public DataFormat getFormat()
		{
			return DataFormat.HTML;
		}

		#endregion

		public string GetHtml()
		{
			return this.htmlCode;
		}

		public void SetHtml(string html)
		{
			this.htmlCode = html;
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate or null name, after the list append has already
		/// run.
		/// </summary>
		public void AddLinkedObject(IHtmlLinkedObject linkedObject)
		{
			this.linkedObjects.Add(linkedObject);
			this.name2linkedObject.Add(linkedObject.GetName(), linkedObject);
		}

		/// <summary>
		/// Returns null for an unknown name rather than throwing.
		/// </summary>
		public IHtmlLinkedObject GetLinkedObject(string name)
		{
			if (this.name2linkedObject.ContainsKey(name))
			{
				return this.name2linkedObject[name];
			}
			return null;
		}

		/// <summary>
		/// Returns the internal list itself, in insertion order.
		/// </summary>
		public IEnumerable<IHtmlLinkedObject> GetLinkedObjects()
		{
			return this.linkedObjects;
		}
	}
}
