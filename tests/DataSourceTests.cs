/*
 * Exercises the data-source layer end to end. It covers a text source in three formats, and SQL
 * Server and Oracle sources that read a freshly built SQLite orders file with caller and default
 * parameters. It also covers parameter preparation from defaults, optional flags and types, and
 * the factory that builds sources and connections from XML. The two SQL tests share the database
 * builder, the parameter setup and the table asserts, so both must yield the same two rows.
 */
using System;
using System.IO;
using System.Linq;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Dorlalix.P5.Adhoc.Tests
{
    public class DataSourceTests
    {
        /// <summary>
        /// A SQLite file standing for the server's database, with a column of each declared type.
        /// </summary>
        private static string CreateOrdersDatabase()
        {
            // A fresh GUID per call gives each test its own file, so tests running in parallel do
            // not share one database.
            string file = Path.Combine(Path.GetTempPath(), "orders-" + Guid.NewGuid().ToString("N") + ".db");
            // Without a Mode setting Microsoft.Data.Sqlite opens with ReadWriteCreate, which makes
            // the file, so it exists before any source connects to it.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                // The declared types VARCHAR(20), DECIMAL(10,2), DATE and BIT give the four
                // columns the string, number, date and boolean types checked in AssertOrdersTable;
                // dates are stored as ISO text and BIT as 0 or 1.
                command.CommandText =
                    "CREATE TABLE orders (customer VARCHAR(20), amount DECIMAL(10,2), shipped DATE, paid BIT);" +
                    "INSERT INTO orders VALUES ('Ann', 12.5, '2024-03-01', 1), ('Bob', 30, '2024-03-02', 0)," +
                    " ('Cid', 45.25, '2024-03-03', 1), ('Dan', 5, '2024-03-04', 0);";
                // One ExecuteNonQuery runs both statements, the table creation and the four-row
                // insert.
                command.ExecuteNonQuery();
            }
            return file;
        }

        private static void AddOrderParams(P5AdhocDataSource dataSource)
        {
            // Neither parameter is reserved; max defaults to 0 and skip to Dan, and callers pass
            // only max, so dropping Dan rests on skip's default.
            dataSource.GetParameters().AddParam(new AdhocParam("max", DataType.dtNumber, 0m));
            dataSource.GetParameters().AddParam(new AdhocParam("skip", DataType.dtString, "Dan"));
        }

        /// <summary>
        /// "max" comes from the caller as 40, "skip" from its default: Cid is over max, Dan skipped.
        /// </summary>
        private static void AssertOrdersTable(IData data)
        {
            ITableData table = Assert.IsAssignableFrom<ITableData>(data);
            Assert.Equal(new[] { "customer", "amount", "shipped", "paid" },
                table.GetTopHeader().GetItems().Select(i => i.GetName()));
            Assert.Equal(DataType.dtString, table.GetColumnType(0));
            Assert.Equal(DataType.dtNumber, table.GetColumnType(1));
            Assert.Equal(DataType.dtDate, table.GetColumnType(2));
            Assert.Equal(DataType.dtBoolean, table.GetColumnType(3));
            // Of the four rows only Ann (12.5) and Bob (30) pass amount < 40 and customer <> Dan,
            // and ORDER BY customer puts Ann first.
            Assert.Equal(2, table.GetRowsCount());
            Assert.Equal("Ann", table.GetCell(0, 0));
            // Assert.Equal on object values uses Equals, so the cell must be a boxed decimal; a
            // double 12.5 would not match.
            Assert.Equal(12.5m, table.GetCell(0, 1));
            // The stored text 2024-03-01 must come back as a DateTime at midnight.
            Assert.Equal(new DateTime(2024, 3, 1), table.GetCell(0, 2));
            Assert.Equal(true, table.GetCell(0, 3));
            Assert.Equal("Bob", table.GetCell(1, 0));
            Assert.Equal(false, table.GetCell(1, 3));
        }

        [Fact]
        public void TextSourceGivesTextAndHtmlAndRefusesTable()
        {
            P5TextDataSource source = new P5TextDataSource();
            source.SetText("<b>hi</b>");

            ITextData text = Assert.IsAssignableFrom<ITextData>(source.GetData(DataFormat.dfText, new DataSourceParam[0]));
            Assert.Equal("<b>hi</b>", text.GetText());
            // Plain is expected even though the text holds markup.
            Assert.Equal(TextType.ttPlain, text.GetTextType());
            IHtmlData html = Assert.IsAssignableFrom<IHtmlData>(source.GetData(DataFormat.dfHtml, new DataSourceParam[0]));
            Assert.Equal("<b>hi</b>", html.GetHtml());
            // IHtmlData does not extend IData, so the cast is needed to read the format.
            Assert.Equal(DataFormat.dfHtml, ((IData)html).getFormat());
            // Asking a text source for the table format fails with AdhocError instead of returning
            // data.
            Assert.Throws<AdhocError>(() => source.GetData(DataFormat.TableDataDset, new DataSourceParam[0]));
        }

        [Fact]
        public void MsSqlSourceSelectsRowsWithCallerAndDefaultParams()
        {
            AdhocMsSqlConnection connection = new AdhocMsSqlConnection();
            connection.SetConnectionString("Data Source=" + CreateOrdersDatabase() + ";Initial Catalog=shop");
            P5MsSqlDataSource source = new P5MsSqlDataSource();
            source.SetConnection(connection);
            source.SetSql("SELECT customer, amount, shipped, paid FROM orders WHERE amount < @max AND customer <> @skip ORDER BY customer");
            AddOrderParams(source);

            // DataFormat.Table is another name of TableDataDset, which is why TableDataDset is
            // asserted below; max arrives as 40m while skip keeps its default.
            IData data = source.GetData(DataFormat.Table, new[] { new DataSourceParam("max", 40m) });

            AssertOrdersTable(data);
            Assert.Equal(DataFormat.TableDataDset, data.getFormat());

            // INTEGER and REAL columns are numbers with decimal cells.
            source.SetSql("SELECT COUNT(*) AS n, 2.5 AS ratio FROM orders");
            // The same source is reused after SetSql, with max and skip still declared though this
            // query names neither; COUNT(*) over the four rows gives 4.
            ITableData counts = (ITableData)source.GetData(DataFormat.Table, new DataSourceParam[0]);
            Assert.Equal(DataType.dtNumber, counts.GetColumnType(0));
            Assert.Equal(DataType.dtNumber, counts.GetColumnType(1));
            Assert.Equal(4m, counts.GetCell(0, 0));
            Assert.Equal(2.5m, counts.GetCell(0, 1));
        }

        [Fact]
        public void OracleSourceBuildsConnectionFromServiceAndBindsColonParams()
        {
            AdhocOracleConnection connection = new AdhocOracleConnection();
            // The service carries the database file path; the test passes only if the source turns
            // service, user name and password into a working connection.
            connection.SetService(CreateOrdersDatabase());
            connection.SetUserName("scott");
            connection.SetPassword("tiger");
            P5OracleDataSource source = new P5OracleDataSource();
            source.SetConnection(connection);
            // The colon-prefixed :max and :skip bind the same parameter names that the SQL Server
            // test writes as @max and @skip.
            source.SetSql("SELECT customer, amount, shipped, paid FROM orders WHERE amount < :max AND customer <> :skip ORDER BY customer");
            AddOrderParams(source);

            AssertOrdersTable(source.GetData(DataFormat.TableDataDset, new[] { new DataSourceParam("max", 40m) }));
        }

        [Fact]
        public void ParamsArePreparedFromDefaultsOptionalsAndTypes()
        {
            AdhocDataSourceParams parameters = new AdhocDataSourceParams();
            parameters.AddParam(new AdhocParam("max", DataType.dtNumeric, 3m));
            parameters.AddReservedParam(new AdhocParam("region", DataType.dtString), true);
            parameters.AddReservedParam(new AdhocParam("day", DataType.dtDateTime, new DateTime(2024, 1, 2)), false);

            // Passing null for max makes its prepared value fall back to the default 3m.
            DataSourceParam[] prepared = parameters.PrepareParams(new[] { new DataSourceParam("max", null) });

            // Two values result: max and the reserved, non-optional day with its default; the
            // optional reserved region, which has no default, is left out.
            Assert.Equal(2, prepared.Length);
            Assert.Equal(3m, prepared[0].GetValue());
            Assert.Equal("day", prepared[1].GetName());
            // The cast reaches IsOptionalParam through the IAdhocDataSourceParamsDesc interface.
            Assert.True(((IAdhocDataSourceParamsDesc)parameters).IsOptionalParam(parameters.GetParam("region")));
            // A string for a dtNumeric parameter is refused, and the message names the parameter.
            AdhocError error = Assert.Throws<AdhocError>(() => parameters.PrepareParams(new[] { new DataSourceParam("max", "three") }));
            Assert.Contains("Wrong param value type: max", error.Message);
        }

        [Fact]
        public void FactoryCreatesSourcesJoinedToConnections()
        {
            // The data source names its connection by ConnectionId before the Connections section
            // defines it, so the join asserted below needs both sections read; TextDataSource.Text
            // is a child element that carries the text.
            string xml =
                "<DataProviders><DataSources>" +
                "<MsSqlDataSource Id='sql' ConnectionId='conn' Sql='SELECT 1'/>" +
                "<TextDataSource Id='text'><TextDataSource.Text>hello</TextDataSource.Text></TextDataSource>" +
                "</DataSources><Connections><MSSQLConnection Id='conn' ConnectionString='Data Source=x.db'/></Connections>" +
                "</DataProviders>";

            IDataSources sources = new P5DataSourceFactory().CreateDataSources(xml);

            // Building sources from XML leaves KeAdhoc.INST reporting IsLoaded as false.
            Assert.False(KeAdhoc.INST.IsLoaded());
            Assert.Equal(2, sources.GetDataSourceCount());
            P5MsSqlDataSource sql = Assert.IsType<P5MsSqlDataSource>(sources.GetDataSource("sql"));
            Assert.Equal("Data Source=x.db", sql.GetConnection().GetConnectionString());
            ITextData text = (ITextData)sources.GetDataSource("text").GetData(DataFormat.dfText, new DataSourceParam[0]);
            Assert.Equal("hello", text.GetText());
        }

        [Fact]
        public void FactoryRefusesUnknownElementsUnlessIgnored()
        {
            string xml =
                "<DataProviders><DataSources><CubeDataSource Id='cube'/><TextDataSource Id='text'/></DataSources>" +
                "<Connections><CubeConnection Id='c'/></Connections></DataProviders>";
            P5DataSourceFactory factory = new P5DataSourceFactory();

            // The XML has both an unknown data source element and an unknown connection element,
            // so this call fails; after SetIgnoreUnknown(true) both are skipped and only the text
            // source remains.
            Assert.Throws<AdhocError>(() => factory.CreateDataSources(xml));
            factory.SetIgnoreUnknown(true);
            IDataSources sources = factory.CreateDataSources(xml);

            Assert.Equal(1, sources.GetDataSourceCount());
            Assert.NotNull(sources.GetDataSource("text"));
        }
    }
}
