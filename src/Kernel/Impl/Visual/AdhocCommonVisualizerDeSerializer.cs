/*
 * Reads the style, theme and XSLT source attributes that any visualizer may carry. DeSerialize
 * does not look the targets up. Instead it adds one private resolver per present attribute to the
 * caller's list. Each resolver keeps the visualizer and the id or URI. When ResolveReference is
 * later called with a references holder, the resolver finds the target and sets it on the
 * visualizer. Absent attributes leave the visualizer untouched and add nothing to the list.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocCommonVisualizerDeSerializer {

        public void DeSerialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences) {
            XmlBrowser xmlBrowser = new XmlBrowser(xml);

            // These attribute names match the ones AdhocCommonVisualizerSerializer writes, so a
            // serialized visualizer comes back through these resolvers.
            if (xmlBrowser.IsAttrExists("StyleId")) {
                unresolvedReferences.Add(new ResolveStyleRef(visualizer, xmlBrowser.GetAttrValue("StyleId")));
            }

            if (xmlBrowser.IsAttrExists("ThemeId")) {
                unresolvedReferences.Add(new ResolveThemeRef(visualizer, xmlBrowser.GetAttrValue("ThemeId")));
            }

            if (xmlBrowser.IsAttrExists("XsltSource")) {
                   unresolvedReferences.Add(new ResolveXsltSource(visualizer, xmlBrowser.GetAttrValue("XsltSource")));
            }

        }

        /// <summary>
        /// The visualizer's style is set only when ResolveReference runs; until then it keeps
        /// whatever style it had.
        /// </summary>
        private sealed class ResolveStyleRef : IAdhocReferenceResolver {

            private AdhocVisualizer visualizer;
            private string styleId;

            public ResolveStyleRef(AdhocVisualizer visualizer, string styleId) {
                this.visualizer = visualizer;
                this.styleId = styleId;
            }

            public void ResolveReference(IAdhocReferencesHolder referencesHolder) {
                P5AdhocStyle style = referencesHolder.FindStyle(styleId);
                // An unknown style id is reported through AdhocError.Throw together with the id,
                // rather than being skipped.
                if (style == null) {
                    AdhocError.Throw("Can not resolve reference to style. Id=", styleId);
                }
                visualizer.SetStyle(style);
            }

        }

        /// <summary>
        /// Follows the same pattern as ResolveStyleRef, but looks the id up with FindTheme and sets
        /// the theme.
        /// </summary>
        private sealed class ResolveThemeRef : IAdhocReferenceResolver {

            private AdhocVisualizer visualizer;
            private string themeId;

            public ResolveThemeRef(AdhocVisualizer visualizer, string themeId) {
                this.visualizer = visualizer;
                this.themeId = themeId;
            }

            public void ResolveReference(IAdhocReferencesHolder referencesHolder) {
                AdhocTheme theme = referencesHolder.FindTheme(themeId);
                if (theme == null) {
                    AdhocError.Throw("Can not resolve reference to theme. Id=", themeId);
                }
                visualizer.SetTheme(theme);
            }

        }

        private sealed class ResolveXsltSource : IAdhocReferenceResolver {

            private AdhocVisualizer visualizer;
            private AdhocUri xsltUri;

            /// <summary>
            /// The URI text is parsed here, during DeSerialize, while the lookup waits until
            /// ResolveReference.
            /// </summary>
            public ResolveXsltSource(AdhocVisualizer visualizer, string xsltUri) {
                this.visualizer = visualizer;
                this.xsltUri = AdhocUri.Parse(xsltUri);
            }

            public void ResolveReference(IAdhocReferencesHolder referencesHolder) {
                // The resource is requested with type astText, using the URI parsed in the
                // constructor.
                AdhocResource xresource = referencesHolder.FindResource(xsltUri, AdhocResourceType.astText);
                if (xresource == null) {
                    AdhocError.Throw("Can not resolve reference to resource:", xsltUri.ToString());
                }
                visualizer.SetXsltSource(xresource);
            }

        }

    }

}
