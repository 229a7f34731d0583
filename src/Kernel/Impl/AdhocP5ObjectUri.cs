namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// URI для объекта P5
	/// </summary>
	public sealed class AdhocP5ObjectUri : AdhocUri
	{

		/// <summary>
		/// AdhocUri.Parse never produces this type; instances are only built and filled through the
		/// setters.
		/// </summary>
		private string server;

		private string schema;

		private string user;

		/// <summary>
		/// The password is held as a plain string, like the other fields.
		/// </summary>
		private string password;

		/// <summary>
		/// Конструктор
		/// </summary>
		public AdhocP5ObjectUri()
			: base(AdhocUriType.autP5Object)
		{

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
