/*
 * Encodes and sends the client's messages to a server over a stream: first the connection
 * handshake, then startApi and individual requests, and finally disconnects. sendConnectRequest
 * writes either an "API" prefix followed by a framed version-and-options string, or a legacy
 * version number ending in a zero byte. startApi and the request methods share one pattern: check
 * the connection and server version, reserve a length slot with prepareBuffer, append fields with
 * BeltaVo helpers, then pass the same writer and position to CloseAndSend. An EClientException
 * raised while fields are appended goes to wrapper.error and the request is dropped. eDisconnect
 * clears the negotiated state, closes the stream and notifies the wrapper.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;

namespace IBApi {
    /// <param name="wrapper"> The EWrapper object for that client. This object implements the EWrapper interface.</param>
    public abstract partial class EClient
    {
        /// <summary>
        /// Gates optional fields: each `serverVersion &gt;= ...` test below decides whether a field
        /// is written. eDisconnect puts it back to 0.
        /// </summary>
        protected int serverVersion = 0;
        protected ETransport socketTransport = null;
       
        protected EWrapper wrapper = null;
        /// <summary>
        /// Volatile, so a thread polling IsConnected sees the value eDisconnect last wrote.
        /// </summary>
        protected volatile bool isConnected = false;
        /// <summary>
        /// -1 means no client id. eDisconnect restores it, and startApi sends whatever value it
        /// holds.
        /// </summary>
        protected int clientId = -1;
        protected bool extraAuth = false;
        /// <summary>
        /// True by default. DisableUseV100Plus clears it, which makes sendConnectRequest take the
        /// legacy branch.
        /// </summary>
        protected bool useV100Plus = true;
        /// <summary>
        /// Appended after the version text in the v100 handshake. SetConnectOptions only changes it
        /// while disconnected.
        /// </summary>
        private string connectOptions = "";
        protected bool allowRedirect = false;
        private string serverTime = "";
        protected Stream tcpStream = null;
        
        private bool v100Received;
        
		public EClient(EWrapper wrapper)
        {
            // Every error report and the connectionClosed notice below go through this object, so
            // the calls that use it need it to be non-null.
            this.wrapper = wrapper;
            clientId = -1;
            extraAuth = false;
            isConnected = false;
            optionalCapabilities = "";
            AsyncEConnect = false;
        }

        public void SetConnectOptions(string connectOptions)
        {

            // While connected, the change is refused with an AlreadyConnected error carrying
            // clientId, and the old options stay in force.
            if (IsConnected())
            {
                wrapper.error(clientId, Util.CurrentTimeMillis(), EClientErrors.AlreadyConnected.Code, EClientErrors.AlreadyConnected.Message, "");
                return;
            }
            this.connectOptions = connectOptions;
        }

        public void SetOptionalCapabilities(string optionalCapabilities)
        {
            // Unlike SetConnectOptions, this setter has no connected check. The value is only sent
            // by startApi when the server version allows it.
            this.optionalCapabilities = optionalCapabilities;
        }

        public void DisableUseV100Plus()
        {
            useV100Plus = false;
            // The legacy handshake never sends connectOptions, so they are cleared along with the
            // flag.
            connectOptions = "";
        }

        internal int OutStreamSleepTime;
        internal TcpClient OutStream = null;
        internal int pingInterval = 0;

        /// <summary>
        /// Returns a position that every caller here passes unchanged, together with the same
        /// writer, to CloseAndSend, which finishes and transmits the message.
        /// </summary>
        protected abstract uint prepareBuffer(BinaryWriter paramsList);

        protected abstract void CloseAndSend(BinaryWriter request, uint lengthPos);

        internal bool UseV100Plus => useV100Plus;

        public EWrapper Wrapper => wrapper;

        public bool AllowRedirect
        {
            get => allowRedirect;
            set => allowRedirect = value;
        }

        public int ServerVersion => serverVersion;

        /// <summary>
        /// Checks if connection is alive
        /// </summary>
        public bool IsConnected()
        {
            return isConnected;
        }

        public string ServerTime
        {
            get => serverTime;
            protected set => serverTime = value;
        }


        /// <summary>
        /// Encodes the API header and API version for sending
        /// </summary>
        protected void sendConnectRequest()
        {
            try
            {
                if (useV100Plus)
                {
                    var paramsList = new BinaryWriter(new MemoryStream());
                    // The "API" prefix is written before prepareBuffer, so it sits ahead of the
                    // reserved length slot.
                    BeltaVo.AddParameter(paramsList, "API");

                    var lengthPos = prepareBuffer(paramsList);
                    // The body is raw ASCII text rather than a BeltaVo field: "v", then az, a
                    // space and connectOptions. With empty options the text ends in a trailing
                    // space.
                    paramsList.Write(System.Text.Encoding.ASCII.GetBytes("v" + az + ' ' + connectOptions));
                    CloseAndSend(paramsList, lengthPos);
                }
                else
                {
                    // The legacy handshake is the decimal text of 66 followed by one zero byte,
                    // that is '6', '6', 0. It goes straight to socketTransport, bypassing
                    // prepareBuffer and CloseAndSend.
                    int clientVersion = 66;
                    var buff = new List<byte>();
                    buff.AddRange(System.Text.Encoding.ASCII.GetBytes(clientVersion.ToString()));
                    buff.Add(0);
                    socketTransport.Send(new EMessage(buff.ToArray()));
                }
            }

            catch (IOException)
            {
                // The failure is reported as CONNECT_FAIL and then rethrown, so the caller of the
                // handshake also sees it.
                wrapper.error(clientId, Util.CurrentTimeMillis(), EClientErrors.CONNECT_FAIL.Code, EClientErrors.CONNECT_FAIL.Message, "");
                throw;
            }
        }

        protected void validateInvalidSymbols(string host)
        {
            // Null values are skipped. Checks run in order host, connectOptions,
            // optionalCapabilities, and the first value that is not printable ASCII throws with
            // that text attached.
            if (host != null && !BeltaVo.isAsciiPrintable(host))
                throw new EClientException(EClientErrors.INVALID_SYMBOL, host);

            if (connectOptions != null && !BeltaVo.isAsciiPrintable(connectOptions))
                throw new EClientException(EClientErrors.INVALID_SYMBOL, connectOptions);

            if (optionalCapabilities != null && !BeltaVo.isAsciiPrintable(optionalCapabilities))
                throw new EClientException(EClientErrors.INVALID_SYMBOL, optionalCapabilities);
        }

        public static bool useProtoBuf(int serverVersion, OutgoingMessages outgoingMessage)
        {
            // Protobuf is used only when the message appears in PROTOBUF_MSG_IDS and its mapped
            // value is at most serverVersion. For example, a mapped value of 201 with
            // serverVersion 200 gives false, and an unmapped message also gives false.
            if (Constants.PROTOBUF_MSG_IDS.TryGetValue(outgoingMessage, out int messageId))
            {
                return messageId <= serverVersion;
            }

            return false;
        }

        public void startApi()
        {
            if (!CheckConnection()) return;

            var paramsList = new BinaryWriter(new MemoryStream());
            var lengthPos = prepareBuffer(paramsList);

            try
            {
                // Message type, then version 2, then clientId. Optional capabilities are added
                // only when the server is new enough.
                BeltaVo.AddParameter(paramsList, OutgoingMessages.StartApi, serverVersion); // Msg Type
                BeltaVo.AddParameter(paramsList, 2); // Version
                BeltaVo.AddParameter(paramsList, clientId);
                if (serverVersion >= MinServerVer.OPTIONAL_CAPABILITIES)
                {
                    BeltaVo.AddParameter(paramsList, optionalCapabilities);
                }

            }
            catch (EClientException e)
            {
                // There is no request id here, so the error is reported against NO_VALID_ID.
                wrapper.error(EClientErrors.NO_VALID_ID, Util.CurrentTimeMillis(), e.Err.Code ,e.Err.Message + e.Text, "");
                return;
            }

            CloseAndSend(paramsList, lengthPos);
        }

        /// <summary>
        /// Optional capabilities, provided by the vendors if needed
        /// </summary>
        public string optionalCapabilities { get; set; } = "";

        /// <summary>
        /// Terminates the connections with TWS.<para/> 
        /// Calling this function does not cancel orders that have already been sent.
        /// </summary>
        public void Close()
        {
            // Uses the default resetState of true, so the state is reset and connectionClosed
            // fires.
            eDisconnect();
        }

        /// <summary>
        /// Disconnects from TWS/Gateway
        /// </summary>
        public virtual void eDisconnect(bool resetState = true)
        {
            // Without a transport, nothing is reset and no callback is made.
            if (socketTransport == null) return;

            // With resetState false, the negotiated state is kept and the stream is still closed,
            // but connectionClosed is not raised.
            if (resetState)
            {
                isConnected = false;
                extraAuth = false;
                clientId = -1;
                serverVersion = 0;
	            optionalCapabilities = "";
            }

            if (tcpStream != null)
                tcpStream.Close();

            if (resetState)
                wrapper.connectionClosed();
        }

        /// <summary>
        /// <para>Requests closed orders.</para>
        ///
        /// <para>Only available with API version 1013 and higher.</para>
        /// 
        /// <para>It is recommended that this method be called only once, at the start of the client app.</para>
        /// 
        /// </summary>
        /// <param name="apiOnly">Request only completed API orders</param>
        public void reqCompletedOrders(bool apiOnly)
        {
            if (!CheckConnection()) return;

            if (!CheckServerVersion(MinServerVer.COMPLETED_ORDERS,
                OutgoingMessages.ReqCompletedOrders.ToString()))
            {
                return;
            }

            BinaryWriter paramsList = null;
            uint lengthPos = 0;

            paramsList = new BinaryWriter(new MemoryStream());
            // This request has no try block, and the CloseAndSend overload receives the error to
            // report if sending fails.
            lengthPos = prepareBuffer(paramsList);

            BeltaVo.AddParameter(paramsList, OutgoingMessages.ReqCompletedOrders, serverVersion);
            BeltaVo.AddParameter(paramsList, apiOnly);

            CloseAndSend(paramsList, lengthPos, EClientErrors.FAIL_SEND_REQCOMPLETEDORDERS);
        }
        
        
        /// <summary>
        /// Cancel streaming tick-by-tick data for contract information.<para/> 
        /// Product: TWS , version: 9.72+
        /// </summary>
        /// <param name="requestId">unique identifier of request to cancel</param>
        public void cancelTickByTickData(int requestId)
        {
            if (!CheckConnection()) return;

            if (!CheckServerVersion(MinServerVer.TICK_BY_TICK,
                OutgoingMessages.CancelTickByTickData.ToString()))
            {
                return;
            }

            BinaryWriter paramsList = null;
            uint lengthPos = 0;

            paramsList = new BinaryWriter(new MemoryStream());
            lengthPos = prepareBuffer(paramsList);
            BeltaVo.AddParameter(paramsList, OutgoingMessages.CancelTickByTickData, serverVersion);
            BeltaVo.AddParameter(paramsList, requestId);

            // This overload takes the request id, so a send failure is reported against the
            // cancelled request.
            CloseAndSend(requestId, paramsList, lengthPos, EClientErrors.FAIL_SEND_CANCELTICKBYTICKDATA);
            
        }

        /// <summary>
        /// Requests tick-by-tick data.<para/>
        /// 
        /// Product: TWS , version: 9.72+<para/>
        /// </summary>
        /// <param name="requestId"> Unique identifier of the request</param>
        /// <param name="contract">The IBApi.Contract for which we want to retrieve the data</param>
        /// <param name="tickType">TickByTick request type: "Last","AllLast","BidAsk" or "MidPoint"</param>
        /// <param name="numberOfTicks">Number of ticks</param>
        /// <param name="ignoreSize">Ignore size flag</param>
        public void reqTickByTickData(int requestId, Contract contract, string tickType, int numberOfTicks, bool ignoreSize)
        {
            if (!CheckConnection()) return;

            if (!CheckServerVersion(MinServerVer.TICK_BY_TICK,
                OutgoingMessages.ReqTickByTickData.ToString()))
            {
                return;
            }

            // Only non-default values need the newer server. With numberOfTicks 0 and ignoreSize
            // false, an older server passes this check and the two fields are omitted at the
            // version test below.
            if (numberOfTicks != 0 || ignoreSize)
            {

                if (!CheckServerVersion(MinServerVer.TICK_BY_TICK_IGNORE_SIZE, "  It does not support ignoreSize and numberOfTicks parameters."))
                {
                    return;
                }
            }

            BinaryWriter paramsList = null;
            uint lengthPos = 0;

            paramsList = new BinaryWriter(new MemoryStream());
            lengthPos = prepareBuffer(paramsList);

            try
            {
                BeltaVo.AddParameter(paramsList, OutgoingMessages.ReqTickByTickData, serverVersion);
                BeltaVo.AddParameter(paramsList, requestId);
                // contract is dereferenced without a null check, so callers must pass one. Fields
                // go out in this fixed order, which the receiving side reads positionally.
                BeltaVo.AddParameter(paramsList, contract.ConId);
                BeltaVo.AddParameter(paramsList, contract.Symbol);
                BeltaVo.AddParameter(paramsList, contract.SecType);
                BeltaVo.AddParameter(paramsList, contract.LastTradeDateOrContractMonth);
                BeltaVo.AddParameterMax(paramsList, contract.Strike);
                BeltaVo.AddParameter(paramsList, contract.Right);
                BeltaVo.AddParameter(paramsList, contract.Multiplier);
                BeltaVo.AddParameter(paramsList, contract.Exchange);
                BeltaVo.AddParameter(paramsList, contract.PrimaryExch);
                BeltaVo.AddParameter(paramsList, contract.Currency);
                BeltaVo.AddParameter(paramsList, contract.LocalSymbol);
                BeltaVo.AddParameter(paramsList, contract.TradingClass);
                BeltaVo.AddParameter(paramsList, tickType);

                // Same threshold as the earlier check, so the message layout matches what was
                // allowed above.
                if (serverVersion >= MinServerVer.TICK_BY_TICK_IGNORE_SIZE)
                {
                    BeltaVo.AddParameter(paramsList, numberOfTicks);
                    BeltaVo.AddParameter(paramsList, ignoreSize);
                }
            }
            catch (EClientException e)
            {
                wrapper.error(requestId, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                return;
            }

            CloseAndSend(requestId, paramsList, lengthPos, EClientErrors.FAIL_SEND_REQTICKBYTICKDATA);
        }

        public void cancelHistoricalData(int reqId)
        {
            if (CheckConnection() == false)
                return;
            // The server version must be at least 24 before the cancel is sent.
            if (!CheckServerVersion(24, OutgoingMessages.CancelHistoricalData.ToString()))
                return;
            
            // The cancel is sent as message version 1 carrying the request id. On failure,
            // FAIL_SEND_CANHISTDATA is reported.
            SendCancelRequest(OutgoingMessages.CancelHistoricalData, 1, reqId , EClientErrors.FAIL_SEND_CANHISTDATA, serverVersion);
        }

        /// <summary>
        /// <para>Call this method to calculate volatility for a supplied option price and underlying 
        /// price. <para/>Result will be delivered via wrapper.calculateImpliedVolatility() </para>
        /// </summary>
        /// <param name="reqId">unique identifier of the request</param>
        /// <param name="contract">The IBApi.Contract for which you want to calculate volatility</param>
        /// <param name="optionPrice">Hypothetical option price</param>
        /// <param name="underPrice">Hypothetical price of underlying</param>
        /// <param name="impliedVolatilityOptions">List of TagValue. For Internal use only. Use default value XYZ</param>
        public void calculateImpliedVolatility(int reqId, Contract contract, double optionPrice, double underPrice, List<TagValue> impliedVolatilityOptions)
        {
            if (CheckConnection() == false)
                return;
            if (!CheckServerVersion(49, OutgoingMessages.ReqCalcImpliedVolat.ToString()))
                return;
            // A non-empty TradingClass requires TRADING_CLASS support. An empty one passes on
            // older servers and is simply not written at the version test further down.
            if (!Util.StringIsEmpty(contract.TradingClass))
            {
                if (!CheckServerVersion(MinServerVer.TRADING_CLASS, "  It does not support tradingClass parameter."))
                    return;
            }
            BinaryWriter paramsList = null;
            uint lengthPos = 0;

            paramsList = new BinaryWriter(new MemoryStream());
            lengthPos = prepareBuffer(paramsList);

            try
            {
                BeltaVo.AddParameter(paramsList, OutgoingMessages.ReqCalcImpliedVolat, serverVersion);
                // Message version 3 of this request.
                BeltaVo.AddParameter(paramsList, 3);
                BeltaVo.AddParameter(paramsList, reqId);
                BeltaVo.AddParameter(paramsList, contract.ConId);
                BeltaVo.AddParameter(paramsList, contract.Symbol);
                BeltaVo.AddParameter(paramsList, contract.SecType);
                BeltaVo.AddParameter(paramsList, contract.LastTradeDateOrContractMonth);
                BeltaVo.AddParameterMax(paramsList, contract.Strike);
                BeltaVo.AddParameter(paramsList, contract.Right);
                BeltaVo.AddParameter(paramsList, contract.Multiplier);
                BeltaVo.AddParameter(paramsList, contract.Exchange);
                BeltaVo.AddParameter(paramsList, contract.PrimaryExch);
                BeltaVo.AddParameter(paramsList, contract.Currency);
                BeltaVo.AddParameter(paramsList, contract.LocalSymbol);
                // The contract fields end with TradingClass only for servers that support it. The
                // two prices always follow.
                if (serverVersion >= MinServerVer.TRADING_CLASS)
                    BeltaVo.AddParameter(paramsList, contract.TradingClass);

                BeltaVo.AddParameter(paramsList, optionPrice);
                BeltaVo.AddParameter(paramsList, underPrice);

                // The options list is written only for servers at LINKING or above, and is ignored
                // otherwise.
                if (serverVersion >= MinServerVer.LINKING)
                {
                    BeltaVo.AddParameter(paramsList, impliedVolatilityOptions);
                }
            }
            catch (EClientException e)
            {
                // Encoding errors are reported against reqId and nothing is sent.
                wrapper.error(reqId, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                return;
            }

            CloseAndSend(reqId, paramsList, lengthPos, EClientErrors.FAIL_SEND_REQCALCIMPLIEDVOLAT);
        }        
    }
}
