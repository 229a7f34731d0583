/*
 * Base class for visualizers. It holds the style, theme, XSLT source resource and owning frame
 * that subclasses share, with plain accessors and no behavior of its own.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public abstract class AdhocVisualizer
    {
        //----   P R O P E R T I E S   ----------

        private P5AdhocStyle style;

        /// <summary>
        /// Темы
        /// </summary>
        private AdhocTheme theme;

        /// <summary>
        /// Frame to whom this visualizer bound
        /// </summary>
        private P5AdhocFrame frame;

        /// <summary>
        /// Stays null until SetXsltSource is called.
        /// </summary>
        private AdhocResource xsltSource;

        //----   PUBLIC   ----------
        
        public AdhocVisualizer(P5AdhocFrame frame)
        {
            // The frame is stored as given, without a null check, and can later be replaced
            // through SetFrame.
            this.frame = frame;
        }

        public P5AdhocStyle GetStyle()
        {
            return style;
        }

        public void SetStyle(P5AdhocStyle style)
        {
            this.style = style;
        }

        public AdhocTheme GetTheme()
        {
            return theme;
        }

        public void SetTheme(AdhocTheme theme)
        {
            this.theme = theme;
        }

        public P5AdhocFrame GetFrame()
        {
            return frame;
        }

        public void SetFrame(P5AdhocFrame frame)
        {
            this.frame = frame;
        }

        public AdhocResource GetXsltSource()
        {
            return xsltSource;
        }

        public void SetXsltSource(AdhocResource xsltSource)
        {
            this.xsltSource = xsltSource;
        }
    }
}
