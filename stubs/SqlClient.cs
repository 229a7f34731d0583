// Stand-in for System.Data.SqlClient, not the real SQL Server client: it takes the members that the
// library calls and runs the SQL on the SQLite file named by the connection string's
// "Data Source" (see SqliteStandIn.cs).
using SqliteStandIn;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : StandInConnection
    {
        public SqlConnection(string connectionString) : base(connectionString)
        {
        }
    }

    public sealed class SqlCommand : StandInCommand<SqlParameter>
    {
        public SqlCommand(string sql, SqlConnection connection) : base(sql, connection)
        {
        }
    }

    public sealed class SqlParameter : StandInParameter
    {
        public SqlParameter(string name, object value) : base(name, value)
        {
        }
    }
}
