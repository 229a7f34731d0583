using System;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Тип uri
	/// </summary>
	[CLSCompliant(false)]
	public enum AdhocUriType
	{
		/// <summary>
		/// Ресурс
		/// </summary>
		autResource,

		/// <summary>
		/// Файл
		/// </summary>
		autFile,

		/// <summary>
		/// Объект с сервера
		/// </summary>
		autP5Object
	}
}
