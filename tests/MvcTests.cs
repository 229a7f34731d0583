/*
 * These tests check the MVC layer over a small report model. AdhocController resets parameters and
 * pulls bound values at construction. Model2View maps model objects to host views. A frame
 * parameter change travels along bindings and updates selector views. RefreshAllFrames reaches
 * chart visualizers only. AdhocStyleManager merges visual data layer by layer, and GetDataWorkItem
 * delivers fetched data to a visualizer on the GUI thread. Most tests build the Parts fixture,
 * wrap its report in a HostReportView, create a controller and attach the view with SetView, which
 * may happen once per controller. The assertions then read the counters and lists the host views
 * record, such as SelectedIndexChanges and Refreshed.
 */
using System;
using System.Linq;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Adhoc.Ui;
using Dorlalix.P5.Adhoc.Ui.Mvc;
using Xunit;

namespace Dorlalix.P5.Adhoc.Tests
{
    public class MvcTests
    {
        /// <summary>
        /// A chart frame's Start and a combo box's SelectedIndex are bound to each other; a tab
        /// control, a page control and a text frame in a page follow the combo box; the page
        /// control's custom Mode follows the chart's Label.
        /// </summary>
        private sealed class Parts
        {
            /// <summary>
            /// The report holds one view whose content is the stack panel that every other part
            /// hangs from.
            /// </summary>
            public readonly P5AdhocReport Report = new P5AdhocReport();
            public P5AdhocFrame Chart, Text, Table;
            public P5AdhocComboBox Combo;
            public P5AdhocTabControl Tabs;
            public P5AdhocPageControl Pages;
            public P5AdhocGrid Grid;

            public Parts()
            {
                P5AdhocView view = new P5AdhocView(Report);
                P5AdhocStackPanel stack = new P5AdhocStackPanel(view);
                view.SetContent(stack);
                Report.GetViews().Add(view);
                Chart = new P5AdhocFrame(stack, AdhocFrameType.aftChart);
                Chart.SetVisualizer(new AdhocFusionChartVisualizer(Chart));
                // Start defaults to 1, and that default is what the controller spreads to the
                // combo box and, through it, to the tabs, pages and text frame.
                Chart.GetParameters().AddParam(new AdhocParam("Start", DataType.dtNumber, 1m));
                Chart.GetParameters().AddParam(new AdhocParam("Label", DataType.dtString, "chart"));
                Combo = new P5AdhocComboBox(stack);
                Combo.SetVisualizer(new AdhocComboBoxVisualizer(Combo));
                Tabs = new P5AdhocTabControl(stack);
                Tabs.SetVisualizer(new SimpleTabsVisualizer(Tabs));
                Pages = new P5AdhocPageControl(stack);
                // Mode starts as "own" so the binding to the chart's Label visibly replaces it
                // with "chart".
                Pages.GetParameters().AddParam(new AdhocParam("Mode", DataType.dtString, "own"));
                Text = new P5AdhocFrame(Pages, AdhocFrameType.aftText);
                Text.SetVisualizer(new AdhocHtmlTextVisualizer(Text));
                // Index starts at 0, so reading 1 after the controller runs shows the value was
                // pulled through the combo box.
                Text.GetParameters().AddParam(new AdhocParam("Index", DataType.dtNumber, 0m));
                // Three pages make the SelectedIndex of 2 used in the change test a valid page;
                // only the first page has content, the text frame.
                for (int i = 0; i < 3; i++)
                {
                    P5AdhocPageControlPage page = new P5AdhocPageControlPage();
                    // The text frame was created with Pages as its parent and is also set as the
                    // content of page 0.
                    page.SetContent(i == 0 ? Text : null);
                    Pages.GetPages().Add(page);
                }
                // A two-column, one-row grid holding the table frame lets the mapping and refresh
                // tests reach a frame nested inside a grid.
                Grid = new P5AdhocGrid(stack);
                Grid.AddColumn(new P5AdhocColumnDefinition());
                Grid.AddColumn(new P5AdhocColumnDefinition());
                Grid.AddRow(new P5AdhocRowDefinition());
                Table = new P5AdhocFrame(Grid, AdhocFrameType.aftTable);
                Table.SetVisualizer(new AdhocTableVisualizer(Table));
                Grid.SetItem(0, 1, Table);
                // The stack's children list is filled explicitly here. Text and Table are reached
                // through the page control and the grid instead.
                foreach (P5AdhocVisualItem item in new P5AdhocVisualItem[] { Chart, Combo, Tabs, Pages, Grid })
                {
                    stack.GetChildren().Add(item);
                }
                // Combo and Chart are bound in both directions, forming a cycle. After the
                // controller starts, both hold Chart's default 1, and a later change to the combo
                // box reaches the chart through the reverse binding.
                Bind(Combo, "SelectedIndex", Chart, "Start");
                Bind(Chart, "Start", Combo, "SelectedIndex");
                Bind(Tabs, "SelectedIndex", Combo, "SelectedIndex");
                Bind(Pages, "SelectedIndex", Combo, "SelectedIndex");
                Bind(Text, "Index", Combo, "SelectedIndex");
                // A custom string parameter on the page control follows the chart's string Label,
                // so bindings are not limited to SelectedIndex or to numbers.
                Bind(Pages, "Mode", Chart, "Label");
            }

