/*
 * Writes the style as a new "ObjectStyle" element: named-item fields, then an AppliedTo attribute,
 * then the Pattern attribute.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class FusionChartVisualizerStyleSerializer : IAdhocObjectStyleSerializer
	{
		#region IAdhocObjectStyleSerializer implementation	
	
		public bool IsMyObjectStyle(P5AdhocObjectStyle style)
		{
			return style is FusionChartVisualizerStyle;
		}

		public XmlElement Serialize(P5AdhocObjectStyle objectStyle, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{
			var style = (FusionChartVisualizerStyle)objectStyle;
			var builder = new XmlBuilder(xml);
			builder.CreateChild("ObjectStyle");
			new AdhocNamedItemSerializer().Serialize(style, builder.GetCurrentElement());
			// Produces "<target>.<chart type>"; the deserializer takes index 1 after splitting on
			// dots, so the target text must not contain a dot.
			builder.CreateAttr("AppliedTo", P5StyleAppliedTo.ToStr(StyleAppliedTo.satFusionChartVisualizer) + "." + P5AdhocChartType.ToStr(style.GetChartTypeAppliedTo()));
			new FusionChartVisualizerDataSerializer().Serialize(style.GetData(), builder.GetCurrentElement(), verifyReferences);
			return builder.GetCurrentElement();
		}

		#endregion
	}
}
