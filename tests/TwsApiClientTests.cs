using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using IBApi;
using Xunit;

namespace Tests.TwsApiClient
{
    /// <summary>
    /// The TWS API client against a local TcpListener standing in for TWS: the handshake, the
    /// requests on the wire, and the messages the reader hands to EDecoder and on to EWrapper.
    /// </summary>
    public class TwsClientTests
    {
        [Fact]
        public void ConnectSendsHandshakeAndMarketDataRequestAndDecodesTickPrice()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            byte[] handshake = null;
            List<string> startApi = null, mktData = null;
            Task server = Task.Run(() =>
            {
                using (TcpClient tws = listener.AcceptTcpClient())
                {
                    NetworkStream stream = tws.GetStream();
                    handshake = ReadExactly(stream, 4 + 4 + 10);
                    WriteFrame(stream, Fields("176", "20260101 10:00:00 EST"));
                    startApi = ReadFields(stream);
                    mktData = ReadFields(stream);
                    WriteFrame(stream, Fields("1", "6", "5", "1", "101.5", "300", "3"));
                    Thread.Sleep(500);
                }
            });

            var wrapper = new RecordingWrapper();
            var signal = new EReaderMonitorSignal();
            var client = new EClientSocket(wrapper, signal);
            client.eConnect("127.0.0.1", port, 0);
            Assert.True(client.IsConnected());
            Assert.Equal(176, client.ServerVersion);
            Assert.Equal("20260101 10:00:00 EST", client.ServerTime);

            var contract = new Contract { Symbol = "AAPL", SecType = "STK", Exchange = "SMART", Currency = "USD" };
            client.reqMktData(5, contract, "233", false, false, null);
            var reader = new EReader(client, signal);
            reader.Start();
            WaitFor(() => wrapper.Ticks.Count >= 2, signal, reader);
            client.eDisconnect();
            server.Wait(5000);
            listener.Stop();

            // "API\0", then the framed version range with the (empty) connect options after a space.
            Assert.Equal(Encoding.ASCII.GetBytes("API\0"), handshake.Take(4).ToArray());
            Assert.Equal(new byte[] { 0, 0, 0, 10 }, handshake.Skip(4).Take(4).ToArray());
            Assert.Equal("v100..203 ", Encoding.ASCII.GetString(handshake, 8, 10));
            Assert.Equal(new[] { "71", "2", "0", "" }, startApi);
            Assert.Equal(new[] { "1", "11", "5", "0", "AAPL", "STK", "", "0", "", "", "SMART", "", "USD", "", "", "0", "233", "0", "0", "" }, mktData);
            Assert.Contains("connectAck", wrapper.Calls);
            // Price 101.5 on BID with mask 3 (can auto-execute, past limit), then its size as BID_SIZE.
            Assert.Equal("tickPrice 5 1 101.5 True True False", wrapper.Ticks[0]);
            Assert.Equal("tickSize 5 0 300", wrapper.Ticks[1]);
        }

        [Fact]
        public void ProtobufServerGetsBinaryMessageIdsAndOrderMessagesAreDecoded()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            byte[] startApi = null;
            Task server = Task.Run(() =>
            {
                using (TcpClient tws = listener.AcceptTcpClient())
                {
                    NetworkStream stream = tws.GetStream();
                    ReadExactly(stream, 4 + 4 + 10);
                    WriteFrame(stream, Fields("203", "20260101 10:00:00 EST"));
                    startApi = ReadFrame(stream);
                    var status = new IBApi.protobuf.OrderStatus { OrderId = 7, Status = "Filled", Filled = "100", Remaining = "0", AvgFillPrice = 12.5, PermId = 123456789012L };
                    WriteFrame(stream, new byte[] { 0, 0, 0, 203 }.Concat(status.ToByteArray()).ToArray());
                    var open = new IBApi.protobuf.OpenOrder
                    {
                        OrderId = 11,
                        Contract = new IBApi.protobuf.Contract { ConId = 265598, Symbol = "AAPL", SecType = "STK", Exchange = "SMART", Currency = "USD" },
                        Order = new IBApi.protobuf.Order { Action = "BUY", TotalQuantity = "10", OrderType = "LMT", LmtPrice = 150.25, Tif = "DAY" },
                        OrderState = new IBApi.protobuf.OrderState { Status = "Submitted" }
                    };
                    WriteFrame(stream, new byte[] { 0, 0, 0, 205 }.Concat(open.ToByteArray()).ToArray());
                    Thread.Sleep(500);
                }
            });

