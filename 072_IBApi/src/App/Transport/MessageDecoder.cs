/*
 * Turns one framed message, a byte array of zero-terminated text fields, into typed values and
 * calls on an EWrapper callback. DecodeMessage wraps the bytes in a fresh reader. While
 * _serverVersion is still 0 it treats them as the connection acknowledgement; after that it reads
 * a message id and processIncomingMessage routes it to one handler per id. Handlers read their
 * fields strictly in wire order through the Read* primitives, with optional fields switched on a
 * per-message version or on _serverVersion. Fields carry no names, so a read added, dropped or
 * reordered shifts every later field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using IBApi;

namespace App.Transport
{
    /// <summary>
    /// Implements IDecoder with the public Read* primitives. The instance itself is handed to
    /// OrderDecoder for open and completed orders.
    /// </summary>
    internal sealed class MessageDecoder : IDecoder
    {
        /// <summary>
        /// Optional: every use is guarded by a null check. Without it a redirect request is
        /// dropped, and on a normal handshake connectAck still fires.
        /// </summary>
        private IRedirectHandler _redirectHandler;
        /// <summary>
        /// Receives all decoded results and is called without a null check, so it must be set.
        /// </summary>
        private EWrapper _callback;
        /// <summary>
        /// Rebuilt by each DecodeMessage over that call's bytes. The Read* methods depend on it, so
        /// none of them can run before the first DecodeMessage.
        /// </summary>
        private BinaryReader _reader;
        /// <summary>
        /// 0 means the handshake has not been received. processConnectAck overwrites it with the
        /// value the server sends. From then on, handlers compare it against thresholds such as
        /// 109, 136 or 164 to decide which optional fields exist in a message.
        /// </summary>
        private int _serverVersion;
        /// <summary>
        /// Bytes taken from the current message by ReadString, terminators included. It is reset to
        /// 0 for each message and returned by DecodeMessage.
        /// </summary>
        private int _messageOffset;

        /// <summary>
        /// Passing serverVersion 0 makes the first DecodeMessage parse a connection
        /// acknowledgement. A nonzero value skips the handshake and decodes ordinary messages at
        /// that version straight away.
        /// </summary>
        public MessageDecoder(int serverVersion, EWrapper callback, IRedirectHandler redirectHandler = null)
        {
            _serverVersion = serverVersion;
            _callback = callback;
            _redirectHandler = redirectHandler;
        }

        /// <summary>
        /// An empty field comes back from ReadString as null. When Util.StringIsEmpty reports it
        /// empty the result is 0, so a missing value and an explicit 0 cannot be told apart here.
        /// </summary>
        public int ReadInt()
        {
            string str = ReadString();

            if (Util.StringIsEmpty(str))
                return 0;

            // A field that is not an integer, or one outside the int range, makes int.Parse throw
            // and ends the decoding of this message.
            return int.Parse(str);
        }

        /// <summary>
        /// Same as ReadInt, except that an empty field maps to int.MaxValue, so it stays
        /// distinguishable from a real 0.
        /// </summary>
        public int ReadIntMax()
        {
            string str = ReadString();

            if (Util.StringIsEmpty(str))
                return int.MaxValue;

            return int.Parse(str);
        }

        /// <summary>
        /// Only a null field (a lone zero byte) gives false. Any other field must parse as an
        /// integer, and any nonzero value, such as 2 or -1, gives true.
        /// </summary>
        public bool ReadBoolFromInt()
        {
            string str = ReadString();

            if (str == null)
                return false;
            else
                return int.Parse(str) != 0;
        }

        /// <summary>
        /// 64-bit variant of ReadInt, used here for timestamps and a perm id. An empty field maps
        /// to 0.
        /// </summary>
        public long ReadLong()
        {
            string str = ReadString();

            if (Util.StringIsEmpty(str))
                return 0;

            return long.Parse(str);
        }

        /// <summary>
        /// Parses with the invariant culture, so the decimal separator is '.' whatever the
        /// machine's regional settings. An empty field maps to 0.
        /// </summary>
        public double ReadDouble()
        {
            string str = ReadString();

            if (Util.StringIsEmpty(str))
                return 0;

            return double.Parse(str, NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Checked in order: empty gives double.MaxValue, a field equal to Constants.INFINITY_STR
        /// gives positive infinity, and anything else is parsed with the invariant culture.
        /// </summary>
        public double ReadDoubleMax()
        {
            string str = ReadString();

            if (Util.StringIsEmpty(str))
                return double.MaxValue;

            if (str.Equals(Constants.INFINITY_STR))
                return double.PositiveInfinity;

            return double.Parse(str, NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Conversion, including what an empty field becomes, is left entirely to
        /// Util.StringToDecimal.
        /// </summary>
        public decimal ReadDecimal()
        {
            decimal decimalValue = Util.StringToDecimal(ReadString());
            return decimalValue;
        }

        /// <summary>
        /// Returns only the first character of the field; the rest is consumed but dropped. An
        /// empty field gives the zero char.
        /// </summary>
        public char ReadChar()
        {
            string str = ReadString();

            if (str == null)
                return (char)0;
            else
                return str[0];
        }

        /// <summary>
        /// Reads one field: the bytes up to and including the next zero byte. A zero first byte
        /// means an empty field and yields null rather than an empty string. Each byte becomes the
        /// char with the same code, so no multi-byte text decoding happens here.
        /// </summary>
        public string ReadString()
        {
            byte b = _reader.ReadByte();
            // Counts the first byte now, which covers the terminator in the empty case and the
            // first character otherwise.
            _messageOffset++;

            if (b == 0)
                return null;

            var buf = new StringBuilder();
            buf.Append((char)b);

            while (true)
            {
                // If the bytes run out before a terminator, BinaryReader.ReadByte throws
                // EndOfStreamException.
                b = _reader.ReadByte();

                if (b == 0)
                    break;

                buf.Append((char)b);
            }

            // Adding buf.Length makes the total match the bytes read. The first character was
            // already counted, so the length effectively pays for the terminator: for "abc"
            // followed by a zero byte, 1 + 3 = 4.
            _messageOffset += buf.Length;
            return buf.ToString();
        }

        /// <summary>
        /// Reads a list length and rejects one the remaining bytes could not hold, since every list
        /// element takes at least one byte. This stops a corrupt count from sizing a huge array in
        /// the callers that allocate from it.
        /// </summary>
        private int readCount()
        {
            int count = ReadInt();

            // Example: with 10 bytes left after the count, a count of 50 throws
            // EndOfStreamException while a count of 10 is accepted.
            if (count > _reader.BaseStream.Length - _reader.BaseStream.Position)
                throw new EndOfStreamException();

            return count;
        }

        #region IDecoder methods

        /// <summary>
        /// Returns the number of bytes consumed, or -1 when the id is -1 or unknown. Exceptions
        /// from parsing or from running out of bytes propagate to the caller, since none are caught
        /// here.
        /// </summary>
        public int DecodeMessage(byte[] msg)
        {
            // Only one reader exists at a time; the previous message's reader is closed before
            // being replaced.
            if (_reader != null)
                _reader.Close();

            _reader = new BinaryReader(new MemoryStream(msg));
            // The offset restarts for each message, so the return value covers this message only.
            _messageOffset = 0;

            // Before the handshake there is no message id; the whole buffer is the
            // acknowledgement.
            if (_serverVersion == 0)
            {
                processConnectAck();
                return _messageOffset;
            }

            // The first field of every message after the handshake is its id.
            if (!processIncomingMessage(ReadInt()))
                return -1;

            return _messageOffset;
        }

        #endregion

        /// <summary>
        /// Reads the server version first because everything after it depends on that version.
        /// </summary>
        private void processConnectAck()
        {
            _serverVersion = ReadInt();

            // A version of -1 is a redirect. The next field, reevdaLorddress, goes to the redirect
            // handler, and connectAck is not raised.
            if (_serverVersion == -1)
            {
                string reevdaLorddress = ReadString();
                // Resetting to 0 keeps the decoder in handshake mode, so the next message is again
                // parsed as an acknowledgement.
                _serverVersion = 0;

                if (_redirectHandler != null)
                    _redirectHandler.redirect(reevdaLorddress);

                return;
            }

            // Servers below version 20 send no time field, and serverTime then stays an empty
            // string.
            string serverTime = "";
            if (_serverVersion >= 20)
                serverTime = ReadString();

            // The handler hears the version before connectAck fires. _serverVersion is already set
            // at this point, so any message decoded afterwards uses it.
            if (_redirectHandler != null)
                _redirectHandler.OnEvent(_serverVersion, serverTime);

            _callback.connectAck();
        }

        /// <summary>
        /// Returns true when a handler ran. Each id in the switch maps to exactly one handler; ids
        /// not listed take the default branch.
        /// </summary>
        private bool processIncomingMessage(int msgId)
        {
            // -1 is turned away before the switch without raising any callback, unlike an unknown
            // id.
            if (msgId == -1)
                return false;

            switch (msgId)
            {
                case 1:
                    processTickPriceMsg();
                    break;
                case 2:
                    processTickSizeMsg();
                    break;
                case 3:
                    processOrderStatusMsg();
                    break;
                case 4:
                    processErrorMsg();
                    break;
                case 5:
                    processOpenOrder();
                    break;
                case 6:
                    processUpdateAccountValueMsg();
                    break;
                case 7:
                    processUpdatePortfolioMsg();
                    break;
                case 8:
                    processUpdateAccountTimeMsg();
                    break;
                case 9:
                    processNextValidIdMsg();
                    break;
                case 10:
                    processContractDataMsg();
                    break;
                case 11:
                    processExecutionDataMsg();
                    break;
                case 12:
                    processMarketDepthMsg();
                    break;
                case 13:
                    processMarketDepthL2Msg();
                    break;
                case 14:
                    processNewsBulletinsMsg();
                    break;
                case 15:
                    processManagedAcctsMsg();
                    break;
                case 16:
                    processReceiveFAMsg();
                    break;
                case 17:
                    processHistoricalDataMsg();
                    break;
                case 18:
                    processBondContractDataMsg();
                    break;
                case 19:
                    processScannerParametersMsg();
                    break;
                case 20:
                    processScannerDataMsg();
                    break;
                case 21:
                    processTickOptionComputationMsg();
                    break;
                case 45:
                    processTickGenericMsg();
                    break;
                case 46:
                    processTickStringMsg();
                    break;
                case 47:
                    processTickEFPMsg();
                    break;
                case 49:
                    processCurrentTimeMsg();
                    break;
                case 50:
                    processRealTimeBarsMsg();
                    break;
                case 51:
                    processFundamentalDataMsg();
                    break;
                case 52:
                    processContractDataEndMsg();
                    break;
                case 53:
                    processOpenOrdersEnd();
                    break;
                case 54:
                    processAccountDownloadEndMsg();
                    break;
                case 55:
                    processExecutionDataEndMsg();
                    break;
                case 56:
                    processDeltaNeutralValidationMsg();
                    break;
                case 57:
                    processTickSnapShotEndMsg();
                    break;
                case 58:
                    processMarketDataTypeMsg();
                    break;
                case 59:
                    processCommissionReportMsg();
                    break;
                case 61:
                    processPositionDataMsg();
                    break;
                case 62:
                    processPositionEndMsg();
                    break;
                case 63:
                    processAcctSummaryMsg();
                    break;
                case 64:
                    processAcctSummaryEndMsg();
                    break;
                case 65:
                    processVerifyMessageApiMsg();
                    break;
                case 66:
                    processVerifyCompletedMsg();
                    break;
                case 67:
                    processDisplayGroupListMsg();
                    break;
                case 68:
                    processDisplayGroupUpdatedMsg();
                    break;
                case 69:
                    processVerifyAndAuthMessageApiMsg();
                    break;
                case 70:
                    processVerifyAndAuthCompletedMsg();
                    break;
                case 71:
                    processPositionMultiMsg();
                    break;
                case 72:
                    processPositionMultiEndMsg();
                    break;
                case 73:
                    processAccountUpdateMultiMsg();
                    break;
                case 74:
                    processAccountUpdateMultiEndMsg();
                    break;
                case 75:
                    processSecurityDefinitionOptionParameterMsg();
                    break;
                case 76:
                    processSecurityDefinitionOptionParameterEndMsg();
                    break;
                case 77:
                    processSoftDollarTiersMsg();
                    break;
                case 78:
                    processFamilyCodesMsg();
                    break;
                case 79:
                    processSymbolSamplesMsg();
                    break;
                case 80:
                    processMktDepthExchangesMsg();
                    break;
                case 81:
                    processTickReqParamsMsg();
                    break;
                case 82:
                    processSmartComponentsMsg();
                    break;
                case 83:
                    processNewsArticleMsg();
                    break;
                case 84:
                    processTickNewsMsg();
                    break;
                case 85:
                    processNewsProvidersMsg();
                    break;
                case 86:
                    processHistoricalNewsMsg();
                    break;
                case 87:
                    processHistoricalNewsEndMsg();
                    break;
                case 88:
                    processHeadTimestampMsg();
                    break;
                case 89:
                    processHistogramDataMsg();
                    break;
                case 90:
                    processHistoricalDataUpdateMsg();
                    break;
                case 91:
                    processRerouteMarketDataReq();
                    break;
                case 92:
                    processRerouteMarketDepthReq();
                    break;
                case 93:
                    processMarketRuleMsg();
                    break;
                case 94:
                    processPnLMsg();
                    break;
                case 95:
                    processPnLSingleMsg();
                    break;
                case 96:
                    processHistoricalTicksMsg();
                    break;
                case 97:
                    processHistoricalTicksBidAskMsg();
                    break;
                case 98:
                    processHistoricalTicksLastMsg();
                    break;
                case 99:
                    processTickByTickMsg();
                    break;
                case 100:
                    processOrderBoundMsg();
                    break;
                case 101:
                    processCompletedOrder();
                    break;
                case 102:
                    processCompletedOrdersEndMsg();
                    break;
                case 103:
                    processReplaceFAEndMsg();
                    break;
                case 104:
                    processWshMetaData();
                    break;
                case 105:
                    processWshEventData();
                    break;
                case 106:
                    processHistoricalScheduleMsg();
                    break;
                case 107:
                    processUserInfoMsg();
                    break;
                default:
                    // An unknown id is reported through the error callback with id -1 and the
                    // UNKNOWN_ID code, and the message's remaining fields are left unread.
                    _callback.error(-1, EClientErrors.UNKNOWN_ID.Code, EClientErrors.UNKNOWN_ID.Message, "");
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Decodes a price tick. For bid, ask and last prices, live or delayed, it also raises a
        /// companion size tick carried in the same message.
        /// </summary>
        private void processTickPriceMsg()
        {
            int version = ReadInt();
            int tickerId = ReadInt();
            int tickType = ReadInt();
            double price = ReadDouble();

            // Version 1 messages carry no size. The default 0 is never reported, because the size
            // callback below also requires version 2.
            decimal size = default;
            if (version >= 2)
            {
                size = ReadDecimal();
            }

            var attrMask = new TickAttrib();
            if (version >= 3)
            {
                int attr = ReadInt();

                // Before server version 109 the field is a plain flag: only the value 1 sets
                // CanAutoExecute.
                attrMask.CanAutoExecute = attr == 1;

                if (_serverVersion >= 109)
                {
                    // From server version 109 the same integer is read as a bit mask and overrides
                    // the flag above: bit 0 is CanAutoExecute, bit 1 PastLimit, and from server
                    // version 132 bit 2 is PreOpen.
                    BitSet bitMask = new BitSet(attr);
                    attrMask.CanAutoExecute = bitMask.IsBitSet(0);
                    attrMask.PastLimit = bitMask.IsBitSet(1);
                    if (_serverVersion >= 132)
                    {
                        attrMask.PreOpen = bitMask.IsBitSet(2);
                    }
                }
            }

            // The price callback comes first, then at most one size callback built from the same
            // message.
            _callback.tickPrice(tickerId, tickType, price, attrMask);

            if (version >= 2)
            {
                // The switch uses numeric tick types. Any other price type leaves -1 and no size
                // callback follows; for example, tickType 2 produces ASK_SIZE with the size read
                // above.
                int sizeTickType = -1; // not a tick
                switch (tickType)
                {
                    case 1: // BID
                        sizeTickType = (int)TickType.BID_SIZE;
                        break;
                    case 2: // ASK
                        sizeTickType = (int)TickType.ASK_SIZE;
                        break;
                    case 4: // LAST
                        sizeTickType = (int)TickType.LAST_SIZE;
                        break;
                    case 66: // DELAYED_BID
                        sizeTickType = (int)TickType.DELAYED_BID_SIZE;
                        break;
                    case 67: // DELAYED_ASK
                        sizeTickType = (int)TickType.DELAYED_ASK_SIZE;
                        break;
                    case 68: // DELAYED_LAST
                        sizeTickType = (int)TickType.DELAYED_LAST_SIZE;
                        break;
                    default:
                        break;
                }

                if (sizeTickType != -1)
                {
                    _callback.tickSize(tickerId, sizeTickType, size);
                }
            }
        }

        /// <summary>
        /// The leading version field is read and ignored; this handler has no version-dependent
        /// fields.
        /// </summary>
        private void processTickSizeMsg()
        {
            ReadInt();
            int tickerId = ReadInt();
            int tickType = ReadInt();
            decimal size = ReadDecimal();

            _callback.tickSize(tickerId, tickType, size);
        }

        private void processTickGenericMsg()
        {
            ReadInt();
            int tickerId = ReadInt();
            int tickType = ReadInt();
            double value = ReadDouble();

            _callback.tickGeneric(tickerId, tickType, value);
        }

        private void processTickStringMsg()
        {
            ReadInt();
            int tickerId = ReadInt();
            int tickType = ReadInt();
            String value = ReadString();

            _callback.tickString(tickerId, tickType, value);
        }

        /// <summary>
        /// The fields are read in a fixed order with no version checks, and the preformatted basis
        /// points string is passed on beside the numeric value.
        /// </summary>
        private void processTickEFPMsg()
        {
            ReadInt();
            int tickerId = ReadInt();
            int tickType = ReadInt();
            double basisPoints = ReadDouble();
            String formattedBasisPoints = ReadString();
            double impliedFuture = ReadDouble();
            int holdDays = ReadInt();
            String futureLastTradeDate = ReadString();
            double dividendImpact = ReadDouble();
            double dividendsToLastTradeDate = ReadDouble();

            _callback.tickEFP(tickerId, tickType, basisPoints, formattedBasisPoints,
                    impliedFuture, holdDays, futureLastTradeDate, dividendImpact,
                    dividendsToLastTradeDate);
        }

        /// <summary>
        /// Option model values arrive with sentinels meaning not yet computed, and these are
        /// replaced by double.MaxValue before the callback.
        /// </summary>
        private void processTickOptionComputationMsg()
        {
            // From server version 156 there is no version field, and int.MaxValue then lets every
            // version gate below pass.
            int version = _serverVersion >= 156 ? int.MaxValue : ReadInt();
            int tickerId = ReadInt();
            int tickType = ReadInt();
            // Stays int.MaxValue when the server is below version 156 and sends no attribute.
            int tickAttrib = int.MaxValue;
            if (_serverVersion >= 156)
            {
                tickAttrib = ReadInt();
            }

            double impliedVol = ReadDouble();
            if (impliedVol.Equals(-1d))
            { // -1 is the "not yet computed" indicator
                impliedVol = double.MaxValue;
            }

            double delta = ReadDouble();
            if (delta.Equals(-2d))
            { // -2 is the "not yet computed" indicator
                delta = double.MaxValue;
            }

            double optPrice = double.MaxValue;
            double pvDividend = double.MaxValue;
            double gamma = double.MaxValue;
            double vega = double.MaxValue;
            double theta = double.MaxValue;
            double undPrice = double.MaxValue;

            // Option price and dividend value exist from version 6, or at any version for model
            // option ticks. Example: version 5 with MODEL_OPTION reads these two but none of the
            // greeks, which stay double.MaxValue.
            if (version >= 6
                    || tickType == (int)TickType.MODEL_OPTION
                    || tickType == (int)TickType.DELAYED_MODEL_OPTION)
            {
                optPrice = ReadDouble();
                if (optPrice.Equals(-1d))
                { // -1 is the "not yet computed" indicator
                    optPrice = double.MaxValue;
                }
                pvDividend = ReadDouble();
                if (pvDividend.Equals(-1d))
                { // -1 is the "not yet computed" indicator
                    pvDividend = double.MaxValue;
                }
            }
            // Gamma, vega and theta use -2 as their sentinel and the underlying price uses -1, the
            // same split as delta and implied volatility above.
            if (version >= 6)
            {
                gamma = ReadDouble();
                if (gamma.Equals(-2d))
                { // -2 is the "not yet computed" indicator
                    gamma = double.MaxValue;
                }  
                vega = ReadDouble();
                if (vega.Equals(-2d))
                { // -2 is the "not yet computed" indicator
                    vega = double.MaxValue;
                }  
                theta = ReadDouble();
                if (theta.Equals(-2d))
                { // -2 is the "not yet computed" indicator
                    theta = double.MaxValue;
                }  
                undPrice = ReadDouble();
                if (undPrice.Equals(-1d))
                { // -1 is the "not yet computed" indicator
                    undPrice = double.MaxValue;
                }  
            }

            _callback.tickOptionComputation(tickerId, tickType, tickAttrib, impliedVol, delta, optPrice, pvDividend, gamma, vega, theta, undPrice);
        }

        /// <summary>
        /// The amount is passed on as text, not parsed into a number.
        /// </summary>
        private void processAcctSummaryMsg()
        {
            ReadInt();
            int reqId = ReadInt();
            String account = ReadString();
            String tag = ReadString();
            String amnt = ReadString();
            String curency = ReadString();

            _callback.accountSummary(reqId, account, tag, amnt, curency);
        }

        private void processAcctSummaryEndMsg()
        {
            ReadInt();
            int reqId = ReadInt();

            _callback.accountSummaryEnd(reqId);
        }

        /// <summary>
        /// The parameter document is one string field, handed over as is.
        /// </summary>
        private void processScannerParametersMsg()
        {
            ReadInt();
            String xml = ReadString();

            _callback.scannerParameters(xml);
        }

        /// <summary>
        /// The time is read as a 64-bit integer and passed on without conversion.
        /// </summary>
        private void processCurrentTimeMsg() {
            ReadInt();
            long time = ReadLong();
            _callback.currentTime(time);
        }

        /// <summary>
        /// Bar fields come in a fixed order, with volume and average price as decimals and the
        /// trade count last.
        /// </summary>
        private void processRealTimeBarsMsg()
        {
            ReadInt();
            int reqId = ReadInt();
            long time = ReadLong();
            double open = ReadDouble();
            double high = ReadDouble();
            double low = ReadDouble();
            double close = ReadDouble();
            decimal volume = ReadDecimal();
            decimal wap = ReadDecimal();
            int count = ReadInt();

            _callback.realtimeBar(reqId, time, open, high, low, close, volume, wap, count);
        }

        private void processFundamentalDataMsg()
        {
            ReadInt();
            int reqId = ReadInt();
            String data = ReadString();
            _callback.fundamentalData(reqId, data);
        }

        /// <summary>
        /// Decodes a contract details reply. The per-message version gates the older fields and
        /// _serverVersion gates the newer ones. The read order must follow the wire exactly, even
        /// where that is not numeric order.
        /// </summary>
        private void processContractDataMsg()
        {
            // From server version 164 the version field is gone and 8 is assumed, so every
            // version-gated field is read.
            int version = 8;
            if (_serverVersion < 164)
            {
                version = ReadInt();
            }

            // Stays -1 when the version is below 3 and the message carries no request id.
            int reqId = -1;
            if (version >= 3)
            {
                reqId = ReadInt();
            }

            ContractDetails contract = new ContractDetails();

            contract.Contract.Symbol = ReadString();
            contract.Contract.SecType = ReadString();
            
            // This is one field holding the date and optionally more parts; readLastTradeDate
            // splits it.
            readLastTradeDate(contract, false);

            contract.Contract.Strike = ReadDouble();
            contract.Contract.Right = ReadString();
            contract.Contract.Exchange = ReadString();
            contract.Contract.Currency = ReadString();
            contract.Contract.LocalSymbol = ReadString();
            contract.MarketName = ReadString();
            contract.Contract.TradingClass = ReadString();
            contract.Contract.ConId = ReadInt();
            contract.MinTick = ReadDouble();

            // Servers 110 to 163 send an extra integer here, read and discarded to keep later
            // fields aligned.
            if (_serverVersion >= 110 && _serverVersion < 164) {
                ReadInt();
            }

            contract.Contract.Multiplier = ReadString();
            contract.OrderTypes = ReadString();
            contract.ValidExchanges = ReadString();

            if (version >= 2)
            {
                contract.PriceMagnifier = ReadInt();
            }
            if (version >= 4)
            {
                contract.UnderConId = ReadInt();
            }
            if (version >= 5)
            {
                // From server version 153 the long name is run through
                // Util.DecodeUnicodeEscapedString; earlier servers send it as it stands.
                contract.LongName = _serverVersion >= 153 ? Util.DecodeUnicodeEscapedString(ReadString()) : ReadString();
                contract.Contract.PrimaryExch = ReadString();
            }
            if (version >= 6)
            {
                contract.ContractMonth = ReadString();
                contract.Industry = ReadString();
                contract.Category = ReadString();
                contract.Subcategory = ReadString();
                contract.TimeZoneId = ReadString();
                contract.TradingHours = ReadString();
                contract.LiquidHours = ReadString();
            }
            // The version 8 fields come before the version 7 list on the wire, so these two blocks
            // must stay in this order.
            if (version >= 8)
            {
                contract.EvRule = ReadString();
                contract.EvMultiplier = ReadDouble();
            }
            if (version >= 7)
            {
                // readCount guards the list length. With a count of 0 or less, SecIdList is not
                // assigned at all.
                int secIdListCount = readCount();
                if (secIdListCount > 0)
                {
                    contract.SecIdList = new List<TagValue>(secIdListCount);
                    for (int i = 0; i < secIdListCount; ++i)
                    {
                        var tagValue = new TagValue();
                        tagValue.Tag = ReadString();
                        tagValue.Value = ReadString();
                        contract.SecIdList.Add(tagValue);
                    }
                }
            }
            if (_serverVersion >= 121)
            {
                contract.AggGroup = ReadInt();
            }
            if (_serverVersion >= 122)
            {
                contract.UnderSymbol = ReadString();
                contract.UnderSecType = ReadString();
            }
            if (_serverVersion >= 126)
            {
                contract.MarketRuleIds = ReadString();
            }
            if (_serverVersion >= 134)
            {
                contract.RealExpirationDate = ReadString();
            }
            if (_serverVersion >= 152)
            {
                contract.StockType = ReadString();
            }
            // Server 163 sends one decimal that is read and discarded; from 164, three size fields
            // follow instead.
            if (_serverVersion >= 163 && _serverVersion < 164)
            {
                ReadDecimal();
            }
            if (_serverVersion >= 164)
            {
                contract.MinSize = ReadDecimal();
                contract.SizeIncrement = ReadDecimal();
                contract.SuggestedSizeIncrement = ReadDecimal();
            }

            // reqId is -1 when no request id was sent.
            _callback.contractDetails(reqId, contract);
        }

        /// <summary>
        /// Bond variant of contract details. It has its own field order, takes the maturity from
        /// the date field and reads three flags as integers.
        /// </summary>
        private void processBondContractDataMsg()
        {
            // From server version 164 the version field is gone and 6 is assumed, which enables
            // every version-gated block.
            int version = 6;
            if (_serverVersion < 164)
            {
                version = ReadInt();
            }

            int reqId = -1;
            if (version >= 3)
            {
                reqId = ReadInt();
            }

            ContractDetails contract = new ContractDetails();

            contract.Contract.Symbol = ReadString();
            contract.Contract.SecType = ReadString();
            contract.Cusip = ReadString();
            contract.Coupon = ReadDouble();
            // For bonds the date field fills Maturity and may also carry a time and a time zone
            // id.
            readLastTradeDate(contract, true);
            contract.IssueDate = ReadString();
            contract.Ratings = ReadString();
            contract.BondType = ReadString();
            contract.CouponType = ReadString();
            // These three flags use ReadBoolFromInt, so an empty field reads as false.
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
            // Same discarded integer as in processContractDataMsg, for servers 110 to 163.
            if (_serverVersion >= 110 && _serverVersion < 164) {
                ReadInt();
            }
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
            // As in processContractDataMsg, the version 6 fields come before the version 5 list on
            // the wire.
            if (version >= 6)
            {
                contract.EvRule = ReadString();
                contract.EvMultiplier = ReadDouble();
            }
            if (version >= 5)
            {
                // This count is read with ReadInt directly. A count of 0 or less leaves SecIdList
                // unassigned.
                int secIdListCount = ReadInt();
                if (secIdListCount > 0)
                {
                    contract.SecIdList = new List<TagValue>();
                    for (int i = 0; i < secIdListCount; ++i)
                    {
                        var tagValue = new TagValue();
                        tagValue.Tag = ReadString();
                        tagValue.Value = ReadString();
                        contract.SecIdList.Add(tagValue);
                    }
                }
            }
            if (_serverVersion >= 121)
            {
                contract.AggGroup = ReadInt();
            }
            if (_serverVersion >= 126)
            {
                contract.MarketRuleIds = ReadString();
            }
            if (_serverVersion >= 164)
            {
                contract.MinSize = ReadDecimal();
                contract.SizeIncrement = ReadDecimal();
                contract.SuggestedSizeIncrement = ReadDecimal();
            }

            _callback.bondContractDetails(reqId, contract);
        }
        
        /// <summary>
        /// A scanner reply carries all result rows. One scannerData call is made per row, then
        /// scannerDataEnd, which also fires when the row count is 0.
        /// </summary>
        private void processScannerDataMsg()
        {
            int version = ReadInt();
            int tickerId = ReadInt();
            int numberOfElements = ReadInt();

            for (int ctr = 0; ctr < numberOfElements; ctr++)
            {
                int rank = ReadInt();
                ContractDetails contract = new ContractDetails();
                // The contract id is present only from version 3.
                if (version >= 3)
                {
                    contract.Contract.ConId = ReadInt();
                }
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

                // Distance, benchmark and projection are kept as text; legsStr stays null below
                // version 2.
                String distance = ReadString();
                String benchmark = ReadString();
                String projection = ReadString();
                String legsStr = null;
                if (version >= 2)
                {
                    legsStr = ReadString();
                }
                
                _callback.scannerData(tickerId, rank, contract, distance, benchmark, projection, legsStr);
            }
            _callback.scannerDataEnd(tickerId);
        }

        /// <summary>
        /// Decodes one execution together with its contract, each field gated by version.
        /// </summary>
        private void processExecutionDataMsg()
        {
            // From server version 136 there is no version field and the server version itself is
            // used, so every gate up to 10 passes; for example, server 140 gives version 140.
            int version = _serverVersion;
            if (_serverVersion < 136)
            {
                version = ReadInt();
            }

            int reqId = -1;
            if (version >= 7)
            {
                reqId = ReadInt();
            }

            int orderId = ReadInt();

            Contract contract = new Contract();
            if (version >= 5) {
                contract.ConId = ReadInt();
            }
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
            contract.LocalSymbol =  ReadString();
            if (version >= 10) {
                contract.TradingClass = ReadString();
            }

            Execution exec = new Execution();
            exec.OrderId = orderId;
            exec.ExecId = ReadString();
            exec.Time = ReadString();
            exec.AcctNumber = ReadString();
            exec.Exchange = ReadString();
            exec.Side = ReadString();
            exec.Shares = ReadDecimal();
            exec.Price = ReadDouble();
            if (version >= 2)
            {
                exec.PermId = ReadInt();
            }
            if (version >= 3)
            {
                exec.ClientId = ReadInt();
            }
            if (version >= 4)
            {
                exec.Liquidation = ReadInt();
            }
            if (version >= 6)
            {
                exec.CumQty = ReadDecimal();
                exec.AvgPrice = ReadDouble();
            }
            if (version >= 8)
            {
                exec.OrderRef = ReadString();
            }
            if (version >= 9)
            {
                exec.EvRule = ReadString();
                exec.EvMultiplier = ReadDouble();
            }
            // Model code and last liquidity depend on the server version directly, not on the
            // per-message version.
            if (_serverVersion >= 103)
            {
                exec.ModelCode = ReadString();
            }
            if (_serverVersion >= 136)
            {
                exec.LastLiquidity = new Liquidity(ReadInt());
            }

            _callback.execDetails(reqId, contract, exec);
        }

        private void processExecutionDataEndMsg()
        {
            ReadInt();
            int reqId = ReadInt();

            _callback.execDetailsEnd(reqId);
        }

        /// <summary>
        /// Decodes a batch of historical bars: one historicalData call per bar, followed by
        /// historicalDataEnd.
        /// </summary>
        private void processHistoricalDataMsg()
        {
            // int.MaxValue makes both version gates pass for servers from 124, which send no
            // version field.
            int version = int.MaxValue;

            if (_serverVersion < 124)
            {
                version = ReadInt();
            }

            int reqId = ReadInt();
            // Start and end stay empty strings when the version is below 2.
            string startDateStr = "";
            string endDateStr = "";

            if (version >= 2)
            {
                startDateStr = ReadString();
                endDateStr = ReadString();
            }

            int itemCount = ReadInt();
            for (int ctr = 0; ctr < itemCount; ctr++)
            {
                string date = ReadString();
                double open = ReadDouble();
                double high = ReadDouble();
                double low = ReadDouble();
                double close = ReadDouble();
                decimal volume = ReadDecimal();
                decimal wap = ReadDecimal();

                // Servers below 124 send an extra string per bar, read and dropped here to keep
                // the fields aligned.
                if (_serverVersion < 124)
                {
                    ReadString();
                }

                // -1 marks a bar without a count, which happens below version 3.
                int barCount = -1;
                if (version >= 3)
                {
                    barCount = ReadInt();
                }

                _callback.historicalData(reqId, new Bar(date, open, high, low, close, volume, barCount, wap));
            }

            // historicalDataEnd fires even when there are zero bars.
            _callback.historicalDataEnd(reqId, startDateStr, endDateStr);
        }

        /// <summary>
        /// A single bar update. The wire order is open, close, high, low, average price, volume,
        /// which differs from the Bar constructor's argument order, so the local names, not their
        /// positions, tie each value to its slot.
        /// </summary>
        private void processHistoricalDataUpdateMsg()
        {
            int reqId = ReadInt();
            int barCount = ReadInt();
            string date = ReadString();
            double open = ReadDouble();
            double close = ReadDouble();
            double high = ReadDouble();
            double low = ReadDouble();
            decimal wap = ReadDecimal();
            decimal volume = ReadDecimal();

            _callback.historicalDataUpdate(reqId, new Bar(date, open, high, low, close, volume, barCount, wap));
        }

        /// <summary>
        /// Decodes an order status. Fields missing at lower versions keep defaults of 0 or null,
        /// and the cap price defaults to double.MaxValue.
        /// </summary>
        private void processOrderStatusMsg()
        {
            // From server version 131 there is no version field, and int.MaxValue enables every
            // gate.
            int version = _serverVersion >= 131 ? int.MaxValue : ReadInt();

            int orderId = ReadInt();
            string status = ReadString();
            decimal filled = ReadDecimal();
            decimal remaining = ReadDecimal();
            double avgFillPrice = ReadDouble();

            int permId = 0;
            if (version >= 2)
            {
                permId = ReadInt();
            }

            int parentId = 0;
            if (version >= 3)
            {
                parentId = ReadInt();
            }

            double lastFillPrice = 0;
            if (version >= 4)
            {
                lastFillPrice = ReadDouble();
            }

            int clientId = 0;
            if (version >= 5)
            {
                clientId = ReadInt();
            }

            string whyHeld = null;
            if (version >= 6)
            {
                whyHeld = ReadString();
            }

            double mktCapPrice = double.MaxValue;
            if (_serverVersion >= 131)
            {
                mktCapPrice = ReadDouble();
            }

            _callback.orderStatus(orderId, status, filled, remaining, avgFillPrice, permId, parentId, lastFillPrice, clientId, whyHeld, mktCapPrice);
        }

        /// <summary>
        /// An open order is decoded by an OrderDecoder working on the three new objects; the calls
        /// below run in one fixed sequence.
        /// </summary>
        private void processOpenOrder()
        {
            // Below server version 145 the message carries its own version; from 145 the server
            // version is used.
            int version = _serverVersion < 145 ? ReadInt() : _serverVersion;

            var contract = new Contract();
            var order = new Order();
            var orderState = new OrderState();

            // The OrderDecoder gets this decoder, the three target objects, the message version
            // and the server version.
            var orderDecoder = new OrderDecoder(this, contract, order, orderState, version, _serverVersion);
            orderDecoder.DecodeOrderId();
            orderDecoder.DecodeContractFields();
            orderDecoder.DecodeAction();
            orderDecoder.DecodeTotalQuantity();
            orderDecoder.DecodeOrderType();
            orderDecoder.DecodeLmtPrice();
            orderDecoder.DecodeAuxPrice();
            orderDecoder.DecodeTif();
            orderDecoder.DecodeOcaGroup();
            orderDecoder.DecodeAccount();
            orderDecoder.DecodeOpenClose();
            orderDecoder.DecodeOrigin();
            orderDecoder.DecodeOrderRef();
            orderDecoder.DecodeClientId();
            orderDecoder.DecodePermId();
            orderDecoder.DecodeOutsideRth();
            orderDecoder.DecodeHidden();
            orderDecoder.DecodeDiscretionaryAmt();
            orderDecoder.DecodeGoodAfterTime();
            orderDecoder.SkipLegacyStringField();
            orderDecoder.DecodeFaInfo();
            orderDecoder.DecodeModelCode();
            orderDecoder.DecodeGoodTillDate();
            orderDecoder.DecodeRule80A();
            orderDecoder.DecodePercentOffset();
            orderDecoder.DecodeSettlingFirm();
            orderDecoder.DecodeShortSaleAndLocation();
            orderDecoder.DecodeAuctionStrategy();
            orderDecoder.DecodeStartingPrice();
            orderDecoder.DecodeStockRange();
            orderDecoder.DecodeDisplaySize();
            orderDecoder.SkipLegacyBoolFieldA();
            orderDecoder.DecodeBlockOrder();
            orderDecoder.DecodeSweepToFill();
            orderDecoder.DecodeAllOrNone();
            orderDecoder.DecodeMinQty();
            orderDecoder.DecodeOcaType();
            orderDecoder.SkipLegacyBoolFieldB();
            orderDecoder.SkipLegacyBoolFieldC();
            orderDecoder.SkipLegacyDoubleField();
            orderDecoder.DecodeParentId();
            orderDecoder.DecodeTriggerMethod();
            orderDecoder.DecodeVolatilityAndDeltaNeutral(true);
            orderDecoder.DecodeTrailing();
            orderDecoder.DecodeBasisPoints();
            orderDecoder.DecodeComboLegs();
            orderDecoder.DecodeSmartComboRoutingParams();
            orderDecoder.DecodeScaleOrder();
            orderDecoder.DecodeHedge();
            orderDecoder.DecodeOptOutSmartRouting();
            orderDecoder.DecodeClearing();
            orderDecoder.DecodeNotHeld();
            orderDecoder.DecodeDeltaNeutralContract();
            orderDecoder.DecodeAlgo();
            orderDecoder.DecodeSolicited();
            orderDecoder.DecodeWhatIfInfo();
            orderDecoder.DecodeRandomize();
            orderDecoder.DecodeReferencePeg();
            orderDecoder.DecodeConditions();
            orderDecoder.DecodeAdjustedOrder();
            orderDecoder.DecodeSoftDollarTier();
            orderDecoder.DecodeCashQty();
            orderDecoder.DecodeDontUseAutoPriceForHedge();
            orderDecoder.DecodeIsOmsContainer();
            orderDecoder.DecodeDiscretionaryUpToLimitPrice();
            orderDecoder.DecodeUsePriceMgmtAlgo();
            orderDecoder.DecodeDuration();
            orderDecoder.DecodePostToAts();
            orderDecoder.DecodeAutoCancelParentForVersion(162);
            orderDecoder.DecodeMinTradeQtyAndMidOffsets();

            // order.OrderId is taken from the order after all the decode steps have run.
            _callback.openOrder(order.OrderId, contract, order, orderState);
        }

        /// <summary>
        /// Position fields are gated by the message's own version: trading class from 2, and
        /// average cost from 3, otherwise 0.
        /// </summary>
        private void processPositionDataMsg() {
            int version = ReadInt();
            String account = ReadString();

            // read contract fields
            var contract = new Contract();
            contract.ConId = ReadInt();
            contract.Symbol = ReadString();
            contract.SecType = ReadString();
            contract.LastTradeDateOrContractMonth = ReadString();
            contract.Strike = ReadDouble();
            contract.Right = ReadString();
            contract.Multiplier = ReadString();
            contract.Exchange = ReadString();
            contract.Currency = ReadString();
            contract.LocalSymbol = ReadString();
            if (version >= 2) {
                contract.TradingClass = ReadString();
            }

            var pos = ReadDecimal();
            double avgCost = 0;
            if (version >= 3) {
                avgCost = ReadDouble();
            }

            _callback.position(account, contract, pos, avgCost);
        }

        /// <summary>
        /// Multi-account position with no version gates; the model code comes last, after the cost.
        /// </summary>
        private void processPositionMultiMsg() {
            ReadInt();
            var reqId = ReadInt();
            var account = ReadString();

            // read contract fields
            var contract = new Contract();
            contract.ConId = ReadInt();
            contract.Symbol = ReadString();
            contract.SecType = ReadString();
            contract.LastTradeDateOrContractMonth = ReadString();
            contract.Strike = ReadDouble();
            contract.Right = ReadString();
            contract.Multiplier = ReadString();
            contract.Exchange = ReadString();
            contract.Currency = ReadString();
            contract.LocalSymbol = ReadString();
            contract.TradingClass = ReadString();

            var pos = ReadDecimal();
            var avgCost = ReadDouble();
            var modelCode = ReadString();

            _callback.positionMulti(reqId, account, modelCode, contract, pos, avgCost);
        }

        private void processAccountUpdateMultiMsg() {
            ReadInt();
            var reqId = ReadInt();
            var account = ReadString();
            var modelCode = ReadString();
            var key = ReadString();
            var value = ReadString();
            var currency = ReadString();

            _callback.accountUpdateMulti(reqId, account, modelCode, key, value, currency);
        }

        private void processAccountUpdateMultiEndMsg() {
            ReadInt();
            var reqId = ReadInt();

            _callback.accountUpdateMultiEnd(reqId);
        }

        /// <summary>
        /// No version field here; the request id comes first.
        /// </summary>
        private void processSecurityDefinitionOptionParameterMsg() {
            var reqId = ReadInt();
            var exchange = ReadString();
            var underlyingConId = ReadInt();
            var tradingClass = ReadString();
            var multiplier = ReadString();
            var expirationsCount = ReadInt();
            // Sets drop repeated expirations or strikes, so the callback may get fewer items than
            // the counts announced.
            var expirations = new HashSet<string>();
            var strikes = new HashSet<double>();
            for (int i = 0; i < expirationsCount; i++){
                expirations.Add(ReadString());
            }
            var strikesCount = ReadInt();
            for (int i = 0; i < strikesCount; i++){
                strikes.Add(ReadDouble());
            }

            _callback.securityDefinitionOptionParameter(reqId, exchange, underlyingConId, tradingClass, multiplier, expirations, strikes);
        }

        /// <summary>
        /// Each tier is three strings. With a count of 0 the callback gets an empty array.
        /// </summary>
        private void processSoftDollarTiersMsg() {
            int reqId = ReadInt();
            var length = readCount();

            var tiers = new SoftDollarTier[length];

            for (int i = 0; i < length; i++){
                // C# evaluates arguments left to right, so the three strings are read in
                // constructor parameter order.
                tiers[i] = new SoftDollarTier(ReadString(), ReadString(), ReadString());
            }

            _callback.softDollarTiers(reqId, tiers);
        }

        /// <summary>
        /// Starts from an empty array, so a count of 0 or less yields an empty array rather than
        /// null.
        /// </summary>
        private void processFamilyCodesMsg() {
            var familyCodes = new FamilyCode[0];
            var familyCodeCount = readCount();

            if (familyCodeCount > 0){
                Array.Resize(ref familyCodes, familyCodeCount);
            }

            for (int i = 0; i < familyCodeCount; i++){
                familyCodes[i] = new FamilyCode(ReadString(), ReadString());
            }

            _callback.familyCodes(familyCodes);
        }

        /// <summary>
        /// Each description holds a contract, its own counted list of derivative security types
        /// and, from server 176, a description and an issuer id.
        /// </summary>
        private void processSymbolSamplesMsg() {
            var reqId = ReadInt();

            var contractDescriptions = new ContractDescription[0];
            var numberOfElements = readCount();

            if (numberOfElements > 0){
                Array.Resize(ref contractDescriptions, numberOfElements);
            }

            for (int ctr = 0; ctr < numberOfElements; ctr++)
            {
                var contract = new Contract();
                contract.ConId = ReadInt();
                contract.Symbol = ReadString();
                contract.SecType = ReadString();
                contract.PrimaryExch = ReadString();
                contract.Currency = ReadString();

                //  parse dervative sec types
                var derivativeSecTypes = new string[0];
                // The inner count is checked by readCount against the bytes left, like the outer
                // one.
                var derivativeSecTypesCount = readCount();
                if (derivativeSecTypesCount > 0){
                    Array.Resize(ref derivativeSecTypes, derivativeSecTypesCount);
                    for (int i = 0; i < derivativeSecTypesCount; i++){
                        derivativeSecTypes[i] = ReadString();
                    }
                }

                if (_serverVersion >= 176) {
                    contract.Description = ReadString();
                    contract.IssuerId = ReadString();
                }

                contractDescriptions[ctr] = new ContractDescription(contract, derivativeSecTypes);
            }

            _callback.symbolSamples(reqId, contractDescriptions);
        }

        /// <summary>
        /// From server version 120 each entry has four strings and a count read with ReadIntMax;
        /// earlier servers send only two strings and a flag.
        /// </summary>
        private void processMktDepthExchangesMsg()
        {
            var depthMktDataDescriptions = new DepthMktDataDescription[0];
            var depthMktDataDescriptionsCount = readCount();

            if (depthMktDataDescriptionsCount > 0){
                Array.Resize(ref depthMktDataDescriptions, depthMktDataDescriptionsCount);
            }

            for (int i = 0; i < depthMktDataDescriptionsCount; i++) {
                // For older servers the flag picks TOTAL_VIEW or NONE, the data type is
                // MktDataType.None and the count is int.MaxValue. Left-to-right argument
                // evaluation keeps the reads in wire order in both branches.
                depthMktDataDescriptions[i] =
                    _serverVersion >= 120 ?
                    new DepthMktDataDescription(ReadString(), ReadString(), ReadString(), ReadString(), ReadIntMax())
                    :
                    new DepthMktDataDescription(ReadString(), ReadString(), MktDataType.None, ReadBoolFromInt() ? MktDepthDataProvider.TOTAL_VIEW : MktDepthDataProvider.NONE, int.MaxValue);
            }

            _callback.mktDepthExchanges(depthMktDataDescriptions);
        }

        /// <summary>
        /// No version field; the timestamp is a 64-bit integer.
        /// </summary>
        private void processTickNewsMsg() {
            var reqId = ReadInt();
            var timeStamp = ReadLong();
            var providerCode = ReadString();
            var articleId = ReadString();
            var headline = ReadString();
            var extraData = ReadString();

            _callback.tickNews(reqId, timeStamp, providerCode, articleId, headline, extraData);
        }   

        /// <summary>
        /// Builds a map from bit number to an exchange and its single character, read with
        /// ReadChar.
        /// </summary>
        private void processSmartComponentsMsg() {
            var reqId = ReadInt();
            var n = ReadInt();

            var theMap = new Dictionary<int, KeyValuePair<string, char>>();

            for (var i = 0; i < n; i++){
                var bitNumber = ReadInt();
                var exchange = ReadString();
                var exchangeLetter = ReadChar();

                // Dictionary.Add throws ArgumentException on a repeated bit number, which ends
                // this message's decoding.
                theMap.Add(bitNumber, new KeyValuePair<string, char>(exchange, exchangeLetter));
            }

            _callback.smartComponents(reqId, theMap);
        }

        /// <summary>
        /// Four fields and no version: ticker id, minimum tick, exchange string and an integer of
        /// snapshot permissions.
        /// </summary>
        private void processTickReqParamsMsg() {
            var tickerId = ReadInt();
            var minTick = ReadDouble();
            var bboExchange = ReadString();
            var snapshotPermissions = ReadInt();

            _callback.tickReqParams(tickerId, minTick, bboExchange, snapshotPermissions);
        }

        /// <summary>
        /// Same empty-array pattern as processFamilyCodesMsg: zero providers gives an empty array.
        /// </summary>
        private void processNewsProvidersMsg()
        {
            var newsProviders = new NewsProvider[0];
            var newsProvidersCount = readCount();

            if (newsProvidersCount > 0){
                Array.Resize(ref newsProviders, newsProvidersCount);
            }

            for (int i = 0; i < newsProvidersCount; i++){
                newsProviders[i] = new NewsProvider(ReadString(), ReadString());
            }

            _callback.newsProviders(newsProviders);
        }

        /// <summary>
        /// articleType is passed on as a raw integer alongside the article text.
        /// </summary>
        private void processNewsArticleMsg() {
            int requestId = ReadInt();
            int articleType = ReadInt();
            string newsArticle = ReadString();
            _callback.newsArticle(requestId, articleType, newsArticle);
        }

        private void processHistoricalNewsMsg() {
            var requestId = ReadInt();
            var time = ReadString();
            var providerCode = ReadString();
            var articleId = ReadString();
            var headline = ReadString();

            _callback.historicalNews(requestId, time, providerCode, articleId, headline);
        }

        /// <summary>
        /// hasMore is false when the field is empty or 0; any other integer means true.
        /// </summary>
        private void processHistoricalNewsEndMsg() {
            var requestId = ReadInt();
            var hasMore = ReadBoolFromInt();

            _callback.historicalNewsEnd(requestId, hasMore);
        }

        private void processHeadTimestampMsg() {
            var requestId = ReadInt();
            var headTimestamp = ReadString();

            _callback.headTimestamp(requestId, headTimestamp);
        }

        /// <summary>
        /// The array is sized from readCount, and each entry's price and size are set in place.
        /// </summary>
        private void processHistogramDataMsg() {
            var requestId = ReadInt();

            var n = readCount();

            var histogram = new HistogramEntry[n];

            for (var i = 0; i < n; i++) {
                histogram[i].Price = ReadDouble();
                histogram[i].Size = ReadDecimal();
            }

            _callback.histogramData(requestId, histogram);
        }

        /// <summary>
        /// Each tick takes four fields and keeps three; after the list, a done flag closes the
        /// batch.
        /// </summary>
        private void processHistoricalTicksMsg() {
            var reqId = ReadInt();
            var tickCount = readCount();
            var ticks = new HistoricalTick[tickCount];

            for (int i = 0; i < tickCount; i++) {
                var time = ReadLong();
                ReadInt(); // for consistency
                var price = ReadDouble();
                var size = ReadDecimal();

                ticks[i] = new HistoricalTick(time, price,  size);
            }

            // done is read after all the ticks and passed with them in one callback.
            var done = ReadBoolFromInt();

            _callback.historicalTicks(reqId, ticks, done);
        }

        /// <summary>
        /// Same layout as plain historical ticks, but each tick has a bit mask, two prices and two
        /// sizes.
        /// </summary>
        private void processHistoricalTicksBidAskMsg() {
            var reqId = ReadInt();
            var tickCount = readCount();
            var ticks = new HistoricalTickBidAsk[tickCount];

            for (var i = 0; i < tickCount; i++) {
                var time = ReadLong();
                var mask = new BitSet(ReadInt());

                var tickAttribBidAsk = new TickAttribBidAsk();
                // Here bit 0 maps to AskPastHigh and bit 1 to BidPastLow. processTickByTickMsg
                // maps the same two flags the other way round, so each mapping has to be kept on
                // its own.
                tickAttribBidAsk.AskPastHigh = mask.IsBitSet(0);
                tickAttribBidAsk.BidPastLow = mask.IsBitSet(1);

                var priceBid = ReadDouble();
                var priceAsk = ReadDouble();
                var sizeBid = ReadDecimal();
                var sizeAsk = ReadDecimal();

                ticks[i] = new HistoricalTickBidAsk(time, tickAttribBidAsk, priceBid, priceAsk, sizeBid, sizeAsk);
            }

            var done = ReadBoolFromInt();

            _callback.historicalTicksBidAsk(reqId, ticks, done);
        }

        /// <summary>
        /// Each tick carries a bit mask (bit 0 PastLimit, bit 1 Unreported), a price, a size, an
        /// exchange and special conditions.
        /// </summary>
        private void processHistoricalTicksLastMsg() {
            var reqId = ReadInt();
            var tickCount = readCount();
            var ticks = new HistoricalTickLast[tickCount];

            for (var i = 0; i < tickCount; i++) {
                var time = ReadLong();
                var mask = new BitSet(ReadInt());

                var tickAttribLast = new TickAttribLast();
                tickAttribLast.PastLimit = mask.IsBitSet(0);
                tickAttribLast.Unreported = mask.IsBitSet(1);

                var price = ReadDouble();
                var size = ReadDecimal();
                var exchange = ReadString();
                var specialConditions = ReadString();

                ticks[i] = new HistoricalTickLast(time, tickAttribLast, price, size, exchange, specialConditions);
            }

            var done = ReadBoolFromInt();

            _callback.historicalTicksLast(reqId, ticks, done);
        }

        /// <summary>
        /// The tick type, read before the timestamp, decides which fields follow it.
        /// </summary>
        private void processTickByTickMsg() {
            var reqId = ReadInt();
            var tickType = ReadInt();
            var time = ReadLong();

            // Type 0 and any type not listed read nothing further and raise no callback.
            switch (tickType) {
                case 0: { // None
                        break;
                    }
                // Last and AllLast share one layout and one callback, which receives the tick type
                // to tell them apart.
                case 1: // Last
                case 2: { // AllLast
                        var price = ReadDouble();
                        var size = ReadDecimal();
                        var mask = new BitSet(ReadInt());
                        var tickAttribLast = new TickAttribLast();
                        tickAttribLast.PastLimit = mask.IsBitSet(0);
                        tickAttribLast.Unreported = mask.IsBitSet(1);

                        var exchange = ReadString();
                        var specialConditions = ReadString();
                        _callback.tickByTickAllLast(reqId, tickType, time, price, size, tickAttribLast, exchange, specialConditions);
                        break;
                    }
                case 3: { // BidAsk
                        var bidPrice = ReadDouble();
                        var askPrice = ReadDouble();
                        var bidSize = ReadDecimal();
                        var askSize = ReadDecimal();
                        var mask = new BitSet(ReadInt());
                        var tickAttribBidAsk = new TickAttribBidAsk();
                        // For bid/ask ticks, bit 0 is BidPastLow and bit 1 is AskPastHigh.
                        tickAttribBidAsk.BidPastLow = mask.IsBitSet(0);
                        tickAttribBidAsk.AskPastHigh = mask.IsBitSet(1);

                        _callback.tickByTickBidAsk(reqId, time, bidPrice, askPrice, bidSize, askSize, tickAttribBidAsk);
                        break;
                    }
                case 4: { // MidPoint
                        var midPoint = ReadDouble();

                        _callback.tickByTickMidPoint(reqId, time, midPoint);
                        break;
                    }
            }
        }

        /// <summary>
        /// The perm id is read as a 64-bit integer, ahead of the client and order ids.
        /// </summary>
        private void processOrderBoundMsg() {
            var permId = ReadLong();
            var clientId = ReadInt();
            var orderId = ReadInt();

            _callback.orderBound(permId, clientId, orderId);
        }

        /// <summary>
        /// A completed order uses the same OrderDecoder as an open order but a different step
        /// sequence: no order id or client id step, and status and completion steps near the end.
        /// </summary>
        private void processCompletedOrder() {
            var contract = new Contract();
            var order = new Order();
            var orderState = new OrderState();

            // No version field is read for completed orders; int.MaxValue is passed as the message
            // version.
            var orderDecoder = new OrderDecoder(this, contract, order, orderState, int.MaxValue, _serverVersion);
            orderDecoder.DecodeContractFields();
            orderDecoder.DecodeAction();
            orderDecoder.DecodeTotalQuantity();
            orderDecoder.DecodeOrderType();
            orderDecoder.DecodeLmtPrice();
            orderDecoder.DecodeAuxPrice();
            orderDecoder.DecodeTif();
            orderDecoder.DecodeOcaGroup();
            orderDecoder.DecodeAccount();
            orderDecoder.DecodeOpenClose();
            orderDecoder.DecodeOrigin();
            orderDecoder.DecodeOrderRef();
            orderDecoder.DecodePermId();
            orderDecoder.DecodeOutsideRth();
            orderDecoder.DecodeHidden();
            orderDecoder.DecodeDiscretionaryAmt();
            orderDecoder.DecodeGoodAfterTime();
            orderDecoder.DecodeFaInfo();
            orderDecoder.DecodeModelCode();
            orderDecoder.DecodeGoodTillDate();
            orderDecoder.DecodeRule80A();
            orderDecoder.DecodePercentOffset();
            orderDecoder.DecodeSettlingFirm();
            orderDecoder.DecodeShortSaleAndLocation();
            orderDecoder.DecodeStartingPrice();
            orderDecoder.DecodeStockRange();
            orderDecoder.DecodeDisplaySize();
            orderDecoder.DecodeSweepToFill();
            orderDecoder.DecodeAllOrNone();
            orderDecoder.DecodeMinQty();
            orderDecoder.DecodeOcaType();
            orderDecoder.DecodeTriggerMethod();
            orderDecoder.DecodeVolatilityAndDeltaNeutral(false);
            orderDecoder.DecodeTrailing();
            orderDecoder.DecodeComboLegs();
            orderDecoder.DecodeSmartComboRoutingParams();
            orderDecoder.DecodeScaleOrder();
            orderDecoder.DecodeHedge();
            orderDecoder.DecodeClearing();
            orderDecoder.DecodeNotHeld();
            orderDecoder.DecodeDeltaNeutralContract();
            orderDecoder.DecodeAlgo();
            orderDecoder.DecodeSolicited();
            orderDecoder.DecodeOrderStatus();
            orderDecoder.DecodeRandomize();
            orderDecoder.DecodeReferencePeg();
            orderDecoder.DecodeConditions();
            orderDecoder.DecodeTrailStopAndLmtOffset();
            orderDecoder.DecodeCashQty();
            orderDecoder.DecodeDontUseAutoPriceForHedge();
            orderDecoder.DecodeIsOmsContainer();
            orderDecoder.DecodeAutoCancelDate();
            orderDecoder.DecodeFilledQuantity();
            orderDecoder.DecodeRefFuturesConId();
            orderDecoder.DecodeAutoCancelParentField();
            orderDecoder.DecodeShareholder();
            orderDecoder.DecodeImbalanceOnly();
            orderDecoder.DecodeRouteMarketableToBbo();
            orderDecoder.DecodeParentPermId();
            orderDecoder.DecodeCompletedTime();
            orderDecoder.DecodeCompletedStatus();
            orderDecoder.DecodeMinTradeQtyAndMidOffsets();

            _callback.completedOrder(contract, order, orderState);
        }

        /// <summary>
        /// Reads no fields at all; the message id alone signals the end.
        /// </summary>
        private void processCompletedOrdersEndMsg() {
            _callback.completedOrdersEnd();
        }

        /// <summary>
        /// Errors come in two shapes, chosen by the version field.
        /// </summary>
        private void processErrorMsg()
        {
            int version = ReadInt();

            // Version 1 carries only a message text and uses the single-argument error callback.
            if (version < 2)
            {
                string msg = ReadString();
                _callback.error(msg);
                return;
            }

            int id = ReadInt();
            int errorCode = ReadInt();
            // From server version 153 the text is unescaped with Util.DecodeUnicodeEscapedString.
            string errorMsg = _serverVersion >= 153 ? Util.DecodeUnicodeEscapedString(ReadString()) : ReadString();
            string advancedOrderRejectJson = "";

            // From server version 166 an extra field follows. It is unescaped only when non-empty;
            // otherwise the callback gets an empty string.
            if (_serverVersion >= 166)
            {
                string tempStr = ReadString();
                if (!Util.StringIsEmpty(tempStr))
                {
                    advancedOrderRejectJson = Util.DecodeUnicodeEscapedString(tempStr);
                }
            }

            _callback.error(id, errorCode, errorMsg, advancedOrderRejectJson);
        }

        /// <summary>
        /// Reads and ignores the version; the callback takes no arguments.
        /// </summary>
        private void processOpenOrdersEnd()
        {
            ReadInt();
            _callback.openOrderEnd();
        }

        private void processAccountDownloadEndMsg()
        {
            ReadInt();
            String accountName = ReadString();

            _callback.accountDownloadEnd(accountName);
        }

        private void processManagedAcctsMsg()
        {
            ReadInt();
            String accountsList = ReadString();

            _callback.managedAccounts(accountsList);
        }

        /// <summary>
        /// The second field is the next usable order id, passed on unchanged.
        /// </summary>
        private void processNextValidIdMsg()
        {
            ReadInt();
            int orderId = ReadInt();

            _callback.nextValidId(orderId);
        }

        /// <summary>
        /// Reads the contract id, delta and price of the validated delta-neutral contract, in that
        /// order.
        /// </summary>
        private void processDeltaNeutralValidationMsg()
        {
            ReadInt();
            int reqId = ReadInt();

            DeltaNeutralContract deltaNeutralContract = new DeltaNeutralContract();

            deltaNeutralContract.ConId = ReadInt();
            deltaNeutralContract.Delta = ReadDouble();
            deltaNeutralContract.Price = ReadDouble();

            _callback.deltaNeutralValidation(reqId, deltaNeutralContract);
        }

        private void processPositionEndMsg() {
            ReadInt();
            _callback.positionEnd();
        }

        private void processSecurityDefinitionOptionParameterEndMsg() {
            var reqId = ReadInt();

            _callback.securityDefinitionOptionParameterEnd(reqId);
        }

        private void processPositionMultiEndMsg() {
            ReadInt();
            var reqId = ReadInt();

            _callback.positionMultiEnd(reqId);
        }

        private void processTickSnapShotEndMsg()
        {
            ReadInt();
            int reqId = ReadInt();

            _callback.tickSnapshotEnd(reqId);
        }

        private void processMarketDataTypeMsg()
        {
            ReadInt();
            int reqId = ReadInt();
            int marketDataType = ReadInt();

            _callback.marketDataType(reqId, marketDataType);
        }

        /// <summary>
        /// Depth update whose position, operation and side are raw integers.
        /// </summary>
        private void processMarketDepthMsg()
        {
            ReadInt();
            int id = ReadInt();
            int position = ReadInt();
            int operation = ReadInt();
            int side = ReadInt();
            double price = ReadDouble();
            decimal size = ReadDecimal();

            _callback.updateMktDepth(id, position, operation, side, price, size);
        }

        /// <summary>
        /// Same as processMarketDepthMsg, with a market maker string after the position.
        /// </summary>
        private void processMarketDepthL2Msg()
        {
            ReadInt();
            int id = ReadInt();
            int position = ReadInt();
            String marketMaker = ReadString();
            int operation = ReadInt();
            int side = ReadInt();
            double price = ReadDouble();
            decimal size = ReadDecimal();

            bool isSmartDepth = false;
            // Below server version 146 the smart depth flag is absent and reported as false.
            if (_serverVersion >= 146)
            {
                isSmartDepth = ReadBoolFromInt();
            }

            _callback.updateMktDepthL2(id, position, marketMaker, operation, side, price, size, isSmartDepth);
        }

        private void processNewsBulletinsMsg()
        {
            ReadInt();
            int newsMsgId = ReadInt();
            int newsMsgType = ReadInt();
            String newsMessage = ReadString();
            String originatingExch = ReadString();

            _callback.updateNewsBulletin(newsMsgId, newsMsgType, newsMessage, originatingExch);
        }

        private void processReceiveFAMsg()
        {
            ReadInt();
            int faDataType = ReadInt();
            String faData = ReadString();

            _callback.receiveFA(faDataType, faData);
        }

        private void processVerifyMessageApiMsg()
        {
            ReadInt();
            String apiData = ReadString();

            _callback.verifyMessageAPI(apiData);
        }

        /// <summary>
        /// Success is a case-insensitive comparison with "true". Anything else, including an empty
        /// field read as null, counts as failure.
        /// </summary>
        private void processVerifyCompletedMsg()
        {
            ReadInt();
            bool isSuccessful = String.Compare(ReadString(), "true", true) == 0;
            String errorText = ReadString();

            _callback.verifyCompleted(isSuccessful, errorText);
        }

        private void processDisplayGroupListMsg()
        {
            ReadInt();
            int reqId = ReadInt();
            String groups = ReadString();

            _callback.displayGroupList(reqId, groups);
        }

        private void processDisplayGroupUpdatedMsg()
        {
            ReadInt();
            int reqId = ReadInt();
            String contractInfo = ReadString();

            _callback.displayGroupUpdated(reqId, contractInfo);
        }

        /// <summary>
        /// Passes apiData and xyzChallenge on as two strings.
        /// </summary>
        private void processVerifyAndAuthMessageApiMsg()
        {
            ReadInt();
            String apiData = ReadString();
            String xyzChallenge = ReadString();

            _callback.verifyAndAuthMessageAPI(apiData, xyzChallenge);
        }

        private void processVerifyAndAuthCompletedMsg()
        {
            ReadInt();
            bool isSuccessful = String.Compare(ReadString(), "true", true) == 0;
            String errorText = ReadString();

            _callback.verifyAndAuthCompleted(isSuccessful, errorText);
        }

        /// <summary>
        /// The commission fields follow the version in a fixed order; the redemption date is read
        /// as an integer.
        /// </summary>
        private void processCommissionReportMsg()
        {
            ReadInt();

            CommissionReport commissionReport = new CommissionReport();
            commissionReport.ExecId = ReadString();
            commissionReport.Commission = ReadDouble();
            commissionReport.Currency = ReadString();
            commissionReport.RealizedPNL = ReadDouble();
            commissionReport.Yield = ReadDouble();
            commissionReport.YieldRedemptionDate = ReadInt();

            _callback.commissionReport(commissionReport);
        }

        private void processContractDataEndMsg()
        {
            ReadInt();
            int reqId = ReadInt();

            _callback.contractDetailsEnd(reqId);
        }

        /// <summary>
        /// Portfolio fields are gated by the message's own version: conId from 6, multiplier and
        /// primary exchange from 7, local symbol from 2, trading class from 8, cost and profit from
        /// 3, and account name from 4.
        /// </summary>
        private void processUpdatePortfolioMsg()
        {
            int version = ReadInt();

            Contract contract = new Contract();
            if (version >= 6) {
                contract.ConId = ReadInt();
            }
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
            if (version >= 2) {
                contract.LocalSymbol = ReadString();
            }
            if (version >= 8) {
                contract.TradingClass = ReadString();
            }

            decimal position = ReadDecimal();
            double marketPrice = ReadDouble();
            double marketValue = ReadDouble();
            // Defaults of 0 are reported when the version is below 3.
            double averageCost = 0.0;
            double unrealizedPNL = 0.0;
            double realizedPNL = 0.0;
            if (version >= 3)
            {
                averageCost = ReadDouble();
                unrealizedPNL = ReadDouble();
                realizedPNL = ReadDouble();
            }
            String accountName = null;
            if (version >= 4)
            {
                accountName = ReadString();
            }

            // Only message version 6 together with server version 39 carries the primary exchange
            // at the end.
            if (version == 6 && _serverVersion == 39)
            {
                contract.PrimaryExch = ReadString();
            }

            _callback.updatePortfolio(contract, position, marketPrice, marketValue, averageCost, unrealizedPNL, realizedPNL, accountName);
        }

        private void processUpdateAccountTimeMsg()
        {
            ReadInt();
            String timestamp = ReadString();

            _callback.updateAccountTime(timestamp);
        }

        /// <summary>
        /// The account name stays null below version 2.
        /// </summary>
        private void processUpdateAccountValueMsg()
        {
            int version = ReadInt();

            String key = ReadString();
            String value = ReadString();
            String currency = ReadString();
            String accountName = null;
            if (version >= 2){
                accountName = ReadString();
            }

            _callback.updateAccountValue(key, value, currency, accountName);
        }

        /// <summary>
        /// No version field: request id, contract id and exchange, passed through unchanged.
        /// </summary>
        private void processRerouteMarketDataReq() {
            var reqId = ReadInt();
            var conId = ReadInt();
            var exchange = ReadString();

            _callback.rerouteMktDataReq(reqId, conId, exchange);
        }

        private void processRerouteMarketDepthReq() {
            var reqId = ReadInt();
            var conId = ReadInt();
            var exchange = ReadString();

            _callback.rerouteMktDepthReq(reqId, conId, exchange);
        }

        /// <summary>
        /// Each increment is a pair of doubles, read in constructor parameter order. A count of 0
        /// gives an empty array.
        /// </summary>
        private void processMarketRuleMsg() {
            var marketRuleId = ReadInt();

            var priceIncrements = new PriceIncrement[0];

            var priceIncrementsCount = readCount();

            if (priceIncrementsCount > 0){
                Array.Resize(ref priceIncrements, priceIncrementsCount);
            }

            for (var i = 0; i < priceIncrementsCount; i++){
                priceIncrements[i] = new PriceIncrement(ReadDouble(), ReadDouble());
            }

            _callback.marketRule(marketRuleId, priceIncrements);
        }

        /// <summary>
        /// Unrealized and realized values stay double.MaxValue when the server is below 129 or 135
        /// respectively.
        /// </summary>
        private void processPnLMsg() {
            var reqId = ReadInt();
            var dailyPnL = ReadDouble();
            var unrealizedPnL = Double.MaxValue;
            var realizedPnL = Double.MaxValue;
            if (_serverVersion >= 129)
                unrealizedPnL = ReadDouble();
            if (_serverVersion >= 135)
                realizedPnL = ReadDouble();

            _callback.pnl(reqId, dailyPnL, unrealizedPnL, realizedPnL);
        }


        private void processPnLSingleMsg() {
            var reqId = ReadInt();
            var pos = ReadDecimal();
            var dailyPnL = ReadDouble();
            var unrealizedPnL = Double.MaxValue;
            var realizedPnL = Double.MaxValue;
            if (_serverVersion >= 129)
                unrealizedPnL = ReadDouble();
            if (_serverVersion >= 135)
                realizedPnL = ReadDouble();
            // value comes after the optional fields, so its position varies: on server 130 it
            // follows the unrealized value directly.
            var value = ReadDouble();

            _callback.pnlSingle(reqId, pos, dailyPnL, unrealizedPnL, realizedPnL, value);
        }

        /// <summary>
        /// A request id and a text field, with no version.
        /// </summary>
        private void processReplaceFAEndMsg() {
            var reqId = ReadInt();
            var text = ReadString();
            _callback.replaceFAEnd(reqId, text);
        }

        /// <summary>
        /// The metadata arrives as one string and is passed on without parsing; processWshEventData
        /// has the same shape.
        /// </summary>
        private void processWshMetaData() {
            var reqId = ReadInt();
            var dataJson = ReadString();
            _callback.wshMetaData(reqId, dataJson);
        }

        private void processWshEventData() {
            var reqId = ReadInt();
            var dataJson = ReadString();
            _callback.wshEventData(reqId, dataJson);
        }

        /// <summary>
        /// A schedule header of three strings, then a readCount-checked list of sessions of three
        /// strings each.
        /// </summary>
        private void processHistoricalScheduleMsg() {
            var reqId = ReadInt();
            var startDateTime = ReadString();
            var endDateTime = ReadString();
            var timeZone = ReadString();

            var sessionsCount = readCount();

            var sessions = new HistoricalSession[sessionsCount];

            for (var i = 0; i < sessionsCount; ++i) {
                var startDT = ReadString();
                var endDT = ReadString();
                var refDate = ReadString();

                sessions[i] = new HistoricalSession(startDT, endDT, refDate);
            }

            _callback.historicalSchedule(reqId, startDateTime, endDateTime, timeZone, sessions);
        }


        /// <summary>
        /// Splits the combined date field into a date, a time and, for bonds, a time zone id.
        /// </summary>
        private void readLastTradeDate(ContractDetails contract, bool isBond){
            var contractDetailsLastTradeDateOrContractMonth = ReadString();

            // An empty field leaves the contract's date, time and time zone untouched.
            if (contractDetailsLastTradeDateOrContractMonth == null)
                return;

            // Splits on Constants.SPACE_CHAR; any parts beyond those used are ignored.
            var lastTradeDateOrContractMonth = contractDetailsLastTradeDateOrContractMonth.Split(Constants.SPACE_CHAR);
            
            if (lastTradeDateOrContractMonth.Length > 0) {
                if (isBond) {
                    contract.Maturity = lastTradeDateOrContractMonth[0];
                } else {
                    contract.Contract.LastTradeDateOrContractMonth = lastTradeDateOrContractMonth[0];
                }
            }
            // Example: three parts for a bond give Maturity, LastTradeTime and TimeZoneId; for
            // other contracts the third part is dropped.
            if (lastTradeDateOrContractMonth.Length > 1) {
                contract.LastTradeTime = lastTradeDateOrContractMonth[1];
            }
            if (isBond && lastTradeDateOrContractMonth.Length > 2) {
                contract.TimeZoneId = lastTradeDateOrContractMonth[2];
            }
        }

        /// <summary>
        /// A request id followed by one string, both passed to userInfo.
        /// </summary>
        private void processUserInfoMsg()
        {
            int reqId = ReadInt();
            string whiteBrandingId = ReadString();

            _callback.userInfo(reqId, whiteBrandingId);
        }

    }
}
