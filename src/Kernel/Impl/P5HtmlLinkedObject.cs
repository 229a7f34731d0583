/*
 * Named file content held as base64 text; LoadFromFile reads a file's bytes into one, and
 * SaveToFile writes the decoded bytes back under a directory.
 */
using System;
using System.IO;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	public sealed class P5HtmlLinkedObject : IHtmlLinkedObject
	{
		private string name;
		private string base64;

		public P5HtmlLinkedObject()
		{
		}

		public void SetName(string name)
		{
			this.name = name;
		}

		public string GetName()
		{
			return this.name;
		}

		public void SetBase64(string base64)
		{
			this.base64 = base64;
		}

		public string GetBase64()
		{
			return this.base64;
		}

		public static void SaveToFile(IHtmlLinkedObject obj, string directory)
		{
			// FileMode.Create overwrites an existing file; a name containing '/' needs its
			// subdirectory to exist already.
			using (var stream = new FileStream(directory + "/" + obj.GetName(), FileMode.Create))
			{
				var data = Convert.FromBase64String(obj.GetBase64());
				stream.Write(data, 0, data.Length);
			}
		}

		public static P5HtmlLinkedObject LoadFromFile(string name, string fileName)
		{
			var product = new P5HtmlLinkedObject();
			product.SetName(name);
			using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				var info = new FileInfo(fileName);
				var data = new byte[info.Length];
				stream.Read(data, 0, (int)info.Length);
				// InsertLineBreaks wraps the text every 76 characters; Convert.FromBase64String
				// ignores those breaks when SaveToFile decodes.
				product.SetBase64(Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks));
			}
			return product;
		}
	}
}
