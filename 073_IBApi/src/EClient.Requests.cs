// The requests 067 (IBDataFeed, RequestDispatcher) sends through EClient that the tree's EClient
// pieces do not hold, written from those calls. Each is encoded like the pieces' requests: the
// message id, the fields TWS reads for it in order, the whole framed by CloseAndSend.
using System;
using System.Collections.Generic;
using System.IO;

namespace IBApi
{
    public abstract partial class EClient
    {
        public void reqCurrentTime()
        {
            SendSimpleRequest(OutgoingMessages.RequestCurrentTime, EClientErrors.FAIL_SEND_REQCURRTIME, 1);
        }

        public void reqAllOpenOrders()
        {
            SendSimpleRequest(OutgoingMessages.RequestAllOpenOrders, EClientErrors.FAIL_SEND_OORDER, 1);
        }

        public void reqPositions()
        {
            SendSimpleRequest(OutgoingMessages.RequestPositions, EClientErrors.FAIL_SEND_REQPOSITIONS, 1);
        }

        public void reqAccountUpdates(bool subscribe, string acctCode)
        {
            SendSimpleRequest(OutgoingMessages.RequestAccountData, EClientErrors.FAIL_SEND_ACCT, 2, subscribe, acctCode);
        }

        public void reqAccountSummary(int reqId, string group, string tags)
        {
            SendSimpleRequest(OutgoingMessages.RequestAccountSummary, EClientErrors.FAIL_SEND_REQACCOUNTDATA, 1, reqId, group, tags);
        }

        public void cancelAccountSummary(int reqId)
        {
            SendSimpleRequest(OutgoingMessages.CancelAccountSummary, EClientErrors.FAIL_SEND_CANACCOUNTDATA, 1, reqId);
        }

        public void setServerLogLevel(int logLevel)
        {
            SendSimpleRequest(OutgoingMessages.ChangeServerLog, EClientErrors.FAIL_GENERIC, 1, logLevel);
        }

        public void cancelMktData(int tickerId)
        {
            SendSimpleRequest(OutgoingMessages.CancelMarketData, EClientErrors.FAIL_SEND_CANMKT, 2, tickerId);
        }

        public void reqPositionsMulti(int requestId, string account, string modelCode)
        {
            SendSimpleRequest(OutgoingMessages.RequestPositionsMulti, EClientErrors.FAIL_SEND_REQPOSITIONSMULTI, 1, requestId, account, modelCode);
        }

        public void cancelPositionsMulti(int requestId)
        {
            SendSimpleRequest(OutgoingMessages.CancelPositionsMulti, EClientErrors.FAIL_SEND_CANPOSITIONSMULTI, 1, requestId);
        }

        public void reqSecDefOptParams(int reqId, string underlyingSymbol, string futFopExchange, string underlyingSecType, int underlyingConId)
        {
            SendSimpleRequest(OutgoingMessages.RequestSecurityDefinitionOptionalParameters, EClientErrors.FAIL_SEND_REQSECDEFOPTPARAMS, null, reqId, underlyingSymbol, futFopExchange, underlyingSecType, underlyingConId);
        }

        public void reqMatchingSymbols(int reqId, string pattern)
        {
            SendSimpleRequest(OutgoingMessages.RequestMatchingSymbols, EClientErrors.FAIL_SEND_REQMATCHINGSYMBOLS, null, reqId, pattern);
        }

        public void reqMarketRule(int marketRuleId)
        {
            SendSimpleRequest(OutgoingMessages.RequestMarketRule, EClientErrors.FAIL_SEND_REQMARKETRULE, null, marketRuleId);
        }

        public void reqPnLSingle(int reqId, string account, string modelCode, int conId)
        {
            SendSimpleRequest(OutgoingMessages.ReqPnLSingle, EClientErrors.FAIL_SEND_REQPNLSINGLE, null, reqId, account, modelCode, conId);
        }

        public void cancelPnLSingle(int reqId)
        {
            SendSimpleRequest(OutgoingMessages.CancelPnLSingle, EClientErrors.FAIL_SEND_CANPNLSINGLE, null, reqId);
        }

