/*
 * Recognizes frame elements by name and builds a P5AdhocFrame from them; the element name picks
 * the frame type and is passed on as the prefix for property child elements.
 */
using System.Collections.Generic;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class P5AdhocFrameDeSerializer : IAdhocVisualItemDeSerializer
	{
		private Dictionary<string, AdhocFrameType> name2type = new Dictionary<string, AdhocFrameType>()
		                                                       	{
		                                                       		{"Text", AdhocFrameType.aftText}
		                                                       	};
	
		// данный сериалайзер может распознать нашу xml.
		public bool IsMyXml( XmlElement xml )
		{
			// Only names in name2type, here just Text, are claimed.
			return name2type.ContainsKey(xml.Name);
		}
	
		// десеарилизация визуального элемента из Xml.
		public P5AdhocVisualItem DeSerialize( P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences )
		{
			P5AdhocFrame adhocFrame = new P5AdhocFrame( owner );
			string xmlPrefix = xml.Name;
			// Indexing throws KeyNotFoundException for any other name, so this relies on IsMyXml
			// having accepted xml.
			adhocFrame.SetFrameType( name2type[xmlPrefix]  );
		
			// десериализация общих атрибутов.
			AdhocFrameCommonDeSerializer deSerializer = new AdhocFrameCommonDeSerializer( adhocFrame, xmlPrefix, unresolvedReferences );
			deSerializer.DeSerialize( xml );
		
			return adhocFrame;
		}
	}
}
