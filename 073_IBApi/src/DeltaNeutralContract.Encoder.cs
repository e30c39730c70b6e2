/*
 * Sends each outgoing message by writing its buffer to a stream through one BinaryWriter, and
 * holds a private lock so that concurrent Send calls write their buffers one after another.
 * Dispose releases the writer. A static helper passes a protobuf message to a CodedOutputStream as
 * a raw message.
 */
using System;
using System.IO;

namespace IBApi
{
    internal sealed class StreamTransport : ETransport, IDisposable
    {
        private readonly object writerLock;
        private readonly BinaryWriter writer;

        public StreamTransport(Stream stream)
        {
            writerLock = new object();
            writer = new BinaryWriter(stream);
        }

        public void Send(EMessage message)
        {
            object lockObject = writerLock;
            bool lockTaken = false;
            try
            {
                // Monitor.Enter with a ref flag sets lockTaken only once the lock is held, so the
                // finally block releases only a lock this call acquired.
                System.Threading.Monitor.Enter(lockObject, ref lockTaken);
                writer.Write(message.GetBuf());
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(lockObject);
                }
            }
        }

        public void Dispose()
        {
            writer.Dispose();
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteRawMessage<TMessage, TOutput>(TOutput output, TMessage message) where TMessage : Google.Protobuf.IMessage where TOutput : class
        {
            (output as Google.Protobuf.CodedOutputStream).WriteRawMessage(message);
        }
    }
}