        public void cancelMktDepth(int tickerId, bool isSmartDepth)
        {
            if (!CheckConnection()) return;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            paramsList.AddParameter(OutgoingMessages.CancelMarketDepth, serverVersion);
            paramsList.AddParameter(1);
            paramsList.AddParameter(tickerId);
            if (serverVersion >= MinServerVer.SMART_DEPTH)
                paramsList.AddParameter(isSmartDepth);
            CloseAndSend(tickerId, paramsList, lengthPos, EClientErrors.FAIL_SEND_CANMKTDEPTH);
        }

        public void reqMarketDepth(int tickerId, Contract contract, int numRows, bool isSmartDepth, List<TagValue> mktDepthOptions)
        {
            if (!CheckConnection()) return;
            if (isSmartDepth && !CheckServerVersion(tickerId, MinServerVer.SMART_DEPTH, " It does not support SMART depth request."))
                return;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            try
            {
                paramsList.AddParameter(OutgoingMessages.RequestMarketDepth, serverVersion);
                paramsList.AddParameter(5);
                paramsList.AddParameter(tickerId);
                paramsList.AddParameter(contract.ConId);
                paramsList.AddParameter(contract.Symbol);
                paramsList.AddParameter(contract.SecType);
                paramsList.AddParameter(contract.LastTradeDateOrContractMonth);
                paramsList.AddParameterMax(contract.Strike);
                paramsList.AddParameter(contract.Right);
                paramsList.AddParameter(contract.Multiplier);
                paramsList.AddParameter(contract.Exchange);
                if (serverVersion >= MinServerVer.MKT_DEPTH_PRIM_EXCHANGE)
                    paramsList.AddParameter(contract.PrimaryExch);
                paramsList.AddParameter(contract.Currency);
                paramsList.AddParameter(contract.LocalSymbol);
                paramsList.AddParameter(contract.TradingClass);
                paramsList.AddParameter(numRows);
                if (serverVersion >= MinServerVer.SMART_DEPTH)
                    paramsList.AddParameter(isSmartDepth);
                paramsList.AddParameter(mktDepthOptions);
            }
            catch (EClientException e)
            {
                wrapper.error(tickerId, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                return;
            }
            CloseAndSend(tickerId, paramsList, lengthPos, EClientErrors.FAIL_SEND_REQMKTDEPTH);
        }

        public void reqContractDetails(int reqId, Contract contract)
        {
            if (!CheckConnection()) return;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            try
            {
                paramsList.AddParameter(OutgoingMessages.RequestContractData, serverVersion);
                paramsList.AddParameter(8);
                paramsList.AddParameter(reqId);
                AddContract(paramsList, contract);
                paramsList.AddParameter(contract.SecIdType);
                paramsList.AddParameter(contract.SecId);
                if (serverVersion >= 176)
                    paramsList.AddParameter(contract.IssuerId);
            }
            catch (EClientException e)
            {
                wrapper.error(reqId, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                return;
            }
            CloseAndSend(reqId, paramsList, lengthPos, EClientErrors.FAIL_SEND_REQCONTRACT);
        }

        public void reqExecutions(int reqId, ExecutionFilter filter)
        {
            if (!CheckConnection()) return;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            paramsList.AddParameter(OutgoingMessages.RequestExecutions, serverVersion);
            paramsList.AddParameter(3);
            paramsList.AddParameter(reqId);
            paramsList.AddParameter(filter.ClientId);
            paramsList.AddParameter(filter.AcctCode);
            paramsList.AddParameter(filter.Time);
            paramsList.AddParameter(filter.Symbol);
            paramsList.AddParameter(filter.SecType);
            paramsList.AddParameter(filter.Exchange);
            paramsList.AddParameter(filter.Side);
            if (serverVersion >= 200)
            {
                paramsList.AddParameterMax(filter.LastNDays);
                paramsList.AddParameter(filter.SpecificDates == null ? 0 : filter.SpecificDates.Count);
                if (filter.SpecificDates != null)
                    foreach (int specificDate in filter.SpecificDates)
                        paramsList.AddParameter(specificDate);
            }
            CloseAndSend(reqId, paramsList, lengthPos, EClientErrors.FAIL_SEND_EXEC);
        }

        public void reqHeadTimestamp(int tickerId, Contract contract, string whatToShow, int useRTH, int formatDate)
        {
            if (!CheckConnection()) return;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            try
            {
                paramsList.AddParameter(OutgoingMessages.RequestHeadTimestamp, serverVersion);
                paramsList.AddParameter(tickerId);
                AddContract(paramsList, contract);
                paramsList.AddParameter(useRTH);
                paramsList.AddParameter(whatToShow);
                paramsList.AddParameter(formatDate);
            }
            catch (EClientException e)
            {
                wrapper.error(tickerId, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                return;
            }
            CloseAndSend(tickerId, paramsList, lengthPos, EClientErrors.FAIL_SEND_REQHEADTIMESTAMP);
        }

        public void reqHistoricalTicks(int reqId, Contract contract, string startDateTime, string endDateTime, int numberOfTicks, string whatToShow, int useRth, bool ignoreSize, List<TagValue> miscOptions)
        {
            if (!CheckConnection()) return;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            try
            {
                paramsList.AddParameter(OutgoingMessages.ReqHistoricalTicks, serverVersion);
                paramsList.AddParameter(reqId);
                AddContract(paramsList, contract);
                paramsList.AddParameter(startDateTime);
                paramsList.AddParameter(endDateTime);
                paramsList.AddParameter(numberOfTicks);
                paramsList.AddParameter(whatToShow);
                paramsList.AddParameter(useRth);
                paramsList.AddParameter(ignoreSize);
                paramsList.AddParameter(miscOptions);
            }
            catch (EClientException e)
            {
                wrapper.error(reqId, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                return;
            }
            CloseAndSend(reqId, paramsList, lengthPos, EClientErrors.FAIL_SEND_HISTORICALTICK);
        }

        public void cancelOrder(int orderId, OrderCancel orderCancel)
        {
            if (!CheckConnection()) return;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            paramsList.AddParameter(OutgoingMessages.CancelOrder, serverVersion);
            if (serverVersion < 192)
                paramsList.AddParameter(1);
            paramsList.AddParameter(orderId);
            if (serverVersion >= 169)
                paramsList.AddParameter(orderCancel.ManualOrderCancelTime);
            if (serverVersion >= 187 && serverVersion < 190)
            {
                paramsList.AddParameter("");
                paramsList.AddParameter("");
                paramsList.AddParameterMax(int.MaxValue);
            }
            if (serverVersion >= 192)
            {
                paramsList.AddParameter(orderCancel.ExtOperator);
                paramsList.AddParameterMax(orderCancel.ManualOrderIndicator);
            }
            CloseAndSend(orderId, paramsList, lengthPos, EClientErrors.FAIL_SEND_CORDER);
        }

        /// <summary>Contract fields as the contract-based requests carry them.</summary>
        private void AddContract(BinaryWriter paramsList, Contract contract)
        {
            paramsList.AddParameter(contract.ConId);
            paramsList.AddParameter(contract.Symbol);
            paramsList.AddParameter(contract.SecType);
            paramsList.AddParameter(contract.LastTradeDateOrContractMonth);
            paramsList.AddParameterMax(contract.Strike);
            paramsList.AddParameter(contract.Right);
            paramsList.AddParameter(contract.Multiplier);
            paramsList.AddParameter(contract.Exchange);
            paramsList.AddParameter(contract.PrimaryExch);
            paramsList.AddParameter(contract.Currency);
            paramsList.AddParameter(contract.LocalSymbol);
            paramsList.AddParameter(contract.TradingClass);
            paramsList.AddParameter(contract.IncludeExpired);
        }

        /// <summary>A request of plain fields: the id, the message version when it has one, the values.</summary>
        private void SendSimpleRequest(OutgoingMessages msgType, CodeMsgPair error, int? version, params object[] values)
        {
            if (!CheckConnection()) return;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            paramsList.AddParameter(msgType, serverVersion);
            if (version.HasValue)
                paramsList.AddParameter(version.Value);
            foreach (object value in values)
                paramsList.AddParameter(value);
            CloseAndSend(paramsList, lengthPos, error);
        }
    }

    public class OrderCancel
    {
        public string ManualOrderCancelTime { get; set; } = "";
        public string ExtOperator { get; set; } = "";
        public int ManualOrderIndicator { get; set; } = int.MaxValue;
    }
}
