/*
 * Writes a P5AdhocDataSource to XML in two separate calls. Serialize puts the named-item part into
 * the given element, and SerializeParams adds a child holding the parameters.
 */
#region using

using System.Xml;
using Dorlalix.P5.Utils.Xml;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// Сериализует P5AdhocDataSource в XML
  /// </summary>
  public sealed class AdhocDataSourceSerializer
  {
    private string dataSourceName;
    private P5AdhocDataSource dataSource;

    public AdhocDataSourceSerializer(string dataSourceName, P5AdhocDataSource dataSource)
    {
      this.dataSourceName = dataSourceName;
      this.dataSource = dataSource;
    }

    public void Serialize(XmlElement xml)
    {
      new AdhocNamedItemSerializer().Serialize(dataSource, xml);
    }

    public void SerializeParams(XmlElement xml)
    {
      XmlBuilder xmlBuilder = new XmlBuilder(xml);
      // The child is named after the constructor's name plus ".DataSourceParams", which is the
      // name AdhocDataSourceDeSerializer looks for when reading it back.
      xmlBuilder.CreateChild(dataSourceName + ".DataSourceParams");
      new AdhocDataSourceParamsSerializer().Serialize(dataSource.GetParameters(), xmlBuilder.GetCurrentElement());
      xmlBuilder.CloseBranch();
    }
  }
}
