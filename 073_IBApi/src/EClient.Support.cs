// Members of EClient that its request methods call and that the tree lacks (written from those
// callers): connection and server-version checks, sending with error reporting, cancel requests.
using System;
using System.IO;

namespace IBApi
{
    public abstract partial class EClient
    {
        // Version text of the handshake, read by sendConnectRequest.
        private string az => encodedVersion;

        // Backing field of AsyncEConnect.
        private bool _AsyncEConnect;

        protected bool CheckConnection()
        {
            if (!isConnected)
            {
                wrapper.error(EClientErrors.NO_VALID_ID, Util.CurrentTimeMillis(), EClientErrors.NOT_CONNECTED.Code, EClientErrors.NOT_CONNECTED.Message, "");
                return false;
            }
            return true;
        }

        protected bool CheckServerVersion(int requiredVersion)
        {
            return CheckServerVersion(EClientErrors.NO_VALID_ID, requiredVersion, "");
        }

        protected bool CheckServerVersion(int requestId, int requiredVersion)
        {
            return CheckServerVersion(requestId, requiredVersion, "");
        }

        protected bool CheckServerVersion(int requiredVersion, string updatetail)
        {
            return CheckServerVersion(EClientErrors.NO_VALID_ID, requiredVersion, updatetail);
        }

        protected bool CheckServerVersion(int tickerId, int requiredVersion, string updatetail)
        {
            if (serverVersion < requiredVersion)
            {
                wrapper.error(tickerId, Util.CurrentTimeMillis(), EClientErrors.UPDATE_TWS.Code, EClientErrors.UPDATE_TWS.Message + updatetail, "");
                return false;
            }
            return true;
        }

        protected void CloseAndSend(BinaryWriter paramsList, uint lengthPos, CodeMsgPair error)
        {
            CloseAndSend(EClientErrors.NO_VALID_ID, paramsList, lengthPos, error);
        }

        protected void CloseAndSend(int reqId, BinaryWriter paramsList, uint lengthPos, CodeMsgPair error)
        {
            try
            {
                CloseAndSend(paramsList, lengthPos);
            }
            catch (Exception)
            {
                wrapper.error(reqId, Util.CurrentTimeMillis(), error.Code, error.Message, "");
                Close();
            }
        }

        protected void SendCancelRequest(OutgoingMessages msgType, int version, int reqId, CodeMsgPair errorMessage, int serverVersion)
        {
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            BeltaVo.AddParameter(paramsList, msgType, serverVersion);
            BeltaVo.AddParameter(paramsList, version);
            BeltaVo.AddParameter(paramsList, reqId);
            CloseAndSend(reqId, paramsList, lengthPos, errorMessage);
        }
    }
}
