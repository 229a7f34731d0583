/*
 * Writes a SimpleTabsVisualizer as a child element under the given XML, using the same fixed
 * element name the tabs deserializer matches, fills it with the common visualizer data and returns
 * that child. No cast is needed, so any visualizer passing IsMyVisualizer is handled alike.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class SimpleTabsVisualizerSerializer : IAdhocVisualizerSerializer
    {
        public bool IsMyVisualizer(AdhocVisualizer visualizer)
        {
            return visualizer is SimpleTabsVisualizer;
        }

        public XmlElement Serialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            XmlBuilder builder = new XmlBuilder(xml);

            builder.CreateChild("JQueryTabsVisualizer");
            new AdhocCommonVisualizerSerializer().Serialize(visualizer, builder.GetCurrentElement(), verifyReferences);
            return builder.GetCurrentElement();
        }
    }
}
