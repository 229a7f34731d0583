/*
 * Fills a P5AdhocConnection from an XML element by handing both to the named-item deserializer; it
 * reads nothing specific to connections.
 */
#region using

using System.Xml;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// Десериализует P5AndhocConnection из Xml
  /// </summary>
  public sealed class AdhocConnectionDeSerializer
  {
    public void DeSerialize(P5AdhocConnection connection, XmlElement xml)
    {
      new AdhocNamedItemDeSerializer().DeSerialize(connection, xml);
    }
  }
}
