/*
 * Writes a visualizer's style, theme and XSLT source as StyleId, ThemeId and XsltSource attributes
 * on the given element. For each one that is present it also adds a verifier to the caller's list,
 * so the referenced style, theme or resource can be checked afterwards. Null values produce
 * neither an attribute nor a verifier.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocCommonVisualizerSerializer {

        public void Serialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences) {
            XmlBuilder xmlBuilder = new XmlBuilder(xml);
            if (visualizer.GetStyle() != null) {
                xmlBuilder.CreateAttr("StyleId", visualizer.GetStyle().GetId());
                verifyReferences.Add(new VerifyStyleRef(visualizer.GetStyle()));
            }
            if (visualizer.GetTheme() != null) {
                xmlBuilder.CreateAttr("ThemeId", visualizer.GetTheme().GetId());
                verifyReferences.Add(new VerifyThemeRef(visualizer.GetTheme()));
            }
            if (visualizer.GetXsltSource() != null) {
                // The resource is written as the text of an AdhocResourceUri, which
                // ResolveXsltSource reads back with AdhocUri.Parse.
                xmlBuilder.CreateAttr("XsltSource", new AdhocResourceUri(visualizer.GetXsltSource()).ToString());
                verifyReferences.Add(new VerifyResourceRef(visualizer.GetXsltSource()));
            }
        }

    }

}
