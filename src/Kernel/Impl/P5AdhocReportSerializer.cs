/*
 * Writes a P5AdhocReport to XML, either appending an Adhoc element under a given element or
 * building a new Adhoc document that is then saved to a file. The Report element carries the id,
 * the default theme id and the views. Data sources, themes and resources follow as siblings of
 * Report inside Adhoc, the layout P5AdhocReportDeSerializer reads. Each part's serializer appends
 * resolvers for the objects it refers to by id into one shared list, which GetVerifyReferences
 * returns.
 */
using System.Collections.Generic;
using System.Xml;

using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5AdhocReportSerializer
    {
        private XmlElement xml;
        private string xmlFile;
        private P5AdhocReport adhocReport;
        private List<IAdhocReferenceResolver> verifyReferences = new List<IAdhocReferenceResolver>();

        public P5AdhocReportSerializer(XmlElement xml, P5AdhocReport adhocReport)
        {
            this.xml = xml;
            this.adhocReport = adhocReport;
        }

        public P5AdhocReportSerializer(string xmlFile, P5AdhocReport adhocReport)
        {
            this.xmlFile = xmlFile;
            this.adhocReport = adhocReport;
        }

        public List<IAdhocReferenceResolver> GetVerifyReferences()
        {
            return verifyReferences;
        }

        public void Serialize()
        {
            XmlBuilder builder;
            // With an element, Adhoc is created under it and nothing is saved; otherwise a new
            // document rooted at Adhoc is built and saved to xmlFile at the end.
            if(xml != null)
            {
                builder = new XmlBuilder(xml);
                builder.CreateChild("Adhoc");
            }
            else
            {
                builder = new XmlBuilder("Adhoc");
            }
            builder.CreateChild("Report");
            builder.CreateAttr("Id", adhocReport.GetId());

            // DefaultTheme
            if(adhocReport.GetDefaultTheme() != null)
            {
                verifyReferences.Add(new VerifyThemeRef(adhocReport.GetDefaultTheme()));
                builder.CreateAttr("ThemeId", adhocReport.GetDefaultTheme().GetId());
            }

            //  Views:
            builder.CreateChild("Report.Views");
            builder.CreateChild("Views");
            // A report with no default view writes no DefaultView attribute, which the
            // deserializer reads back as a null default.
            if(adhocReport.GetDefaultView() != null)
            {
                builder.CreateAttr("DefaultView", adhocReport.GetDefaultView().GetId());
            }
            foreach(P5AdhocView view in adhocReport.GetViews())
            {
                AdhocViewSerializer adhocViewSerializer = new AdhocViewSerializer();
                adhocViewSerializer.Serialize(view, builder.GetCurrentElement(), verifyReferences);
            }
            // The three CloseBranch calls leave Views, Report.Views and Report, putting the
            // builder back on Adhoc so the following sections become siblings of Report.
            builder.CloseBranch();
            builder.CloseBranch();
            builder.CloseBranch();

            // DataSources:
            P5DataSourcesSerializer p5DataSourcesSerializer = new P5DataSourcesSerializer(adhocReport.GetDataSources(), builder.GetCurrentElement());
            p5DataSourcesSerializer.Serialize();
            verifyReferences.AddRange(p5DataSourcesSerializer.GetVerifyReferences());

            // Themes:
            AdhocThemesSerializer adhocThemesSerializer = new AdhocThemesSerializer(adhocReport.GetThemes(),builder.GetCurrentElement());
            adhocThemesSerializer.Serialize();
            verifyReferences.AddRange(adhocThemesSerializer.GetVerifyReferences());

            // Resources:
            new AdhocResourcesSerializer(adhocReport.GetResources(), verifyReferences).Serialize(builder.GetCurrentElement());

            builder.CloseBranch();
            // Only the file constructor sets xmlFile, so element-based output stays in the
            // caller's document.
            if(xmlFile != null)
            {
                builder.SaveXmlTo(xmlFile);
            }
        }
    }
}
