/*
 * Tests for the result data types: table, tree, HTML and text data built through their builders,
 * the XML serializer and its refusal of unsupported data, table paging, and header measuring and
 * traversal. The serializer tests all go through RoundTrip, which writes under one culture and
 * reads under another. A number or date written in a culture-dependent way would therefore fail to
 * match on reading. Names turns a header tree into one comparable string, and PathHeader supplies
 * the nested header shared by the table-serialization and header-utility tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Xunit;

namespace Dorlalix.P5.Adhoc.Tests
{
    public class ResultDataTests
    {
        /// <summary>
        /// Writes the data into a fresh element on a German locale and reads it back from the element
        /// written on an American one.
        /// </summary>
        private static IData RoundTrip(IData data)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Result"));
            P5DataXmlSerializer serializer = new P5DataXmlSerializer();
            ReportXmlTests.InCulture("de-DE", () => serializer.Serialize(data, doc.DocumentElement));
            // Reparsing the written markup means only what was written as XML text can reach the
            // reader, not live objects held by the first document.
            XmlDocument reloaded = new XmlDocument();
            reloaded.LoadXml(doc.OuterXml);
            IData result = null;
            // The serializer is expected to write the data as the first child of the element it is
            // given, so FirstChild is read back here.
            ReportXmlTests.InCulture("en-US", () => result = serializer.DeSerialize((XmlElement)reloaded.DocumentElement.FirstChild));
            return result;
        }

        /// <summary>
        /// Joins sibling names with commas and puts children in parentheses, recursing per level;
        /// for PathHeader the result is "2024(Q1,Q2(Apr,May)),2025", and leaves get no parentheses.
        /// </summary>
        private static string Names(IEnumerable<ITableHeaderItem> items)
        {
            return string.Join(",", items.Select(i => i.GetName() + (i.GetChildrenCount() > 0 ? "(" + Names(i.GetChildren()) + ")" : "")));
        }

        /// <summary>
        /// The paths share prefixes: both Q2 paths reuse the 2024 and Q2 items, giving two top
        /// items, four leaves (Q1, Apr, May, 2025) and a depth of three.
        /// </summary>
        private static TableHeader PathHeader()
        {
            P5TableHeaderBuilder builder = new P5TableHeaderBuilder();
            builder.PutPath(new[] { "2024", "Q1" });
            builder.PutPath(new[] { "2024", "Q2", "Apr" });
            builder.PutPath(new[] { "2024", "Q2", "May" });
            builder.PutPath(new[] { "2025" });
            return builder.GetProduct();
        }

        /// <summary>
        /// Reports the text format but is not a text data object, so the serializer has no handler
        /// for it.
        /// </summary>
        private sealed class UnknownData : IData
        {
            public DataFormat getFormat()
            {
                return DataFormat.dfText;
            }
        }

        [Fact]
        public void TableDataRoundTripsThroughXml()
        {
            P5TableDataBuilder builder = new P5TableDataBuilder();
            builder.AddColumn(DataType.dtString);
            // A column declared by a sample value takes its type from it: 12.5m makes a number
            // column and true a boolean one, while dtDateTime reads back as dtDate.
            builder.AddColumn(12.5m);
            builder.AddColumn(DataType.dtDateTime);
            builder.AddColumn(true);
            builder.AddRow();
            builder.AddCell("a");
            builder.AddCell(12.5m);
            builder.AddCell(new DateTime(2024, 2, 29, 13, 45, 0));
            builder.AddCell(true);
            builder.AddRow();
            // Null cells in the string and date columns must come back as null rather than as
            // empty or default values.
            builder.AddCell(null);
            // The string is parsed by the column's type, so "-3" becomes -3m here and "false"
            // becomes false two cells later.
            builder.AddCellParseValue("-3");
            builder.AddCell(null);
            builder.AddCellParseValue("false");
            builder.SetTopHeader(PathHeader());
            P5TableHeaderBuilder left = new P5TableHeaderBuilder();
            left.AddHeaderItem("first");
            left.AddHeaderItem("second");
            builder.SetLeftHeader(left.GetProduct());

            ITableData table = (ITableData)RoundTrip(builder.GetProduct());

            Assert.Equal(new[] { DataType.dtString, DataType.dtNumber, DataType.dtDate, DataType.dtBoolean },
                Enumerable.Range(0, table.GetColumnsCount()).Select(table.GetColumnType));
            Assert.Equal(new object[] { "a", 12.5m, new DateTime(2024, 2, 29, 13, 45, 0), true }, table.GetRow(0).Enumerate());
            Assert.Equal(new object[] { null, -3m, null, false }, table.GetRow(1).Enumerate());
            Assert.Equal("2024(Q1,Q2(Apr,May)),2025", Names(table.GetTopHeader().GetItems()));
            Assert.Equal("first,second", Names(table.GetLeftHeader().GetItems()));
            // The last row already has a cell for each of the four columns, so a fifth cell throws
            // AdhocError, even after GetProduct.
            Assert.Throws<AdhocError>(() => builder.AddCell("fifth"));
        }

        [Fact]
        public void TreeDataRoundTripsThroughXml()
        {
            // AddTree starts a new top-level tree, CreateChild descends into a new child and
            // CloseBranch climbs one level. Here leaf sits under branch, the two closes return to
            // root so second becomes root's child, and "other" is a separate tree.
            P5TreeDataBuilder builder = new P5TreeDataBuilder();
            builder.AddTree("root");
            builder.AddAttribute("name", "shop");
            builder.AddAttribute("total", 10.25m);
            builder.AddAttribute("opened", new DateTime(2020, 1, 2));
            builder.AddAttribute("open", true);
            // Giving the type explicitly lets a null value keep dtString after the round trip.
            builder.AddAttribute("note", DataType.dtString, null);
            builder.CreateChild("branch");
            builder.CreateChild("leaf");
            builder.AddAttribute("id", 1m);
            builder.CloseBranch();
            builder.CloseBranch();
            builder.CreateChild("second");
            builder.AddTree("other");

            List<ITreeNode> trees = ((ITreeData)RoundTrip(builder.GetProduct())).GetTrees().ToList();

            Assert.Equal(new[] { "root", "other" }, trees.Select(t => t.GetName()));
            ITreeNode root = trees[0];
            Assert.Equal(new object[] { "shop", 10.25m, new DateTime(2020, 1, 2), true, null }, root.GetAttributes().Select(a => a.GetValue()));
            Assert.Equal(new[] { DataType.dtString, DataType.dtNumber, DataType.dtDate, DataType.dtBoolean, DataType.dtString },
                root.GetAttributes().Select(a => a.GetValueType()));
            Assert.Equal(new[] { "branch", "second" }, root.GetChildren().Select(c => c.GetName()));
            Assert.Equal(1m, root.GetChild("branch").GetChild("leaf").GetAttribute("id").GetValue());
            // ChildExists looks only at direct children; leaf exists only under branch.
            Assert.False(root.ChildExists("leaf"));
        }

        [Fact]
        public void HtmlAndTextDataRoundTripThroughXml()
        {
            P5HtmlData html = new P5HtmlData("<p>chart</p>");
            P5HtmlLinkedObject image = new P5HtmlLinkedObject();
            image.SetName("img/a.png");
            image.SetBase64(Convert.ToBase64String(new byte[] { 1, 2, 3 }));
            html.AddLinkedObject(image);

            IHtmlData htmlBack = (IHtmlData)RoundTrip(html);

            Assert.Equal("<p>chart</p>", htmlBack.GetHtml());
            Assert.Equal(image.GetBase64(), htmlBack.GetLinkedObject("img/a.png").GetBase64());
            // The "<" in the text must be escaped on writing and restored on reading for both text
            // types.
            foreach (TextType type in new[] { TextType.ttPlain, TextType.ttHtml })
            {
                P5TextData text = new P5TextData("x < y");
                text.SetTextType(type);
                ITextData back = (ITextData)RoundTrip(text);
                Assert.Equal(type, back.GetTextType());
                Assert.Equal("x < y", back.GetText());
            }
        }

        [Fact]
        public void DataNoSerializerKnowsIsRefused()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Result"));
            P5DataXmlSerializer serializer = new P5DataXmlSerializer();

            // Refusal happens in both directions: the empty Result element has no data child to
            // read.
            Assert.Throws<AdhocError>(() => serializer.Serialize(new UnknownData(), doc.DocumentElement));
            Assert.Throws<AdhocError>(() => serializer.DeSerialize(doc.DocumentElement));
        }

        [Fact]
        public void SplitterPagesRowsWithTheirLeftHeader()
        {
            // The left header puts rows in groups of ten (group0 to group4), one leaf per row.
            P5TableDataBuilder builder = new P5TableDataBuilder();
            P5TableHeaderBuilder left = new P5TableHeaderBuilder();
            builder.AddColumn(DataType.dtNumber);
            for (int i = 0; i < 45; i++)
            {
                builder.AddRow();
                builder.AddCell((decimal)i);
                left.PutPath(new[] { "group" + (i / 10), "row" + i });
            }
            builder.SetLeftHeader(left.GetProduct());
            P5TableDataSplitter splitter = new P5TableDataSplitter(builder.GetProduct());

            splitter.Split();

            // Without SetRowsPerPage a page holds 20 rows, so 45 rows split as 20, 20 and 5.
            Assert.Equal(new[] { 20, 20, 5 }, splitter.GetResult().Select(p => p.GetRowsCount()));
            for (int page = 0; page < 3; page++)
            {
                ITableData part = splitter.GetResultItem(page);
                Assert.Equal(page * 20m, part.GetCell(0, 0));
                // Each page's left header keeps only the leaves of its own rows, in row order, so
                // page 1 lists row20 to row39.
                Assert.Equal(Enumerable.Range(page * 20, part.GetRowsCount()).Select(i => "row" + i),
                    new TableHeaderUtil(part.GetLeftHeader()).GetLeafs().Select(l => l.GetName()));
            }
            Assert.Equal("group4(row40,row41,row42,row43,row44)", Names(splitter.GetResultItem(2).GetLeftHeader().GetItems()));
            // A splitter splits only once; a second call throws.
            Assert.Throws<AdhocError>(() => splitter.Split());
        }

        [Fact]
        public void SplitterLeavesPagesWithoutLeftHeaderWhenLeavesDoNotMatchRows()
        {
            // Three rows against a left header with one leaf do not match, so pages are made
            // without a left header.
            P5TableDataBuilder builder = new P5TableDataBuilder();
            builder.AddColumn(DataType.dtNumber);
            for (int i = 0; i < 3; i++)
            {
                builder.AddRow();
                builder.AddCell((decimal)i);
            }
            P5TableHeaderBuilder left = new P5TableHeaderBuilder();
            left.AddHeaderItem("only");
            builder.SetLeftHeader(left.GetProduct());
            P5TableDataSplitter splitter = new P5TableDataSplitter();
            splitter.SetSource(builder.GetProduct());
            splitter.SetRowsPerPage(2);

            // With two rows per page, three rows give pages of 2 and 1.
            splitter.Split();

            Assert.Equal(2, splitter.GetResultCount());
            Assert.Null(splitter.GetResultItem(0).GetLeftHeader());
        }

        [Fact]
        public void HeaderUtilMeasuresAndBfsVisitsLevelByLevel()
        {
            TableHeader header = PathHeader();
            TableHeaderUtil util = new TableHeaderUtil(header);

            // Depth and widths are computed here, and the getters below read these results.
            util.CalcDepth();
            util.CalcWidth();

            Assert.Equal(new[] { "Q1", "Apr", "May", "2025" }, util.GetLeafs().Select(l => l.GetName()));
            Assert.Equal(3, util.GetDepth());
            // Width counts leaves: 2024 covers Q1, Apr and May for 3, Q2 covers 2, and adding 2025
            // gives a total of 4.
            Assert.Equal(4, util.GetTotalWidth());
            ITableHeaderItem year = header.GetItems().First();
            Assert.Equal(3, util.GetItemWidth(year));
            Assert.Equal(2, util.GetItemWidth(year.GetChildren().Last()));
            // Item depth counts levels from the top starting at 1, so Apr under 2024 and Q2 is at
            // depth 3.
            Assert.Equal(3, util.GetItemDepth(year.GetChildren().Last().GetChildren().First()));
            List<string> visited = new List<string>();
            TableHeaderBFSVisitor visitor = new TableHeaderBFSVisitor(header);
            while (visitor.MoveNext())
            {
                // Levels are numbered from 0, and "!" marks the first item of each level after the
                // first, where IsLevelSwitched is true.
                visited.Add(visitor.GetLevelNumber() + (visitor.IsLevelSwitched() ? "!" : "") + visitor.GetCurrent().GetName());
            }
            Assert.Equal(new[] { "02024", "02025", "1!Q1", "1Q2", "2!Apr", "2May" }, visited);
        }
    }

    internal static class RowExtensions
    {
        /// <summary>
        /// Collects a row's cell values in column order into an array so whole rows can be compared
        /// in one assertion.
        /// </summary>
        public static object[] Enumerate(this IRow row)
        {
            return Enumerable.Range(0, row.GetCellCount()).Select(row.GetCellValue).ToArray();
        }
    }
}
