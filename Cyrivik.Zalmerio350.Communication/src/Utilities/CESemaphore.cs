/*
 * A counting semaphore built on a manual-reset event. Signal adds one to a counter under a lock
 * and sets the event. Wait blocks on the event and then takes one count under the same lock,
 * resetting the event when the count reaches zero. Dispose or the finalizer marks the instance
 * closed and sets the event, so every blocked Wait wakes and returns false.
 */
using System;
using System.Threading;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    public class CESemaphore : IDisposable
    {
        // if the number of signals are > 1 then
        // increment count, but don't reset the event
        // in this way we can call wait multiple times 
        // and it will not block.
        readonly ManualResetEvent m_WaitEvent = new ManualResetEvent(false);
        private Object m_Sync = new Object();
        private int m_ItemCounter;
        private bool m_Closed;

        private void Close()
        {
            // The closed flag is set before the event, so a waiter woken by Set sees it and
            // returns false rather than taking a count.
            m_Closed = true;
            if (m_WaitEvent != null && !m_WaitEvent.SafeWaitHandle.IsInvalid)
                m_WaitEvent.Set();
        }

        public int Count
        {
            get { return m_ItemCounter; }
        }
        /// <summary>
        /// Resets the count and the event outside the lock that Signal and Wait use.
        /// </summary>
        public void Clear()
        {
            m_ItemCounter = 0;
            m_WaitEvent.Reset();
        }
        public void Signal()
        {
            lock (m_Sync)
            {
                m_ItemCounter++;
                m_WaitEvent.Set();
            }
        }

        /// <summary>
        /// A timeout of 0 waits with no limit; it does not poll. A waiter that wakes and finds the
        /// count already taken by another waiter resets the event and waits again. With a positive
        /// timeout the remaining time is recomputed each pass: timeout 500 with 300 ms elapsed
        /// waits 200 more.
        /// </summary>
        public bool Wait(int timeout)
        {
            int start = Environment.TickCount;
            int remaining = timeout;
            while (true)
            {
                bool retval = (timeout == 0) ? m_WaitEvent.WaitOne() : m_WaitEvent.WaitOne(remaining, false);
                if (m_Closed)
                    return false;
                if (!retval)
                    return false;

                lock (m_Sync)
                {
                    // Only the last count resets the event, so with three pending signals three
                    // Wait calls return true without blocking.
                    if (m_ItemCounter > 0)
                    {
                        m_ItemCounter--;
                        if (m_ItemCounter == 0)
                            m_WaitEvent.Reset();    // auto reset event
                        return true;
                    }
                    m_WaitEvent.Reset();
                }

                if (timeout > 0)
                {
                    remaining = timeout - (Environment.TickCount - start);
                    if (remaining <= 0)
                        return false;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CESemaphore()
        {
            Dispose(false);
        }

        private bool m_Disposed;
        private void Dispose(bool disposing)
        {
            if (m_Disposed)
                return;
            Close();
            m_Disposed = true;
        } 
    }
}
