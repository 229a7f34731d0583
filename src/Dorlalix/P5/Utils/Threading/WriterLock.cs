/*
 * Write-side counterpart of ReaderLock: the constructor takes the exclusive write lock and Dispose
 * at the end of a using block releases it.
 */
using System;
using System.Threading;

namespace Dorlalix.P5.Utils.Threading
{
	public sealed class WriterLock : IDisposable
	{
		private ReaderWriterLock swmr;

		public WriterLock(ReaderWriterLock swmr, int timeout)
		{
			this.swmr = swmr;
			swmr.AcquireWriterLock(timeout);
		}

		public WriterLock(ReaderWriterLock swmr) : this(swmr, Timeout.Infinite) { }

		void IDisposable.Dispose()
		{
			swmr.ReleaseWriterLock();
		}
	}
}
