/*
 * Deserializer contract: IsMyData selects a handler by data object, then DeSerialize fills that
 * existing object from XML.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public interface IAdhocVisualDataDeSerializer
	{
		bool IsMyData(object data);
		void DeSerialize(object data, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences);
	}
}
