/*
 * Writes express report frames as P5ExpressReport elements. The frame's shared data is written
 * through AdhocFrameCommonSerializer, and the visualizer's mode is written as the Type attribute,
 * which P5ExpressReportFrameDeSerializer reads back.
 */
using System;
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5ExpressReportFrameSerializer : IAdhocVisualItemSerializer
    {
        #region Implementation of IAdhocVisualItemSerializer

        public bool IsMyVisualItem(P5AdhocVisualItem visualItem)
        {
            // Frames of other types and non-frame items are left to other serializers.
            if (!(visualItem is P5AdhocFrame)) return false;
            P5AdhocFrame frame = (P5AdhocFrame) visualItem;
            return frame.GetFrameType() == AdhocFrameType.aftExpressReport;
        }

        public System.Xml.XmlElement Serialize(P5AdhocVisualItem visualItem, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            P5AdhocFrame frame = (P5AdhocFrame) visualItem;

            XmlBuilder builder = new XmlBuilder(xml);
            builder.CreateChild("P5ExpressReport");

            new AdhocFrameCommonSerializer(frame, "P5ExpressReport", verifyReferences).SerializeAll(builder.GetCurrentElement());

            // A frame without a visualizer gets no Type attribute. On read, the mode then stays at
            // its default.
            if (frame.GetVisualizer() != null)
            {
                // The cast expects every express report frame's visualizer to be a
                // P5ExpressReportVisualizer.
                P5ExpressReportVisualizer viz = (P5ExpressReportVisualizer) frame.GetVisualizer();
                builder.CreateAttr("Type", P5ExpressReportMode.ToString(viz.GetMode()));
            }

            return builder.GetCurrentElement();
        }

        #endregion
    }
}
