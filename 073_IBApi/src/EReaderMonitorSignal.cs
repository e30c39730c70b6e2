using System.Threading;

namespace IBApi
{
    public class EReaderMonitorSignal : EReaderSignal
    {
        private object cs;
        private bool open;

        public EReaderMonitorSignal()
        {
            cs = new object();
        }

        public void issueSignal()
        {
            lock (cs)
            {
                open = true;
                Monitor.Pulse(cs);
            }
        }

        public void waitForSignal()
        {
            lock (cs)
            {
                // Loop rather than a single wait: guards against spurious wakeups, and a signal
                // raised before the wait leaves open true so it is never lost.
                while (!open)
                {
                    Monitor.Wait(cs);
                }

                // Clearing here makes several raises before one wait count as one wake-up.
                open = false;
            }
        }
    
        // String decoder of the obfuscated protobuf descriptors; its table is not in the source,
        // so it returns no text.
        internal static string Ⴄ(int a, int b, object c)
        {
            return "";
        }
    }
}