            /// <summary>
            /// The binding is keyed by the target's parameter; the source is given as its parameter
            /// together with the item that owns it.
            /// </summary>
            private static void Bind(P5AdhocVisualItem target, string targetParam, P5AdhocVisualItem source, string sourceParam)
            {
                target.GetParamsBinding().AddBinding(Param(target, targetParam),
                    new AdhocVisualItemParam(Param(source, sourceParam), source));
            }
        }

        /// <summary>
        /// Looks a parameter up by name. SelectedIndex is fetched from the combo box, tabs and
        /// pages without ever being added, so those controls supply it themselves.
        /// </summary>
        private static AdhocParam Param(P5AdhocVisualItem item, string name)
        {
            return item.GetParameters().GetParam(name);
        }

        /// <summary>
        /// Finds the host view for a model frame and returns its visualizer view. The cast throws
        /// for an item whose host view is not a HostFrameView.
        /// </summary>
        private static HostVisualizerView VisualizerView(HostReportView host, P5AdhocFrame frame)
        {
            return ((HostFrameView)host.Find(frame)).GetHostVisualizer();
        }

        [Fact]
        public void ControllerResetsParamsAndPullsBoundValues()
        {
            Parts parts = new Parts();
            // Both values are moved away from their defaults first, so the assertions show that
            // the controller's constructor resets them.
            Param(parts.Chart, "Start").SetValue(9m);
            Param(parts.Text, "Index").SetValue(7m);

            // The constructor alone resets and pulls the values; no view has been attached.
            new AdhocController(parts.Report);

            Assert.Equal(1m, Param(parts.Chart, "Start").GetValue());
            Assert.Equal(1m, Param(parts.Combo, "SelectedIndex").GetValue());
            Assert.Equal(1m, Param(parts.Text, "Index").GetValue());
            Assert.Equal("chart", Param(parts.Pages, "Mode").GetValue());
            // The decimal parameter value and the control's integer index are kept in step: 1m in
            // the parameter gives index 1.
            Assert.Equal(1, parts.Combo.GetSelectedIndex());
            Assert.Equal(1, parts.Tabs.GetSelectedIndex());
            Assert.Equal(1, parts.Pages.GetSelectedIndex());
        }

        [Fact]
        public void ModelToViewMapsEveryModelAndSetViewIsOnce()
        {
            Parts parts = new Parts();
            HostReportView host = new HostReportView(parts.Report);
            P5AdhocView view = parts.Report.GetViews().GetAt(0);

            // The map is built from the host view tree alone, before any controller exists.
            Model2View map = new Model2View(host);

            Assert.Same(host, map.GetView(parts.Report));
            Assert.Same(host.GetViewView(view), map.GetView(view));
            foreach (P5AdhocVisualItem item in new P5AdhocVisualItem[] { view.GetContent(), parts.Chart, parts.Combo, parts.Tabs, parts.Pages, parts.Text, parts.Grid, parts.Table })
            {
                Assert.Same(host.Find(item), map.GetView(item));
            }
            // Given the host's visualizer view, the map returns the model's visualizer, so lookups
            // also work starting from a view object.
            Assert.Same(parts.Chart.GetVisualizer(), map.GetView(VisualizerView(host, parts.Chart)));
            AdhocController controller = new AdhocController(parts.Report);
            controller.SetView(host);
            // A second SetView on the same controller throws, even with the same host.
            Assert.Throws<AdhocError>(() => controller.SetView(host));
        }

