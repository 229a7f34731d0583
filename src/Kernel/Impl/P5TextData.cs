/*
 * Text payload returned by data sources for the text format: a string plus a TextType. getFormat
 * reports dfText whatever the text type is. The parameterless constructor leaves both fields unset
 * for the setters to fill, as P5TextDataSerializer.DeSerialize does.
 */
using System;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5TextData : ITextData
    {
        #region Fields

        private TextType textType;
        private string text;

        #endregion

        #region Constructors

        public P5TextData()
        {
        }

        /// <summary>
        /// Sets only the text; the text type keeps the enum's default value.
        /// </summary>
        public P5TextData(string text)
        {
            this.text = text;
        }

        #endregion

        #region Public Methods

        public DataFormat getFormat()
        {
            return DataFormat.dfText;
        }

        public TextType GetTextType()
        {
            return textType;
        }

        public void SetTextType(TextType textType)
        {
            this.textType = textType;
        }

        public string GetText()
        {
            return text;
        }

        public void SetText(String text)
        {
            this.text = text;
        }

        #endregion
    }
}
