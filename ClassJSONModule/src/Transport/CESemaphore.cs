/*
 * Implements a counting semaphore from a manual-reset event plus an item counter guarded by a lock
 * object. Signal adds one item and sets the event. Wait blocks on the event, then takes an item
 * under the lock and resets the event once the count reaches zero. Disposing sets a closed flag
 * and sets the event, so blocked waiters wake and return false.
 */
using System;

using System.Threading;

namespace ClassJSONModule.Transport
{
    public class CESemaphore : IDisposable
    {
        #region Methods

        /* Methods */

        // private 

        private void Close() 
        {
            m_Closed = true;
            if (m_WaitEvent != null && !m_WaitEvent.SafeWaitHandle.IsInvalid)
                m_WaitEvent.Set();
        }

        // public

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
        /// Returns true after taking one item, and false on timeout or close. A timeout of 0 waits
        /// without limit.
        /// </summary>
        public bool Wait( int timeout )
        {
            int start = Environment.TickCount;
            while (true)
            {
                bool signaled;
                int remaining = timeout;
                // The unchecked difference stays correct when TickCount wraps; with a timeout of
                // 500 and 200 ms gone, remaining is 300.
                if (timeout > 0)
                    remaining = Math.Max(0, timeout - unchecked(Environment.TickCount - start));
                if (timeout == 0)
                    signaled = m_WaitEvent.WaitOne();
                else
                    signaled = m_WaitEvent.WaitOne(remaining, false);

                if (m_Closed)
                    return false;

                if (!signaled)
                    return false;

                // Another waiter may take the last item after the event fires, so the count is
                // rechecked under the lock, and the loop waits again if it is zero.
                lock (m_Sync)
                {
                    if (m_ItemCounter > 0)
                    {
                        m_ItemCounter--;
                        // Resetting only at zero keeps the event set while items remain, so later
                        // waits return at once.
                        if( m_ItemCounter == 0 )
                            m_WaitEvent.Reset();
                        return true;
                    }
                }

                // Stops once a positive timeout is used up, instead of waiting again.
                if (timeout > 0 && remaining == 0)
                    return false;
            }
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CESemaphore()
        {
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            // Makes repeated disposal a no-op.
            if (m_Disposed)
                return;

            Close();
            m_Disposed = true;
        }

        #endregion

        #endregion

        #region Properties

        /* Fields */

        private readonly ManualResetEvent m_WaitEvent = new ManualResetEvent(false) ;
        private object m_Sync = new object() ;
        private int m_ItemCounter = 0 ;
        private bool m_Closed ;
        private bool m_Disposed;

        /* Properties */
        public int Count
        {
            get { return m_ItemCounter;  }
        }
        #endregion

    }
}
