/*
 * Claims ObjectStyle elements whose AppliedTo starts with "FusionChartVisualizer" and rebuilds the
 * chart type, named-item fields and pattern from them.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class FusionChartVisualizersStyleDeSerializer : IAdhocObjectStyleDeSerializer
	{
		#region IAdhocObjectStyleDeSerializer implementation
		
		public bool IsMyXml(XmlElement xml)
		{
			var browser = new Dorlalix.P5.Utils.Xml.XmlBrowser(xml);
			// GetAttrValue throws when AppliedTo is missing, so such an element fails here instead
			// of returning false.
			return browser.GetAttrValue("AppliedTo").StartsWith("FusionChartVisualizer");
		}

		public P5AdhocObjectStyle DeSerialize(XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			var style = new FusionChartVisualizerStyle();
			var browser = new Dorlalix.P5.Utils.Xml.XmlBrowser(xml);
			// For "FusionChartVisualizer.A.B" Split gives three parts and index 1 is "A"; with no
			// dot, index 1 is out of range.
			style.SetChartTypeAppliedTo(P5AdhocChartType.Parse(browser.GetAttrValue("AppliedTo").Split('.')[1]));
			new AdhocNamedItemDeSerializer().DeSerialize(style, xml);
			new FusionChartVisualizerDataDeSerializer().DeSerialize(style.GetData(), xml, unresolvedReferences);
			return style;
		}

		#endregion
	}
}
