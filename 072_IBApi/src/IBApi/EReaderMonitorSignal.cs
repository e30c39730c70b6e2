using System.Threading;

namespace IBApi
{
    /**
     * @class EReaderMonitorSignal
     * @brief This is an implementation class for the abstract of the EReaderSignal interface
     */
    public class EReaderMonitorSignal : EReaderSignal
    {
        private readonly object cSync = new object();
        private bool m_signalled = false;

        /**
         * @brief lets waiting threads know that there is a message in the queue.
         */
        public void issueSignal()
        {
            lock (cSync)
            {
                m_signalled = true;
                Monitor.PulseAll(cSync);
            }
        }

        /**
         * @brief the one who consumes the message burns in here waiting for a signal to come in.
         */
        public void waitForSignal()
        {
            lock (cSync)
            {
                // The flag keeps a signal issued before anyone waits; looping rechecks it after
                // each wakeup.
                while (!m_signalled)
                {
                    Monitor.Wait(cSync);
                }
                // Clearing consumes it, so several signals before one wait give a single wakeup.
                m_signalled = false;
            }

        }
    }
}
