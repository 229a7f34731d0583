/*
 * Named resource whose content is always kept as a string: text files as read, binary files as
 * Base64. LoadFromFile builds one from a file and SaveToFile writes it back. Both choose the
 * encoding by the resource type, so content and type must agree for the round trip to hold.
 */
using System;
using System.IO;
using Dorlalix.P5.Adhoc.Kernel.Impl;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class AdhocResource : P5AdhocNamedItem
    {
        #region Fields
        
        private AdhocResourceType resourceType;
        private string content;

        #endregion

        #region Constructors

        public AdhocResource()
        {
        }

        #endregion

        #region Public Methods

        public AdhocResourceType GetResourceType()
        {
            return resourceType;
        }

        public void SetResourceType(AdhocResourceType resourceType)
        {
            this.resourceType = resourceType;
        }

        public string GetContent()
        {
            return content;
        }

        public void SetContent(string content)
        {
            this.content = content;
        }

        public static AdhocResource LoadFromFile(
            string fileName, AdhocResourceType resourceType)
        {
            AdhocResource res = new AdhocResource();
            
            res.SetResourceType(resourceType);
            using (FileStream fileStream =
                    new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // The item name is the file name without its directory, so "img/logo.png" gives
                // "logo.png".
                FileInfo fileInfo = new FileInfo(fileName);

                res.SetName(fileInfo.Name);

                if (resourceType == AdhocResourceType.astBinary)
                {
                    byte[] bytes = new byte[fileInfo.Length];

                    fileStream.Read(bytes, 0, (int)fileInfo.Length);
                    // Base64 with a line break every 76 characters, so a 100-byte file becomes 136
                    // characters on two lines. Convert.FromBase64String in SaveToFile skips that
                    // whitespace.
                    res.SetContent(Convert.ToBase64String(bytes, Base64FormattingOptions.InsertLineBreaks));
                }
                else
                {
                    StreamReader reader = new StreamReader(fileStream);

                    res.SetContent(reader.ReadToEnd());
                }
            }
            
            return res;
        }

        public void SaveToFile(string fullName)
        {
            // FileMode.Create overwrites an existing file or creates a new one.
            using (FileStream fileStream =
                    new FileStream(fullName, FileMode.Create))
            {
                if (resourceType == AdhocResourceType.astBinary)
                {
                    byte[] bytes = Convert.FromBase64String(GetContent());
                    
                    fileStream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    StreamWriter writer = new StreamWriter(fileStream);
                    
                    writer.Write(GetContent());
                    // The writer is never disposed, so this flush is what moves its buffered text
                    // into the stream before the using block closes the stream.
                    writer.Flush();
                }
            }
        }

        #endregion
    }
}
