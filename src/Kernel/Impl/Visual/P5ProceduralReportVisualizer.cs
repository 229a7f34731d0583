/*
 * Defines the visualizer for procedural report frames, which adds a sheet name to the common
 * visualizer state, together with its XML serializer and deserializer. Both directions use a
 * "P5ProceduralReportVisualizer" element and delegate to the common visualizer serializers. The
 * sheet name is not part of that element; the procedural report frame serializers write and read
 * it instead.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Utils.Strings;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5ProceduralReportVisualizer : AdhocVisualizer
    {
        /// <summary>
        /// Null until set; the frame serializer writes it only when it is non-empty.
        /// </summary>
        private string sheetName;

        public P5ProceduralReportVisualizer(P5AdhocFrame frame)
            : base(frame)
        {
        }

        public string GetSheetName()
        {
            return sheetName;
        }

        public void SetSheetName(string sheetName)
        {
            this.sheetName = sheetName;
        }
    }

    public sealed class P5ProceduralReportVisualizerSerializer : IAdhocVisualizerSerializer
    {
        public bool IsMyVisualizer(AdhocVisualizer visualizer)
        {
            return visualizer is P5ProceduralReportVisualizer;
        }

        public XmlElement Serialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            P5ProceduralReportVisualizer reportVisualizer = (P5ProceduralReportVisualizer)visualizer;
            XmlBuilder builder = new XmlBuilder(xml);

            builder.CreateChild("P5ProceduralReportVisualizer");
            new AdhocCommonVisualizerSerializer().Serialize(reportVisualizer, builder.GetCurrentElement(), verifyReferences);
            return builder.GetCurrentElement();
        }
    }

    public sealed class P5ProceduralReportVisualizerDeSerializer : IAdhocVisualizerDeSerializer
    {
        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "P5ProceduralReportVisualizer";
        }

        /// <summary>
        /// Binds the new visualizer to the frame being read, then fills in the common state. The
        /// sheet name is applied afterwards by the frame deserializer.
        /// </summary>
        public AdhocVisualizer DeSerialize(P5AdhocFrame frame, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            P5ProceduralReportVisualizer visualizer = new P5ProceduralReportVisualizer(frame);
            new AdhocCommonVisualizerDeSerializer().DeSerialize(visualizer, xml, unresolvedReferences);

            return visualizer;
        }
    }
}
