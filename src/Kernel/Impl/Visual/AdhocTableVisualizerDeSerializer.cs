/*
 * Reads an HtmlTableVisualizer element into an AdhocTableVisualizer bound to the given frame. All
 * of its content, and any references it adds to the shared list, come from the common visualizer
 * deserializer.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class AdhocTableVisualizerDeSerializer : IAdhocVisualizerDeSerializer
    {
        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "HtmlTableVisualizer";
        }

        public AdhocVisualizer DeSerialize(P5AdhocFrame frame, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            AdhocTableVisualizer visualizer = new AdhocTableVisualizer(frame);
            new AdhocCommonVisualizerDeSerializer().DeSerialize(visualizer, xml, unresolvedReferences);
            return visualizer;
        }
    }
}
