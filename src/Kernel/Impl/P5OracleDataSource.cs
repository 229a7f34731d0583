/*
 * Runs a stored SQL text against Oracle and returns the rows as table data. The connection and the
 * SQL are guarded by the inherited reader/writer lock swmr, which GetData holds for the whole
 * query. GetData checks the requested format, has the inherited parameter set prepare the caller's
 * values, uses the connection's own string or formats one from its fields, binds each parameter by
 * name, and builds P5TableData while the reader is still open.
 */
using System.Data;
using System.Data.OracleClient;

using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Utils.Strings;
using Dorlalix.P5.Utils.Threading;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5OracleDataSource : P5AdhocDataSource
    {
        private AdhocOracleConnection connection;
        private string sql;
        /// <summary>
        /// Only one format is offered, so any other desiredFormat makes GetData throw.
        /// </summary>
        private DataFormat[] supportedFormats = { DataFormat.TableDataDset };

        public P5OracleDataSource()
        {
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

        public AdhocOracleConnection GetConnection()
        {
            using(new ReaderLock(swmr))
            {
                return connection;
            }
        }

        public void SetConnection(AdhocOracleConnection connection)
        {
            using(new WriterLock(swmr))
            {
                this.connection = connection;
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
                // from it, and the prepared array is the one bound below.
                parameters = this.parameters.PrepareParams(parameters);

                // A connection must already be set, either through SetConnection or through a
                // resolved reference; a null connection fails here.
                string connectionString = connection.GetConnectionString();
                if(P5StringUtils.IsEmpty(connectionString))
                {
                    // For service svc, user u and password p this yields "Data Source=svc;Persist
                    // Security Info=True;User ID=u;Password=p;Unicode=True".
                    connectionString =
                        string.Format("Data Source={0};Persist Security Info=True;User ID={1};Password={2};Unicode=True",
                                      connection.GetService(), connection.GetUserName(), connection.GetPassword());
                }
                using(OracleConnection oracleConnection = new OracleConnection(connectionString))
                {
                    oracleConnection.Open();

                    using(OracleCommand oracleCommand = new OracleCommand(sql, oracleConnection))
                    {
                        // Each parameter becomes an OracleParameter with the same name, so the SQL
                        // text must use matching names.
                        foreach(DataSourceParam pair in parameters)
                        {
                            oracleCommand.Parameters.Add(
                                new OracleParameter(pair.GetName(), pair.GetValue()));
                        }
                        using(IDataReader reader = oracleCommand.ExecuteReader())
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
