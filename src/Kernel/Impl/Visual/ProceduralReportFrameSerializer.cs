/*
 * Writes and reads procedural report frames as "P5ProceduralReport" elements. Both directions
 * handle the shared frame content through the common frame serializers with that prefix. They also
 * carry the visualizer's sheet name as a "Sheet" attribute on the frame element.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Utils.Strings;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5ProceduralReportFrameSerializer : IAdhocVisualItemSerializer
    {
        public bool IsMyVisualItem(P5AdhocVisualItem visualItem)
        {
            // P5AdhocFrame serves many frame kinds, so both the runtime type and the
            // aftProceduralReport tag are checked.
            if (!(visualItem is P5AdhocFrame))
            {
                return false;
            }
            P5AdhocFrame frame = (P5AdhocFrame)visualItem;
            return frame.GetFrameType() == AdhocFrameType.aftProceduralReport;
        }

        public XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            P5AdhocFrame frame = (P5AdhocFrame)visualItem;
            XmlBuilder builder = new XmlBuilder(xml);

            builder.CreateChild("P5ProceduralReport");
            new AdhocFrameCommonSerializer(frame, "P5ProceduralReport", verifyReferences).SerializeAll(builder.GetCurrentElement());
            // The attribute is skipped when there is no visualizer or when P5StringUtils.IsEmpty
            // reports the sheet name empty. A non-null visualizer is cast to
            // P5ProceduralReportVisualizer.
            if (frame.GetVisualizer() != null)
            {
                P5ProceduralReportVisualizer visualizer = (P5ProceduralReportVisualizer)frame.GetVisualizer();
                if (!P5StringUtils.IsEmpty(visualizer.GetSheetName()))
                {
                    builder.CreateAttr("Sheet", visualizer.GetSheetName());
                }
            }

            return builder.GetCurrentElement();
        }
    }

    public sealed class P5ProceduralReportFrameDeSerializer : IAdhocVisualItemDeSerializer
    {
        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "P5ProceduralReport";
        }

        public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            XmlBrowser browser = new XmlBrowser(xml);
            P5AdhocFrame frame = new P5AdhocFrame(owner);

            new AdhocFrameCommonDeSerializer(frame, "P5ProceduralReport", unresolvedReferences).DeSerialize(xml);

            // Set after the common read because the one-argument constructor makes a text frame;
            // the frame ends as aftProceduralReport either way.
            frame.SetFrameType(AdhocFrameType.aftProceduralReport);
            // Read after the common read so that any visualizer it set is in place to receive the
            // name. With no visualizer, the Sheet value is dropped.
            if (browser.IsAttrExists("Sheet") && frame.GetVisualizer() != null)
            {
                P5ProceduralReportVisualizer visualizer = (P5ProceduralReportVisualizer)frame.GetVisualizer();
                visualizer.SetSheetName(browser.GetAttrValue("Sheet"));
            }

            return frame;
        }
    }
}
