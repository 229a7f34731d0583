/*
 * Rebuilds a P5AdhocReport from XML read either from a given element or from a file path.
 * DeSerialize empties the report's views, data sources and themes and clears both defaults. It
 * then reads the Report element's id and views, then the DataProviders, Themes and Resources
 * elements, handing each part to its own deserializer. References such as the default theme or a
 * data source's connection cannot be settled while reading, so every part adds resolver objects to
 * one shared list, which GetUnresolvedReferences exposes. A caller runs DeSerialize and afterwards
 * calls ResolveReference on each resolver with a holder that can find themes and connections.
 */
using System.Collections.Generic;
using System.Xml;

using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5AdhocReportDeSerializer
    {
        private P5AdhocReport product;
        private XmlElement xml;
        private string xmlFile;
        /// <summary>
        /// Shared with every nested deserializer, which append to it; it is never cleared, so a
        /// second DeSerialize call adds to the resolvers left from the first.
        /// </summary>
        private List<IAdhocReferenceResolver> unresolvedReferences = new List<IAdhocReferenceResolver>();

        public P5AdhocReportDeSerializer(P5AdhocReport product, XmlElement xml)
        {
            this.product = product;
            this.xml = xml;
        }

        public P5AdhocReportDeSerializer(XmlElement xml) : this(new P5AdhocReport(), xml)
        {
        }

        public P5AdhocReportDeSerializer(P5AdhocReport product, string xmlFile)
        {
            this.product = product;
            this.xmlFile = xmlFile;
        }

        public P5AdhocReportDeSerializer(string xmlFile) : this(new P5AdhocReport(), xmlFile)
        {
        }

        public P5AdhocReport GetProduct()
        {
            return product;
        }

        public void DeSerialize()
        {
            // Resets the report so a reused product keeps no items from earlier content; resources
            // are not cleared here and are filled on top of what they hold.
            product.GetViews().Clear();
            product.SetDefaultView(null);
            product.GetDataSources().Clear();
            product.GetThemes().Clear();
            product.SetDefaultTheme(null);

            // DeSerialize AdhocReport
            XmlBrowser browser;
            // The XmlElement constructors set xml; the file constructors leave it null, so the
            // path is read instead.
            if (xml != null)
            {
                browser = new XmlBrowser(xml);
            }
            else
            {
                browser = new XmlBrowser(xmlFile);
            }
            // Saves the root position, and the Pop after the views returns there, because
            // DataProviders, Themes and Resources are children of the root rather than of Report,
            // matching the layout the serializer writes.
            browser.Push();
			browser.MoveToChild("Report");
            product.SetId(browser.GetAttrValue("Id"));

            // DefaultTheme
            if(browser.IsAttrExists("ThemeId"))
            {
                unresolvedReferences.Add(
                    new DefaultThemeRefResolver(product, browser.GetAttrValue("ThemeId")));
            }

            // Views:
            browser.MoveToChild("Report.Views");
            browser.MoveToChild("Views");
            string defaultViewId = browser.GetAttrValueOrNull("DefaultView");
            browser.MoveToChild();
            P5AdhocView view;
            while(browser.MoveToNextSibling())
            {
                // Each view element is read with the shared resolver list, so references made
                // inside views are settled in the same pass as the others.
                view = new AdhocViewDeSerializer().DeSerialize(product, browser.GetCurrentElement(), unresolvedReferences);
                product.GetViews().Add(view);
            }
            P5AdhocView defaultView;
            // A missing DefaultView attribute leaves the default null; an id that names no loaded
            // view throws, e.g. DefaultView="v2" when only v1 was read.
            if(defaultViewId != null)
            {
                defaultView = product.GetViews().GetById(defaultViewId);
                if(defaultView == null)
                {
                    AdhocError.Throw("Can not find default view. Id=", defaultViewId);
                }
                product.SetDefaultView(defaultView);
            }
            browser.Pop();

            // DataSources:
            browser.Push();
            browser.MoveToChild("DataProviders");
            P5DataSourcesDeSerializer dataSourcesDeSerializer = new P5DataSourcesDeSerializer(browser.GetCurrentElement());
            dataSourcesDeSerializer.DeSerialize();
            // The data sources' resolvers, such as connection lookups, join the same list so that
            // a single pass settles them with the view and theme references.
            unresolvedReferences.AddRange(dataSourcesDeSerializer.GetUnresolvedReferences());
            product.SetDataSources(dataSourcesDeSerializer.GetProduct());
            browser.Pop();

            // Themes:
            browser.Push();
            browser.MoveToChild("Themes");
            AdhocThemesDeSerializer adhocThemesDeSerializer = new AdhocThemesDeSerializer(browser.GetCurrentElement());
            adhocThemesDeSerializer.DeSerialize();
            unresolvedReferences.AddRange(adhocThemesDeSerializer.GetUnresolvedReferences());
            // The themes deserializer builds a new collection that replaces the report's;
            // DefaultThemeRefResolver finds its theme through the holder, not through this
            // collection directly.
            product.SetThemes(adhocThemesDeSerializer.GetProduct());
            browser.Pop();

            // Resources:
            browser.Push();
            browser.MoveToChild("Resources");
            // Resources are filled into the report's existing collection rather than being swapped
            // like data sources and themes.
            new AdhocResourcesDeSerializer(product.GetResources(), unresolvedReferences).DeSerialize(browser.GetCurrentElement());
            browser.Pop();
        }

        public IEnumerable<IAdhocReferenceResolver> GetUnresolvedReferences()
        {
            return unresolvedReferences;
        }

        /// <summary>
        /// Deferred setter for the default theme: ResolveReference asks the holder for the id saved
        /// from the ThemeId attribute and throws when the holder has no such theme.
        /// </summary>
        private sealed class DefaultThemeRefResolver : IAdhocReferenceResolver
        {
            private P5AdhocReport adhocReport;
            private string defaultThemeId;

            public DefaultThemeRefResolver(P5AdhocReport adhocReport, string defaultThemeId)
            {
                this.adhocReport = adhocReport;
                this.defaultThemeId = defaultThemeId;
            }

            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                AdhocTheme theme = referencesHolder.FindTheme(defaultThemeId);
                if(theme == null)
                {
                    AdhocError.Throw("Can not resolve reference to defaultTheme. id=", defaultThemeId);
                }
                adhocReport.SetDefaultTheme(theme);
            }
        }
    }
}
