/*
 * Builds a P5HtmlData from a directory: the named file becomes the HTML text, read as UTF-8, and
 * every other file in the tree becomes a linked object. Call LoadFromFile before GetProduct; a
 * second call adds every linked name again, which the product's dictionary rejects.
 */
using System.IO;
using System.Text;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	public sealed class LoadP5HtmlDataFromFile
	{
		private string directory;
		private string htmlFileName;
		private P5HtmlData product = new P5HtmlData();

		public LoadP5HtmlDataFromFile(string directory, string htmlFileName)
		{
			this.directory = directory;
			this.htmlFileName = htmlFileName;
		}

		public void LoadFromFile()
		{
			using (var stream = new FileStream(directory + "/" + htmlFileName, FileMode.Open, FileAccess.Read))
			{
				var readerHtml = new StreamReader(stream, Encoding.UTF8);
				product.SetHtml(readerHtml.ReadToEnd());
			}
			var directoryInfo = new DirectoryInfo(directory);
			foreach (var fileInfo in directoryInfo.GetFiles())
			{
				// string.Compare without options is case-sensitive, so only an exact match skips
				// the HTML file.
				if (string.Compare(fileInfo.Name, htmlFileName) != 0)
				{
					product.AddLinkedObject(P5HtmlLinkedObject.LoadFromFile(fileInfo.Name, fileInfo.FullName));
				}				
			}
			foreach (var subdirectory in directoryInfo.GetDirectories())
			{
				LinkFilesFromDirectory(subdirectory, "");
			}
		}

		/// <summary>
		/// Names are paths relative to the top directory joined with '/', so dir/img/x/b.png
		/// becomes img/x/b.png.
		/// </summary>
		private void LinkFilesFromDirectory(DirectoryInfo directory, string prefix)
		{
			foreach (var fileInfo in directory.GetFiles())
			{
				product.AddLinkedObject(P5HtmlLinkedObject.LoadFromFile(prefix + directory.Name + "/" + fileInfo.Name, fileInfo.FullName));
			}
			foreach (var subdirectory in directory.GetDirectories())
			{
				LinkFilesFromDirectory(subdirectory, prefix + directory.Name + "/");
			}
		}

		public P5HtmlData GetProduct()
		{
			return product;
		}
	}
}
