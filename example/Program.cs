/*
 * Loads a report definition from report.xml, queries each of its data-bound frames and saves the
 * report again as saved-report.xml. Main first rebuilds orders.db, then deserializes the report
 * and has a references holder resolve what the deserializer left unresolved. Next it builds the
 * controller and walks the default view, collecting frames that have a data source. For each
 * frame, GetFrameData pairs every bound parameter with its current value, and ToXml renders the
 * result as indented XML for the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Adhoc.Ui.Mvc;
using Microsoft.Data.Sqlite;

namespace Dorlalix.P5.Adhoc.Example
{
    /// <summary>
    /// A caller of the library: loads report.xml, gets each frame's data and saves the report.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The report's connection string names orders.db in the program's folder.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            // Runs before the report is loaded, so the file exists by the time any frame's data
            // source queries it.
            FillDatabase("orders.db");

            P5AdhocReportDeSerializer deSerializer = new P5AdhocReportDeSerializer("report.xml");
            deSerializer.DeSerialize();
            P5AdhocReport report = deSerializer.GetProduct();
            P5AdhocReferencesHolder holder = new P5AdhocReferencesHolder();
            // The report is registered under its absolute path before the deserializer's
            // unresolved references are handed over at the next line.
            holder.AddAdhocReport(report, Path.GetFullPath("report.xml"));
            holder.ResolveReferences(deSerializer.GetUnresolvedReferences());

            // Building the controller gives every parameter its default value.
            new AdhocController(report);

            List<P5AdhocFrame> frames = new List<P5AdhocFrame>();
            // Frames are only collected during the walk; their data is fetched afterwards, outside
            // the visitor callback.
            new VisualItemVisitor(report.GetDefaultView(), delegate(P5AdhocVisualItem item)
            {
                if (item is P5AdhocFrame && ((P5AdhocFrame)item).GetDataSource() != null)
                {
                    frames.Add((P5AdhocFrame)item);
                }
            }).Visit();
            foreach (P5AdhocFrame frame in frames)
            {
                Console.WriteLine(frame.GetCaption() + ":");
                Console.WriteLine(ToXml(GetFrameData(frame)));
            }

            string saved = Path.GetFullPath("saved-report.xml");
            new P5AdhocReportSerializer(saved, report).Serialize();
            Console.WriteLine("Saved report: " + saved);
        }

        /// <summary>
        /// Stands for the server's database: a few orders in a SQLite file.
        /// </summary>
        private static void FillDatabase(string file)
        {
            // Deleting first lets the program rerun: otherwise CREATE TABLE would fail on the
            // existing orders table. File.Delete does not throw when the file is missing.
            File.Delete(file);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText =
                    "CREATE TABLE orders (customer VARCHAR(40), amount DECIMAL(10,2), shipped DATE);" +
                    "INSERT INTO orders VALUES ('Ann', 12.5, '2024-03-01'), ('Bob', 30, '2024-03-02'), ('Cid', 45.25, '2024-03-03');";
                command.ExecuteNonQuery();
            }
            // Closes the pooled SQLite connections that still hold the file after the using block
            // disposes its connection.
            SqliteConnection.ClearAllPools();
        }

        /// <summary>
        /// Gets the frame's data in the first format its source offers, each source parameter
        /// taking the value of the frame parameter it is bound to.
        /// </summary>
        private static IData GetFrameData(P5AdhocFrame frame)
        {
            AdhocDataSourceParamsBinding binding = frame.GetDataSourceParamsBinding();
            List<DataSourceParam> parameters = new List<DataSourceParam>();
            foreach (AdhocParam param in binding.GetBindedParams())
            {
                // Each source parameter is named by the bound parameter but takes the frame
                // parameter's value, which the controller set to its default.
                parameters.Add(new DataSourceParam(param.GetName(), binding.GetBinding(param).GetParam().GetValue()));
            }
            IDataSource dataSource = frame.GetDataSource();
            // An empty format list throws IndexOutOfRangeException here.
            return dataSource.GetData(dataSource.GetSupportedFormats()[0], parameters.ToArray());
        }

        private static string ToXml(IData data)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Data"));
            // The serializer writes into a Data wrapper element, and only its first child is
            // written out below.
            new P5DataXmlSerializer().Serialize(data, doc.DocumentElement);
            StringWriter text = new StringWriter();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            // Disposing the writer flushes it, so the text is complete before ToString is called.
            using (XmlWriter writer = XmlWriter.Create(text, settings))
            {
                doc.DocumentElement.FirstChild.WriteTo(writer);
            }
            return text.ToString();
        }
    }
}
