/*
 * IsMyVisualizer selects a handler; Serialize writes that visualizer as XML and collects the
 * references it needs verified.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public interface IAdhocVisualizerSerializer
	{
		bool IsMyVisualizer(AdhocVisualizer visualizer);
		XmlElement Serialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences);
	}
}
