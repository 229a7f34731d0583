/*
 * Rebuilds an express report frame from a P5ExpressReport element. AdhocFrameCommonDeSerializer
 * fills the shared frame data, which includes any visualizer. The frame is then marked as an
 * express report, and the Type attribute sets the visualizer's mode.
 */
using System;
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5ExpressReportFrameDeSerializer : IAdhocVisualItemDeSerializer
    {
        #region Implementation of IAdhocVisualItemDeSerializer

        public bool IsMyXml(System.Xml.XmlElement xml)
        {
            return xml.Name == "P5ExpressReport";
        }

        public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            XmlBrowser browser = new XmlBrowser(xml);

        	P5AdhocFrame frame = new P5AdhocFrame(owner);
            new AdhocFrameCommonDeSerializer(frame, "P5ExpressReport", unresolvedReferences).DeSerialize(xml);
            // The frame type is set after the common read.
            // P5ExpressReportFrameSerializer.IsMyVisualItem selects frames by this value.
            frame.SetFrameType(AdhocFrameType.aftExpressReport);

            // Without a visualizer, Type is ignored. The cast expects the visualizer to be a
            // P5ExpressReportVisualizer, and Parse rejects any unknown name.
            if (browser.IsAttrExists("Type") && frame.GetVisualizer() != null)
            {
                P5ExpressReportVisualizer viz = (P5ExpressReportVisualizer)frame.GetVisualizer();
                viz.SetMode(P5ExpressReportMode.Parse(browser.GetAttrValue("Type")));
            }

            return frame;
        }

        #endregion
    }
}
