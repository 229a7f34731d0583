/*
 * Reads the optional Pattern attribute in two phases: deserializing only parses the URI and queues
 * a resolver, and ResolveReference later looks up the resource and stores it on the data.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class FusionChartVisualizerDataDeSerializer
	{		
		public void DeSerialize(FusionChartVisualizerData data, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			var browser = new Dorlalix.P5.Utils.Xml.XmlBrowser(xml);
			if (browser.IsAttrExists("Pattern"))
			{
				unresolvedReferences.Add(new ResolvePatternRef(data, browser.GetAttrValue("Pattern")));
			}
		}

		#region FusionChartVisualizerDataDeSerializer.ResolvePatternRef

		private sealed class ResolvePatternRef : IAdhocReferenceResolver
		{
			private FusionChartVisualizerData data;
			private AdhocUri patternUri;

			public ResolvePatternRef(FusionChartVisualizerData data, string patternUri)
			{
				this.data = data;
				this.patternUri = AdhocUri.Parse(patternUri);
			}

			/// <summary>
			/// Searches only text resources; a URI with no matching text resource throws through
			/// AdhocError rather than leaving the pattern null.
			/// </summary>
			public void ResolveReference(IAdhocReferencesHolder referencesHolder)
			{
				var resource = referencesHolder.FindResource(this.patternUri, AdhocResourceType.astText);				
				if (resource == null)
				{
					AdhocError.Throw("Can not resolve reference to resource:", this.patternUri.ToString());
				}
				this.data.SetPattern(resource);
			}
		}

		#endregion
	}
}
