/*
 * Writes a P5AdhocStyle as a Style child element: the named-item fields first, then one child per
 * object style. Each child is written by the serializer that P5AdhocObjectStyleSerializersHolder
 * picks for it, and all of them share verifyReferences.
 */
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocStyleSerializer
    {
        public System.Xml.XmlElement Serialize(P5AdhocStyle adhocStyle, System.Xml.XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            XmlBuilder builder = new XmlBuilder(xml);
            builder.CreateChild("Style");

			new AdhocNamedItemSerializer().Serialize(adhocStyle, builder.GetCurrentElement());

            foreach (P5AdhocObjectStyle objStyle in adhocStyle.GetObjectStyles())
            {
            	// Object styles are written in collection order, which is the order the
            	// deserializer appends them back.
            	P5AdhocObjectStyleSerializersHolder.INST.GetSerializer(objStyle).Serialize(objStyle, builder.GetCurrentElement(), verifyReferences);
            }

			return builder.GetCurrentElement();
		}
	}
}
