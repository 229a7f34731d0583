/*
 * Writes the Pattern attribute as the resource's URI and queues a VerifyResourceRef for it; with
 * no pattern nothing is written, and reading back leaves the pattern null.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class FusionChartVisualizerDataSerializer
	{
		public void Serialize(FusionChartVisualizerData data, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{
			var builder = new XmlBuilder(xml);
			if (data.GetPattern() != null)
			{
				builder.CreateAttr("Pattern", new AdhocResourceUri(data.GetPattern()).ToString());
				verifyReferences.Add(new VerifyResourceRef(data.GetPattern()));
			}			
		}
	}
}
