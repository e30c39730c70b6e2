// The socket client of the TWS API, written from its callers (067's IBDataFeed, EClient, EDecoder).
// It opens a TCP connection to TWS or the gateway (a host, not part of this program), sends the
// "API\0" handshake with the version range, reads the server's version answer and frames every
// request as a 4-byte big-endian length followed by zero-terminated fields.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace IBApi
{
    public class EClientSocket : EClient, EClientMsgSink
    {
        /// <summary>Field terminator of the wire protocol.</summary>
        public static readonly char EOL = '\0';

        private readonly EReaderSignal eReaderSignal;

        public EClientSocket(EWrapper wrapper, EReaderSignal eReaderSignal) : base(wrapper)
        {
            this.eReaderSignal = eReaderSignal;
        }

        public void eConnect(string host, int port, int clientId)
        {
            eConnect(host, port, clientId, false);
        }

        public void eConnect(string host, int port, int clientId, bool extraAuth)
        {
            if (isConnected)
            {
                wrapper.error(EClientErrors.NO_VALID_ID, Util.CurrentTimeMillis(), EClientErrors.AlreadyConnected.Code, EClientErrors.AlreadyConnected.Message, "");
                return;
            }
            try
            {
                validateInvalidSymbols(host);
                OutStream = new TcpClient(host, port) { NoDelay = true };
                tcpStream = OutStream.GetStream();
                socketTransport = new StreamTransport(tcpStream);
                isConnected = true;
                this.clientId = clientId;
                this.extraAuth = extraAuth;
                sendConnectRequest();

                // The first answer is the server version; without AsyncEConnect it is read here.
                if (!AsyncEConnect)
                {
                    var decoder = new EDecoder(0, wrapper, this);
                    while (serverVersion == 0 && tcpStream != null)
                        decoder.parseAndProcessMsg(ReadByteArray(ReadInt()));
                }
            }
            catch (EClientException e)
            {
                wrapper.error(EClientErrors.NO_VALID_ID, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                eDisconnect();
            }
            catch (Exception)
            {
                wrapper.error(EClientErrors.NO_VALID_ID, Util.CurrentTimeMillis(), EClientErrors.CONNECT_FAIL.Code, EClientErrors.CONNECT_FAIL.Message, "");
                eDisconnect();
            }
        }

        void EClientMsgSink.serverVersion(int version, string time)
        {
            serverVersion = version;
            ServerTime = time;
            if (!AsyncEConnect)
                startApi();
        }

        void EClientMsgSink.redirect(string host)
        {
            if (!allowRedirect)
            {
                wrapper.error(EClientErrors.NO_VALID_ID, Util.CurrentTimeMillis(), EClientErrors.CONNECT_FAIL.Code, EClientErrors.CONNECT_FAIL.Message, "");
                eDisconnect();
                return;
            }
            // "host:port"; the port stays the current one when the address names none.
            string[] parts = host.Split(':');
            int port = parts.Length > 1 ? int.Parse(parts[1]) : ((IPEndPoint)OutStream.Client.RemoteEndPoint).Port;
            eDisconnect(false);
            isConnected = false;
            serverVersion = 0;
            eConnect(parts[0], port, clientId, extraAuth);
        }

        public override void eDisconnect(bool resetState = true)
        {
            base.eDisconnect(resetState);
            OutStream?.Close();
            tcpStream = null;
            socketTransport = null;
        }

        protected override uint prepareBuffer(BinaryWriter paramsList)
        {
            // With the V100+ framing a 4-byte slot is kept for the length that CloseAndSend fills in.
            uint lengthPos = (uint)paramsList.BaseStream.Position;
            if (useV100Plus)
                paramsList.Write(0);
            return lengthPos;
        }

        protected override void CloseAndSend(BinaryWriter request, uint lengthPos)
        {
            if (useV100Plus)
            {
                int length = (int)(request.BaseStream.Length - lengthPos - sizeof(int));
                request.Seek((int)lengthPos, SeekOrigin.Begin);
                request.Write(IPAddress.HostToNetworkOrder(length));
            }
            socketTransport.Send(new EMessage(((MemoryStream)request.BaseStream).ToArray()));
        }
    }
}
