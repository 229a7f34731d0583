// Stand-in, not a real database client: the shared part of the SQL Server and Oracle client
// stand-ins. The connection string's "Data Source" names a SQLite database file, and the SQL runs
// there through Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqliteStandIn
{
    public abstract class StandInConnection : IDisposable
    {
        internal readonly SqliteConnection connection;

        /// <summary>
        /// Keeps only "Data Source" of the connection string; the file must exist, as a server must.
        /// </summary>
        protected StandInConnection(string connectionString)
        {
            DbConnectionStringBuilder parts = new DbConnectionStringBuilder();
            parts.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = (string)parts["Data Source"];
            sqlite.Mode = SqliteOpenMode.ReadWrite;
            connection = new SqliteConnection(sqlite.ToString());
        }

        public void Open()
        {
            connection.Open();
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    public abstract class StandInParameter
    {
        internal readonly string name;
        internal readonly object value;

        protected StandInParameter(string name, object value)
        {
            this.name = name;
            this.value = value;
        }
    }

    public abstract class StandInCommand<TParameter> : IDisposable where TParameter : StandInParameter
    {
        private readonly string sql;
        private readonly StandInConnection connection;
        private readonly List<TParameter> parameters = new List<TParameter>();

        protected StandInCommand(string sql, StandInConnection connection)
        {
            this.sql = sql;
            this.connection = connection;
        }

        public List<TParameter> Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// Holds nothing to release: ExecuteReader closes its SQLite command itself.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Runs the SQL and reads the rows with the .NET types that the server gives the columns'
        /// declared types.
        /// </summary>
        public IDataReader ExecuteReader()
        {
            using (SqliteCommand command = connection.connection.CreateCommand())
            {
                command.CommandText = sql;
                foreach (TParameter parameter in parameters)
                {
                    // A name without prefix binds to @name, :name or $name in the SQL.
                    command.Parameters.AddWithValue(parameter.name, parameter.value ?? DBNull.Value);
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        table.Columns.Add(reader.GetName(i), ServerType(reader.GetDataTypeName(i), reader.GetFieldType(i)));
                    }
                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            values[i] = reader.IsDBNull(i)
                                ? DBNull.Value
                                : Convert.ChangeType(reader.GetValue(i), table.Columns[i].DataType, CultureInfo.InvariantCulture);
                        }
                        table.Rows.Add(values);
                    }
                    return table.CreateDataReader();
                }
            }
        }

        private static Type ServerType(string declaredType, Type sqliteType)
        {
            string name = declaredType.ToUpperInvariant();
            int bracket = name.IndexOf('(');
            if (bracket >= 0)
            {
                name = name.Substring(0, bracket).Trim();
            }
            switch (name)
            {
                case "DECIMAL":
                case "NUMERIC":
                case "NUMBER":
                case "MONEY":
                    return typeof(decimal);
                case "DATE":
                case "DATETIME":
                    return typeof(DateTime);
                case "BIT":
                case "BOOLEAN":
                    return typeof(bool);
            }
            if (name.Contains("CHAR") || name.Contains("TEXT") || name.Contains("CLOB"))
            {
                return typeof(string);
            }
            return sqliteType;
        }
    }
}
