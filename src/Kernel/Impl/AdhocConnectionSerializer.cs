/*
 * Writes a P5AdhocConnection into an XML element through the named-item serializer alone; it
 * writes nothing specific to connections.
 */
#region

using System.Xml;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// Сериализует P5AndhocConnection в XML
  /// </summary>
  public sealed class AdhocConnectionSerializer
  {
    public void Serialize(P5AdhocConnection connection, XmlElement xml)
    {
      new AdhocNamedItemSerializer().Serialize(connection, xml);
    }
  }
}