        [Fact]
        public void FrameParamChangeRunsAlongBindingsAndUpdatesSelectors()
        {
            Parts parts = new Parts();
            // The tabs' bindings are cleared and the same combo binding is added again. The rest
            // of the test therefore runs on a binding made after Clear.
            parts.Tabs.GetParamsBinding().Clear();
            parts.Tabs.GetParamsBinding().AddBinding(Param(parts.Tabs, "SelectedIndex"),
                new AdhocVisualItemParam(Param(parts.Combo, "SelectedIndex"), parts.Combo));
            HostReportView host = new HostReportView(parts.Report);
            AdhocController controller = new AdhocController(parts.Report);
            controller.SetView(host);

            // Setting the combo box to 2m spreads to Tabs, Pages and Text.Index, and through the
            // reverse binding to Chart.Start.
            controller.OnFrameParamChange((IAdhocFrameView)host.Find(parts.Combo), Param(parts.Combo, "SelectedIndex"), 2m);
            // Changing Label to "pie" reaches only the page control's Mode.
            controller.OnFrameParamChange((IAdhocFrameView)host.Find(parts.Chart), Param(parts.Chart, "Label"), "pie");

            Assert.Equal(2, parts.Combo.GetSelectedIndex());
            Assert.Equal(2, parts.Tabs.GetSelectedIndex());
            Assert.Equal(2, parts.Pages.GetSelectedIndex());
            Assert.Equal(2m, Param(parts.Text, "Index").GetValue());
            Assert.Equal(2m, Param(parts.Chart, "Start").GetValue());
            Assert.Equal("pie", Param(parts.Pages, "Mode").GetValue());
            // Each selector is told of the new index exactly once, including the combo box that
            // started the change. Combo and tabs record it on their visualizer view.
            Assert.Equal(1, VisualizerView(host, parts.Combo).SelectedIndexChanges);
            Assert.Equal(1, VisualizerView(host, parts.Tabs).SelectedIndexChanges);
            // The page control has no visualizer, so its count is read from its own host view.
            Assert.Equal(1, host.Find(parts.Pages).SelectedIndexChanges);
        }

        [Fact]
        public void RefreshAllFramesRefreshesChartVisualizersOnly()
        {
            Parts parts = new Parts();
            HostReportView host = new HostReportView(parts.Report);
            AdhocController controller = new AdhocController(parts.Report);
            controller.SetView(host);

            controller.RefreshAllFrames();

            // Refreshed lists the data passed on each refresh. The chart got exactly one refresh,
            // with null data.
            Assert.Equal(new IData[] { null }, VisualizerView(host, parts.Chart).Refreshed);
            // The combo box, tabs, text and table visualizers are not refreshed, though they are
            // frames too.
            foreach (P5AdhocFrame frame in new[] { parts.Combo, parts.Tabs, parts.Text, parts.Table })
            {
                Assert.Empty(VisualizerView(host, frame).Refreshed);
            }
        }