            var wrapper = new RecordingWrapper();
            var signal = new EReaderMonitorSignal();
            var client = new EClientSocket(wrapper, signal);
            client.eConnect("127.0.0.1", port, 3);
            var reader = new EReader(client, signal);
            reader.Start();
            WaitFor(() => wrapper.Orders.Count >= 2, signal, reader);
            client.eDisconnect();
            server.Wait(5000);
            listener.Stop();

            // From server version 201 the message id is a 4-byte big-endian integer.
            Assert.Equal(new byte[] { 0, 0, 0, 71 }, startApi.Take(4).ToArray());
            Assert.Equal("2\u00003\u0000\u0000", Encoding.ASCII.GetString(startApi, 4, startApi.Length - 4));
            Assert.Equal("orderStatus 7 Filled 100 0 12.5 123456789012", wrapper.Orders[0]);
            Assert.Equal("openOrder 11 265598 AAPL STK SMART USD BUY 10 LMT 150.25 DAY Submitted", wrapper.Orders[1]);
        }

        [Fact]
        public void ConnectWithoutTwsReportsConnectFailure()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var wrapper = new RecordingWrapper();
            var client = new EClientSocket(wrapper, new EReaderMonitorSignal());
            client.eConnect("127.0.0.1", port, 0);

            Assert.False(client.IsConnected());
            Assert.Contains("error -1 502 Couldn't connect to TWS.", wrapper.Calls);
        }

        [Fact]
        public void ProtobufOrderKeepsEveryFieldApartThroughARoundTrip()
        {
            // Each optional field of the open-order message has its own presence bit: setting all of
            // them, clearing one must drop only that one, and the wire form must parse back equal.
            var order = new IBApi.protobuf.Order();
            var fields = typeof(IBApi.protobuf.Order).GetProperties().Where(p => p.CanWrite && typeof(IBApi.protobuf.Order).GetProperty("Has" + p.Name) != null).ToList();
            foreach (var field in fields)
                field.SetValue(order, field.PropertyType == typeof(string) ? (object)"x" : Convert.ChangeType(7, field.PropertyType));
            foreach (var field in fields)
            {
                var copy = order.Clone();
                typeof(IBApi.protobuf.Order).GetMethod("Clear" + field.Name).Invoke(copy, null);
                Assert.Equal(new[] { field.Name }, fields.Where(f => !(bool)typeof(IBApi.protobuf.Order).GetProperty("Has" + f.Name).GetValue(copy)).Select(f => f.Name));
            }
            Assert.Equal(order, IBApi.protobuf.Order.Parser.ParseFrom(order.ToByteArray()));
        }

        private static void WaitFor(Func<bool> done, EReaderSignal signal, EReader reader)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!done() && DateTime.Now < end)
            {
                Task.Run(() => signal.waitForSignal()).Wait(200);
                reader.processMsgs();
            }
        }

        private static byte[] Fields(params string[] fields)
        {
            return Encoding.ASCII.GetBytes(string.Concat(fields.Select(f => f + "\0")));
        }

        private static void WriteFrame(Stream stream, byte[] payload)
        {
            byte[] length = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(payload.Length));
            stream.Write(length, 0, 4);
            stream.Write(payload, 0, payload.Length);
        }

        private static byte[] ReadFrame(Stream stream)
        {
            int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ReadExactly(stream, 4), 0));
            return ReadExactly(stream, length);
        }

        private static List<string> ReadFields(Stream stream)
        {
            string text = Encoding.ASCII.GetString(ReadFrame(stream));
            return text.Substring(0, text.Length - 1).Split('\0').ToList();
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>Records the callbacks the tests look at; the others do nothing.</summary>
    internal class RecordingWrapper : EWrapper
    {
        public readonly List<string> Calls = new List<string>();
        public readonly List<string> Ticks = new List<string>();
        public readonly List<string> Orders = new List<string>();

        public void error(int id, long errorTime, int errorCode, string errorMsg, string advancedOrderRejectJson) { lock (Calls) Calls.Add("error " + id + " " + errorCode + " " + errorMsg); }
        public void connectAck() { lock (Calls) Calls.Add("connectAck"); }
        public void tickPrice(int tickerId, int field, double price, TickAttrib attribs) { lock (Ticks) Ticks.Add("tickPrice " + tickerId + " " + field + " " + price.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + attribs.CanAutoExecute + " " + attribs.PastLimit + " " + attribs.PreOpen); }
        public void tickSize(int tickerId, int field, decimal size) { lock (Ticks) Ticks.Add("tickSize " + tickerId + " " + field + " " + size); }
        public void orderStatus(int orderId, string status, decimal filled, decimal remaining, double avgFillPrice, long permId, int parentId, double lastFillPrice, int clientId, string whyHeld, double mktCapPrice) { lock (Orders) Orders.Add("orderStatus " + orderId + " " + status + " " + filled + " " + remaining + " " + avgFillPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + permId); }

        public void openOrder(int orderId, Contract contract, Order order, OrderState orderState) { lock (Orders) Orders.Add("openOrder " + orderId + " " + contract.ConId + " " + contract.Symbol + " " + contract.SecType + " " + contract.Exchange + " " + contract.Currency + " " + order.Action + " " + order.TotalQuantity + " " + order.OrderType + " " + order.LmtPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + order.Tif + " " + orderState.Status); }

        public void errorProtoBuf(IBApi.protobuf.ErrorMessage errorMessageProto) { }
        public void connectionClosed() { }
        public void currentTime(long time) { }
        public void currentTimeInMillis(long timeInMillis) { }
        public void tickString(int tickerId, int field, string value) { }
        public void tickGeneric(int tickerId, int field, double value) { }
        public void tickEFP(int tickerId, int tickType, double basisPoints, string formattedBasisPoints, double impliedFuture, int holdDays, string futureLastTradeDate, double dividendImpact, double dividendsToLastTradeDate) { }
        public void tickSnapshotEnd(int tickerId) { }
        public void tickOptionComputation(int tickerId, int field, int tickAttrib, double impliedVolatility, double delta, double optPrice, double pvDividend, double gamma, double vega, double theta, double undPrice) { }
        public void tickReqParams(int tickerId, double minTick, string bboExchange, int snapshotPermissions) { }
        public void tickNews(int tickerId, long timeStamp, string providerCode, string articleId, string headline, string extraData) { }
        public void tickByTickAllLast(int reqId, int tickType, long time, double price, decimal size, TickAttribLast tickAttribLast, string exchange, string specialConditions) { }
        public void tickByTickBidAsk(int reqId, long time, double bidPrice, double askPrice, decimal bidSize, decimal askSize, TickAttribBidAsk tickAttribBidAsk) { }
        public void tickByTickMidPoint(int reqId, long time, double midPoint) { }
        public void marketDataType(int reqId, int marketDataType) { }
        public void nextValidId(int orderId) { }
        public void managedAccounts(string accountsList) { }
        public void updateAccountValue(string key, string value, string currency, string accountName) { }
        public void updatePortfolio(Contract contract, decimal position, double marketPrice, double marketValue, double averageCost, double unrealizedPNL, double realizedPNL, string accountName) { }
        public void updateAccountTime(string timestamp) { }
        public void accountDownloadEnd(string account) { }
        public void accountSummary(int reqId, string account, string tag, string value, string currency) { }
        public void accountSummaryEnd(int reqId) { }
        public void accountUpdateMulti(int requestId, string account, string modelCode, string key, string value, string currency) { }
        public void accountUpdateMultiEnd(int requestId) { }
        public void position(string account, Contract contract, decimal pos, double avgCost) { }
        public void positionEnd() { }
        public void positionMulti(int requestId, string account, string modelCode, Contract contract, decimal pos, double avgCost) { }
        public void positionMultiEnd(int requestId) { }
        public void orderStatusProtoBuf(IBApi.protobuf.OrderStatus orderStatusProto) { }
        public void openOrderProtoBuf(IBApi.protobuf.OpenOrder openOrderProto) { }
        public void openOrderEnd() { }
        public void openOrdersEndProtoBuf(IBApi.protobuf.OpenOrdersEnd openOrdersEndProto) { }
        public void orderBound(long orderId, int apiClientId, int apiOrderId) { }
        public void completedOrder(Contract contract, Order order, OrderState orderState) { }
        public void completedOrdersEnd() { }
        public void execDetails(int reqId, Contract contract, Execution execution) { }
        public void execDetailsProtoBuf(IBApi.protobuf.ExecutionDetails executionDetailsProto) { }
        public void execDetailsEnd(int reqId) { }
        public void execDetailsEndProtoBuf(IBApi.protobuf.ExecutionDetailsEnd executionDetailsEndProto) { }
        public void commissionAndFeesReport(CommissionAndFeesReport commissionAndFeesReport) { }
        public void contractDetails(int reqId, ContractDetails contractDetails) { }
        public void bondContractDetails(int reqId, ContractDetails contract) { }
        public void contractDetailsEnd(int reqId) { }
        public void deltaNeutralValidation(int reqId, DeltaNeutralContract deltaNeutralContract) { }
        public void updateMktDepth(int tickerId, int position, int operation, int side, double price, decimal size) { }
        public void updateMktDepthL2(int tickerId, int position, string marketMaker, int operation, int side, double price, decimal size, bool isSmartDepth) { }
        public void mktDepthExchanges(DepthMktDataDescription[] depthMktDataDescriptions) { }
        public void updateNewsBulletin(int msgId, int msgType, string message, string origExchange) { }
        public void receiveFA(int faDataType, string faXmlData) { }
        public void replaceFAEnd(int reqId, string text) { }
        public void historicalData(int reqId, Bar bar) { }
        public void historicalDataUpdate(int reqId, Bar bar) { }
        public void historicalDataEnd(int reqId, string start, string end) { }
        public void historicalSchedule(int reqId, string startDateTime, string endDateTime, string timeZone, HistoricalSession[] sessions) { }
        public void historicalTicks(int reqId, HistoricalTick[] ticks, bool done) { }
        public void historicalTicksBidAsk(int reqId, HistoricalTickBidAsk[] ticks, bool done) { }
        public void historicalTicksLast(int reqId, HistoricalTickLast[] ticks, bool done) { }
        public void headTimestamp(int reqId, string headTimestamp) { }
        public void histogramData(int reqId, HistogramEntry[] data) { }
        public void realtimeBar(int reqId, long date, double open, double high, double low, double close, decimal volume, decimal WAP, int count) { }
        public void scannerParameters(string xml) { }
        public void scannerData(int reqId, int rank, ContractDetails contractDetails, string distance, string benchmark, string projection, string legsStr) { }
        public void scannerDataEnd(int reqId) { }
        public void fundamentalData(int reqId, string data) { }
        public void verifyMessageAPI(string apiData) { }
        public void verifyCompleted(bool isSuccessful, string errorText) { }
        public void verifyAndAuthMessageAPI(string apiData, string xyzChallenge) { }
        public void verifyAndAuthCompleted(bool isSuccessful, string errorText) { }
        public void displayGroupList(int reqId, string groups) { }
        public void displayGroupUpdated(int reqId, string contractInfo) { }
        public void securityDefinitionOptionParameter(int reqId, string exchange, int underlyingConId, string tradingClass, string multiplier, HashSet<string> expirations, HashSet<double> strikes) { }
        public void securityDefinitionOptionParameterEnd(int reqId) { }
        public void softDollarTiers(int reqId, SoftDollarTier[] tiers) { }
        public void familyCodes(FamilyCode[] familyCodes) { }
        public void symbolSamples(int reqId, ContractDescription[] contractDescriptions) { }
        public void smartComponents(int reqId, Dictionary<int, KeyValuePair<string, char>> theMap) { }
        public void newsProviders(NewsProvider[] newsProviders) { }
        public void newsArticle(int requestId, int articleType, string articleText) { }
        public void historicalNews(int requestId, string time, string providerCode, string articleId, string headline) { }
        public void historicalNewsEnd(int requestId, bool hasMore) { }
        public void rerouteMktDataReq(int reqId, int conId, string exchange) { }
        public void rerouteMktDepthReq(int reqId, int conId, string exchange) { }
        public void marketRule(int marketRuleId, PriceIncrement[] priceIncrements) { }
        public void pnl(int reqId, double dailyPnL, double unrealizedPnL, double realizedPnL) { }
        public void pnlSingle(int reqId, decimal pos, double dailyPnL, double unrealizedPnL, double realizedPnL, double value) { }
        public void wshMetaData(int reqId, string dataJson) { }
        public void wshEventData(int reqId, string dataJson) { }
        public void userInfo(int reqId, string whiteBrandingId) { }
    }

    public class OrderConditionTextTests
    {
        [Fact]
        public void A_below_threshold_condition_keeps_its_whole_value_when_parsed_from_text()
        {
            var parsed = Assert.IsType<TimeCondition>(OrderCondition.Parse("TIME is < 20240105 09:30:00"));
            Assert.False(parsed.IsMore);
            Assert.Equal("20240105 09:30:00", parsed.Time);
        }
    }
}
