/*
 * Holds the settings P5OracleDataSource.GetData needs to open an Oracle connection, as plain
 * get/set pairs with no checks. A non-empty connection string is used as given; otherwise one is
 * formatted from the service (as the data source), the user name and the password.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class AdhocOracleConnection : P5AdhocConnection
    {
        /// <summary>
        /// Leaving this empty makes GetData build the string from the other three fields.
        /// </summary>
        private string connectionString;
        private string service;
        private string userName;
        private string password;

        public string GetConnectionString()
        {
            return connectionString;
        }

        public void SetConnectionString(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public string GetService()
        {
            return service;
        }

        public void SetService(string service)
        {
            this.service = service;
        }

        public string GetUserName()
        {
            return userName;
        }

        public void SetUserName(string userName)
        {
            this.userName = userName;
        }

        public string GetPassword()
        {
            return password;
        }

        public void SetPassword(string password)
        {
            this.password = password;
        }
    }
}
