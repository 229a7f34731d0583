/*
 * Writes a P5ExpressReportVisualizer as a P5ExpressReportVisualizerSerializer child element that
 * holds only the shared visualizer data. The mode is written by the frame serializer as the Type
 * attribute.
 */
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5ExpressReportVisualizerSerializer : IAdhocVisualizerSerializer
    {
        #region Implementation of IAdhocVisualizerSerializer

        public bool IsMyVisualizer(AdhocVisualizer visualizer)
        {
            return visualizer is P5ExpressReportVisualizer;
        }

        public System.Xml.XmlElement Serialize(AdhocVisualizer visualizer, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            // The cast expects IsMyVisualizer to have returned true.
            P5ExpressReportVisualizer viz = (P5ExpressReportVisualizer) visualizer;

            XmlBuilder builder = new XmlBuilder(xml);
            builder.CreateChild("P5ExpressReportVisualizer");

            // The shared serializer queues its reference checks in verifyReferences.
            new AdhocCommonVisualizerSerializer().Serialize(viz, builder.GetCurrentElement(), verifyReferences);

            return builder.GetCurrentElement();
        }

        #endregion
    }
}
