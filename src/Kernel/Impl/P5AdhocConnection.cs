namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Базовый класс для соединений с источниками данных
	/// </summary>
	public class P5AdhocConnection : P5AdhocNamedItem
	{

		/// <summary>
		/// Конструктор
		/// </summary>
		public P5AdhocConnection()
		{

		}

	}

}
