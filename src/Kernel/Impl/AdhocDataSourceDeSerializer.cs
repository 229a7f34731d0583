/*
 * Restores a P5AdhocDataSource from XML in two steps. It reads the named-item part first, then
 * reads the parameters from a child whose name is the constructor's name plus ".DataSourceParams".
 */
#region

using System.Xml;
using Dorlalix.P5.Utils.Xml;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// Десериализует P5AdhocDataSource из Xml
  /// </summary>
  public sealed class AdhocDataSourceDeSerializer
  {
    private string dataSourceName;

    public AdhocDataSourceDeSerializer(string dataSourceName)
    {
      this.dataSourceName = dataSourceName;
    }

    public void DeSerialize(P5AdhocDataSource dataSource, XmlElement xml)
    {
      new AdhocNamedItemDeSerializer().DeSerialize(dataSource, xml);

      XmlBrowser xmlBrowser = new XmlBrowser(xml);
      // The parameters block is optional; without this prefixed child only the named-item part is
      // read.
      if (xmlBrowser.ContainsChild(dataSourceName + ".DataSourceParams"))
      {
        xmlBrowser.MoveToChild(dataSourceName + ".DataSourceParams");
        xmlBrowser.MoveToChild("DataSourceParams");
        new AdhocDataSourceParamsDeSerializer().DeSerialize(dataSource.GetParameters(), xmlBrowser.GetCurrentElement());
      }
    }
  }
}
