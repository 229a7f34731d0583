/*
 * Writes HTML data to a file in a given directory and writes each of its linked objects beneath
 * that directory. SaveToFile writes the HTML as UTF-8, replacing any existing file. Then, for each
 * linked object, it checks that the name stays inside the directory, creates the subdirectories
 * named in it, and lets P5HtmlLinkedObject.SaveToFile write the object.
 */
using System;
using System.IO;
using System.Text;

using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class SaveP5HtmlDataToFile
    {
        private IHtmlData htmlData;
        private string directory;
        private string htmlFileName;

        public SaveP5HtmlDataToFile(IHtmlData htmlData, string directory, string htmlFileName)
        {
            this.htmlData = htmlData;
            this.directory = directory;
            this.htmlFileName = htmlFileName;
        }

        public string GetHtmlFullName()
        {
            return directory + "/" + htmlFileName;
        }

        public void SaveToFile()
        {
            using(FileStream fileStream = new FileStream(directory + "/" + htmlFileName, FileMode.Create))
            {
                StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.UTF8);
                streamWriter.Write(htmlData.GetHtml());
                streamWriter.Flush();
            }
            // The HTML is written before any linked object is checked, so a rejected name leaves
            // the HTML file and any objects already saved in place.
            foreach(IHtmlLinkedObject linkedObject in htmlData.GetLinkedObjects())
            {
                if(!IsInsideDirectory(linkedObject.GetName()))
                {
                    AdhocError.Throw("Linked object name is outside of the output directory:", linkedObject.GetName());
                }
                // For a name like img/a/b.png, path is [img, a, b.png] and arr becomes [directory,
                // img, a]: the copy drops the last segment, the file name, so only folders are
                // created.
                string[] path = linkedObject.GetName().Split('/');
                if(path.Length > 1)
                {
                    string[] arr = new string[path.Length];
                    Array.Copy(path, 0, arr, 1, arr.Length - 1);
                    arr[0] = directory;
                    PrepareDirectory(arr);
                }
                P5HtmlLinkedObject.SaveToFile(linkedObject, directory);
            }
        }

        private bool IsInsideDirectory(string name)
        {
            string basePath = Path.GetFullPath(directory + "/");
            string fullPath = Path.GetFullPath(directory + "/" + name);
            // Resolving both paths removes ".." segments, so a name like ../x.png resolves outside
            // basePath and fails; the trailing slash on basePath stops a sibling folder that
            // shares the prefix from matching.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private void PrepareDirectory(string[] path)
        {
            string tmpPath = "";
            for(int i = 0; i < path.Length; i++)
            {
                // Each pass extends the path by one segment, creating directory, then
                // directory/img, then directory/img/a, and skips any that already exist.
                tmpPath += path[i] + "/";
                DirectoryInfo directoryInfo = new DirectoryInfo(tmpPath);
                if(!directoryInfo.Exists)
                {
                    directoryInfo.Create();
                }
            }
        }
    }
}