        [Fact]
        public void StyleManagerFillsVisualDataInItsOrder()
        {
            // Four distinct resources mark which layer each slot value came from.
            AdhocResource own = new AdhocResource(), fromTheme = new AdhocResource(), fromStyle = new AdhocResource(), fromReport = new AdhocResource();
            P5AdhocReport report = new P5AdhocReport();
            P5AdhocFrameStyle reportFrame = new P5AdhocFrameStyle();
            // The report's default theme sets slots 4 and 5 and a blue body background.
            reportFrame.GetVisualData().SetC(4, fromReport);
            reportFrame.GetVisualData().SetC(5, fromReport);
            reportFrame.GetVisualData().SetBodyBackgroundColor(new AdhocColor(0, 0, 255));
            P5AdhocGridStyle reportGrid = new P5AdhocGridStyle();
            reportGrid.GetVisualData().SetC(12, fromReport);
            reportGrid.GetVisualData().SetL(5, fromReport);
            report.SetDefaultTheme(Theme(reportFrame, reportGrid));
            P5AdhocFrameStyle themeFrame = new P5AdhocFrameStyle();
            // The frame's own theme sets slots 2 and 3 and a green caption background.
            themeFrame.GetVisualData().SetC(2, fromTheme);
            themeFrame.GetVisualData().SetC(3, fromTheme);
            themeFrame.GetVisualData().SetCaptionBackgroundColor(new AdhocColor(0, 255, 0));
            P5AdhocFrameStyle styleFrame = new P5AdhocFrameStyle();
            // The frame's style sets slots 3 and 4 and a red caption background.
            styleFrame.GetVisualData().SetC(3, fromStyle);
            styleFrame.GetVisualData().SetC(4, fromStyle);
            styleFrame.GetVisualData().SetCaptionBackgroundColor(new AdhocColor(255, 0, 0));
            // The frame has no parent and sets only slot 2 in its own visual data.
            P5AdhocFrame frame = new P5AdhocFrame(null);
            frame.GetVisualData().SetC(2, own);
            frame.SetTheme(Theme(themeFrame));
            frame.SetStyle(Theme(styleFrame).GetDefaultStyle());
            AdhocStyleManager manager = new AdhocStyleManager(report);

            // Tracing the merge: slots 0 and 1 are set nowhere and give null. Slot 2 is own over
            // theme, slot 3 theme over style, slot 4 style over report, and slot 5 comes from the
            // report alone. The caption is green because the theme beats the style; the body is
            // blue from the report.
            AdhocFrameVisualData data = manager.PrepareFrameVisualData(frame);
            AdhocGridVisualData grid = manager.PrepareGridVisualData(new P5AdhocGrid(null));

            Assert.Equal(new[] { null, null, own, fromTheme, fromStyle, fromReport }, Enumerable.Range(0, 6).Select(data.GetC));
            // ToString writes the colour as six hex digits in red, green, blue order:
            // AdhocColor(0, 255, 0) gives "00FF00".
            Assert.Equal("00FF00", data.GetCaptionBackgroundColor().ToString());
            Assert.Equal("0000FF", data.GetBodyBackgroundColor().ToString());
            Assert.Same(fromReport, grid.GetC(12));
            Assert.Same(fromReport, grid.GetL(5));
            // Neither the grid nor the report's grid style sets a background, so "FFFFFF" is the
            // fallback.
            Assert.Equal("FFFFFF", grid.GetBackgroundColor().ToString());
            // The merged values go into the returned object only; the frame's own slot 3 stays
            // empty.
            Assert.Null(frame.GetVisualData().GetC(3));
        }

        /// <summary>
        /// Wraps the given object styles in one style, and sets that style as the default of a new
        /// one-style theme.
        /// </summary>
        private static AdhocTheme Theme(params P5AdhocObjectStyle[] objectStyles)
        {
            P5AdhocStyle style = new P5AdhocStyle();
            foreach (P5AdhocObjectStyle objectStyle in objectStyles)
            {
                style.GetObjectStyles().Add(objectStyle);
            }
            AdhocTheme theme = new AdhocTheme();
            theme.GetStyles().Add(style);
            theme.SetDefaultStyle(style);
            return theme;
        }

        [Fact]
        public void GetDataWorkItemHandsDataToTheVisualizerOnTheGuiThread()
        {
            HostGuiThread gui = new HostGuiThread();
            // The GUI thread is registered in shared static state before any work item runs, so
            // the refresh can be sent to it.
            AdhocGuiThread.Initialize(gui);
            Parts parts = new Parts();
            HostReportView host = new HostReportView(parts.Report);
            AdhocController controller = new AdhocController(parts.Report);
            P5TextDataSource source = new P5TextDataSource();
            source.SetText("fetched");
            HostVisualizerView visualizer = VisualizerView(host, parts.Text);

            // Constructing the work item is enough to start the fetch. The result arrives
            // asynchronously, hence the wait on the visualizer's event with a timeout.
            new GetDataWorkItem(controller, (IAdhocFrameView)host.Find(parts.Text), source, DataFormat.dfText, new DataSourceParam[0]);
            Assert.True(visualizer.RefreshedEvent.Wait(TimeSpan.FromSeconds(10)));
            // Resetting the event makes the second wait depend on a new refresh, not on the first
            // one.
            visualizer.RefreshedEvent.Reset();
            // The same text source asked for TableDataDset delivers null data to the visualizer.
            new GetDataWorkItem(controller, (IAdhocFrameView)host.Find(parts.Text), source, DataFormat.TableDataDset, new DataSourceParam[0]);
            Assert.True(visualizer.RefreshedEvent.Wait(TimeSpan.FromSeconds(10)));

            Assert.Equal("fetched", ((ITextData)visualizer.Refreshed[0]).GetText());
            Assert.Null(visualizer.Refreshed[1]);
            // The refresh ran on the registered GUI thread, not on the worker that fetched the
            // data.
            Assert.Equal(gui.GetThreadId(), visualizer.RefreshThreadId);
        }
    }
}
