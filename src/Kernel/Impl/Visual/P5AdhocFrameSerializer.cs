/*
 * Inverse of P5AdhocFrameDeSerializer: writes a frame as a new child element named for its frame
 * type, then lets AdhocFrameCommonSerializer fill it. type2name must stay the inverse of the
 * deserializer's name2type for a frame to read back.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class P5AdhocFrameSerializer : IAdhocVisualItemSerializer
	{
		private Dictionary<AdhocFrameType, string> type2name = new Dictionary<AdhocFrameType, string>()
		                                                       	{
		                                                       		{AdhocFrameType.aftText, "Text"}
		                                                       	};
	
		public bool IsMyVisualItem( P5AdhocVisualItem visualItem )
		{
			if ( !(visualItem is P5AdhocFrame) )
			{
				return false;
			}
			P5AdhocFrame adhocFrame = (P5AdhocFrame) visualItem;
			// A frame whose type has no element name is not claimed; Serialize would throw
			// KeyNotFoundException on it.
			return type2name.ContainsKey( adhocFrame.GetFrameType() );
		}

		public XmlElement Serialize( P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences )
		{
			P5AdhocFrame adhocFrame = (P5AdhocFrame) visualItem;
			string xmlPrefix = type2name[adhocFrame.GetFrameType()];
		
			XmlBuilder xmlBuilder = new XmlBuilder( xml );
			xmlBuilder.CreateChild(xmlPrefix);

			AdhocFrameCommonSerializer serializer = new AdhocFrameCommonSerializer( adhocFrame, xmlPrefix, verifyReferences );
			serializer.SerializeAll( xmlBuilder.GetCurrentElement() );

			// Returns the new frame element, not the parent passed in.
			return xmlBuilder.GetCurrentElement();
		}
	}
}
