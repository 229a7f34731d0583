using System;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Тип ресурса
	/// </summary>
	[CLSCompliant(false)]
	public enum AdhocResourceType
	{
		/// <summary>
		/// Бинарный ресурс
		/// </summary>
		astBinary,

		/// <summary>
		/// Текстовый ресурс
		/// </summary>
		astText
	}
}
