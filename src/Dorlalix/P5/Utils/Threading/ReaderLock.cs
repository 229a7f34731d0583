/*
 * Holds a read lock on a ReaderWriterLock for the lifetime of a using block: the constructor
 * acquires it and Dispose releases it.
 */
using System;
using System.Threading;

namespace Dorlalix.P5.Utils.Threading
{
    public sealed class ReaderLock : IDisposable
    {
        private ReaderWriterLock swmr;

        public ReaderLock(ReaderWriterLock swmr, int timeout)
        {
            this.swmr = swmr;
            // The timeout is in milliseconds. If it expires, AcquireReaderLock throws, no object
            // is created, and so nothing is released.
            swmr.AcquireReaderLock(timeout);
        }

        public ReaderLock(ReaderWriterLock swmr)
            : this(swmr, Timeout.Infinite)
        { }

        void IDisposable.Dispose()
        {
            swmr.ReleaseReaderLock();
        }
    }
}
