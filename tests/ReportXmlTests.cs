/*
 * These tests round-trip a report through its XML form, and the file holds helpers other test
 * classes share. BuildReport makes a report with every kind of item. Reports are saved with
 * P5AdhocReportSerializer and read with P5AdhocReportDeSerializer. The references the reader
 * leaves open are then resolved through P5AdhocReferencesHolder; until that step, bindings, data
 * sources, styles and resources in the loaded report are not linked to objects. Other tests edit a
 * saved file to check the errors for a missing default view or theme and an out-of-range
 * SelectedIndex, and that XmlBrowser errors carry line and position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Utils.Xml;
using Xunit;

namespace Dorlalix.P5.Adhoc.Tests
{
    public class ReportXmlTests
    {
        internal static string NewFolder()
        {
            // The GUID in "N" form is 32 hex digits without hyphens, giving each call its own
            // folder under the temp path.
            string folder = Path.Combine(Path.GetTempPath(), "adhoc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Runs the action with the thread's culture set to the named one, as on a machine with that locale.
        /// </summary>
        internal static void InCulture(string name, Action action)
        {
            // CurrentCulture belongs to the calling thread; the finally block restores it even
            // when the action throws.
            System.Globalization.CultureInfo saved = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(name);
            try
            {
                action();
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = saved;
            }
        }

        private static AdhocParam Param(P5AdhocVisualItem item, string name)
        {
            return item.GetParameters().GetParam(name);
        }

        private static void Bind(P5AdhocVisualItem target, string targetParam, P5AdhocVisualItem source, string sourceParam)
        {
            target.GetParamsBinding().AddBinding(Param(target, targetParam), new AdhocVisualItemParam(Param(source, sourceParam), source));
        }

        /// <summary>
        /// Creates the visualizer for the frame, attaches it and returns it with its own type, so
        /// setup can continue on it.
        /// </summary>
        private static T WithVisualizer<T>(P5AdhocFrame frame, System.Func<P5AdhocFrame, T> create) where T : AdhocVisualizer
        {
            T visualizer = create(frame);
            frame.SetVisualizer(visualizer);
            return visualizer;
        }

        /// <summary>
        /// A report holding every kind of visual item, source, connection, theme part and resource.
        /// </summary>
        internal static P5AdhocReport BuildReport()
        {
            P5AdhocReport report = new P5AdhocReport();
            report.SetName("Sales");

            AdhocResource xslt = new AdhocResource();
            xslt.SetName("table.xslt");
            xslt.SetResourceType(AdhocResourceType.astText);
            xslt.SetContent("<xsl:stylesheet/>");
            AdhocResource image = new AdhocResource();
            image.SetName("logo.png");
            image.SetResourceType(AdhocResourceType.astBinary);
            // A binary resource stores its bytes as Base64 text.
            image.SetContent(Convert.ToBase64String(new byte[] { 137, 80, 78, 71, 0, 255 }));
            report.GetResources().Add(xslt);
            report.GetResources().Add(image);

            AdhocTheme theme = new AdhocTheme();
            theme.SetName("Blue");
            P5AdhocStyle style = new P5AdhocStyle();
            P5AdhocFrameStyle frameStyle = new P5AdhocFrameStyle();
            frameStyle.GetVisualData().SetCaptionBackgroundColor(new AdhocColor(0, 0, 128));
            // Style and item slots can point at a resource, so the saved XML must carry a
            // reference that is resolved back to this object on load.
            frameStyle.GetVisualData().SetC(2, image);
            P5AdhocGridStyle gridStyle = new P5AdhocGridStyle();
            gridStyle.GetVisualData().SetBackgroundColor(new AdhocColor(1, 2, 3));
            P5AdhocHtmlTextVisualizerStyle textStyle = new P5AdhocHtmlTextVisualizerStyle();
            textStyle.GetVisualData().SetFont("Arial");
            FusionChartVisualizerStyle chartStyle = new FusionChartVisualizerStyle();
            chartStyle.SetChartTypeAppliedTo(AdhocChartType.Pie3D);
            chartStyle.GetData().SetPattern(xslt);
            FlashMapVisualizerStyle mapStyle = new FlashMapVisualizerStyle();
            mapStyle.GetVisualData().SetPattern(xslt);
            style.GetObjectStyles().Add(frameStyle);
            style.GetObjectStyles().Add(gridStyle);
            style.GetObjectStyles().Add(textStyle);
            style.GetObjectStyles().Add(chartStyle);
            style.GetObjectStyles().Add(mapStyle);
            // A second, empty style that is not the default; the text frame later takes it, so a
            // frame can name a non-default style of a theme.
            P5AdhocStyle plain = new P5AdhocStyle();
            theme.GetStyles().Add(style);
            theme.GetStyles().Add(plain);
            theme.SetDefaultStyle(style);
            report.GetThemes().Add(theme);
            report.SetDefaultTheme(theme);

            AdhocMsSqlConnection msSql = new AdhocMsSqlConnection();
            msSql.SetServerName("server");
            msSql.SetLogin("sa");
            msSql.SetPassword("secret");
            AdhocOracleConnection oracle = new AdhocOracleConnection();
            // The Oracle connection is given as a single connection string, while the MS SQL one
            // is built from server and login parts.
            oracle.SetConnectionString("Data Source=orcl");
            AdhocMetabaseConnection metabase = new AdhocMetabaseConnection();
            metabase.SetDriver(P5MetabaseDriver.mdMssql);
            metabase.SetServer("mb");
            metabase.SetSchema("main");
            metabase.SetUser("u");
            metabase.SetPassword("p");
            report.GetDataSources().AddConnection(msSql);
            report.GetDataSources().AddConnection(oracle);
            report.GetDataSources().AddConnection(metabase);
            P5TextDataSource text = new P5TextDataSource();
            text.SetText("Hello <b>world</b>");
            // The data source's own parameter with default "all"; the round-trip test reads this
            // default back from the loaded source.
            text.GetParameters().AddParam(new AdhocParam("who", DataType.dtString, "all"));
            P5MsSqlDataSource sales = new P5MsSqlDataSource();
            sales.SetConnection(msSql);
            sales.SetSql("SELECT * FROM sales WHERE region = @region");
            sales.GetParameters().AddParam(new AdhocParam("region", DataType.dtNumber, 7m));
            P5OracleDataSource stock = new P5OracleDataSource();
            stock.SetConnection(oracle);
            stock.SetSql("SELECT * FROM stock WHERE day = :day");
            // The round-trip test saves under de-DE and loads under en-US and still expects this
            // date back, so its stored form must not depend on culture.
            AdhocParam day = new AdhocParam("day", DataType.dtDate, new DateTime(2024, 5, 6));
            day.SetDescription("Stock day");
            stock.GetParameters().AddParam(day);
            report.GetDataSources().AddDataSource(text);
            report.GetDataSources().AddDataSource(sales);
            report.GetDataSources().AddDataSource(stock);

            P5AdhocView main = new P5AdhocView(report);
            main.SetName("Main");
            P5AdhocStackPanel stack = new P5AdhocStackPanel(main);
            stack.SetOrientation(StackPanelOrientation.spoHorizontal);
            main.SetContent(stack);

            P5AdhocComboBox combo = new P5AdhocComboBox(stack);
            // The combo box's selected index of 1 and its Region default of "North" are both
            // checked after loading.
            combo.GetItems().AddRange(new[] { "North", "South" });
            combo.SetSelectedIndex(1);
            combo.GetParameters().AddParam(new AdhocParam("Region", DataType.dtString, "North"));
            WithVisualizer(combo, f => new AdhocComboBoxVisualizer(f));
            P5AdhocTabControl tabs = new P5AdhocTabControl(stack);
            tabs.GetItems().Add("One");
            WithVisualizer(tabs, f => new SimpleTabsVisualizer(f));
            // The tab control's SelectedIndex follows the combo box; after loading, this binding
            // must point at the loaded combo box itself.
            Bind(tabs, "SelectedIndex", combo, "SelectedIndex");

            P5AdhocGrid grid = new P5AdhocGrid(stack);
            grid.SetVerticalSpacing(4);
            // The grid itself refers to the image resource through slot 1 of its visual data.
            grid.GetVisualData().SetL(1, image);
            grid.GetInnerMargin().SetTop(3);
            grid.AddColumn(new P5AdhocColumnDefinition());
            // The second column has a 30 percent width, which is read back after loading.
            grid.AddColumn(new P5AdhocColumnDefinition(new AdhocSize(30, AdhocSizeType.astPercent), 10));
            grid.AddRow(new P5AdhocRowDefinition(new AdhocSize(2, AdhocSizeType.astProportional), 5));
            grid.AddRow(new P5AdhocRowDefinition());

            P5AdhocFrame textFrame = new P5AdhocFrame(grid, AdhocFrameType.aftText);
            textFrame.SetCaption("Greeting");
            textFrame.SetShowHeader(true);
            // The text frame names the non-default plain style and the theme explicitly, so both
            // references have to survive the round trip.
            textFrame.SetStyle(plain);
            textFrame.SetTheme(theme);
            textFrame.GetVisualData().SetBodyBackgroundColor(new AdhocColor(255, 128, 0));
            textFrame.GetVisualData().SetL(6, image);
            textFrame.GetLayoutData().SetFillHorizontal(false);
            textFrame.GetLayoutData().SetWidth(new AdhocSize(200, AdhocSizeType.astAbsolute));
            textFrame.GetLayoutData().GetMargin().SetLeft(2);
            textFrame.GetParameters().AddParam(new AdhocParam("Who", DataType.dtString, "me"));
            AdhocHtmlTextVisualizer textVisualizer = WithVisualizer(textFrame, f => new AdhocHtmlTextVisualizer(f));
            textVisualizer.GetData().SetSize(12);
            textVisualizer.GetData().SetBold(true);
            textVisualizer.SetXsltSource(xslt);
            textVisualizer.SetStyle(style);
            textFrame.SetDataSource(text);
            // The text source's "who" parameter takes its value from the frame's own "Who"
            // parameter; the binding is given as source parameter, owning item and that item's
            // parameter.
            textFrame.GetDataSourceParamsBinding().AddBinding(text.GetParameters().GetParam("who"), textFrame, Param(textFrame, "Who"));
            grid.SetItem(0, 0, textFrame);

            P5AdhocFrame chart = new P5AdhocFrame(grid, AdhocFrameType.aftChart);
            chart.SetComplexCaption(true);
            chart.SetCaption("Stock");
            chart.SetSubCaption("by day");
            chart.GetInnerMargin().SetRight(1);
            AdhocFusionChartVisualizer chartVisualizer = WithVisualizer(chart, f => new AdhocFusionChartVisualizer(f));
            chartVisualizer.SetChartType(AdhocChartType.MSLine);
            chartVisualizer.GetData().SetPattern(xslt);
            chart.SetDataSource(stock);
            grid.SetItem(0, 1, chart);

            // The map frame sits in the grid's second row and column, leaving the first cell of
            // that row empty.
            AdhocMapFrame map = new AdhocMapFrame(grid);
            map.GetParameters().AddParam(new AdhocParam("Zoom", DataType.dtNumber, 2.5m));
            FlashMapVisualizer mapVisualizer = WithVisualizer(map, f => new FlashMapVisualizer(f));
            mapVisualizer.SetTopBase(image);
            mapVisualizer.SetCurrentRegionId(5);
            mapVisualizer.GetData().SetPattern(xslt);
            grid.SetItem(1, 1, map);

            P5AdhocPageControl pages = new P5AdhocPageControl(stack);
            // Declared as dtNumeric, yet after the round trip the test expects dtNumber for this
            // parameter.
            pages.GetParameters().AddParam(new AdhocParam("Page", DataType.dtNumeric, 1m));
            Bind(pages, "Page", combo, "SelectedIndex");
            P5AdhocFrame table = new P5AdhocFrame(pages, AdhocFrameType.aftTable);
            WithVisualizer(table, f => new AdhocTableVisualizer(f));
            table.SetDataSource(sales);
            table.GetParameters().AddParam(new AdhocParam("Area", DataType.dtNumber, 1m));
            // The sales query's region comes from the map's CurrentRegionId parameter, which the
            // map supplies without an AddParam call.
            table.GetDataSourceParamsBinding().AddBinding(sales.GetParameters().GetParam("region"), map, Param(map, "CurrentRegionId"));
            P5AdhocFrame express = new P5AdhocFrame(pages, AdhocFrameType.aftExpressReport);
            WithVisualizer(express, f => new P5ExpressReportVisualizer(f)).SetMode(ExpressReportMode.ermChart);
            P5AdhocFrame procedural = new P5AdhocFrame(pages, AdhocFrameType.aftProceduralReport);
            WithVisualizer(procedural, f => new P5ProceduralReportVisualizer(f)).SetSheetName("Sheet1");
            // Count is read before each Add, so the pages are named "Page 0", "Page 1" and "Page
            // 2".
            foreach (P5AdhocFrame content in new[] { table, express, procedural })
            {
                P5AdhocPageControlPage page = new P5AdhocPageControlPage();
                page.SetName("Page " + pages.GetPages().Count);
                page.SetContent(content);
                pages.GetPages().Add(page);
            }
            pages.GetPages()[2].SetDescription("Last");
            // Index 1 is within the three pages just added.
            pages.SetSelectedIndex(1);

            stack.GetChildren().Add(combo);
            stack.GetChildren().Add(tabs);
            stack.GetChildren().Add(grid);
            stack.GetChildren().Add(pages);

            P5AdhocView second = new P5AdhocView(report);
            // The second view holds a bare text frame whose parent is the view itself, with no
            // visualizer.
            second.SetContent(new P5AdhocFrame(second, AdhocFrameType.aftText));
            report.GetViews().Add(main);
            report.GetViews().Add(second);
            // The second view is made the default; after loading, the default must be the same
            // object as the view at index 1.
            report.SetDefaultView(second);
            return report;
        }

        /// <summary>
        /// Writes the report and returns the resolvers the serializer collected. Passing them to
        /// P5AdhocReferencesHolder.ResolveReferences checks that every part the report refers to
        /// belongs to it.
        /// </summary>
        private static List<IAdhocReferenceResolver> Save(P5AdhocReport report, string file)
        {
            P5AdhocReportSerializer serializer = new P5AdhocReportSerializer(file, report);
            serializer.Serialize();
            return serializer.GetVerifyReferences();
        }

        internal static P5AdhocReport Load(string file)
        {
            P5AdhocReportDeSerializer deSerializer = new P5AdhocReportDeSerializer(file);
            deSerializer.DeSerialize();
            P5AdhocReferencesHolder holder = new P5AdhocReferencesHolder();
            holder.AddAdhocReport(deSerializer.GetProduct(), file);
            holder.ResolveReferences(deSerializer.GetUnresolvedReferences());
            return deSerializer.GetProduct();
        }

        [Fact]
        public void ReportSavesLoadsAndSavesTheSameXml()
        {
            string folder = NewFolder();
            P5AdhocReport report = BuildReport();
            List<IAdhocReferenceResolver> verify = null;
            // Saving under a culture with a comma decimal separator and loading under one with a
            // point exposes any culture-dependent number or date text.
            InCulture("de-DE", () => verify = Save(report, Path.Combine(folder, "a.xml")));
            // The original report is checked against the references collected while saving it.
            P5AdhocReferencesHolder holder = new P5AdhocReferencesHolder();
            holder.AddAdhocReport(report);
            holder.ResolveReferences(verify);

            P5AdhocReport loaded = null;
            InCulture("en-US", () => loaded = Load(Path.Combine(folder, "a.xml")));
            Save(loaded, Path.Combine(folder, "b.xml"));

            // The second save must match the first exactly, so loading recovers everything the
            // first save wrote.
            Assert.Equal(File.ReadAllText(Path.Combine(folder, "a.xml")), File.ReadAllText(Path.Combine(folder, "b.xml")));
            // Ids are kept through the round trip, not generated anew.
            Assert.Equal(report.GetId(), loaded.GetId());
            Assert.Same(loaded.GetViews().GetAt(1), loaded.GetDefaultView());
            Assert.Equal("Blue", loaded.GetDefaultTheme().GetName());
            P5AdhocStackPanel stack = (P5AdhocStackPanel)loaded.GetViews().GetAt(0).GetContent();
            P5AdhocComboBox combo = (P5AdhocComboBox)stack.GetChildren().GetAt(0);
            Assert.Equal(new[] { "North", "South" }, combo.GetItems());
            Assert.Equal(1, combo.GetSelectedIndex());
            Assert.Equal("North", Param(combo, "Region").GetDefaultValue());
            P5AdhocTabControl tabs = (P5AdhocTabControl)stack.GetChildren().GetAt(1);
            // The binding's owner is the very combo box found in the loaded tree, showing
            // references were resolved to the loaded objects.
            Assert.Same(combo, tabs.GetParamsBinding().GetBinding(Param(tabs, "SelectedIndex")).GetParamOwner());
            P5AdhocGrid grid = (P5AdhocGrid)stack.GetChildren().GetAt(2);
            // That cell was never set and stays empty after loading.
            Assert.Null(grid.GetItem(1, 0));
            Assert.Equal(30, grid.GetColumns().GetItem(1).GetWidth().GetValue());
            Assert.Equal("logo.png", grid.GetVisualData().GetL(1).GetName());
            P5AdhocFrame textFrame = (P5AdhocFrame)grid.GetItem(0, 0);
            Assert.Equal("Hello <b>world</b>", ((P5TextDataSource)textFrame.GetDataSource()).GetText());
            Assert.Equal("all", textFrame.GetDataSource().GetParameters().GetParam("who").GetDefaultValue());
            Assert.Equal("<xsl:stylesheet/>", textFrame.GetVisualizer().GetXsltSource().GetContent());
            Assert.Equal(true, ((AdhocHtmlTextVisualizer)textFrame.GetVisualizer()).GetData().IsBold());
            Assert.Equal(AdhocChartType.MSLine, ((AdhocFusionChartVisualizer)((P5AdhocFrame)grid.GetItem(0, 1)).GetVisualizer()).GetChartType());
            AdhocMapFrame map = (AdhocMapFrame)grid.GetItem(1, 1);
            Assert.Equal(5, ((FlashMapVisualizer)map.GetVisualizer()).GetCurrentRegionId());
            Assert.Equal(2.5m, Param(map, "Zoom").GetDefaultValue());
            P5AdhocPageControl pages = (P5AdhocPageControl)stack.GetChildren().GetAt(3);
            Assert.Equal(1, pages.GetSelectedIndex());
            Assert.Equal(3, pages.GetPages().Count);
            Assert.Equal(DataType.dtNumber, Param(pages, "Page").GetDataType());
            Assert.Same(combo, pages.GetParamsBinding().GetBinding(Param(pages, "Page")).GetParamOwner());
            P5AdhocFrame table = (P5AdhocFrame)pages.GetPages()[0].GetContent();
            P5MsSqlDataSource sales = (P5MsSqlDataSource)table.GetDataSource();
            Assert.Equal("sa", sales.GetConnection().GetLogin());
            Assert.Same(map, table.GetDataSourceParamsBinding().GetBinding(sales.GetParameters().GetParam("region")).GetParamOwner());
            Assert.Equal(ExpressReportMode.ermChart, ((P5ExpressReportVisualizer)((P5AdhocFrame)pages.GetPages()[1].GetContent()).GetVisualizer()).GetMode());
            // Data source 2 is the Oracle stock source, the third added; its only parameter is the
            // day.
            Assert.Equal(new DateTime(2024, 5, 6), loaded.GetDataSources().GetDataSourceAt(2).GetParamsDesc().GetParams().Single().GetDefaultValue());
            // For the binary resource this compares the Base64 text.
            Assert.Equal(report.GetResources().GetAt(1).GetContent(), loaded.GetResources().GetAt(1).GetContent());
        }

        [Fact]
        public void ReportIsAlsoWrittenIntoAnElement()
        {
            P5AdhocReport report = BuildReport();
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.AppendChild(doc.CreateElement("Host"));

            // Given an element, the serializer writes an "Adhoc" child into it, which the
            // deserializer then reads directly. No references are resolved here, so the check
            // compares ids rather than objects.
            new P5AdhocReportSerializer(doc.DocumentElement, report).Serialize();
            P5AdhocReportDeSerializer deSerializer = new P5AdhocReportDeSerializer((System.Xml.XmlElement)doc.DocumentElement.FirstChild);
            deSerializer.DeSerialize();

            Assert.Equal("Adhoc", doc.DocumentElement.FirstChild.Name);
            Assert.Equal(report.GetViews().GetAt(1).GetId(), deSerializer.GetProduct().GetDefaultView().GetId());
        }

        [Fact]
        public void VerifyingReferencesRefusesAPartThatIsNotInTheReport()
        {
            P5AdhocReport report = BuildReport();
            List<IAdhocReferenceResolver> verify = Save(report, Path.Combine(NewFolder(), "a.xml"));
            // Clearing the themes after saving leaves the report and its parts referring to a
            // theme the holder cannot find.
            report.GetThemes().Clear();
            P5AdhocReferencesHolder holder = new P5AdhocReferencesHolder();
            holder.AddAdhocReport(report);

            AdhocError error = Assert.Throws<AdhocError>(() => holder.ResolveReferences(verify));
            Assert.Contains("Theme not found", error.Message);
        }

        /// <summary>
        /// Loads the saved file, overwrites one attribute on the element the XPath selects, and
        /// saves the file again.
        /// </summary>
        private static void SetAttr(string file, string xpath, string name, string value)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(file);
            ((System.Xml.XmlElement)doc.SelectSingleNode(xpath)).SetAttribute(name, value);
            doc.Save(file);
        }

        [Fact]
        public void ReportNamingAMissingDefaultViewOrThemeIsRefused()
        {
            string file = Path.Combine(NewFolder(), "a.xml");
            Save(BuildReport(), file);
            // The default view is named by the DefaultView attribute on the Views element inside
            // Report.Views.
            SetAttr(file, "/Adhoc/Report/Report.Views/Views", "DefaultView", "idMissingView");
            Assert.Contains("idMissingView", Assert.Throws<AdhocError>(() => Load(file)).Message);

            // The file is saved afresh, so in this case only the theme id is broken.
            Save(BuildReport(), file);
            SetAttr(file, "/Adhoc/Report", "ThemeId", "idMissingTheme");
            Assert.Contains("idMissingTheme", Assert.Throws<AdhocError>(() => Load(file)).Message);
        }

        [Fact]
        public void PageControlSelectedIndexIsCheckedAgainstItsPages()
        {
            string file = Path.Combine(NewFolder(), "a.xml");
            P5AdhocReport report = new P5AdhocReport();
            P5AdhocView view = new P5AdhocView(report);
            P5AdhocPageControl pages = new P5AdhocPageControl(view);
            for (int i = 0; i < 3; i++)
            {
                pages.GetPages().Add(new P5AdhocPageControlPage());
            }
            // Index 2 is the last valid page of the three.
            pages.SetSelectedIndex(2);
            view.SetContent(pages);
            report.GetViews().Add(view);
            Save(report, file);

            Assert.Equal(2, ((P5AdhocPageControl)Load(file).GetViews().GetAt(0).GetContent()).GetSelectedIndex());
            // 3 is one past the last page.
            SetAttr(file, "//PageControl", "SelectedIndex", "3");
            // The 1-based number of the first line holding "<PageControl " is the line the
            // loader's error is expected to report.
            int line = Array.FindIndex(File.ReadAllLines(file), l => l.Contains("<PageControl ")) + 1;
            AdhocError error = Assert.Throws<AdhocError>(() => Load(file));
            Assert.Contains("SelectedIndex is out of bounds 3", error.Message);
            // The error names the XML line followed by a space, which keeps the check from
            // matching a longer number that starts the same.
            Assert.Contains("Xml-line: " + line + " ", error.Message);
        }

        [Fact]
        public void FileResourceIsFoundBesideTheReport()
        {
            string folder = NewFolder();
            File.WriteAllBytes(Path.Combine(folder, "img.png"), new byte[] { 1, 2, 3 });
            P5AdhocReport report = new P5AdhocReport();
            P5AdhocReferencesHolder holder = new P5AdhocReferencesHolder();
            holder.AddAdhocReport(report, Path.Combine(folder, "report.xml"));

            // The lookup reads img.png from beside the report, stores its bytes as Base64, names
            // it after the file and adds it to the report's resources.
            AdhocResource resource = holder.FindResource(AdhocUri.Parse("file://img.png"), AdhocResourceType.astBinary);

            Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2, 3 }), resource.GetContent());
            Assert.Equal("img.png", resource.GetName());
            Assert.Same(resource, report.GetResources().GetAt(0));
            // A name that differs only in case returns the same resource object instead of loading
            // the file again.
            Assert.Same(resource, holder.FindResource(AdhocUri.Parse("file://IMG.png"), AdhocResourceType.astBinary));
        }

        [Fact]
        public void XmlBrowserErrorsCarryLineAndPosition()
        {
            string file = Path.Combine(NewFolder(), "a.xml");
            File.WriteAllText(file, "<a>\n  <b x='1'/>\n</a>");
            XmlBrowser browser = new XmlBrowser(file);

            XmlBrowserError atRoot = Assert.Throws<XmlBrowserError>(() => browser.MoveToParent());
            Assert.Equal(1, atRoot.GetLineNumber());
            browser.MoveToChild("b");
            XmlBrowserError noAttr = Assert.Throws<XmlBrowserError>(() => browser.GetAttrValue("y"));

            Assert.Equal(2, noAttr.GetLineNumber());
            // In "  <b x='1'/>" the positions are 1 and 2 for the spaces, 3 for '<' and 4 for 'b'.
            // The position is therefore that of the element's name.
            Assert.Equal(4, noAttr.GetLinePosition());
            Assert.Contains("Attribute does not exist: y", noAttr.Message);
            // The failed attribute lookup leaves the browser on b, so one move up returns to a.
            browser.MoveToParent();
            Assert.Equal("a", browser.GetCurrentElementName());
        }
    }
}
