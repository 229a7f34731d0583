/*
 * Models an ad hoc report as a named item that owns its views, data sources, themes and resources,
 * plus a chosen default view and default theme. The collection fields start as empty instances, so
 * callers can add to them at once, while both defaults start null. P5AdhocReportDeSerializer
 * clears and refills these members, and P5AdhocReportSerializer writes them back to XML. The
 * setters replace a whole collection, as the deserializer does for data sources and themes.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5AdhocReport : P5AdhocNamedItem
    {
        /// <summary>
        /// The deserializer sets this only to a view it found in views by id; the setter itself
        /// checks nothing.
        /// </summary>
        private P5AdhocView defaultView;
        private P5AdhocViews views = new P5AdhocViews();
        private P5DataSources dataSources = new P5DataSources();
        private AdhocTheme defaultTheme;
        private AdhocThemes themes = new AdhocThemes();
        /// <summary>
        /// The deserializer never replaces this instance; it fills the existing one in place.
        /// </summary>
        private AdhocResources resources = new AdhocResources();

        public P5AdhocReport()
        {
        }

        public P5AdhocView GetDefaultView()
        {
            return defaultView;
        }

        public void SetDefaultView(P5AdhocView defaultView)
        {
            this.defaultView = defaultView;
        }

        public P5AdhocViews GetViews()
        {
            return views;
        }

        public void SetViews(P5AdhocViews views)
        {
            this.views = views;
        }

        public P5DataSources GetDataSources()
        {
            return dataSources;
        }

        public void SetDataSources(P5DataSources dataSources)
        {
            this.dataSources = dataSources;
        }

        public AdhocTheme GetDefaultTheme()
        {
            return defaultTheme;
        }

        public void SetDefaultTheme(AdhocTheme defaultTheme)
        {
            this.defaultTheme = defaultTheme;
        }

        public AdhocThemes GetThemes()
        {
            return themes;
        }

        public void SetThemes(AdhocThemes themes)
        {
            this.themes = themes;
        }

        public AdhocResources GetResources()
        {
            return resources;
        }

        public void SetResources(AdhocResources resources)
        {
            this.resources = resources;
        }
    }
}
