// Stand-in for System.Data.OracleClient, not the real Oracle client: it takes the members that the
// library calls and runs the SQL on the SQLite file named by the connection string's
// "Data Source" (see SqliteStandIn.cs).
using SqliteStandIn;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : StandInConnection
    {
        public OracleConnection(string connectionString) : base(connectionString)
        {
        }
    }

    public sealed class OracleCommand : StandInCommand<OracleParameter>
    {
        public OracleCommand(string sql, OracleConnection connection) : base(sql, connection)
        {
        }
    }

    public sealed class OracleParameter : StandInParameter
    {
        public OracleParameter(string name, object value) : base(name, value)
        {
        }
    }
}
