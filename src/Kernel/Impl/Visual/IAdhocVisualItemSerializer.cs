/*
 * Serializer contract for visual items: callers check IsMyVisualItem, then Serialize writes the
 * item as XML, collecting references into verifyReferences.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Default interface for visualItem serialization
	/// </summary>
	public interface IAdhocVisualItemSerializer
	{
		bool IsMyVisualItem(P5AdhocVisualItem visualItem);
		XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences);
	}
}
