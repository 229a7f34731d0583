/*
 * Keeps two independent in-memory collections behind IDataSources: one of data sources and one of
 * connections. Each member forwards to one of them, so lookup by index or id, removal and counting
 * behave exactly as P5AdhocCollection does. Data sources are handed out both as the raw collection
 * and as an IDataSource view, while connections keep their concrete type. Clear empties both
 * collections together.
 */
#region using

using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  public sealed class P5DataSources : IDataSources
  {
    private readonly P5AdhocCollection<P5AdhocDataSource> dataSources = new P5AdhocCollection<P5AdhocDataSource>();
    private readonly P5AdhocCollection<P5AdhocConnection> connections = new P5AdhocCollection<P5AdhocConnection>();

    #region IDataSources

    public P5DataSources()
    {

    }

    public P5AdhocCollection<P5AdhocDataSource> GetP5DataSources()
    {
      return dataSources;
    }

    public int GetDataSourceCount()
    {
      return dataSources.GetCount();
    }

    public void AddDataSource(P5AdhocDataSource ds)
    {
      dataSources.Add(ds);
    }

    public IDataSource GetDataSourceAt(int index)
    {
      return dataSources.GetAt(index);
    }

    public IDataSource GetDataSource(string id)
    {
      return dataSources.GetById(id);
    }

    public IEnumerable<IDataSource> GetEnumerable()
    {
      // Each element is cast to IDataSource for this view. GetP5DataSources instead returns the
      // field itself, so changes made through it change this object's data sources.
      return P5Enumerable.Cast<IDataSource>(dataSources);
    }

    public bool RemoveDataSourceAt(int index)
    {
      return dataSources.RemoveAt(index);
    }

    public bool RemoveDataSource(string id)
    {
      return dataSources.RemoveById(id);
    }

    public void AddConnection(P5AdhocConnection connection)
    {
      connections.Add(connection);
    }

    public P5AdhocConnection GetConnectionAt(int index)
    {
      return connections.GetAt(index);
    }

    public P5AdhocConnection GetConnection(string id)
    {
      return connections.GetById(id);
    }

    public IEnumerable<P5AdhocConnection> GetConnections()
    {
      return connections;
    }

    public int GetConnectionCount()
    {
      return connections.GetCount();
    }

    public bool RemoveConnection(string id)
    {
      return connections.RemoveById(id);
    }

    public bool RemoveConnectionAt(int index)
    {
      return connections.RemoveAt(index);
    }

    public void Clear()
    {
      dataSources.Clear();
      connections.Clear();
    }

    #endregion //IDataSources
  }
}
