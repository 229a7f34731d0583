/*
 * Runs a stored SQL text against SQL Server and returns the rows as table data. The connection and
 * the SQL are guarded by the inherited reader/writer lock swmr, and GetData holds the reader lock
 * for the whole query, so neither can change mid-run. GetData checks the requested format, has the
 * inherited parameter set prepare the caller's values, picks or builds a connection string, binds
 * each parameter by name, and reads the result into P5TableData before the reader and the
 * connection are disposed.
 */
using System.Data;
using System.Data.SqlClient;

using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Utils.Strings;
using Dorlalix.P5.Utils.Threading;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5MsSqlDataSource : P5AdhocDataSource
    {
        private AdhocMsSqlConnection connection;
        private string sql;
        /// <summary>
        /// Only one format is offered, so any other desiredFormat makes GetData throw.
        /// </summary>
        private DataFormat[] supportedFormats = { DataFormat.TableDataDset };

        public P5MsSqlDataSource()
        {
        }

        public AdhocMsSqlConnection GetConnection()
        {
            using(new ReaderLock(swmr))
            {
                return connection;
            }
        }

        public void SetConnection(AdhocMsSqlConnection connection)
        {
            using(new WriterLock(swmr))
            {
                this.connection = connection;
            }
        }

        public string GetSql()
        {
            using(new ReaderLock(swmr))
            {
                return sql;
            }
        }

        public void SetSql(string sql)
        {
            using(new WriterLock(swmr))
            {
                this.sql = sql;
            }
        }

        public override DataFormat[] GetSupportedFormats()
        {
            return supportedFormats;
        }

        public override IData GetData(DataFormat desiredFormat, DataSourceParam[] parameters)
        {
            using(new ReaderLock(swmr))
            {
                if(!P5Enumerable.Contains(supportedFormats, desiredFormat))
                {
                    AdhocError.Throw("Format not supported:", desiredFormat);
                }
                // The caller's array is replaced by what the source's own parameter set prepares
                // from it, and the prepared array is the one bound to the command.
                parameters = this.parameters.PrepareParams(parameters);
                // A connection must already be set, either through SetConnection or through a
                // resolved ConnectionId; a null connection fails here.
                string connectionString = connection.GetConnectionString();
                if(P5StringUtils.IsEmpty(connectionString))
                {
                    connectionString =
                        string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={1}; Password={2}",
                                      connection.GetServerName(), connection.GetLogin(), connection.GetPassword());
                }
                using(SqlConnection sqlConnection = new SqlConnection(connectionString))
                {
                    sqlConnection.Open();

                    using(SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection))
                    {
                        // Each parameter becomes a SqlParameter with the same name, so the SQL
                        // text must use matching parameter names.
                        foreach(DataSourceParam pair in parameters)
                        {
                            sqlCommand.Parameters.Add(
                                new SqlParameter(pair.GetName(), pair.GetValue()));
                        }
                        using(IDataReader reader = sqlCommand.ExecuteReader())
                        {
                            // The table is built before the using blocks close the reader and the
                            // connection, so the reader is read while still open.
                            return P5TableData.Create(reader);
                        }
                    }
                }
            }
        }
    }
}
