/*
 * Recognises the tabs visualizer element by its fixed name, which must equal the name
 * SimpleTabsVisualizerSerializer writes. It rebuilds a SimpleTabsVisualizer bound to the given
 * frame from the common visualizer data alone.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class SimpleTabsVisualizerDeSerializer : IAdhocVisualizerDeSerializer
    {
        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "JQueryTabsVisualizer";
        }

        public AdhocVisualizer DeSerialize(P5AdhocFrame frame, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            SimpleTabsVisualizer visualizer = new SimpleTabsVisualizer(frame);
            new AdhocCommonVisualizerDeSerializer().DeSerialize(visualizer, xml, unresolvedReferences);
            return visualizer;
        }
    }
}
