/*
 * Holds optional text formatting for the HTML text visualizer and converts it to and from XML
 * attributes. Every setting can be null, which means "not specified". The serializer writes an
 * attribute only for settings that have a value. The deserializer first clears every setting and
 * then fills only those whose attribute exists, so a round trip keeps unset values unset.
 */
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    /// <summary>
    /// Visual data for AdhocHtmlTextVisualizer.
    /// </summary>
    public sealed class AdhocHtmlTextVisualizerData
    {
        private string font;
        /// <summary>
        /// Nullable, so an unspecified size stays distinct from a size of 0.
        /// </summary>
        private int? size;
        private AdhocColor color;

        /// <summary>
        /// Three-state flags: null means the setting is not given and no attribute is written for
        /// it.
        /// </summary>
        private bool? bold;
        private bool? italic;
        private bool? underline;

        /// <summary>
        /// Like color, a null reference here means unset.
        /// </summary>
        private AdhocColor backgroundColor;

        public AdhocHtmlTextVisualizerData()
        {
        }

        public string GetFont()
        {
            return font;
        }

        public void SetFont(string font)
        {
            this.font = font;
        }

        public int? GetSize()
        {
            return size;
        }

        public void SetSize(int? size)
        {
            this.size = size;
        }

        public AdhocColor GetColor()
        {
            return color;
        }

        public void SetColor(AdhocColor color)
        {
            this.color = color;
        }

        public bool? IsBold()
        {
            return bold;
        }

        public void SetBold(bool? bold)
        {
            this.bold = bold;
        }

        public bool? IsItalic()
        {
            return italic;
        }

        public void SetItalic(bool? italic)
        {
            this.italic = italic;
        }

        public bool? IsUnderline()
        {
            return underline;
        }

        public void SetUnderline(bool? underline)
        {
            this.underline = underline;
        }

        public AdhocColor GetBackgroundColor()
        {
            return backgroundColor;
        }

        public void SetBackgroundColor(AdhocColor backgroundColor)
        {
            this.backgroundColor = backgroundColor;
        }
    }


    /// <summary>
    /// AdhocTextHtmlVisualizerDataSerializer serializer
    /// </summary>
    public sealed class AdhocTextHtmlVisualizerDataSerializer : IAdhocVisualDataSerializer
    {
        public bool IsMyData(object data)
        {
            return data is AdhocHtmlTextVisualizerData;
        }

        public void Serialize(object data, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            AdhocHtmlTextVisualizerData textData = (AdhocHtmlTextVisualizerData)data;
            XmlBuilder builder = new XmlBuilder(xml);

            if (textData.GetFont() != null)
                builder.CreateAttr("Font", textData.GetFont());

            // For example, a size of 12 is written as Size="12" and read back with
            // GetAttrValueAsInt.
            if (textData.GetSize() != null)
                builder.CreateAttr("Size", textData.GetSize().ToString());

            // Colors are written with AdhocColor.ToString and read with AdhocColor.Parse, so these
            // two must agree on the text format.
            if (textData.GetColor() != null)
                builder.CreateAttr("Color", textData.GetColor().ToString());

            // The bool value's ToString writes True or False, which the deserializer reads back
            // with GetAttrValueAsBool.
            if (textData.IsBold() != null)
                builder.CreateAttr("Bold", textData.IsBold().ToString());

            if (textData.IsItalic() != null)
                builder.CreateAttr("Italic", textData.IsItalic().ToString());

            if (textData.IsUnderline() != null)
                builder.CreateAttr("Underline", textData.IsUnderline().ToString());

            if (textData.GetBackgroundColor() != null)
                builder.CreateAttr("BackgroundColor", textData.GetBackgroundColor().ToString());
        }
    }


    /// <summary>
    /// AdhocTextVisualizerDataDeSerializer deserializer
    /// </summary>
    public sealed class AdhocTextVisualizerDataDeSerializer : IAdhocVisualDataDeSerializer
    {
        /// <summary>
        /// Accepts the same data type as the serializer above, so the two form a matching pair.
        /// </summary>
        public bool IsMyData(object data)
        {
            return data is AdhocHtmlTextVisualizerData;
        }

        public void DeSerialize(object data, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            AdhocHtmlTextVisualizerData textData = (AdhocHtmlTextVisualizerData)data;

            // Clearing first matters when the object passed in already holds values. For example,
            // an object with Bold true, read from XML that has no Bold attribute, ends with Bold
            // null rather than keeping true.
            textData.SetFont(null);
            textData.SetSize(null);
            textData.SetColor(null);
            textData.SetBold(null);
            textData.SetItalic(null);
            textData.SetUnderline(null);
            textData.SetBackgroundColor(null);

            XmlBrowser browser = new XmlBrowser(xml);

            // Each setting is assigned only when its attribute is present; any attribute not
            // listed here is ignored.
            if (browser.IsAttrExists("Font"))
                textData.SetFont(browser.GetAttrValue("Font"));

            if (browser.IsAttrExists("Size"))
                textData.SetSize(browser.GetAttrValueAsInt("Size"));

            if (browser.IsAttrExists("Color"))
                textData.SetColor(AdhocColor.Parse(browser.GetAttrValue("Color")));

            if (browser.IsAttrExists("Bold"))
                textData.SetBold(browser.GetAttrValueAsBool("Bold"));

            if (browser.IsAttrExists("Italic"))
                textData.SetItalic(browser.GetAttrValueAsBool("Italic"));

            if (browser.IsAttrExists("Underline"))
                textData.SetUnderline(browser.GetAttrValueAsBool("Underline"));

            if (browser.IsAttrExists("BackgroundColor"))
                textData.SetBackgroundColor(AdhocColor.Parse(browser.GetAttrValue("BackgroundColor")));
        }
    }
}
