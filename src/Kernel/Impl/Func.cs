using System;
using Dorlalix.P5.Annotations;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
	/// <summary>
	/// Обобщенный делегат для выполнения инструкции, возвращающей значение
	/// </summary>
	/// <typeparam name="TResult">Тип возвращаемого значения</typeparam>
	[UsedImplicitlyAttribute]
	public delegate TResult Func<T, TResult>([UsedImplicitlyAttribute] T arg);
}
