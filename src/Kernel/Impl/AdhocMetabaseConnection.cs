using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Соединение с метабазой
	/// </summary>
	public sealed class AdhocMetabaseConnection : P5AdhocConnection
	{

		/// <summary>
		/// Stored as plain fields; the serializer writes all four string values, the password
		/// included, as XML attributes.
		/// </summary>
		private P5MetabaseDriver driver;

		private string server;

		private string schema;

		private string user;

		private string password;

		/// <summary>
		/// Конструктор
		/// </summary>
		public AdhocMetabaseConnection()
		{

		}

		/// <summary>
		/// get Driver
		/// </summary>
		public P5MetabaseDriver GetDriver()
		{
			return driver;
		}

		/// <summary>
		/// set Driver
		/// </summary>
		public void SetDriver(P5MetabaseDriver driver)
		{
			this.driver = driver;
		}

		/// <summary>
		/// get Server
		/// </summary>
		public string GetServer()
		{
			return server;
		}

		/// <summary>
		/// set Server
		/// </summary>
		public void SetServer(string server)
		{
			this.server = server;
		}

		/// <summary>
		/// get Schema
		/// </summary>
		public string GetSchema()
		{
			return schema;
		}

		/// <summary>
		/// set Schema
		/// </summary>
		public void SetSchema(string schema)
		{
			this.schema = schema;
		}

		/// <summary>
		/// get User
		/// </summary>
		public string GetUser()
		{
			return user;
		}

		/// <summary>
		/// set User
		/// </summary>
		public void SetUser(string user)
		{
			this.user = user;
		}

		/// <summary>
		/// get Password
		/// </summary>
		public string GetPassword()
		{
			return password;
		}

		/// <summary>
		/// set Password
		/// </summary>
		public void SetPassword(string password)
		{
			this.password = password;
		}
	}
}
