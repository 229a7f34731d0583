/*
 * Defines a visualizer that holds HTML text formatting data, plus the pair of classes that write
 * it to XML and read it back. Serialize adds a HtmlTextVisualizer element under the given element.
 * The common visualizer serializer fills in the shared settings, then the data serializer adds
 * formatting attributes to that same element. The deserializer recognizes the element by name and
 * runs the matching readers in the same order on a new visualizer bound to the given frame.
 */
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Utils.Xml;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    /// <summary>
    /// HTML text visualizer.
    /// </summary>
    public sealed class AdhocHtmlTextVisualizer : AdhocVisualizer
    {
        //---   F I E L D S   ---------------
        
        private AdhocHtmlTextVisualizerData data = new AdhocHtmlTextVisualizerData();

        //---   P U B L I C   ---------------

        public AdhocHtmlTextVisualizer(P5AdhocFrame frame) : base(frame)
        {
        }

        public AdhocHtmlTextVisualizerData GetData()
        {
            return data;
        }

        public void SetData(AdhocHtmlTextVisualizerData data)
        {
            // Null is rejected so that GetData, and the serializers that call it, always get a
            // data object.
            if (data == null)
                AdhocError.Throw("Argument can not be null");

            this.data = data;
        }
    }


    /// <summary>
    /// AdhocHtmlTextVisualizer serializer
    /// </summary>
    public sealed class AdhocHtmlTextVisualizerSerializer : IAdhocVisualizerSerializer
    {
        public bool IsMyVisualizer(AdhocVisualizer visualizer)
        {
            return visualizer is AdhocHtmlTextVisualizer;
        }

        public XmlElement Serialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            AdhocHtmlTextVisualizer htmlTextVisualizer = (AdhocHtmlTextVisualizer)visualizer;
            XmlBuilder builder = new XmlBuilder(xml);

            builder.CreateChild("HtmlTextVisualizer");

            // The shared visualizer settings and the formatting attributes both go onto the new
            // HtmlTextVisualizer element, which is also the element returned.
            new AdhocCommonVisualizerSerializer().Serialize(htmlTextVisualizer, builder.GetCurrentElement(), verifyReferences);

            new AdhocTextHtmlVisualizerDataSerializer().Serialize(htmlTextVisualizer.GetData(), builder.GetCurrentElement(), verifyReferences);

            return builder.GetCurrentElement();
        }
    }


    /// <summary>
    /// AdhocHtmlTextVisualizer derializer
    /// </summary>
    public sealed class AdhocHtmlTextVisualizerDeSerializer : IAdhocVisualizerDeSerializer
    {
        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "HtmlTextVisualizer";
        }

        public AdhocVisualizer DeSerialize(P5AdhocFrame frame, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            AdhocHtmlTextVisualizer visualizer = new AdhocHtmlTextVisualizer(frame);

            new AdhocCommonVisualizerDeSerializer().DeSerialize(visualizer, xml, unresolvedReferences);

            // Formatting is read from the same element the common part read, mirroring how both
            // were written onto one element.
            new AdhocTextVisualizerDataDeSerializer().DeSerialize(visualizer.GetData(), xml, unresolvedReferences);

            return visualizer;
        }
    }
}
