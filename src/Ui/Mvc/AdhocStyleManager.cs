/*
 * Computes the effective visual data of a grid or frame by layering several sources into a fresh
 * object. Each Assign method fills only the slots that are still null in the target, so the first
 * source that provides a value wins. PrepareVisualData applies the sources from most to least
 * specific in a fixed order, ending with DefaultVisualData. It returns a new object and leaves the
 * item's own data unchanged.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Ui.Mvc;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
    public sealed class AdhocStyleManager
    {
        #region Fields

        private P5AdhocReport report;

        #endregion

        #region Constructors

        public AdhocStyleManager(P5AdhocReport report)
        {
            this.report = report;
        }

        #endregion

        #region Public Methods

        public AdhocGridVisualData PrepareGridVisualData(P5AdhocGrid grid)
        {
            return PrepareVisualData<AdhocGridVisualData>(
                grid, grid.GetVisualData(), DefaultVisualData.INST.GetGridVisualData(), StyleAppliedTo.satGrid, AssignGridVisualData);
        }

        public AdhocFrameVisualData PrepareFrameVisualData(P5AdhocFrame frame)
        {
            return PrepareVisualData<AdhocFrameVisualData>(
                frame, frame.GetVisualData(), DefaultVisualData.INST.GetFrameVisualData(), StyleAppliedTo.satFrame, AssignFrameVisualData);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Grid layer step: background color, background image, then each indexed C and L entry
        /// below C_COUNT and L_COUNT, each copied only where the target is still null.
        /// </summary>
        private void AssignGridVisualData(AdhocGridVisualData to, AdhocGridVisualData from)
        {
            if (to.GetBackgroundColor() == null)
            {
                to.SetBackgroundColor(from.GetBackgroundColor());
            }
            if (to.GetBackgroundImage() == null)
            {
                to.SetBackgroundImage(from.GetBackgroundImage());
            }

            for (int i = 0; i < AdhocGridVisualData.C_COUNT; i++)
            {
                if (to.GetC(i) == null)
                {
                    to.SetC(i, from.GetC(i));
                }
            }

            for (int i = 0; i < AdhocGridVisualData.L_COUNT; i++)
            {
                if (to.GetL(i) == null)
                {
                    to.SetL(i, from.GetL(i));
                }
            }
        }

        /// <summary>
        /// Same fill-only-empty rule for frames: body and caption backgrounds, plus the C and L
        /// entries below their counts.
        /// </summary>
        private void AssignFrameVisualData(AdhocFrameVisualData to, AdhocFrameVisualData from)
        {
            if (to.GetBodyBackgroundColor() == null)
            {
                to.SetBodyBackgroundColor(from.GetBodyBackgroundColor());
            }
            if (to.GetBodyBackgroundImage() == null)
            {
                to.SetBodyBackgroundImage(from.GetBodyBackgroundImage());
            }
            
            for (int i = 0; i < AdhocFrameVisualData.C_COUNT; i++)
            {
                if (to.GetC(i) == null)
                {
                    to.SetC(i, from.GetC(i));
                }
            }

            if (to.GetCaptionBackgroundColor() == null)
            {
                to.SetCaptionBackgroundColor(from.GetCaptionBackgroundColor());
            }
            if (to.GetCaptionBackgroundImage() == null)
            {
                to.SetCaptionBackgroundImage(from.GetCaptionBackgroundImage());
            }

            for (int i = 0; i < AdhocFrameVisualData.L_COUNT; i++)
            {
                if (to.GetL(i) == null)
                {
                    to.SetL(i, from.GetL(i));
                }
            }
        }

        /// <summary>
        /// Signature shared by the Assign methods: copy from "from" into "to" only the slots that
        /// "to" leaves null.
        /// </summary>
        public delegate void Assigner<T>(T to, T from);
        
        /// <summary>
        /// Precedence, highest first: the item's own data, the default style of the item's theme,
        /// the item's style, the default style of the report's default theme, then
        /// DefaultVisualData. Example: an item with no background color, whose theme style gives
        /// red and whose own style gives blue, ends up red. The theme is applied before the style,
        /// and later assigns never overwrite a set slot.
        /// </summary>
        private T PrepareVisualData<T>(
            P5AdhocVisualItem visualItem,
            T itemVisualData,
            T defaultVisualData,
            StyleAppliedTo objectType,
            Assigner<T> assign) where T : class, new()
        {
            // Создать объект визуализации с точки зрения использования и возвратить его
            T ret = new T();

            // The item's own values go in first, so they outrank every style and theme.
            assign(ret, itemVisualData);
                    
            // The theme and its default style may each be null; either one being null skips this
            // layer.
            if (visualItem.GetTheme() != null &&
                visualItem.GetTheme().GetDefaultStyle() != null)
            {
                T visualThemeStyle =
                    visualItem.GetTheme().GetDefaultStyle().GetObjectVisualData<T>(objectType);
                if (visualThemeStyle != null)
                {
                    assign(ret, visualThemeStyle);
                }
            }

            if (visualItem.GetStyle() != null)
            {
                T visualElStyle = visualItem.GetStyle().GetObjectVisualData<T>(objectType);

                if (visualElStyle != null)
                {
                    assign(ret, visualElStyle);
                }
            }
            
            // The report-wide theme ranks below everything set on the item itself.
            if (report.GetDefaultTheme() != null &&
                report.GetDefaultTheme().GetDefaultStyle() != null)
            {
                T visualThemeStyle =
                    report.GetDefaultTheme().GetDefaultStyle().GetObjectVisualData<T>(objectType);
                if (visualThemeStyle != null)
                {
                    assign(ret, visualThemeStyle);
                }
            }
            
            // Applied last, so any slot that no other source set falls back to the defaults, such
            // as a white background.
            assign(ret, defaultVisualData);
            
            return ret;
        }

        #endregion
    }
}
