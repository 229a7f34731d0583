/*
 * Writes an AdhocTableVisualizer as an HtmlTableVisualizer element, the name its deserializer
 * matches, and returns the new element. The content and the reference checks are left to the
 * common visualizer serializer.
 */
using System.Collections.Generic;
using System.Xml;

using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class AdhocTableVisualizerSerializer : IAdhocVisualizerSerializer
    {
        public bool IsMyVisualizer(AdhocVisualizer visualizer)
        {
            return visualizer is AdhocTableVisualizer;
        }

        public XmlElement Serialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            AdhocTableVisualizer tableVisualizer = (AdhocTableVisualizer) visualizer;
            XmlBuilder builder = new XmlBuilder(xml);
            builder.CreateChild("HtmlTableVisualizer");
            new AdhocCommonVisualizerSerializer().Serialize(tableVisualizer, builder.GetCurrentElement(), verifyReferences);
            return builder.GetCurrentElement();
        }
    }
}
