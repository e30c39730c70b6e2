// Reader thread of the TWS API client, written from its callers in 067 (new EReader(client, signal),
// Start(), processMsgs()). It reads each length-prefixed message from the client's socket, queues it
// and raises the signal; processMsgs hands the queued messages to EDecoder.
using System;
using System.Collections.Generic;
using System.Threading;

namespace IBApi
{
    public class EReader
    {
        private readonly EClientSocket eClientSocket;
        private readonly EReaderSignal eReaderSignal;
        private readonly Queue<EMessage> msgQueue = new Queue<EMessage>();
        private readonly EDecoder processMsgsDecoder;

        public EReader(EClientSocket clientSocket, EReaderSignal signal)
        {
            eClientSocket = clientSocket;
            eReaderSignal = signal;
            processMsgsDecoder = new EDecoder(eClientSocket.ServerVersion, eClientSocket.Wrapper, eClientSocket);
        }

        public void Start()
        {
            new Thread(() =>
            {
                while (eClientSocket.IsConnected())
                    if (!putMessageToQueue())
                        break;
                eReaderSignal.issueSignal();
            }) { IsBackground = true }.Start();
        }

        /// <summary>Reads one message from the socket; false when the connection is gone.</summary>
        internal bool putMessageToQueue()
        {
            try
            {
                int msgSize = eClientSocket.ReadInt();
                EMessage msg = new EMessage(eClientSocket.ReadByteArray(msgSize));
                lock (msgQueue)
                    msgQueue.Enqueue(msg);
                eReaderSignal.issueSignal();
                return true;
            }
            catch (Exception ex)
            {
                if (eClientSocket.IsConnected())
                {
                    eClientSocket.Wrapper.error(EClientErrors.NO_VALID_ID, Util.CurrentTimeMillis(), EClientErrors.BAD_LENGTH.Code, EClientErrors.BAD_LENGTH.Message + ex.Message, "");
                    eClientSocket.eDisconnect();
                }
                return false;
            }
        }

        public void processMsgs()
        {
            while (true)
            {
                EMessage msg;
                lock (msgQueue)
                {
                    if (msgQueue.Count == 0)
                        return;
                    msg = msgQueue.Dequeue();
                }
                processMsgsDecoder.parseAndProcessMsg(msg.GetBuf());
            }
        }
    }
}
