/*
 * Rebuilds a P5ExpressReportVisualizer bound to its frame, reading only the shared visualizer
 * data. The mode is not read here. P5ExpressReportFrameDeSerializer sets it from the frame's Type
 * attribute.
 */
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5ExpressReportVisualizerDeSerializer : IAdhocVisualizerDeSerializer
    {
        #region Implementation of IAdhocVisualizerDeSerializer

        public bool IsMyXml(System.Xml.XmlElement xml)
        {
            return xml.Name == "P5ExpressReportVisualizer";
        }

        public AdhocVisualizer DeSerialize(P5AdhocFrame frame, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
        	P5ExpressReportVisualizer viz = new P5ExpressReportVisualizer(frame);

            // Resolvers the shared read queues go into unresolvedReferences for the later resolve
            // pass.
            new AdhocCommonVisualizerDeSerializer().DeSerialize(viz, xml, unresolvedReferences);

            return viz;
        }

        #endregion
    }
}
