/*
 * Holds the settings for a SQL Server connection as plain get/set pairs with no checks.
 * P5MsSqlDataSource.GetData uses the connection string as given when it is non-empty, and
 * otherwise formats one from the server name, login and password.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class AdhocMsSqlConnection : P5AdhocConnection
    {
        /// <summary>
        /// When P5StringUtils.IsEmpty reports this non-empty, it takes precedence and the other
        /// three fields are not read by GetData.
        /// </summary>
        private string connectionString;
        private string login;
        private string password;
        private string serverName;

        public string GetConnectionString()
        {
            return connectionString;
        }

        public void SetConnectionString(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public string GetLogin()
        {
            return login;
        }

        public void SetLogin(string login)
        {
            this.login = login;
        }

        public string GetPassword()
        {
            return password;
        }

        public void SetPassword(string password)
        {
            this.password = password;
        }

        public string GetServerName()
        {
            return serverName;
        }

        public void SetServerName(string serverName)
        {
            this.serverName = serverName;
        }
    }
}
