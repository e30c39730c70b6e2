/*
 * Decodes buffers from the trading server into callbacks on an EWrapper. parseAndProcessMsg wraps
 * each buffer in a BinaryReader kept in tickBidAskContext and reads a message id.
 * ProcessIncomingMessage then sends the message to one reader method per id. Text messages are
 * runs of zero-terminated fields pulled by ReadString and its typed wrappers, while ids above 200
 * carry a protobuf payload. The server version, stored in the same context and set by the first
 * message (the connect acknowledgement), decides which optional fields each reader consumes. Every
 * reader must take fields in exact stream order, because all of them share one reader position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace IBApi
{
    /// <summary>
    /// Between messages the decoder keeps only the server version in tickBidAskContext. Everything
    /// else is rebuilt for each buffer, and each handler reads and forwards one message's fields.
    /// </summary>
    internal sealed class EDecoder : IDecoder
    {
        /// <summary>
        /// Receives every decoded message. Every handler calls it with no null check, so it must be
        /// supplied.
        /// </summary>
        readonly EWrapper m_EWrapper;
        /// <summary>
        /// Optional. It only gets connect-level notices (redirect and server version) and is always
        /// called through ?., so a null sink just drops them.
        /// </summary>
        readonly EClientMsgSink m_EClientMsgSink;
        /// <summary>
        /// Version holds the negotiated server version and persists across messages. BinaryReader
        /// and MsgId are reset for each buffer. MsgId counts bytes consumed, since ReadString,
        /// ReadFully and BinaryReaderInt each add what they read.
        /// </summary>
        HistoricalTickBidAsk.Context tickBidAskContext = new HistoricalTickBidAsk.Context();

        /// <summary>
        /// With serverVersion 0, the next parsed buffer is taken as the connect acknowledgement.
        /// Any other value skips the handshake and decodes ordinary messages at once.
        /// </summary>
        public EDecoder(int serverVersion, EWrapper callback, EClientMsgSink sink = null)
        {
            tickBidAskContext.Version = serverVersion;
            m_EWrapper = callback;
            m_EClientMsgSink = sink;
        }

        /// <summary>
        /// Returns the number of bytes consumed as counted in MsgId, or -1 when the id is -1 or has
        /// no handler. For example, from server version 201 a buffer starting 00 00 00 03 yields id
        /// 3 with the count already at 4 before the order status fields are read. Parse failures in
        /// the readers are not caught here and reach the caller.
        /// </summary>
        public int parseAndProcessMsg(byte[] buf)
        {
            // The previous reader is disposed before the new one replaces it, so only one buffer
            // is live and each message must be fully decoded before the next call.
            tickBidAskContext.BinaryReader?.Dispose();
            tickBidAskContext.BinaryReader = new BinaryReader(new MemoryStream(buf));
            // Resetting the counter makes the returned value cover this buffer alone.
            tickBidAskContext.MsgId = 0;

            // Version 0 means no handshake has finished, so this buffer is the connect
            // acknowledgement and carries no message id.
            if (tickBidAskContext.Version == 0)
            {
                ProcessConnectAck();
                return tickBidAskContext.MsgId;
            }

            // From server version 201 the id is a 4-byte binary integer. Older servers send it as
            // a text field like every other value.
            int msgId = tickBidAskContext.Version >= 201 ? BinaryReaderInt() : ReadInt();

            // The whole buffer length is passed on as the size the protobuf handlers read for
            // their payload.
            return ProcessIncomingMessage(msgId, buf.Length) ? tickBidAskContext.MsgId : -1;
        }

        /// <summary>
        /// The first field is the server version. A value of -1 signals a redirect: the next field
        /// goes to the sink's redirect, and Version returns to 0 so the following buffer is again
        /// handled as a connect acknowledgement. Otherwise a server time field follows only from
        /// version 20, the sink learns the version, and connectAck fires last, after Version is
        /// already stored.
        /// </summary>
        private void ProcessConnectAck()
        {
            tickBidAskContext.Version = ReadInt();

            if (tickBidAskContext.Version == -1)
            {
                string srv = ReadString();

                tickBidAskContext.Version = 0;

                m_EClientMsgSink?.redirect(srv);

                return;
            }

            // Stays empty for servers below version 20, which send no time field.
            string serverTime = string.Empty;

            if (tickBidAskContext.Version >= 20)
            {
                serverTime = ReadString();
            }

            m_EClientMsgSink?.serverVersion(tickBidAskContext.Version, serverTime);

            m_EWrapper.connectAck();
        }

        /// <summary>
        /// Ids above 200 mark a protobuf payload for the id minus 200. So 203 becomes 3 and goes to
        /// the protobuf order status handler, while a plain 3 goes to the text reader. Only ids 3,
        /// 4, 5, 11, 53 and 55 have protobuf handlers. In either branch, an unlisted id reports
        /// UNKNOWN_ID through error with id -1 and returns false, which makes parseAndProcessMsg
        /// return -1.
        /// </summary>
        private bool ProcessIncomingMessage(int msgId, int msgSize)
        {
            // An id of -1 is rejected quietly, with no error callback.
            if (msgId == -1)
                return false;

            bool useProtoBuf = false;
            if (msgId > 200)
            {
                useProtoBuf = true;
                msgId -= 200;
            }

            if (useProtoBuf)
            {
                switch (msgId)
                {
                    case 3:
                        ProcessOrderStatusProtoBuf(msgSize);
                        break;
                    case 4:
                        ProcessErrorProtoBuf(msgSize);
                        break;
                    case 5:
                        ProcessOpenOrderProtoBuf(msgSize);
                        break;
                    case 11:
                        ProcessExecutionDetailsProtoBuf(msgSize);
                        break;
                    case 53:
                        ProcessOpenOrdersEndProtoBuf(msgSize);
                        break;
                    case 55:
                        ProcessExecutionDetailsEndProtoBuf(msgSize);
                        break;
                    default:
                        m_EWrapper.error(-1, Util.CurrentTimeMillis(), EClientErrors.UNKNOWN_ID.Code, EClientErrors.UNKNOWN_ID.Message, string.Empty);
                        return false;
                }

                return true;
            }

            // Text-encoded messages. Each case hands off to a reader that consumes that message's
            // fields in order. Ids without a case, such as 22 through 44, 48 and 60, fall to the
            // default.
            switch (msgId)
            {
                case 1:
                    ReadTickPrice();
                    break;

                case 2:
                    ReadTickSize();
                    break;

                case 3:
                    ProcessOrderStatusMessage();
                    break;

                case 4:
                    ReadError();
                    break;

                case 5:
                    ReadOpenOrder();
                    break;

                case 6:
                    ReadAccountValue();
                    break;

                case 7:
                    ReadPortfolioValue();
                    break;

                case 8:
                    ReadAccountUpdateTime();
                    break;

                case 9:
                    ReadNextValidId();
                    break;

                case 10:
                    ReadContractDetails();
                    break;

                case 11:
                    ReadExecutionDetails();
                    break;

                case 12:
                    ReadMarketDepth();
                    break;

                case 13:
                    ReadMarketDepthL2();
                    break;

                case 14:
                    ReadNewsBulletins();
                    break;

                case 15:
                    ReadManagedAccounts();
                    break;

                case 16:
                    ReadFA();
                    break;

                case 17:
                    ReadHistoricalData();
                    break;

                case 18:
                    ReadBondContractDetails();
                    break;

                case 19:
                    ReadScannerParameters();
                    break;

                case 20:
                    ReadScannerData();
                    break;

                case 21:
                    ReadTickOptionComputation();
                    break;

                case 45:
                    ReadTickGeneric();
                    break;

                case 46:
                    ReadTickString();
                    break;

                case 47:
                    ReadTickEFP();
                    break;

                case 49:
                    ReadCurrentTime();
                    break;

                case 50:
                    ReadRealtimeBar();
                    break;

                case 51:
                    ReadFundamentalData();
                    break;

                case 52:
                    ReadContractDetailsEnd();
                    break;

                case 53:
                    ReadOpenOrderEnd();
                    break;

                case 54:
                    ReadAccountDownloadEnd();
                    break;

                case 55:
                    ReadExecutionDetailsEnd();
                    break;

                case 56:
                    ReadDeltaNeutralValidation();
                    break;

                case 57:
                    ReadTickSnapshotEnd();
                    break;

                case 58:
                    ProcessMarketDataType();
                    break;

                case 59:
                    ReadCommissionAndFeesReport();
                    break;

                case 61:
                    ProcessPositionData();
                    break;

                case 62:
                    ReadPositionEnd();
                    break;

                case 63:
                    ProcessAccountSummary();
                    break;

                case 64:
                    ProcessAccountSummaryEnd();
                    break;

                case 65:
                    ReadVerifyMessageAPI();
                    break;

                case 66:
                    ReadVerifyCompleted();
                    break;

                case 67:
                    ReadDisplayGroupList();
                    break;

                case 68:
                    ReadDisplayGroupUpdated();
                    break;

                case 69:
                    ReadVerifyAndAuthMessageAPI();
                    break;

                case 70:
                    ReadVerifyAndAuthCompleted();
                    break;

                case 71:
                    ProcessPositionMulti();
                    break;

                case 72:
                    ReadPositionMultiEnd();
                    break;

                case 73:
                    ProcessAccountUpdateMulti();
                    break;

                case 74:
                    ReadAccountUpdateMultiEnd();
                    break;

                case 75:
                    ProcessSecurityDefinitionOptionParameter();
                    break;

                case 76:
                    ProcessSecurityDefinitionOptionParameterEnd();
                    break;

                case 77:
                    ProcessSoftDollarTiers();
                    break;

                case 78:
                    ProcessFamilyCodes();
                    break;

                case 79:
                    ProcessSymbolSamples();
                    break;

                case 80:
                    ProcessMktDepthExchanges();
                    break;

                case 81:
                    ProcessTickReqParams();
                    break;

                case 82:
                    ProcessSmartComponents();
                    break;

                case 83:
                    ProcessNewsArticle();
                    break;

                case 84:
                    ProcessTickNews();
                    break;

                case 85:
                    ProcessNewsProviders();
                    break;

                case 86:
                    ProcessHistoricalNews();
                    break;

                case 87:
                    ProcessHistoricalNewsEnd();
                    break;

                case 88:
                    ProcessHeadTimestamp();
                    break;

                case 89:
                    ReadHistogramData();
                    break;

                case 90:
                    ReadHistoricalDataUpdate();
                    break;

                case 91:
                    ProcessRerouteMktDataReq();
                    break;

                case 92:
                    ProcessRerouteMktDepthReq();
                    break;

                case 93:
                    ProcessMarketRule();
                    break;

                case 94:
                    ReadPnL();
                    break;

                case 95:
                    ReadPnLSingle();
                    break;

                case 96:
                    ReadHistoricalTicks();
                    break;

                case 97:
                    ReadHistoricalTicksBidAsk();
                    break;

                case 98:
                    ReadHistoricalTicksLast();
                    break;

                case 99:
                    ReadTickByTick();
                    break;

                case 100:
                    ProcessOrderBoundMessage();
                    break;

                case 101:
                    ProcessCompletedOrder();
                    break;

                case 102:
                    ProcessCompletedOrdersEnd();
                    break;

                case 103:
                    ReadReplaceFAEnd();
                    break;

                case 104:
                    ProcessWshMetaData();
                    break;

                case 105:
                    ProcessWshEventData();
                    break;

                case 106:
                    ProcessHistoricalSchedule();
                    break;

                case 107:
                    ProcessUserInfo();
                    break;

                case 108:
                    ProcessHistoricalDataEnd();
                    break;

                case 109:
                    ProcessCurrentTimeInMillis();
                    break;

                default:
                {
                    m_EWrapper.error(-1, Util.CurrentTimeMillis(), EClientErrors.UNKNOWN_ID.Code, EClientErrors.UNKNOWN_ID.Message, string.Empty);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fills a fresh contract, order and order state through EOrderDecoder, which reads via
        /// this decoder's methods. It passes int.MaxValue as the message version, whereas
        /// ReadOpenOrder passes one read from the stream or the server version. The calls must stay
        /// in this exact order. Compared with ReadOpenOrder, this sequence reads no order id,
        /// client id or parent id, and passes false to readVolOrderParams.
        /// </summary>
        void ProcessCompletedOrder()
        {
            Contract contract = new Contract();
            Order order = new Order();
            OrderState orderState = new OrderState();

            // The decoder is handed this instance, so every read it makes advances the same shared
            // reader and byte counter.
            EOrderDecoder eOrderDecoder = new EOrderDecoder(this, contract, order, orderState, int.MaxValue, tickBidAskContext.Version);

            // read contract fields
            eOrderDecoder.readContractFields();

            // read order fields
            eOrderDecoder.readAction();
            eOrderDecoder.readTotalQuantity();
            eOrderDecoder.readOrderType();
            eOrderDecoder.readLmtPrice();
            eOrderDecoder.readAuxPrice();
            eOrderDecoder.readTIF();
            eOrderDecoder.readOcaGroup();
            eOrderDecoder.readAccount();
            eOrderDecoder.readOpenClose();
            eOrderDecoder.readOrigin();
            eOrderDecoder.readOrderRef();
            eOrderDecoder.readPermId();
            eOrderDecoder.readOutsideRth();
            eOrderDecoder.readHidden();
            eOrderDecoder.readDiscretionaryAmount();
            eOrderDecoder.readGoodAfterTime();
            eOrderDecoder.readFAParams();
            eOrderDecoder.readModelCode();
            eOrderDecoder.readGoodTillDate();
            eOrderDecoder.readRule80A();
            eOrderDecoder.readPercentOffset();
            eOrderDecoder.readSettlingFirm();
            eOrderDecoder.readShortSaleParams();
            eOrderDecoder.readBoxOrderParams();
            eOrderDecoder.readPegToStkOrVolOrderParams();
            eOrderDecoder.readDisplaySize();
            eOrderDecoder.readSweepToFill();
            eOrderDecoder.readAllOrNone();
            eOrderDecoder.readMinQty();
            eOrderDecoder.readOcaType();
            eOrderDecoder.readTriggerMethod();
            eOrderDecoder.readVolOrderParams(false);
            eOrderDecoder.readTrailParams();
            eOrderDecoder.readComboLegs();
            eOrderDecoder.readSmartComboRoutingParams();
            eOrderDecoder.readScaleOrderParams();
            eOrderDecoder.readHedgeParams();
            eOrderDecoder.readClearingParams();
            eOrderDecoder.readNotHeld();
            eOrderDecoder.readDeltaNeutral();
            eOrderDecoder.readAlgoParams();
            eOrderDecoder.readSolicited();
            eOrderDecoder.readOrderStatus();
            eOrderDecoder.readVolRandomizeFlags();
            eOrderDecoder.readPegToBenchParams();
            eOrderDecoder.readConditions();
            eOrderDecoder.readStopPriceAndLmtPriceOffset();
            eOrderDecoder.readCashQty();
            eOrderDecoder.readDontUseAutoPriceForHedge();
            eOrderDecoder.readIsOmsContainer();
            eOrderDecoder.readAutoCancelDate();
            eOrderDecoder.readFilledQuantity();
            eOrderDecoder.readRefFuturesConId();
            eOrderDecoder.readAutoCancelParent();
            eOrderDecoder.readShareholder();
            eOrderDecoder.readImbalanceOnly();
            eOrderDecoder.readRouteMarketableToBbo();
            eOrderDecoder.readParentPermId();
            eOrderDecoder.readCompletedTime();
            eOrderDecoder.readCompletedStatus();
            eOrderDecoder.readPegBestPegMidOrderAttributes();
            eOrderDecoder.readCustomerAccount();
            eOrderDecoder.readProfessionalCustomer();
            eOrderDecoder.readSubmitter();

            // Called only after every field is read, so the wrapper receives fully populated
            // objects.
            m_EWrapper.completedOrder(contract, order, orderState);
        }

        void ProcessCompletedOrdersEnd()
        {
            m_EWrapper.completedOrdersEnd();
        }

        /// <summary>
        /// The order id is read as a long and the two API ids as ints. Both readers return 0 for an
        /// empty field.
        /// </summary>
        void ProcessOrderBoundMessage()
        {
            long orderId = ReadLong();
            int apiClientId = ReadInt();
            int apiOrderId = ReadInt();

            m_EWrapper.orderBound(orderId, apiClientId, apiOrderId);
        }

        /// <summary>
        /// After the common request id, tick type and time, the layout depends on tickType. Types 1
        /// and 2 share the trade layout, 3 is bid/ask and 4 is midpoint. Any other type reads
        /// nothing more and raises no callback.
        /// </summary>
        void ReadTickByTick()
        {
            int reqId = ReadInt();
            int tickType = ReadInt();
            long time = ReadLong();

            switch (tickType)
            {
                case 1: // Last
                case 2: // AllLast
                    {
                        double price = ReadDouble();
                        decimal size = ReadDecimalFromString();
                        int mask = ReadInt();
                        // Bit value 1 sets PastLimit and 2 sets Unreported, so mask 3 sets both
                        // and 0 sets neither.
                        var tickAttribLast = new TickAttribLast
                        {
                            PastLimit = (mask & 1) != 0,
                            Unreported = (mask & 2) != 0
                        };
                        string exchange = ReadString();
                        string specialConditions = ReadString();

                        m_EWrapper.tickByTickAllLast(reqId, tickType, time, price, size, tickAttribLast, exchange, specialConditions);
                        break;
                    }
                case 3:     // BidAsk
                    {
                        double bidPrice = ReadDouble();
                        double askPrice = ReadDouble();
                        decimal bidSize = ReadDecimalFromString();
                        decimal askSize = ReadDecimalFromString();
                        int mask = ReadInt();
                        // Here bit value 1 sets BidPastLow and 2 sets AskPastHigh, so mask 2 gives
                        // AskPastHigh alone.
                        var tickAttribBidAsk = new TickAttribBidAsk
                        {
                            BidPastLow = (mask & 1) != 0,
                            AskPastHigh = (mask & 2) != 0
                        };

                        m_EWrapper.tickByTickBidAsk(reqId, time, bidPrice, askPrice, bidSize, askSize, tickAttribBidAsk);
                        break;
                    }
                case 4: // MidPoint
                    {
                        double midPoint = ReadDouble();

                        m_EWrapper.tickByTickMidPoint(reqId, time, midPoint);
                        break;
                    }
            }
        }

        /// <summary>
        /// The tick count sizes the array up front, and a count of 0 yields an empty array. Each
        /// tick is read as time, attribute mask, price, size, exchange and conditions. The trailing
        /// 0/1 flag becomes done.
        /// </summary>
        void ReadHistoricalTicksLast()
        {
            int reqId = ReadInt();
            int tickCount = ReadInt();
            HistoricalTickLast[] ticks = new HistoricalTickLast[tickCount];

            for (int i = 0; i < tickCount; i++)
            {
                var time = ReadLong();
                int mask = ReadInt();
                var tickAttribLast = new TickAttribLast
                {
                    PastLimit = (mask & 1) != 0,
                    Unreported = (mask & 2) != 0
                };
                var price = ReadDouble();
                var size = ReadDecimalFromString();
                var exchange = ReadString();
                var specialConditions = ReadString();

                ticks[i] = new HistoricalTickLast(time, tickAttribLast, price, size, exchange, specialConditions);
            }

            bool done = ReadBoolFromInt();

            m_EWrapper.historicalTicksLast(reqId, ticks, done);
        }

        void ReadHistoricalTicksBidAsk()
        {
            int reqId = ReadInt();
            int tickCount = ReadInt();
            HistoricalTickBidAsk[] ticks = new HistoricalTickBidAsk[tickCount];

            for (int i = 0; i < tickCount; i++) {
                long time = ReadLong();
                int mask = ReadInt();
                // In this message bit value 1 sets AskPastHigh and 2 sets BidPastLow, so mask 1
                // gives AskPastHigh alone. Prices come as bid then ask, followed by the sizes in
                // the same order.
                var tickAttribBidAsk = new TickAttribBidAsk
                {
                    AskPastHigh = (mask & 1) != 0,
                    BidPastLow = (mask & 2) != 0
                };
                double priceBid = ReadDouble();
                double priceAsk = ReadDouble();
                decimal sizeBid = ReadDecimalFromString();
                decimal sizeAsk = ReadDecimalFromString();
                ticks[i] = new HistoricalTickBidAsk(time, tickAttribBidAsk, priceBid, priceAsk, sizeBid, sizeAsk);
            }

            bool done = ReadBoolFromInt();

            m_EWrapper.historicalTicksBidAsk(reqId, ticks, done);
        }

        void ReadHistoricalTicks()
        {
            int reqId = ReadInt();
            int tickCount = ReadInt();
            HistoricalTick[] ticks = new HistoricalTick[tickCount];

            for (int i = 0; i < tickCount; i++) {
                long time = ReadLong();
                // The value is not used but must still be read so that price and size line up.
                ReadInt(); // Ignored for now
                double price = ReadDouble();
                decimal size = ReadDecimalFromString();
                ticks[i] = new HistoricalTick(time, price, size);
            }

            bool done = ReadBoolFromInt();

            m_EWrapper.historicalTicks(reqId, ticks, done);
        }

        /// <summary>
        /// A count of zero or less leaves the empty array, so the wrapper always receives a
        /// non-null array. Within each increment the two ReadDouble calls run left to right,
        /// following C# argument evaluation order, so the first field goes to the first constructor
        /// parameter.
        /// </summary>
        void ProcessMarketRule()
        {
            int marketRuleId = ReadInt();
            PriceIncrement[] priceIncrements = Array.Empty<PriceIncrement>();
            int nPriceIncrements = ReadInt();

            if (nPriceIncrements > 0)
            {
                Array.Resize(ref priceIncrements, nPriceIncrements);

                for (int i = 0; i < nPriceIncrements; i++)
                {
                    priceIncrements[i] = new PriceIncrement(ReadDouble(), ReadDouble());
                }
            }

            m_EWrapper.marketRule(marketRuleId, priceIncrements);
        }

        /// <summary>
        /// Reads request id, contract id and exchange in that order.
        /// </summary>
        void ProcessRerouteMktDepthReq()
        {
            int reqId = ReadInt();
            int conId = ReadInt();
            string exchange = ReadString();

            m_EWrapper.rerouteMktDepthReq(reqId, conId, exchange);
        }

        /// <summary>
        /// Same field layout as the depth reroute message, reported through a different callback.
        /// </summary>
        void ProcessRerouteMktDataReq()
        {
            int reqId = ReadInt();
            int conId = ReadInt();
            string exchange = ReadString();

            m_EWrapper.rerouteMktDataReq(reqId, conId, exchange);
        }

        /// <summary>
        /// The stream order is bar count, date, open, close, high, low, WAP, volume. Bar's
        /// constructor takes high, low, close, volume, count, WAP, so the locals are reordered when
        /// the Bar is built.
        /// </summary>
        void ReadHistoricalDataUpdate()
        {
            int requestId = ReadInt();
            int barCount = ReadInt();
            string date = ReadString();
            double open = ReadDouble();
            double close = ReadDouble();
            double high = ReadDouble();
            double low = ReadDouble();
            decimal WAP = ReadDecimalFromString();
            decimal volume = ReadDecimalFromString();

            m_EWrapper.historicalDataUpdate(requestId, new Bar(date, open, high, low, close, volume, barCount, WAP));
        }

        /// <summary>
        /// Unrealized and realized PnL keep double.MaxValue, the unset marker, when the server
        /// predates the matching MinServerVer level. The value field follows them in either case,
        /// so the conditional reads must stay between dailyPnL and value.
        /// </summary>
        void ReadPnLSingle()
        {
            int reqId = ReadInt();
            decimal pos = ReadDecimalFromString();
            double dailyPnL = ReadDouble();
            double unrealizedPnL = double.MaxValue;
            double realizedPnL = double.MaxValue;

            if (tickBidAskContext.Version >= MinServerVer.UNREALIZED_PNL)
            {
                unrealizedPnL = ReadDouble();
            }

            if (tickBidAskContext.Version >= MinServerVer.REALIZED_PNL)
            {
                realizedPnL = ReadDouble();
            }

            double value = ReadDouble();

            m_EWrapper.pnlSingle(reqId, pos, dailyPnL, unrealizedPnL, realizedPnL, value);
        }

        /// <summary>
        /// Same version gating as ReadPnLSingle, but with no position or value fields.
        /// </summary>
        void ReadPnL()
        {
            int reqId = ReadInt();
            double dailyPnL = ReadDouble();
            double unrealizedPnL = double.MaxValue;
            double realizedPnL = double.MaxValue;

            if (tickBidAskContext.Version >= MinServerVer.UNREALIZED_PNL)
            {
                unrealizedPnL = ReadDouble();
            }

            if (tickBidAskContext.Version >= MinServerVer.REALIZED_PNL)
            {
                realizedPnL = ReadDouble();
            }

            m_EWrapper.pnl(reqId, dailyPnL, unrealizedPnL, realizedPnL);
        }

        /// <summary>
        /// The count sizes the array. Each entry is a price then a size, written straight into the
        /// array element.
        /// </summary>
        void ReadHistogramData()
        {
            int reqId = ReadInt();

            int n = ReadInt();
            HistogramEntry[] points = new HistogramEntry[n];

            for (int i = 0; i < n; i++) {
                points[i].Price = ReadDouble();
                points[i].Size = ReadDecimalFromString();
            }

            m_EWrapper.histogramData(reqId, points);
        }

        void ProcessHeadTimestamp()
        {
            int reqId = ReadInt();
            String headTimestamp = ReadString();

            m_EWrapper.headTimestamp(reqId, headTimestamp);
        }

        /// <summary>
        /// Every field after the request id is passed through as text, in stream order.
        /// </summary>
        void ProcessHistoricalNews()
        {
            int requestId = ReadInt();
            string time = ReadString();
            string providerCode = ReadString();
            string articleId = ReadString();
            string headline = ReadString();

            m_EWrapper.historicalNews(requestId, time, providerCode, articleId, headline);
        }

        /// <summary>
        /// hasMore is a 0/1 integer field. A null field reads as false.
        /// </summary>
        void ProcessHistoricalNewsEnd()
        {
            int requestId = ReadInt();
            bool hasMore = ReadBoolFromInt();
            m_EWrapper.historicalNewsEnd(requestId, hasMore);
        }

        /// <summary>
        /// The article type stays an integer. The text is passed through without unicode
        /// unescaping.
        /// </summary>
        void ProcessNewsArticle()
        {
            int requestId = ReadInt();
            int articleType = ReadInt();
            string articleText = ReadString();

            m_EWrapper.newsArticle(requestId, articleType, articleText);
        }

        /// <summary>
        /// Each provider takes two consecutive strings in argument order. Empty fields arrive as
        /// null, because ReadString returns null for them.
        /// </summary>
        void ProcessNewsProviders()
        {
            NewsProvider[] newsProviders = Array.Empty<NewsProvider>();
            int newsProvidersSize = ReadInt();

            if (newsProvidersSize > 0)
            {
                Array.Resize(ref newsProviders, newsProvidersSize);

                for (int i = 0; i < newsProvidersSize; i++) {
                    newsProviders[i] = new NewsProvider(ReadString(), ReadString());
                }
            }

            m_EWrapper.newsProviders(newsProviders);
        }

        /// <summary>
        /// Maps each bit number to its exchange name and one-letter code. A repeated bit number
        /// makes Dictionary.Add throw ArgumentException, which aborts the message. An empty letter
        /// field becomes '\0' through ReadChar.
        /// </summary>
        void ProcessSmartComponents()
        {
            int reqId = ReadInt();
            int n = ReadInt();
            var theMap = new Dictionary<int, KeyValuePair<string, char>>();

            for (int i = 0; i < n; i++)
            {
                int bitNumber = ReadInt();
                string exchange = ReadString();
                char exchangeLetter = ReadChar();
                theMap.Add(bitNumber, new KeyValuePair<string, char>(exchange, exchangeLetter));
            }

            m_EWrapper.smartComponents(reqId, theMap);
        }

        /// <summary>
        /// Fields are ticker id, minimum tick, BBO exchange and snapshot permissions, passed
        /// through unchanged.
        /// </summary>
        void ProcessTickReqParams()
        {
            int tickerId = ReadInt();
            double minTick = ReadDouble();
            String bboExchange = ReadString();
            int snapshotPermissions = ReadInt();

            m_EWrapper.tickReqParams(tickerId, minTick, bboExchange, snapshotPermissions);
        }

        /// <summary>
        /// The timestamp is a long. The remaining four fields are plain strings.
        /// </summary>
        void ProcessTickNews()
        {
            int requestId = ReadInt();
            long timeStamp = ReadLong();
            string providerCode = ReadString();
            string articleId = ReadString();
            string headline = ReadString();
            string extraData = ReadString();

            m_EWrapper.tickNews(requestId, timeStamp, providerCode, articleId, headline, extraData);
        }

        /// <summary>
        /// Each description holds five contract fields and a counted list of derivative security
        /// types. From server version 176 it also has a description and an issuer id. The inner
        /// count is read for each contract, so every later contract depends on it matching.
        /// Non-positive counts at either level give empty arrays.
        /// </summary>
        void ProcessSymbolSamples()
        {
            int reqId = ReadInt();
            ContractDescription[] contractDescriptions = Array.Empty<ContractDescription>();
            int nContractDescriptions = ReadInt();

            if (nContractDescriptions > 0)
            {
                Array.Resize(ref contractDescriptions, nContractDescriptions);

                for (int i = 0; i < nContractDescriptions; i++)
                {
                    // Object initializers run their assignments top to bottom, so these reads
                    // follow the stream order: id, symbol, type, primary exchange, currency.
                    var contract = new Contract
                    {
                        ConId = ReadInt(),
                        Symbol = ReadString(),
                        SecType = ReadString(),
                        PrimaryExch = ReadString(),
                        Currency = ReadString()
                    };

                    string[] derivativeSecTypes = Array.Empty<string>();
                    int nDerivativeSecTypes = ReadInt();

                    if (nDerivativeSecTypes > 0)
                    {
                        Array.Resize(ref derivativeSecTypes, nDerivativeSecTypes);

                        for (int j = 0; j < nDerivativeSecTypes; j++)
                        {
                            derivativeSecTypes[j] = ReadString();
                        }
                    }

                    if (tickBidAskContext.Version >= 176)
                    {
                        contract.Description = ReadString();
                        contract.IssuerId = ReadString();
                    }

                    var contractDescription = new ContractDescription(contract, derivativeSecTypes);
                    contractDescriptions[i] = contractDescription;
                }
            }

            m_EWrapper.symbolSamples(reqId, contractDescriptions);
        }

        /// <summary>
        /// Each family code is two strings read in argument order. A count of zero or less gives an
        /// empty array.
        /// </summary>
        void ProcessFamilyCodes()
        {
            FamilyCode[] familyCodes = Array.Empty<FamilyCode>();
            int nFamilyCodes = ReadInt();

            if (nFamilyCodes > 0)
            {
                Array.Resize(ref familyCodes, nFamilyCodes);

                for (int i = 0; i < nFamilyCodes; i++)
                {
                    familyCodes[i] = new FamilyCode(ReadString(), ReadString());
                }
            }

            m_EWrapper.familyCodes(familyCodes);
        }

        /// <summary>
        /// From SERVICE_DATA_TYPE each entry has four strings and an integer, which ReadIntMax
        /// turns into int.MaxValue when empty. Older servers send two strings and a 0/1 flag. For
        /// those, the third value is an empty string, the flag becomes "Deep2" when non-zero and
        /// "Deep" otherwise, and the integer is int.MaxValue.
        /// </summary>
        void ProcessMktDepthExchanges()
        {
            DepthMktDataDescription[] depthMktDataDescriptions = Array.Empty<DepthMktDataDescription>();
            int nDepthMktDataDescriptions = ReadInt();

            if (nDepthMktDataDescriptions > 0)
            {
                Array.Resize(ref depthMktDataDescriptions, nDepthMktDataDescriptions);

                for (int i = 0; i < nDepthMktDataDescriptions; i++)
                {
                    if (tickBidAskContext.Version >= MinServerVer.SERVICE_DATA_TYPE)
                    {
                        depthMktDataDescriptions[i] = new DepthMktDataDescription(ReadString(), ReadString(), ReadString(), ReadString(), ReadIntMax());
                    }
                    else
                    {
                        depthMktDataDescriptions[i] = new DepthMktDataDescription(ReadString(), ReadString(), "", ReadBoolFromInt() ? "Deep2" : "Deep", int.MaxValue);
                    }
                }
            }

            m_EWrapper.mktDepthExchanges(depthMktDataDescriptions);
        }

        /// <summary>
        /// Each tier is three strings. A count of 0 yields an empty array.
        /// </summary>
        void ProcessSoftDollarTiers()
        {
            int reqId = ReadInt();
            int nTiers = ReadInt();
            SoftDollarTier[] tiers = new SoftDollarTier[nTiers];

            for (int i = 0; i < nTiers; i++)
            {
                tiers[i] = new SoftDollarTier(ReadString(), ReadString(), ReadString());
            }

            m_EWrapper.softDollarTiers(reqId, tiers);
        }

        private void ProcessSecurityDefinitionOptionParameterEnd()
        {
            int reqId = ReadInt();

            m_EWrapper.securityDefinitionOptionParameterEnd(reqId);
        }

        /// <summary>
        /// Expirations and strikes arrive as counted lists. Hash sets drop duplicates, so a set can
        /// end up smaller than its count. The post-decrement loops run exactly count times, and not
        /// at all for a zero or negative count.
        /// </summary>
        private void ProcessSecurityDefinitionOptionParameter()
        {
            int reqId = ReadInt();
            string exchange = ReadString();
            int underlyingConId = ReadInt();
            string tradingClass = ReadString();
            string multiplier = ReadString();

            int expirationsSize = ReadInt();
            var expirationsSet = new HashSet<string>();
            var strikesSet = new HashSet<double>();

            while (expirationsSize-- > 0)
                expirationsSet.Add(ReadString());

            int strikesSize = ReadInt();
            while (strikesSize-- > 0)
                strikesSet.Add(ReadDouble());

            m_EWrapper.securityDefinitionOptionParameter(reqId, exchange,
                underlyingConId, tradingClass, multiplier, expirationsSet, strikesSet);
        }

        void ReadDisplayGroupUpdated()
        {
            // Read and discarded. Leaving it out would shift reqId onto this field.
            ReadInt(); // serverVersion

            int reqId = ReadInt();
            String contractInfo = ReadString();

            m_EWrapper.displayGroupUpdated(reqId, contractInfo);
        }

        void ReadDisplayGroupList()
        {
            // Discarded leading integer, as in the display group update message.
            ReadInt(); // serverVersion

            int reqId = ReadInt();
            String groups = ReadString();

            m_EWrapper.displayGroupList(reqId, groups);
        }

        void ReadVerifyCompleted()
        {
            ReadInt(); // serverVersion

            // Success only when the field equals "true", ignoring case. Any other text, or a null
            // field, gives false.
            bool isSuccessful = string.Equals(ReadString(), "true", StringComparison.OrdinalIgnoreCase);
            String errorText = ReadString();

            m_EWrapper.verifyCompleted(isSuccessful, errorText);
        }

        void ReadVerifyMessageAPI()
        {
            // Discarded leading integer. Only one data string follows.
            ReadInt(); // serverVersion

            String apiData = ReadString();

            m_EWrapper.verifyMessageAPI(apiData);
        }

        void ReadVerifyAndAuthCompleted()
        {
            // Discarded leading integer, after which the layout matches ReadVerifyCompleted.
            ReadInt(); // version

            bool isSuccessful = string.Equals(ReadString(), "true", StringComparison.OrdinalIgnoreCase);
            string errorText = ReadString();

            m_EWrapper.verifyAndAuthCompleted(isSuccessful, errorText);
        }

        void ReadVerifyAndAuthMessageAPI()
        {
            // Discarded leading integer. Two strings follow: the API data and the challenge.
            ReadInt(); // serverVersion

            String apiData = ReadString();
            String xyzChallenge = ReadString();

            m_EWrapper.verifyAndAuthMessageAPI(apiData, xyzChallenge);
        }

        /// <summary>
        /// Message version 1 carries only the price, version 2 adds a size and version 3 an
        /// attribute mask. From version 2, tickSize follows tickPrice for tick types that have a
        /// size counterpart. For example, type 1 gives size type 0 and type 66 gives 69, while
        /// other types raise only tickPrice.
        /// </summary>
        void ReadTickPrice()
        {
            int version = ReadInt();
            int tickerId = ReadInt();
            int tickTypeInt = ReadInt();
            double price = ReadDouble();
            decimal size = 0;

            if (version >= 2)
                size = ReadDecimalFromString();             // size

            TickAttrib attrib = new TickAttrib();

            if (version >= 3)
            {
                // Before PAST_LIMIT, only the whole value 1 means CanAutoExecute, so mask 3 gives
                // false. From PAST_LIMIT each bit is tested on its own, so mask 3 sets
                // CanAutoExecute and PastLimit, and bit value 4 sets PreOpen only from
                // PRE_OPEN_BID_ASK.
                int attrMask = ReadInt();

                attrib.CanAutoExecute = attrMask == 1;

                if (tickBidAskContext.Version >= MinServerVer.PAST_LIMIT)
                {
                    attrib.CanAutoExecute = (attrMask & 1) != 0;
                    attrib.PastLimit = (attrMask & 2) != 0;
                    if (tickBidAskContext.Version >= MinServerVer.PRE_OPEN_BID_ASK)
                        attrib.PreOpen = (attrMask & 4) != 0;
                }
            }

            m_EWrapper.tickPrice(tickerId, tickTypeInt, price, attrib);

            if (version >= 2)
            {
                int sizeTickType = -1;                      // not a tick
                switch (tickTypeInt)
                {
                    case 1:     // BID
                        sizeTickType = 0;                   // BID_SIZE
                        break;

                    case 2:     // ASK
                        sizeTickType = 3;                   // ASK_SIZE
                        break;

                    case 4:     // LAST
                        sizeTickType = 5;                   // LAST_SIZE
                        break;

                    case 66:    // DELAYED_BID
                        sizeTickType = 69;                  // DELAYED_BID_SIZE
                        break;

                    case 67:    // DELAYED_ASK
                        sizeTickType = 70;                  // DELAYED_ASK_SIZE
                        break;

                    case 68:    // DELAYED_LAST
                        sizeTickType = 71;                  // DELAYED_LAST_SIZE
                        break;
                }

                if (sizeTickType != -1)
                    m_EWrapper.tickSize(tickerId, sizeTickType, size);
            }
        }

        void ReadTickSize()
        {
            // Read only to move past it. The size type comes after the ticker id.
            ReadInt();      // version
            int tickerId = ReadInt();
            int sizeTickType = ReadInt();
            decimal size = ReadDecimalFromString();
            m_EWrapper.tickSize(tickerId, sizeTickType, size);
        }

        void ReadTickString()
        {
            // Discarded version. The value stays text for the wrapper.
            ReadInt(); // version
            int tickerId = ReadInt();
            int tickTypeInt = ReadInt();
            String value = ReadString();
            m_EWrapper.tickString(tickerId, tickTypeInt, value);
        }

        void ReadTickGeneric()
        {
            // Discarded version. The value goes through ReadDouble, so an empty field becomes 0.
            ReadInt(); // version
            int tickerId = ReadInt();
            int tickTypeInt = ReadInt();
            double value = ReadDouble();
            m_EWrapper.tickGeneric(tickerId, tickTypeInt, value);
        }

        /// <summary>
        /// Ten fields after the version, in fixed order, with the formatted basis points and date
        /// kept as strings.
        /// </summary>
        void ReadTickEFP()
        {
            ReadInt(); // version
            int tickerId = ReadInt();
            int tickTypeInt = ReadInt();
            double basisPoints = ReadDouble();
            String formattedBasisPoints = ReadString();
            double impliedFuturesPrice = ReadDouble();
            int holdDays = ReadInt();
            String futureLastTradeDate = ReadString();
            double dividendImpact = ReadDouble();
            double dividendsToLastTradeDate = ReadDouble();

            m_EWrapper.tickEFP(tickerId, tickTypeInt, basisPoints, formattedBasisPoints, impliedFuturesPrice, holdDays,
                futureLastTradeDate, dividendImpact, dividendsToLastTradeDate);
        }

        void ReadTickSnapshotEnd()
        {
            // Discarded leading integer, then the request id that ended.
            ReadInt(); // serverVersion
            var reqId = ReadInt();
            m_EWrapper.tickSnapshotEnd(reqId);
        }

        /// <summary>
        /// Before server version 194 a message version precedes the id. From 194 that field is gone
        /// and an error time is appended at the end instead, so both checks use the same threshold.
        /// From ENCODE_MSG_ASCII7 the message text arrives escaped and is decoded. The advanced
        /// reject field is decoded only when non-empty and otherwise stays string.Empty. errorTime
        /// stays 0 for older servers.
        /// </summary>
        void ReadError()
        {
            if (tickBidAskContext.Version < 194)
            {
                ReadInt(); // version
            }

            int id = ReadInt();
            int errorCode = ReadInt();
            String errorMsg = tickBidAskContext.Version >= MinServerVer.ENCODE_MSG_ASCII7 ? Util.decodeUnicodeEscapedString(ReadString()) : ReadString();
            String advancedOrderRejectJson = string.Empty;

            if (tickBidAskContext.Version >= MinServerVer.ADVANCED_ORDER_REJECT)
            {
                String tempStr = ReadString();
                if (!Util.StringIsEmpty(tempStr))
                {
                    advancedOrderRejectJson = Util.decodeUnicodeEscapedString(tempStr);
                }
            }

            long errorTime = 0;
            if (tickBidAskContext.Version >= 194)
            {
                errorTime = ReadLong();
            }

            m_EWrapper.error(id, errorTime, errorCode, errorMsg, advancedOrderRejectJson);
        }

        /// <summary>
        /// Reads the rest of the buffer as the protobuf payload, since ReadBytes returns fewer
        /// bytes when the stream ends first. It hands the parsed message to errorProtoBuf, then
        /// also calls error, so the wrapper sees both. Absent fields map to 0 or string.Empty. A
        /// malformed payload makes ParseFrom throw, and the exception leaves parseAndProcessMsg.
        /// </summary>
        private void ProcessErrorProtoBuf(int len)
        {
            byte[] bytes = ReadFully(len);
            protobuf.ErrorMessage errorProto = protobuf.ErrorMessage.Parser.ParseFrom(bytes);
            m_EWrapper.errorProtoBuf(errorProto);

            int id = errorProto.HasId ? errorProto.Id : 0;
            int errorCode = errorProto.HasErrorCode ? errorProto.ErrorCode : 0;
            string errorMsg = errorProto.HasErrorMsg ? errorProto.ErrorMsg : string.Empty;
            string advancedOrderRejectJson = errorProto.HasAdvancedOrderRejectJson ? errorProto.AdvancedOrderRejectJson : string.Empty;
            long errorTime = errorProto.HasErrorTime ? errorProto.ErrorTime : 0L;

            m_EWrapper.error(id, errorTime, errorCode, errorMsg, advancedOrderRejectJson);
        }

        void ReadCurrentTime()
        {
            // Discarded version. The time itself is a long.
            ReadInt(); // version
            long time = ReadLong();

            m_EWrapper.currentTime(time);
        }

        void ReadManagedAccounts()
        {
            // Discarded version. The account list is passed on as one unsplit string.
            ReadInt(); // version
            String accountsList = ReadString();

            m_EWrapper.managedAccounts(accountsList);
        }

        void ReadNextValidId()
        {
            // Discarded version. The id follows as an int.
            ReadInt(); // version
            int orderId = ReadInt();

            m_EWrapper.nextValidId(orderId);
        }

        /// <summary>
        /// After the version and request id, the initializer reads contract id, delta and price in
        /// that order.
        /// </summary>
        void ReadDeltaNeutralValidation()
        {
            ReadInt(); // version

            int reqId = ReadInt();

            DeltaNeutralContract deltaNeutralContract = new DeltaNeutralContract
            {
                ConId = ReadInt(),
                Delta = ReadDouble(),
                Price = ReadDouble()
            };

            m_EWrapper.deltaNeutralValidation(reqId, deltaNeutralContract);
        }

        /// <summary>
        /// From PRICE_BASED_VOLATILITY the message version is no longer sent. msgVersion is then
        /// int.MaxValue, so every optional block below is read, and a tick attribute field follows
        /// the tick type. Older servers leave tickAttrib at int.MaxValue.
        /// </summary>
        void ReadTickOptionComputation()
        {
            int msgVersion = tickBidAskContext.Version >= MinServerVer.PRICE_BASED_VOLATILITY ? int.MaxValue : ReadInt();
            int tickerId = ReadInt();
            int tickType = ReadInt();
            int tickAttrib = int.MaxValue;

            if (tickBidAskContext.Version >= MinServerVer.PRICE_BASED_VOLATILITY)
            {
                tickAttrib = ReadInt();
            }

            double impliedVolatility = ReadDouble();
            // The server sends -1 in place of an implied volatility or price and -2 in place of
            // delta or another greek. Each is replaced by double.MaxValue before reaching the
            // wrapper. Only those exact values are mapped, so a delta of -1 passes through
            // unchanged.
            if (impliedVolatility.Equals(-1))
            {
                impliedVolatility = double.MaxValue;
            }

            double delta = ReadDouble();
            if (delta.Equals(-2))
            {
                delta = double.MaxValue;
            }

            double optPrice = double.MaxValue;
            double pvDividend = double.MaxValue;
            double gamma = double.MaxValue;
            double vega = double.MaxValue;
            double theta = double.MaxValue;
            double undPrice = double.MaxValue;

            // Option price and PV dividend are read from message version 6, or on older versions
            // when the tick type is 13 or 83. Gamma through underlying price need version 6.
            if (msgVersion >= 6 || tickType == 13 || tickType == 83)
            {
                optPrice = ReadDouble();
                if (optPrice.Equals(-1))
                {
                    optPrice = double.MaxValue;
                }

                pvDividend = ReadDouble();
                if (pvDividend.Equals(-1))
                {
                    pvDividend = double.MaxValue;
                }
            }

            if (msgVersion >= 6)
            {
                gamma = ReadDouble();
                if (gamma.Equals(-2))
                {
                    gamma = double.MaxValue;
                }

                vega = ReadDouble();
                if (vega.Equals(-2))
                {
                    vega = double.MaxValue;
                }

                theta = ReadDouble();
                if (theta.Equals(-2))
                {
                    theta = double.MaxValue;
                }

                undPrice = ReadDouble();
                if (undPrice.Equals(-1))
                {
                    undPrice = double.MaxValue;
                }
            }

            m_EWrapper.tickOptionComputation(tickerId, tickType, tickAttrib, impliedVolatility, delta, optPrice, pvDividend, gamma, vega, theta, undPrice);
        }

        void ProcessAccountSummary()
        {
            // Discarded version. Account, tag, value and currency follow as strings.
            ReadInt(); // version
            int reqId = ReadInt();

            string account = ReadString();
            string tag = ReadString();
            string value = ReadString();
            string curency = ReadString();

            m_EWrapper.accountSummary(reqId, account, tag, value, curency);
        }

        void ProcessAccountSummaryEnd()
        {
            // Discarded version, then the request id whose summary is complete.
            ReadInt(); // version
            int reqId = ReadInt();

            m_EWrapper.accountSummaryEnd(reqId);
        }

        /// <summary>
        /// accountName stays null when the message version is below 2.
        /// </summary>
        void ReadAccountValue()
        {
            int version = ReadInt();
            string key = ReadString();
            string val = ReadString();
            string cur = ReadString();
            string accountName = null;
            if (version >= 2)
                accountName = ReadString();

            m_EWrapper.updateAccountValue(key, val, cur, accountName);
        }

        /// <summary>
        /// Servers from SIZE_RULES omit the message version, which is then taken as 6, so every
        /// version block runs. reqId stays -1 below version 3. Reads follow stream order, not
        /// version order: the time zone and hours fields (server 188) and the version 6 EvRule
        /// fields come before the version 5 security id list. Reordering blocks would misalign
        /// every later field.
        /// </summary>
        void ReadBondContractDetails()
        {
            int version = 6;
            if (tickBidAskContext.Version < MinServerVer.SIZE_RULES)
                version = ReadInt();

            int reqId = -1;
            if (version >= 3)
                reqId = ReadInt();

            var contract = new ContractDetails();
            contract.Contract.Symbol = ReadString();
            contract.Contract.SecType = ReadString();
            contract.Cusip = ReadString();
            contract.Coupon = ReadDouble();

            // Splits one combined field into Maturity, LastTradeTime and TimeZoneId.
            ReadLastTradeDate(contract, true);

            contract.IssueDate = ReadString();
            contract.Ratings = ReadString();
            contract.BondType = ReadString();
            contract.CouponType = ReadString();
            contract.Convertible = ReadBoolFromInt();
            contract.Callable = ReadBoolFromInt();
            contract.Putable = ReadBoolFromInt();
            contract.DescAppend = ReadString();
            contract.Contract.Exchange = ReadString();
            contract.Contract.Currency = ReadString();
            contract.MarketName = ReadString();
            contract.Contract.TradingClass = ReadString();
            contract.Contract.ConId = ReadInt();
            contract.MinTick = ReadDouble();
            // Consumed and dropped only for servers from MD_SIZE_MULTIPLIER up to, but not
            // including, SIZE_RULES.
            if (tickBidAskContext.Version >= MinServerVer.MD_SIZE_MULTIPLIER && tickBidAskContext.Version < MinServerVer.SIZE_RULES)
                ReadInt(); // mdSizeMultiplier, not used anymore
            contract.OrderTypes = ReadString();
            contract.ValidExchanges = ReadString();

            if (version >= 2)
            {
                contract.NextOptionDate = ReadString();
                contract.NextOptionType = ReadString();
                contract.NextOptionPartial = ReadBoolFromInt();
                contract.Notes = ReadString();
            }

            if (version >= 4)
            {
                contract.LongName = ReadString();
            }

            // From server 188 this separate time zone field overwrites any time zone taken from
            // the combined last trade field.
            if (tickBidAskContext.Version >= 188)
            {
                contract.TimeZoneId = ReadString();
                contract.TradingHours = ReadString();
                contract.LiquidHours = ReadString();
            }

            if (version >= 6)
            {
                contract.EvRule = ReadString();
                contract.EvMultiplier = ReadDouble();
            }

            if (version >= 5)
            {
                int secIdListCount = ReadInt();
                // SecIdList stays unset when the count is zero.
                if (secIdListCount > 0)
                {
                    contract.SecIdList = new List<TagValue>();
                    for (int i = 0; i < secIdListCount; ++i)
                    {
                        var sec = new TagValue
                        {
                            Tag = ReadString(),
                            Value = ReadString()
                        };

                        contract.SecIdList.Add(sec);
                    }
                }
            }

            if (tickBidAskContext.Version >= MinServerVer.AGG_GROUP)
                contract.AggGroup = ReadInt();

            if (tickBidAskContext.Version >= MinServerVer.MARKET_RULES)
                contract.MarketRuleIds = ReadString();

            if (tickBidAskContext.Version >= MinServerVer.SIZE_RULES)
            {
                contract.MinSize = ReadDecimalFromString();
                contract.SizeIncrement = ReadDecimalFromString();
                contract.SuggestedSizeIncrement = ReadDecimalFromString();
            }

            m_EWrapper.bondContractDetails(reqId, contract);
        }

        /// <summary>
        /// The message version gates several fields. The contract id comes from 6, multiplier and
        /// primary exchange from 7, local symbol from 2 and trading class from 8. Average cost and
        /// both PNL values stay 0.0 below 3, and accountName stays null below 4.
        /// </summary>
        void ReadPortfolioValue()
        {
            int version = ReadInt();

            Contract contract = new Contract();
            if (version >= 6)
                contract.ConId = ReadInt();
            contract.Symbol = ReadString();
            contract.SecType = ReadString();

            contract.LastTradeDateOrContractMonth = ReadString();
            contract.Strike = ReadDouble();
            contract.Right = ReadString();

            if (version >= 7) {
                contract.Multiplier = ReadString();
                contract.PrimaryExch = ReadString();
            }

            contract.Currency = ReadString();

            if (version >= 2)
                contract.LocalSymbol = ReadString();

            if (version >= 8)
                contract.TradingClass = ReadString();

            decimal position = ReadDecimalFromString();
            double marketPrice = ReadDouble();
            double marketValue = ReadDouble();
            double averageCost = 0.0;
            double unrealizedPNL = 0.0;
            double realizedPNL = 0.0;
            if (version >= 3)
            {
                averageCost = ReadDouble();
                unrealizedPNL = ReadDouble();
                realizedPNL = ReadDouble();
            }
            string accountName = null;
            if (version >= 4)
                accountName = ReadString();

            // Only for message version 6 on server version 39, the primary exchange arrives after
            // the account name rather than in the contract block.
            if (version == 6 && tickBidAskContext.Version == 39) {
                contract.PrimaryExch = ReadString();
            }
            m_EWrapper.updatePortfolio(contract, position, marketPrice, marketValue, averageCost,
                unrealizedPNL, realizedPNL, accountName);
        }

        void ReadAccountUpdateTime()
        {
            // Read only to move past the leading integer.
            Int32 skip = ReadInt();
            String timeStamp = ReadString();
            m_EWrapper.updateAccountTime(timeStamp);
        }

        void ReadAccountDownloadEnd()
        {
            // Discarded version. The account name that finished downloading follows.
            ReadInt(); // version

            string account = ReadString();

            m_EWrapper.accountDownloadEnd(account);
        }

        /// <summary>
        /// From MARKET_CAP_PRICE the version field is dropped and treated as int.MaxValue, so every
        /// optional field is read, ending with the market cap price. Older messages leave permId,
        /// parentId, clientId and lastFillPrice at 0, whyHeld at null and mktCapPrice at
        /// double.MaxValue.
        /// </summary>
        void ProcessOrderStatusMessage()
        {
            int version = tickBidAskContext.Version >= MinServerVer.MARKET_CAP_PRICE ? int.MaxValue : ReadInt();
            int id = ReadInt();
            string status = ReadString();
            decimal filled = ReadDecimalFromString();
            decimal remaining = ReadDecimalFromString();
            double avgFillPrice = ReadDouble();

            long permId = 0;
            if (version >= 2)
                permId = ReadLong();

            int parentId = 0;
            if (version >= 3)
                parentId = ReadInt();

            double lastFillPrice = 0;
            if (version >= 4)
                lastFillPrice = ReadDouble();

            int clientId = 0;
            if (version >= 5)
                clientId = ReadInt();

            string whyHeld = null;
            if (version >= 6)
                whyHeld = ReadString();

            double mktCapPrice = double.MaxValue;
            if (tickBidAskContext.Version >= MinServerVer.MARKET_CAP_PRICE)
                mktCapPrice = ReadDouble();

            m_EWrapper.orderStatus(id, status, filled, remaining,
                avgFillPrice, permId, parentId, lastFillPrice, clientId, whyHeld, mktCapPrice);
        }

        /// <summary>
        /// Defaults differ from the text path. Absent numbers become the MaxValue of their type and
        /// absent strings become string.Empty, where the text path uses 0 and null. Filled and
        /// remaining arrive as strings and go through Util.StringToDecimal, as
        /// ReadDecimalFromString does. orderStatusProtoBuf fires before orderStatus.
        /// </summary>
        private void ProcessOrderStatusProtoBuf(int len)
        {
            byte[] bytes = ReadFully(len);
            protobuf.OrderStatus orderStatusProto = protobuf.OrderStatus.Parser.ParseFrom(bytes);
            m_EWrapper.orderStatusProtoBuf(orderStatusProto);

            int orderId = orderStatusProto.HasOrderId ? orderStatusProto.OrderId : int.MaxValue;
            string status = orderStatusProto.HasStatus ? orderStatusProto.Status : string.Empty;
            decimal filled = orderStatusProto.HasFilled ? Util.StringToDecimal(orderStatusProto.Filled) : decimal.MaxValue;
            decimal remaining = orderStatusProto.HasRemaining ? Util.StringToDecimal(orderStatusProto.Remaining) : decimal.MaxValue;
            double avgFillPrice = orderStatusProto.HasAvgFillPrice ? orderStatusProto.AvgFillPrice : double.MaxValue;
            long permId = orderStatusProto.HasPermId ? orderStatusProto.PermId : long.MaxValue;
            int parentId = orderStatusProto.HasParentId ? orderStatusProto.ParentId : int.MaxValue;
            double lastFillPrice = orderStatusProto.HasLastFillPrice ? orderStatusProto.LastFillPrice : double.MaxValue;
            int clientId = orderStatusProto.HasClientId ? orderStatusProto.ClientId : int.MaxValue;
            string whyHeld = orderStatusProto.HasWhyHeld ? orderStatusProto.WhyHeld : string.Empty;
            double mktCapPrice = orderStatusProto.HasMktCapPrice ? orderStatusProto.MktCapPrice : double.MaxValue;

            m_EWrapper.orderStatus(orderId, status, filled, remaining,
                avgFillPrice, permId, parentId, lastFillPrice, clientId, whyHeld, mktCapPrice);
        }

        /// <summary>
        /// Below ORDER_CONTAINER the message carries its own version field. From there the server
        /// version stands in for it. EOrderDecoder reads through this decoder, so the calls must
        /// keep stream order. readAutoCancelParent and readImbalanceOnly are given the constants
        /// 162 and 199.
        /// </summary>
        void ReadOpenOrder()
        {
            int msgVersion = tickBidAskContext.Version < MinServerVer.ORDER_CONTAINER ? ReadInt() : tickBidAskContext.Version;

            Contract contract = new Contract();
            Order order = new Order();
            OrderState orderState = new OrderState();

            EOrderDecoder eOrderDecoder = new EOrderDecoder(this, contract, order, orderState, msgVersion, tickBidAskContext.Version);

            // read orderId
            eOrderDecoder.readOrderId();

            // read contract fields
            eOrderDecoder.readContractFields();

            // read order fields
            eOrderDecoder.readAction();
            eOrderDecoder.readTotalQuantity();
            eOrderDecoder.readOrderType();
            eOrderDecoder.readLmtPrice();
            eOrderDecoder.readAuxPrice();
            eOrderDecoder.readTIF();
            eOrderDecoder.readOcaGroup();
            eOrderDecoder.readAccount();
            eOrderDecoder.readOpenClose();
            eOrderDecoder.readOrigin();
            eOrderDecoder.readOrderRef();
            eOrderDecoder.readClientId();
            eOrderDecoder.readPermId();
            eOrderDecoder.readOutsideRth();
            eOrderDecoder.readHidden();
            eOrderDecoder.readDiscretionaryAmount();
            eOrderDecoder.readGoodAfterTime();
            // The skip calls consume fields without storing them. Removing any of them would shift
            // every later field.
            eOrderDecoder.skipSharesAllocation();
            eOrderDecoder.readFAParams();
            eOrderDecoder.readModelCode();
            eOrderDecoder.readGoodTillDate();
            eOrderDecoder.readRule80A();
            eOrderDecoder.readPercentOffset();
            eOrderDecoder.readSettlingFirm();
            eOrderDecoder.readShortSaleParams();
            eOrderDecoder.readAuctionStrategy();
            eOrderDecoder.readBoxOrderParams();
            eOrderDecoder.readPegToStkOrVolOrderParams();
            eOrderDecoder.readDisplaySize();
            eOrderDecoder.readOldStyleOutsideRth();
            eOrderDecoder.readBlockOrder();
            eOrderDecoder.readSweepToFill();
            eOrderDecoder.readAllOrNone();
            eOrderDecoder.readMinQty();
            eOrderDecoder.readOcaType();
            eOrderDecoder.skipETradeOnly();
            eOrderDecoder.skipFirmQuoteOnly();
            eOrderDecoder.skipNbboPriceCap();
            eOrderDecoder.readParentId();
            eOrderDecoder.readTriggerMethod();
            // Passes true here, while ProcessCompletedOrder passes false, for the same field
            // group.
            eOrderDecoder.readVolOrderParams(true);
            eOrderDecoder.readTrailParams();
            eOrderDecoder.readBasisPoints();
            eOrderDecoder.readComboLegs();
            eOrderDecoder.readSmartComboRoutingParams();
            eOrderDecoder.readScaleOrderParams();
            eOrderDecoder.readHedgeParams();
            eOrderDecoder.readOptOutSmartRouting();
            eOrderDecoder.readClearingParams();
            eOrderDecoder.readNotHeld();
            eOrderDecoder.readDeltaNeutral();
            eOrderDecoder.readAlgoParams();
            eOrderDecoder.readSolicited();
            eOrderDecoder.readWhatIfInfoAndCommissionAndFees();
            eOrderDecoder.readVolRandomizeFlags();
            eOrderDecoder.readPegToBenchParams();
            eOrderDecoder.readConditions();
            eOrderDecoder.readAdjustedOrderParams();
            eOrderDecoder.readSoftDollarTier();
            eOrderDecoder.readCashQty();
            eOrderDecoder.readDontUseAutoPriceForHedge();
            eOrderDecoder.readIsOmsContainer();
            eOrderDecoder.readDiscretionaryUpToLimitPrice();
            eOrderDecoder.readUsePriceMgmtAlgo();
            eOrderDecoder.readDuration();
            eOrderDecoder.readPostToAts();
            eOrderDecoder.readAutoCancelParent(162);
            eOrderDecoder.readPegBestPegMidOrderAttributes();
            eOrderDecoder.readCustomerAccount();
            eOrderDecoder.readProfessionalCustomer();
            eOrderDecoder.readBondAccruedInterest();
            eOrderDecoder.readIncludeOvernight();
            eOrderDecoder.readCMETaggingFields();
            eOrderDecoder.readSubmitter();
            eOrderDecoder.readImbalanceOnly(199);

            // The order id sent to the wrapper is the one readOrderId stored in order.OrderId.
            m_EWrapper.openOrder(order.OrderId, contract, order, orderState);
        }

        /// <summary>
        /// The parsed message always goes to openOrderProtoBuf first. The classic openOrder follows
        /// only when contract, order and order state are all present. If any is missing, the method
        /// returns after the raw callback. decodeOrder takes the protobuf contract as well as the
        /// order.
        /// </summary>
        private void ProcessOpenOrderProtoBuf(int len)
        {
            byte[] bytes = ReadFully(len);
            protobuf.OpenOrder openOrderProto = protobuf.OpenOrder.Parser.ParseFrom(bytes);
            m_EWrapper.openOrderProtoBuf(openOrderProto);

            int orderId = openOrderProto.HasOrderId ? openOrderProto.OrderId : 0;

            if (openOrderProto.Contract == null)
                return;
            Contract contract = EDecoderUtils.decodeContract(openOrderProto.Contract);

            if (openOrderProto.Order == null)
                return;
            Order order = EDecoderUtils.decodeOrder(openOrderProto.Contract, openOrderProto.Order);

            if (openOrderProto.OrderState == null)
                return;
            OrderState orderState = EDecoderUtils.decodeOrderState(openOrderProto.OrderState);

            m_EWrapper.openOrder(orderId, contract, order, orderState);
        }

        void ReadOpenOrderEnd()
        {
            ReadInt(); // version
            m_EWrapper.openOrderEnd();
        }

        /// <summary>
        /// Both the raw and the classic end callbacks fire. The payload is parsed only to pass it
        /// on.
        /// </summary>
        private void ProcessOpenOrdersEndProtoBuf(int len)
        {
            byte[] bytes = ReadFully(len);
            protobuf.OpenOrdersEnd openOrdersEndProto = protobuf.OpenOrdersEnd.Parser.ParseFrom(bytes);
            m_EWrapper.openOrdersEndProtoBuf(openOrdersEndProto);

            m_EWrapper.openOrderEnd();
        }

        /// <summary>
        /// As with bonds, servers from SIZE_RULES omit the version and it is taken as 8, so every
        /// version block runs. Blocks follow stream order: the version 8 EvRule fields come before
        /// the version 7 security id list. The fund block checks the SecType read near the start
        /// and runs only when it is exactly "FUND" and the server is at 179 or later.
        /// </summary>
        void ReadContractDetails()
        {
            int version = 8;
            if (tickBidAskContext.Version < MinServerVer.SIZE_RULES)
                version = ReadInt();

            int reqId = -1;
            if (version >= 3)
                reqId = ReadInt();

            var contractDetails = new ContractDetails();
            contractDetails.Contract.Symbol = ReadString();
            contractDetails.Contract.SecType = ReadString();

            // Splits one combined field into LastTradeDateOrContractMonth and LastTradeTime. From
            // server 182 a separate LastTradeDate field follows.
            ReadLastTradeDate(contractDetails, false);

            if (tickBidAskContext.Version >= 182)
                contractDetails.Contract.LastTradeDate = ReadString();

            contractDetails.Contract.Strike = ReadDouble();
            contractDetails.Contract.Right = ReadString();
            contractDetails.Contract.Exchange = ReadString();
            contractDetails.Contract.Currency = ReadString();
            contractDetails.Contract.LocalSymbol = ReadString();
            contractDetails.MarketName = ReadString();
            contractDetails.Contract.TradingClass = ReadString();
            contractDetails.Contract.ConId = ReadInt();
            contractDetails.MinTick = ReadDouble();
            // Read and dropped only for servers from MD_SIZE_MULTIPLIER up to, but not including,
            // SIZE_RULES.
            if (tickBidAskContext.Version >= MinServerVer.MD_SIZE_MULTIPLIER && tickBidAskContext.Version < MinServerVer.SIZE_RULES)
            {
                ReadInt(); // mdSizeMultiplier, not used anymore
            }
            contractDetails.Contract.Multiplier = ReadString();
            contractDetails.OrderTypes = ReadString();
            contractDetails.ValidExchanges = ReadString();

            if (version >= 2)
            {
                contractDetails.PriceMagnifier = ReadInt();
            }

            if (version >= 4)
            {
                contractDetails.UnderConId = ReadInt();
            }
            if (version >= 5)
            {
                // From ENCODE_MSG_ASCII7 the long name arrives escaped and is decoded here. The
                // primary exchange that follows is read as is.
                contractDetails.LongName = tickBidAskContext.Version >= MinServerVer.ENCODE_MSG_ASCII7 ? Util.decodeUnicodeEscapedString(ReadString()) : ReadString();
                contractDetails.Contract.PrimaryExch = ReadString();
            }
            if (version >= 6)
            {
                contractDetails.ContractMonth = ReadString();
                contractDetails.Industry = ReadString();
                contractDetails.Category = ReadString();
                contractDetails.Subcategory = ReadString();
                contractDetails.TimeZoneId = ReadString();
                contractDetails.TradingHours = ReadString();
                contractDetails.LiquidHours = ReadString();
            }

            if (version >= 8)
            {
                contractDetails.EvRule = ReadString();
                contractDetails.EvMultiplier = ReadDouble();
            }

            if (version >= 7)
            {
                int secIdListCount = ReadInt();
                if (secIdListCount > 0)
                {
                    contractDetails.SecIdList = new List<TagValue>(secIdListCount);
                    for (int i = 0; i < secIdListCount; ++i)
                    {
                        var tagValue = new TagValue
                        {
                            Tag = ReadString(),
                            Value = ReadString()
                        };

                        contractDetails.SecIdList.Add(tagValue);
                    }
                }
            }

            if (tickBidAskContext.Version >= MinServerVer.AGG_GROUP)
                contractDetails.AggGroup = ReadInt();

            if (tickBidAskContext.Version >= MinServerVer.UNDERLYING_INFO)
            {
                contractDetails.UnderSymbol = ReadString();
                contractDetails.UnderSecType = ReadString();
            }

            if (tickBidAskContext.Version >= MinServerVer.MARKET_RULES)
                contractDetails.MarketRuleIds = ReadString();

            if (tickBidAskContext.Version >= MinServerVer.REAL_EXPIRATION_DATE)
                contractDetails.RealExpirationDate = ReadString();

            if (tickBidAskContext.Version >= MinServerVer.STOCK_TYPE)
                contractDetails.StockType = ReadString();

            // Consumed only for servers from FRACTIONAL_SIZE_SUPPORT up to, but not including,
            // SIZE_RULES, where the three size fields below replace it.
            if (tickBidAskContext.Version >= MinServerVer.FRACTIONAL_SIZE_SUPPORT && tickBidAskContext.Version < MinServerVer.SIZE_RULES)
                ReadDecimalFromString(); // sizeMinTick, not used anymore

            if (tickBidAskContext.Version >= MinServerVer.SIZE_RULES)
            {
                contractDetails.MinSize = ReadDecimalFromString();
                contractDetails.SizeIncrement = ReadDecimalFromString();
                contractDetails.SuggestedSizeIncrement = ReadDecimalFromString();
            }

            if (tickBidAskContext.Version >= 179 && contractDetails.Contract.SecType == "FUND")
            {
                contractDetails.FundName = ReadString();
                contractDetails.FundFamily = ReadString();
                contractDetails.FundType = ReadString();
                contractDetails.FundFrontLoad = ReadString();
                contractDetails.FundBackLoad = ReadString();
                contractDetails.FundBackLoadTimeInterval = ReadString();
                contractDetails.FundManagementFee = ReadString();
                contractDetails.FundClosed = ReadBoolFromInt();
                contractDetails.FundClosedForNewInvestors = ReadBoolFromInt();
                contractDetails.FundClosedForNewMoney = ReadBoolFromInt();
                contractDetails.FundNotifyAmount = ReadString();
                contractDetails.FundMinimumInitialPurchase = ReadString();
                contractDetails.FundSubsequentMinimumPurchase = ReadString();
                contractDetails.FundBlueSkyStates = ReadString();
                contractDetails.FundBlueSkyTerritories = ReadString();
                // The last two fund fields arrive as strings, and their helper types map them to
                // typed values.
                contractDetails.FundDistributionPolicyIndicator = CFundDistributionPolicyIndicator.getFundDistributionPolicyIndicator(ReadString());
                contractDetails.FundAssetType = CFundAssetType.getFundAssetType(ReadString());
            }

            if (tickBidAskContext.Version >= 186)
            {
                var ineligibilityReasonCount = ReadInt(); //  The number of disqualifying reasons a contract is not eligible

                // The list stays unset when the count is zero.
                if (ineligibilityReasonCount > 0)
                {
                    contractDetails.IneligibilityReasonList = new List<IneligibilityReason>();
                    for (var index = 0; index < ineligibilityReasonCount; ++index)
                    {
                        var ineligibilityReason = new IneligibilityReason
                        {
                            Id = ReadString(),
                            Description = ReadString()
                        };

                        contractDetails.IneligibilityReasonList.Add(ineligibilityReason);
                    }
                }
            }

            m_EWrapper.contractDetails(reqId, contractDetails);
        }

        void ReadContractDetailsEnd()
        {
            ReadInt(); // version
            int reqId = ReadInt();

            m_EWrapper.contractDetailsEnd(reqId);
        }

        /// <summary>
        /// From LAST_LIQUIDITY the version field is gone and the server version is compared against
        /// the message version thresholds instead. reqId stays -1 below version 7. The contract id
        /// is read only from version 5, the multiplier from 9 and the trading class from 10.
        /// </summary>
        void ReadExecutionDetails()
        {
            int version = tickBidAskContext.Version;
            if (tickBidAskContext.Version < MinServerVer.LAST_LIQUIDITY)
                version = ReadInt();

            int reqId = -1;
            if (version >= 7)
                reqId = ReadInt();

            int orderId = ReadInt();

            // read contract fields
            Contract contract = new Contract();
            if (version >= 5)
                contract.ConId = ReadInt();
            contract.Symbol = ReadString();
            contract.SecType = ReadString();
            contract.LastTradeDateOrContractMonth = ReadString();
            contract.Strike = ReadDouble();
            contract.Right = ReadString();

            if (version >= 9) {
                contract.Multiplier = ReadString();
            }

            contract.Exchange = ReadString();
            contract.Currency = ReadString();
            contract.LocalSymbol = ReadString();

            if (version >= 10) {
                contract.TradingClass = ReadString();
            }

            // read execution fields
            Execution exec = new Execution
            {
                OrderId = orderId,
                ExecId = ReadString(),
                Time = ReadString(),
                AcctNumber = ReadString(),
                Exchange = ReadString(),
                Side = ReadString(),
                Shares = ReadDecimalFromString(),
                Price = ReadDouble()
            };

            if (version >= 2) {
                exec.PermId = ReadLong();
            }

            if (version >= 3) {
                exec.ClientId = ReadInt();
            }

            if (version >= 4) {
                exec.Liquidation = ReadInt();
            }

            if (version >= 6) {
                exec.CumQty = ReadDecimalFromString();
                exec.AvgPrice = ReadDouble();
            }

            if (version >= 8) {
                exec.OrderRef = ReadString();
            }

            if (version >= 9) {
                exec.EvRule = ReadString();
                exec.EvMultiplier = ReadDouble();
            }

            if (tickBidAskContext.Version >= MinServerVer.MODELS_SUPPORT) {
                exec.ModelCode = ReadString();
            }

            if (tickBidAskContext.Version >= MinServerVer.LAST_LIQUIDITY) {
                // The integer liquidity code is wrapped in a Liquidity object.
                exec.LastLiquidity = new Liquidity(ReadInt());
            }

            if (tickBidAskContext.Version >= 178) {
                exec.PendingPriceRevision = ReadBoolFromInt();
            }

            if (tickBidAskContext.Version >= 198) {
                exec.Submitter = ReadString();
            }

            m_EWrapper.execDetails(reqId, contract, exec);
        }

        /// <summary>
        /// A missing reqId becomes 0. A missing contract or execution ends the method after the raw
        /// callback, so execDetails is not called.
        /// </summary>
        private void ProcessExecutionDetailsProtoBuf(int len)
        {
            byte[] bytes = ReadFully(len);
            protobuf.ExecutionDetails executionDetailsProto = protobuf.ExecutionDetails.Parser.ParseFrom(bytes);
            m_EWrapper.execDetailsProtoBuf(executionDetailsProto);

            int reqId = executionDetailsProto.HasReqId ? executionDetailsProto.ReqId : 0;

            if (executionDetailsProto.Contract == null)
                return;
            Contract contract = EDecoderUtils.decodeContract(executionDetailsProto.Contract);

            if (executionDetailsProto.Execution == null)
                return;
            Execution execution = EDecoderUtils.decodeExecution(executionDetailsProto.Execution);

            m_EWrapper.execDetails(reqId, contract, execution);
        }

        void ReadExecutionDetailsEnd()
        {
            // Discarded version, then the request id whose executions are complete.
            ReadInt(); // version
            int reqId = ReadInt();

            m_EWrapper.execDetailsEnd(reqId);
        }

        /// <summary>
        /// A missing reqId becomes 0. Both end callbacks fire in every case.
        /// </summary>
        private void ProcessExecutionDetailsEndProtoBuf(int len)
        {
            byte[] bytes = ReadFully(len);
            protobuf.ExecutionDetailsEnd executionDetailsEndProto = protobuf.ExecutionDetailsEnd.Parser.ParseFrom(bytes);
            m_EWrapper.execDetailsEndProtoBuf(executionDetailsEndProto);

            int reqId = executionDetailsEndProto.HasReqId ? executionDetailsEndProto.ReqId : 0;

            m_EWrapper.execDetailsEnd(reqId);
        }

        void ReadCommissionAndFeesReport()
        {
            // Discarded version. The initializer then reads exec id, amount, currency, realized
            // PNL, yield and redemption date in stream order.
            ReadInt(); // version

            var commissionAndFeesReport = new CommissionAndFeesReport()
            {
                ExecId = ReadString(),
                CommissionAndFees = ReadDouble(),
                Currency = ReadString(),
                RealizedPNL = ReadDouble(),
                Yield = ReadDouble(),
                YieldRedemptionDate = ReadInt(),
            };

            m_EWrapper.commissionAndFeesReport(commissionAndFeesReport);
        }

        void ReadFundamentalData()
        {
            // Discarded version. The data string is passed through unparsed.
            ReadInt(); // version
            int reqId = ReadInt();
            String data = ReadString();

            m_EWrapper.fundamentalData(reqId, data);
        }

        /// <summary>
        /// Below SYNT_REALTIME_BARS a message version is read and each bar carries an extra string.
        /// Otherwise the version is int.MaxValue. Start and end strings sit before the bar count
        /// only when the version is at least 2 and the server is below 196. From 196 they arrive in
        /// a separate message handled by ProcessHistoricalDataEnd. One historicalData call fires
        /// per bar, and barCount is -1 below version 3.
        /// </summary>
        void ReadHistoricalData()
        {
            int version = int.MaxValue;
            if (tickBidAskContext.Version < MinServerVer.SYNT_REALTIME_BARS)
                version = ReadInt();

            int requestId = ReadInt();

            string startDateStr = string.Empty;
            string endDateStr = string.Empty;
            if (version >= 2 && tickBidAskContext.Version < 196)
            {
                startDateStr = ReadString();
                endDateStr = ReadString();
            }

            int itemCount = ReadInt();

            for (int ctr = 0; ctr < itemCount; ctr++)
            {
                String date = ReadString();
                double open = ReadDouble();
                double high = ReadDouble();
                double low = ReadDouble();
                double close = ReadDouble();
                // Volume comes before WAP here, the reverse of the update message. Both are then
                // passed to Bar in its own parameter order.
                decimal volume = ReadDecimalFromString();
                decimal WAP = ReadDecimalFromString();

                if (tickBidAskContext.Version < MinServerVer.SYNT_REALTIME_BARS)
                    ReadString(); // hasGaps

                int barCount = -1;
                if (version >= 3)
                    barCount = ReadInt();

                m_EWrapper.historicalData(requestId, new Bar(date, open, high, low, close, volume, barCount, WAP));
            }

            // Older servers close the request within this message, using the strings read before
            // the bars (empty when not sent).
            if (tickBidAskContext.Version < 196)
                m_EWrapper.historicalDataEnd(requestId, startDateStr, endDateStr);
        }

        /// <summary>
        /// Pairs with ReadHistoricalData, which raises no end callback itself from server version
        /// 196.
        /// </summary>
        void ProcessHistoricalDataEnd()
        {
            int requestId = ReadInt();
            string startDateStr = ReadString();
            string endDateStr = ReadString();

            m_EWrapper.historicalDataEnd(requestId, startDateStr, endDateStr);
        }

        void ProcessMarketDataType()
        {
            // Discarded version. The request id and data type follow as integers.
            ReadInt(); // version
            int reqId = ReadInt();
            int marketDataType = ReadInt();

            m_EWrapper.marketDataType(reqId, marketDataType);
        }

        /// <summary>
        /// Position, operation and side are passed through as integers. The size goes through
        /// ReadDecimalFromString.
        /// </summary>
        void ReadMarketDepth()
        {
            ReadInt(); // version
            int tickerId = ReadInt();
            int position = ReadInt();
            int operation = ReadInt();
            int side = ReadInt();
            double price = ReadDouble();
            decimal size = ReadDecimalFromString();

            m_EWrapper.updateMktDepth(tickerId, position, operation, side, price, size);
        }

        /// <summary>
        /// isSmartDepth is false unless the server is at SMART_DEPTH or later and sends a non-zero
        /// flag.
        /// </summary>
        void ReadMarketDepthL2()
        {
            ReadInt(); // version
            int tickerId = ReadInt();
            int position = ReadInt();
            String marketMaker = ReadString();
            int operation = ReadInt();
            int side = ReadInt();
            double price = ReadDouble();
            decimal size = ReadDecimalFromString();

            bool isSmartDepth = false;
            if (tickBidAskContext.Version >= MinServerVer.SMART_DEPTH)
            {
                isSmartDepth = ReadBoolFromInt();
            }

            m_EWrapper.updateMktDepthL2(tickerId, position, marketMaker, operation, side, price, size, isSmartDepth);
        }

        void ReadNewsBulletins()
        {
            // Discarded version. Id, type, text and originating exchange follow in that order.
            ReadInt(); // version
            int newsMsgId = ReadInt();
            int newsMsgType = ReadInt();
            String newsMessage = ReadString();
            String originatingExch = ReadString();

            m_EWrapper.updateNewsBulletin(newsMsgId, newsMsgType, newsMessage, originatingExch);
        }

        /// <summary>
        /// The ten contract fields come in initializer order. The trading class is read only from
        /// version 2, and the average cost only from version 3 (otherwise 0.0).
        /// </summary>
        private void ProcessPositionData()
        {
            int version = ReadInt();

            string account = ReadString();

            var contract = new Contract()
            {
                ConId = ReadInt(),
                Symbol = ReadString(),
                SecType = ReadString(),
                LastTradeDateOrContractMonth = ReadString(),
                Strike = ReadDouble(),
                Right = ReadString(),
                Multiplier = ReadString(),
                Exchange = ReadString(),
                Currency = ReadString(),
                LocalSymbol = ReadString()
            };

            if (version >= 2)
            {
                contract.TradingClass = ReadString();
            }

            decimal pos = ReadDecimalFromString();

            double avgCost = 0.0;

            if (version >= 3)
                avgCost = ReadDouble();

            m_EWrapper.position(account, contract, pos, avgCost);
        }

        void ReadPositionEnd()
        {
            // Discarded version. The message has no other fields.
            ReadInt(); // version

            m_EWrapper.positionEnd();
        }

        /// <summary>
        /// Unlike historical bars, the time here is a long and the bar count is an int at the end.
        /// </summary>
        void ReadRealtimeBar()
        {
            ReadInt(); // version
            int reqId = ReadInt();
            long time = ReadLong();
            double open = ReadDouble();
            double high = ReadDouble();
            double low = ReadDouble();
            double close = ReadDouble();
            decimal volume = ReadDecimalFromString();
            decimal WAP = ReadDecimalFromString();
            int count = ReadInt();

            m_EWrapper.realtimeBar(reqId, time, open, high, low, close, volume, WAP, count);
        }

        void ReadScannerParameters()
        {
            // Discarded version. The XML is passed on as one unparsed string.
            ReadInt(); // version
            String xml = ReadString();

            m_EWrapper.scannerParameters(xml);
        }

        /// <summary>
        /// Each element raises scannerData, and scannerDataEnd fires once after the loop, even when
        /// numberOfElements is 0. The contract id is read only from version 3, and legsStr stays
        /// null below version 2.
        /// </summary>
        void ReadScannerData()
        {
            int version = ReadInt();
            int tickerId = ReadInt();
            int numberOfElements = ReadInt();
            for (int ctr = 0; ctr < numberOfElements; ++ctr)
            {
                int rank = ReadInt();
                IBApi.ContractDetails contract = new IBApi.ContractDetails();

                if (version >= 3)
                    contract.Contract.ConId = ReadInt();
                contract.Contract.Symbol = ReadString();
                contract.Contract.SecType = ReadString();
                contract.Contract.LastTradeDateOrContractMonth = ReadString();
                contract.Contract.Strike = ReadDouble();
                contract.Contract.Right = ReadString();
                contract.Contract.Exchange = ReadString();
                contract.Contract.Currency = ReadString();
                contract.Contract.LocalSymbol = ReadString();
                contract.MarketName = ReadString();
                contract.Contract.TradingClass = ReadString();
                String distance = ReadString();
                String benchmark = ReadString();
                String projection = ReadString();
                String legsStr = null;
                if (version >= 2)
                    legsStr = ReadString();

                m_EWrapper.scannerData(tickerId, rank, contract, distance, benchmark, projection, legsStr);
            }
            m_EWrapper.scannerDataEnd(tickerId);
        }

        void ReadFA()
        {
            // Discarded version. The data type integer comes before the XML.
            ReadInt(); // version
            int faDataType = ReadInt();
            String xml = ReadString();

            m_EWrapper.receiveFA(faDataType, xml);
        }

        /// <summary>
        /// Unlike ProcessPositionData, the trading class is always present and a model code follows
        /// the average cost.
        /// </summary>
        private void ProcessPositionMulti()
        {
            ReadInt(); // version
            int reqId = ReadInt();

            string account = ReadString();

            var contract = new Contract()
            {
                ConId = ReadInt(),
                Symbol = ReadString(),
                SecType = ReadString(),
                LastTradeDateOrContractMonth = ReadString(),
                Strike = ReadDouble(),
                Right = ReadString(),
                Multiplier = ReadString(),
                Exchange = ReadString(),
                Currency = ReadString(),
                LocalSymbol = ReadString(),
                TradingClass = ReadString()
            };

            decimal pos = ReadDecimalFromString();
            double avgCost = ReadDouble();
            string modelCode = ReadString();

            m_EWrapper.positionMulti(reqId, account, modelCode, contract, pos, avgCost);
        }

        void ReadPositionMultiEnd()
        {
            ReadInt(); // version
            int reqId = ReadInt();

            m_EWrapper.positionMultiEnd(reqId);
        }

        private void ProcessAccountUpdateMulti()
        {
            // Discarded version. Then come the request id, account, model code, key, value and
            // currency as strings.
            ReadInt(); // version
            int reqId = ReadInt();

            string account = ReadString();
            string modelCode = ReadString();
            string key = ReadString();
            string value = ReadString();
            string currency = ReadString();

            m_EWrapper.accountUpdateMulti(reqId, account, modelCode, key, value, currency);
        }

        void ReadAccountUpdateMultiEnd()
        {
            // Discarded version, then the request id that ended.
            ReadInt(); // version
            int reqId = ReadInt();

            m_EWrapper.accountUpdateMultiEnd(reqId);
        }

        /// <summary>
        /// This message has no version field, so the request id is the first field.
        /// </summary>
        void ReadReplaceFAEnd()
        {
            int reqId = ReadInt();
            string text = ReadString();

            m_EWrapper.replaceFAEnd(reqId, text);
        }

        /// <summary>
        /// The JSON text is passed on without parsing.
        /// </summary>
        private void ProcessWshMetaData()
        {
            int reqId = ReadInt();
            string dataJson = ReadString();
            m_EWrapper.wshMetaData(reqId, dataJson);
        }

        private void ProcessWshEventData()
        {
            int reqId = ReadInt();
            string dataJson = ReadString();
            m_EWrapper.wshEventData(reqId, dataJson);
        }

        /// <summary>
        /// After the three header strings, count sessions follow, each made of three strings. A
        /// count of 0 gives an empty array.
        /// </summary>
        private void ProcessHistoricalSchedule()
        {
            int reqId = ReadInt();
            string startDateTime = ReadString();
            string endDateTime = ReadString();

            string timeZone = ReadString();

            int count = ReadInt();

            HistoricalSession[] HistoricalSession = new HistoricalSession[count];

            for (int i = 0; i < count; i++)
            {
                string sessStartDateTime = ReadString();
                string sessEndDateTime = ReadString();
                string refDate = ReadString();

                HistoricalSession[i] = new HistoricalSession(sessStartDateTime, sessEndDateTime, refDate);
            }
            m_EWrapper.historicalSchedule(reqId, startDateTime, endDateTime, timeZone, HistoricalSession);
        }

        private void ProcessUserInfo()
        {
            // No version field. The id string that follows is passed on as is.
            int reqId = ReadInt();
            string whiteBrandingId = ReadString();

            m_EWrapper.userInfo(reqId, whiteBrandingId);
        }

        /// <summary>
        /// A single long with no leading version field.
        /// </summary>
        private void ProcessCurrentTimeInMillis()
        {
            long timeInMillis = ReadLong();
            m_EWrapper.currentTimeInMillis(timeInMillis);
        }

        /// <summary>
        /// A null field or the text "0" returns 0 straight away. Parsing tries the invariant
        /// culture first, so "1.5" reads the same on any machine, then falls back to the current
        /// culture. Text that neither culture accepts, such as "abc", also yields 0 rather than
        /// throwing.
        /// </summary>
        public double ReadDouble()
        {
            string doubleAsstring = ReadString();

            if (string.IsNullOrEmpty(doubleAsstring) || doubleAsstring == "0")
                return 0;

            if (double.TryParse(doubleAsstring, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out double result))
                return result;

            if (double.TryParse(doubleAsstring, NumberStyles.Any, CultureInfo.CurrentCulture, out result))
                return result;

            return 0;
        }

        /// <summary>
        /// Unlike ReadDouble, a null field and unparseable text both mean unset and become
        /// double.MaxValue. The literal "Infinity" is mapped to positive infinity before any
        /// parsing.
        /// </summary>
        public double ReadDoubleMax()
        {
            string str = ReadString();

            if (string.IsNullOrEmpty(str))
                return double.MaxValue;

            if (str == "Infinity")
                return double.PositiveInfinity;

            if (double.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out double result))
                return result;

            if (double.TryParse(str, NumberStyles.Any, CultureInfo.CurrentCulture, out result))
                return result;

            return double.MaxValue;
        }

        /// <summary>
        /// Conversion, including the result for a null field, follows Util.StringToDecimal.
        /// </summary>
        public decimal ReadDecimalFromString()
        {
            return Util.StringToDecimal(ReadString());
        }

        /// <summary>
        /// Null and "0" give 0. Any other text goes to long.Parse with the current culture, which
        /// throws FormatException or OverflowException for bad or out-of-range text. That exception
        /// ends decoding of the message.
        /// </summary>
        public long ReadLong()
        {
            string longAsstring = ReadString();

            if (string.IsNullOrEmpty(longAsstring) || longAsstring == "0")
                return 0;

            return long.Parse(longAsstring);
        }

        /// <summary>
        /// Same rules as ReadLong with an int range, so a field such as "3000000000" throws
        /// OverflowException.
        /// </summary>
        public int ReadInt()
        {
            string intAsstring = ReadString();

            if (string.IsNullOrEmpty(intAsstring) || intAsstring == "0")
                return 0;

            return int.Parse(intAsstring);
        }

        /// <summary>
        /// An empty field means unset and becomes int.MaxValue instead of 0. Other text is parsed
        /// and may throw.
        /// </summary>
        public int ReadIntMax()
        {
            string str = ReadString();

            return string.IsNullOrEmpty(str) ? int.MaxValue : int.Parse(str);
        }

        /// <summary>
        /// Null is false. Otherwise the text must parse as an integer: "0" is false and any other
        /// value, such as "1" or "2", is true. Non-numeric text throws.
        /// </summary>
        public bool ReadBoolFromInt()
        {
            string str = ReadString();

            return str != null && int.Parse(str) != 0;
        }

        /// <summary>
        /// Null gives '\0'. Otherwise only the first character is kept, so "AB" yields 'A'.
        /// </summary>
        public char ReadChar()
        {
            string str = ReadString();

            return str == null ? '\0' : str[0];
        }

        /// <summary>
        /// Fields are byte runs ending in 0. A field whose first byte is 0 is empty and returns
        /// null, never "", which is why callers test for null. Each byte becomes one char of the
        /// same numeric value, with no multi-byte decoding. For "ABC" plus its terminator the
        /// counter grows by 1 and then by the length 3, 4 bytes in all. ReadByte throws
        /// EndOfStreamException if the buffer ends before a terminator.
        /// </summary>
        public string ReadString()
        {
            byte b = tickBidAskContext.BinaryReader.ReadByte();

            tickBidAskContext.MsgId++;

            if (b == 0)
                return null;

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append((char)b);

            while (true)
            {
                b = tickBidAskContext.BinaryReader.ReadByte();
                if (b == 0)
                    break;
                strBuilder.Append((char)b);
            }

            tickBidAskContext.MsgId += strBuilder.Length;

            return strBuilder.ToString();
        }

        /// <summary>
        /// BinaryReader.ReadBytes returns fewer than len bytes when the stream ends first, so a
        /// handler given the full buffer length receives the rest of the message. The counter is
        /// advanced by the len that was requested.
        /// </summary>
        public byte[] ReadFully(int len)
        {
            byte[] bytes = tickBidAskContext.BinaryReader.ReadBytes(len);

            tickBidAskContext.MsgId += len;

            return bytes;
        }

        /// <summary>
        /// BitConverter uses the host's byte order. Reversing first makes a little-endian host read
        /// the four bytes as big-endian, so 00 00 01 02 gives 258.
        /// </summary>
        public int BinaryReaderInt()
        {
            byte[] bytes = tickBidAskContext.BinaryReader.ReadBytes(4);
            Array.Reverse(bytes);

            tickBidAskContext.MsgId += 4;

            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// A null field leaves everything unset. The text is split on "-" when it contains one,
        /// otherwise on runs of whitespace. For "A B C", A becomes Maturity for bonds or
        /// LastTradeDateOrContractMonth otherwise, B becomes LastTradeTime, and C becomes
        /// TimeZoneId for bonds only. Any further parts are ignored. Since ReadString never returns
        /// "", the split has at least one part.
        /// </summary>
        private void ReadLastTradeDate(ContractDetails contract, bool isBond)
        {
            string lastTradeDateOrContractMonth = ReadString();

            if (lastTradeDateOrContractMonth == null)
                return;

            string[] splitted = lastTradeDateOrContractMonth.Contains("-")
                ? Regex.Split(lastTradeDateOrContractMonth, "-")
                : Regex.Split(lastTradeDateOrContractMonth, "\\s+");

            if (splitted.Length > 0)
            {
                if (isBond)
                    contract.Maturity = splitted[0];
                else
                    contract.Contract.LastTradeDateOrContractMonth = splitted[0];
            }

            if (splitted.Length > 1)
                contract.LastTradeTime = splitted[1];

            if (isBond && splitted.Length > 2)
                contract.TimeZoneId = splitted[2];
        }
    }
}
