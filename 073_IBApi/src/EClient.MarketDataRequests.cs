using System;
using System.Collections.Generic;
using System.IO;

namespace IBApi
{
    /**
     * @class EClient 
     * @brief Thread-safe class to handle various requests made through the API
     */
    public abstract partial class EClient
    {
        /**
         * @brief Returns historical data for a contract up to today
         * Requesting real-time bars and historical bars
         * Data up to a specified point in time
         * @param tickerId request's identifier
         * @param contract contract object for which the historical data is being requested
         * @param endDateTime request's ending time with format yyyyMMdd HH:mm:ss or yyyyMMdd HH:mm:ss {TMZ}
         * @param durationStr the amount of time to go back from the request's given end date and time
         * @param barSizeSetting the size of the bar
         * @param whatToShow the kind of information being retrieved
         * @param useRTH set to 0 to obtain the data which was also generated outside of the Regular Trading Hours, set to 1 to obtain only the RTH data
         * @param formatDate set to 1 to obtain the bars' time as yyyyMMdd HH:mm:ss, set to 2 to obtain it like system time format in seconds
         * @param keepUpToDate set to true to received continuous real-time bars
         * @param chartOptions chart options (tag - value pairs)
         */
        public void reqHistoricalData(int tickerId, Contract contract, string endDateTime, string durationStr, string barSizeSetting, string whatToShow, int useRTH, int formatDate, bool keepUpToDate, List<TagValue> chartOptions)
        {
            if (!CheckConnection()) return;

            if (!CheckServerVersion(tickerId, 16))
            {
                return;
            }

            // A ConId alone also triggers the trading-class version check, because the message
            // carries ConId and TradingClass together from version 68 on.
            if (!Util.StringIsEmpty(contract.TradingClass) || contract.ConId > 0)
            {
                if (!CheckServerVersion(tickerId, MinServerVer.TRADING_CLASS))
                {
                    return;
                }
            }

            if (!Util.StringIsEmpty(whatToShow) && whatToShow.Equals("SCHEDULE"))
            {
                if (!CheckServerVersion(tickerId, 165))
                {
                    return;
                }
            }

            // send req hist data msg
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            try
            {
                // Field order must match what the server parses for this message; each version
                // test below adds or drops a field, so moving or removing one shifts every later
                // field and the server misreads the request.
                BeltaVo.AddParameter(paramsList, OutgoingMessages.RequestHistoricalData, serverVersion);
                // Below version 124 the message carries an explicit message version, fixed at 6;
                // from 124 on that field is dropped and keepUpToDate is appended at the end
                // instead.
                if (serverVersion < 124)
                {
                    BeltaVo.AddParameter(paramsList, 6);
                }
                BeltaVo.AddParameter(paramsList, tickerId);

                // send contract fields
                if (serverVersion >= 68)
                {
                    BeltaVo.AddParameter(paramsList, contract.ConId);
                }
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
                if (serverVersion >= 68)
                {
                    BeltaVo.AddParameter(paramsList, contract.TradingClass);
                }
                BeltaVo.AddParameter(paramsList, contract.IncludeExpired ? 1 : 0);

                BeltaVo.AddParameter(paramsList, endDateTime);
                BeltaVo.AddParameter(paramsList, barSizeSetting);

                BeltaVo.AddParameter(paramsList, durationStr);
                BeltaVo.AddParameter(paramsList, useRTH);
                BeltaVo.AddParameter(paramsList, whatToShow);
                BeltaVo.AddParameter(paramsList, formatDate);

                // Combo legs are only written for BAG contracts; a BAG with null ComboLegs still
                // sends a leg count of 0 so the server finds the field it expects.
                if (Util.StringCompare("BAG", contract.SecType) == 0)
                {
                    if (contract.ComboLegs == null)
                    {
                        BeltaVo.AddParameter(paramsList, 0);
                    }
                    else
                    {
                        BeltaVo.AddParameter(paramsList, contract.ComboLegs.Count);

                        for (int i = 0; i < contract.ComboLegs.Count; ++i)
                        {
                            // Each leg is cast to ComboLeg, so a list holding any other type
                            // throws InvalidCastException here, which the EClientException handler
                            // below does not catch.
                            object comboLeg = contract.ComboLegs[i];
                            BeltaVo.AddParameter(paramsList, ((ComboLeg)comboLeg).ConId);
                            BeltaVo.AddParameter(paramsList, ((ComboLeg)comboLeg).Ratio);
                            BeltaVo.AddParameter(paramsList, ((ComboLeg)comboLeg).Action);
                            BeltaVo.AddParameter(paramsList, ((ComboLeg)comboLeg).Exchange);
                        }
                    }
                }

                if (serverVersion >= 124)
                {
                    BeltaVo.AddParameter(paramsList, keepUpToDate);
                }

                if (serverVersion >= 70)
                {
                    BeltaVo.AddParameter(paramsList, chartOptions);
                }
            }
            catch (EClientException e)
            {
                // An encoding failure is reported through the wrapper against this tickerId and
                // nothing is sent; the partly filled buffer is abandoned.
                wrapper.error(tickerId, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                return;
            }

            // CloseAndSend receives the position reserved by prepareBuffer so the message length
            // can be written there once the payload size is known.
            CloseAndSend(tickerId, paramsList, lengthPos, EClientErrors.FAIL_SEND_REQHISTDATA);
        }


        /**
         * @brief request the next valid Order's id
         * can change when other TWS/API or TWS client instances are used, which makes the clients unaware of the new order ids
         * @param numIds deprecated
         */
        public void reqIds(int numIds)
        {
            if (!CheckConnection()) return;

            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);

            // Unlike the data requests, no try block surrounds this encoding, so an
            // EClientException raised here propagates to the caller instead of going to the
            // wrapper.
            BeltaVo.AddParameter(paramsList, OutgoingMessages.RequestIds, serverVersion);
            // Fixed message version 1, written ahead of the payload.
            BeltaVo.AddParameter(paramsList, 1);
            // Sent for wire compatibility even though the documented meaning of numIds is
            // deprecated.
            BeltaVo.AddParameter(paramsList, numIds);

            CloseAndSend(paramsList, lengthPos, EClientErrors.FAIL_GENERIC);
        }

