/*
 * A collection of AdhocTheme items that adds nothing to P5AdhocCollection.
 */
using System;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Коллекция тем
	/// </summary>
	[CLSCompliant(false)]
	public sealed class AdhocThemes : P5AdhocCollection<AdhocTheme>
	{
		public AdhocThemes()
		{

		}
	}
}
