/*
 * Writes each message's buffer to the wrapped stream, with a private lock so concurrent Send calls
 * never interleave their bytes.
 */
using System;
using System.IO;
using System.Threading;
using IBApi;

namespace Transport
{
    internal sealed class BinaryTransport : ETransport, IDisposable
    {
        private BinaryWriter writer;
        private readonly object writerLock;

        public BinaryTransport(Stream stream)
        {
            var lockObject = new object(); writerLock = lockObject;
            writer = new BinaryWriter(stream);
        }

        public void Send(EMessage message)
        {
            var lockObject = writerLock;
            var lockTaken = false;
            try
            {
                // The lockTaken flag lets the finally block release the monitor only if it was
                // actually acquired.
                Monitor.Enter(lockObject, ref lockTaken);
                writer.Write(message.GetBuf());
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(lockObject);
            }
        }

        public void Dispose()
        {
            // With this constructor, disposing the writer also closes the underlying stream.
            writer.Dispose();
        }
    }
}