        /**
         * @brief Request the account codes of the logged in accounts.
         */
        public void reqManagedAccts()
        {
            if (!CheckConnection()) return;

            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);

            BeltaVo.AddParameter(paramsList, OutgoingMessages.RequestManagedAccounts, serverVersion);
            // Fixed message version 1; the request carries no other fields.
            BeltaVo.AddParameter(paramsList, 1);

            CloseAndSend(paramsList, lengthPos, EClientErrors.FAIL_GENERIC);
        }

        /**
         * @brief Requests real time market data for a contract
         * @param tickerId request's identifier
         * @param contract contract object for which the data is being requested
         * @param genericTickList comma separated ids of the generic ticks requested
         * @param snapshot set to true to obtain a single snapshot instead of streaming data
         * @param regulatorySnaphsot set to true to request a regulatory snapshot
         * @param mktDataOptions market data options (tag - value pairs)
         */
        public void reqMktData(int tickerId, Contract contract, string genericTickList, bool snapshot, bool regulatorySnaphsot, List<TagValue> mktDataOptions)
        {
            if (!CheckConnection()) return;

            // The snapshot check runs only when a snapshot is asked for, so streaming requests
            // still work on servers below SNAPSHOT_MKT_DATA.
            if (snapshot && !CheckServerVersion(tickerId, MinServerVer.SNAPSHOT_MKT_DATA))
            {
                return;
            }

            if (contract.DeltaNeutralContract != null)
            {
                if (!CheckServerVersion(tickerId, MinServerVer.DELTA_NEUTRAL))
                {
                    return;
                }
            }

            // A ConId of 0 or below is treated as absent and needs no version check, although the
            // field is still written from version 37 on.
            if (contract.ConId > 0)
            {
                if (!CheckServerVersion(tickerId, MinServerVer.REQ_MKT_DATA_CONID))
                {
                    return;
                }
            }

            if (!Util.StringIsEmpty(contract.TradingClass))
            {
                if (!CheckServerVersion(tickerId, MinServerVer.TRADING_CLASS))
                {
                    return;
                }
            }

            // send req mkt data msg
            int version = 11;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            try
            {
                BeltaVo.AddParameter(paramsList, OutgoingMessages.RequestMarketData, serverVersion);
                BeltaVo.AddParameter(paramsList, version);

                BeltaVo.AddParameter(paramsList, tickerId);

                // Each version test here is an inclusive lower bound: a server at exactly that
                // version already expects the field.
                if (serverVersion >= 37)
                {
                    BeltaVo.AddParameter(paramsList, contract.ConId);
                }
                BeltaVo.AddParameter(paramsList, contract.Symbol);
                BeltaVo.AddParameter(paramsList, contract.SecType);
                BeltaVo.AddParameter(paramsList, contract.LastTradeDateOrContractMonth);
                BeltaVo.AddParameterMax(paramsList, contract.Strike);
                BeltaVo.AddParameter(paramsList, contract.Right);
                if (serverVersion >= 15)
                {
                    BeltaVo.AddParameter(paramsList, contract.Multiplier);
                }
                BeltaVo.AddParameter(paramsList, contract.Exchange);
                if (serverVersion >= 14)
                {
                    BeltaVo.AddParameter(paramsList, contract.PrimaryExch);
                }
                BeltaVo.AddParameter(paramsList, contract.Currency);

                if (serverVersion >= 2)
                {
                    BeltaVo.AddParameter(paramsList, contract.LocalSymbol);
                }
                if (serverVersion >= 68)
                {
                    BeltaVo.AddParameter(paramsList, contract.TradingClass);
                }

                // Unlike historical data, combo legs are skipped entirely for servers below
                // version 8 even when SecType is BAG.
                if (serverVersion >= 8 && "BAG".Equals(contract.SecType))
                {
                    if (contract.ComboLegs == null)
                    {
                        BeltaVo.AddParameter(paramsList, 0);
                    }
                    else
                    {
                        BeltaVo.AddParameter(paramsList, contract.ComboLegs.Count);

                        for (int i = 0; i < contract.ComboLegs.Count; ++i)
                        {
                            object comboLeg = contract.ComboLegs[i];
                            BeltaVo.AddParameter(paramsList, ((ComboLeg)comboLeg).ConId);
                            BeltaVo.AddParameter(paramsList, ((ComboLeg)comboLeg).Ratio);
                            BeltaVo.AddParameter(paramsList, ((ComboLeg)comboLeg).Action);
                            BeltaVo.AddParameter(paramsList, ((ComboLeg)comboLeg).Exchange);
                        }
                    }
                }

                if (serverVersion >= 40)
                {
                    // A leading boolean flags whether delta-neutral fields follow, so the server
                    // knows whether to read three more values.
                    if (contract.DeltaNeutralContract != null)
                    {
                        BeltaVo.AddParameter(paramsList, true);
                        BeltaVo.AddParameter(paramsList, contract.DeltaNeutralContract.ConId);
                        BeltaVo.AddParameter(paramsList, contract.DeltaNeutralContract.Delta);
                        BeltaVo.AddParameter(paramsList, contract.DeltaNeutralContract.Price);
                    }
                    else
                    {
                        BeltaVo.AddParameter(paramsList, false);
                    }
                }

                if (serverVersion >= 31)
                {
                    BeltaVo.AddParameter(paramsList, genericTickList);
                }

                if (serverVersion >= 35)
                {
                    BeltaVo.AddParameter(paramsList, snapshot);
                }

                // The regulatory snapshot flag is written only from version 114 on; on older
                // servers it is silently dropped instead of being rejected.
                if (serverVersion >= 114)
                {
                    BeltaVo.AddParameter(paramsList, regulatorySnaphsot);
                }

                if (serverVersion >= 70)
                {
                    BeltaVo.AddParameter(paramsList, mktDataOptions);
                }
            }
            catch (EClientException e)
            {
                wrapper.error(tickerId, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                return;
            }

            CloseAndSend(tickerId, paramsList, lengthPos, EClientErrors.FAIL_SEND_REQMKT);
        }

        /**
         * @brief request whether TWS should provide bundled market data for API clients that do not subscribe to market data. Only available for US equity and option customers.
         * @param marketDataType marketDataType to get. 1 for live, 2 for frozen
         */
        public void reqMarketDataType(int marketDataType)
        {
            if (!CheckConnection()) return;
            // This version check has no request id, unlike the tickerId overloads used elsewhere,
            // because this request is not tied to a ticker.
            if (!CheckServerVersion(MinServerVer.REQ_MARKET_DATA_TYPE))
            {
                return;
            }

            // send req mkt data msg
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);

            BeltaVo.AddParameter(paramsList, OutgoingMessages.RequestMarketDataType, serverVersion);
            // Fixed message version 1, followed by the requested type; values outside those listed
            // above are passed through unchecked.
            BeltaVo.AddParameter(paramsList, 1);
            BeltaVo.AddParameter(paramsList, marketDataType);

            CloseAndSend(paramsList, lengthPos, EClientErrors.FAIL_SEND_REQMARKETDATATYPE);
        }
    }
}
