/*
 * IsMyXml selects a handler for an element; DeSerialize then builds a visualizer for the given
 * frame, listing unresolved references.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public interface IAdhocVisualizerDeSerializer
	{
		bool IsMyXml(XmlElement xml);
		AdhocVisualizer DeSerialize(P5AdhocFrame frame, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences);
	}
}
