/*
 * Declares access to data sources by position, by id or as a sequence, plus counts and removals
 * for data sources and connections, each removal returning a bool.
 */
using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Collection of data sources and their connections.
    /// </summary>
    public interface IDataSources
    {
        int GetDataSourceCount();

        IDataSource GetDataSourceAt(int index);

        IDataSource GetDataSource(string id);

        IEnumerable<IDataSource> GetEnumerable();

        bool RemoveDataSourceAt(int index);

        bool RemoveDataSource(string id);

        int GetConnectionCount();

        bool RemoveConnection(string id);

        bool RemoveConnectionAt(int index);

        void Clear();
    }
}
