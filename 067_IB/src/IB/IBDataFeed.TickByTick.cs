/*
 * Handles tick-by-tick last-trade callbacks by writing time, price and volume into a cached quote,
 * firing a new-quote event and then clearing price and volume; the bid/ask and midpoint callbacks
 * do nothing. A background loop waits until the contract cache is ready, applies queued PnL values
 * to portfolio positions, then takes one queued position update per pass. For each update it
 * builds an OpenPosition, stores it under an "account_conId" key, enqueues a PnL request the first
 * time that key is seen, and raises a portfolio-changed event with the replaced position. When the
 * exit flag is set, the loop ends and a cancel is queued for every stored PnL request id.
 */
using zalneBex;
using DataFeed;
using IBApi;
using OrderEntry;
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Serialization;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void tickByTickAllLast(int reqId, int tickType, long time, double price, decimal size, TickAttribLast tickAttribLast, string exchange, string specialConditions)
        {
            try
            {
                // Ticks are dropped unless reqId maps to a positive id in the tick-by-tick
                // subscription map.
                if (!m_tbtSubscriptionMap.TryGetValue(reqId, out var id))
                    return;

                if (id <= 0)
                    return;

                // A single-contract quote is preferred; the multi-leg quote map is only consulted
                // when none is cached.
                if (!m_quotes.TryGetValue(reqId, out Tick quote) || quote == null)
                {
                    if (!m_multiLegsQuotes.TryGetValue(reqId, out var multiLegQuote))
                        return;

                    quote = multiLegQuote;
                }

                if (quote == null)
                    return;

                double multiplier = 1;

                // Only JPY options scale volume, so a size of 3 becomes a TradeVolume of 300.
                if (quote.SymbolSelection.SecurityType == "OPT")
                {
                    if (quote.SymbolSelection?.Currency == "JPY")
                        multiplier = 100;
                }

                var time_tmp = UnixEpoch;

                // The incoming time is in seconds, so it is scaled to milliseconds; a time of 1
                // gives the epoch plus one second.
                time_tmp = time_tmp.AddMilliseconds(time * 1000);
                time_tmp = TimeZoneInfo.ConvertTimeToUtc(time_tmp);
                quote.Time = time_tmp.ToLocalTime();

                // Non-finite prices and double.MaxValue count as no price, so Price keeps the 0
                // left by the previous tick's reset.
                if (!double.IsNaN(price) && !double.IsInfinity(price) && Math.Abs(price - double.MaxValue) > double.Epsilon)
                    quote.Price = price;

                // decimal.MaxValue counts as no size and leaves TradeVolume untouched.
                if (size != decimal.MaxValue)
                    quote.TradeVolume = (double)size * multiplier;

                m_validQuotes.AddOrUpdate(id, true, (x, y) => true);
                FireOnNewQuote(quote);
                // The reset keeps a later tick without a usable price or size from reporting this
                // tick's values.
                quote.Price = 0;      //reset it for next tick
                quote.TradeVolume = 0;
            }
            catch (Exception e)
            {
                Logger.DFIB.Error(e);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void tickByTickBidAsk(int reqId, long time, double bidPrice, double askPrice, decimal bidSize, decimal askSize, TickAttribBidAsk tickAttribBidAsk)
        {

        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void tickByTickMidPoint(int reqId, long time, double midPoint)
        {
        }

        private void UpdatePortfolioThread()
        {
            while (!EXIT_THREADS.Value)
            {
                try
                {
                    var changed = false;
                    OpenPosition prevOpenPosition = null;
                    OpenPosition item = null;

                    // Positions need the contract cache, so the loop polls every 25 ms until it is
                    // ready.
                    if (!m_contractsCacheReady.Value)
                    {
                        Thread.Sleep(25);
                        continue;
                    }

                    // The whole PnL queue is drained before each position; Depth carries the PnL
                    // value and Level the request id.
                    while (m_pnlDataToNotify.TryDequeue(out var pnlData))
                    {
                        if (double.IsInfinity(pnlData.Depth))
                            continue;

                        if (double.IsNaN(pnlData.Depth))
                            continue;

                        // Reverse lookup by value: the key whose stored request id equals Level is
                        // the portfolio key.
                        var acc_pnlReq = m_pnlRequests.FirstOrDefault(psr => psr.Value == pnlData.Level);
                        var symbolKey = acc_pnlReq.Key;

                        if (!portfolio.TryGetValue(symbolKey, out OpenPosition openPosition))
                            continue;

                        if (openPosition == null)
                            continue;

                        openPosition.ProfitLoss = pnlData.Depth;
                    }

                    // Only one position is handled per pass, and the thread sleeps when none is
                    // queued.
                    m_portfolioDataToNotify.TryDequeue(out var posData);

                    if (posData == null)
                    {
                        Thread.Sleep(25);
                        continue;
                    }

                    var conId = GetContractIdFromContract(posData.Instrument);

                    if (conId <= 0)
                    {
                        Logger.DFIB.ErrorFormat("No contract id found for position {0}", ContractToString(posData.Instrument, false, false));
                        continue;
                    }

                    if (!double.TryParse(posData.Instrument.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out var multiplier))
                        multiplier = 1;

                    // With a Multiplier of "100" and a Strike of 250, AveragePrice becomes 2.5; an
                    // unparsable multiplier leaves the Strike unchanged.
                    item = new OpenPosition()
                    {
                        Quantity = posData.RangeZ, AveragePrice = posData.Strike / multiplier, ProfitLoss = posData.Quantity
                    };

                    if ((item.BrokerParameters) == null)
                        (item.BrokerParameters) = new IBBrokerOrderParameters();

                    // Description is used as the account id, and m_accounts supplies an account
                    // name when one is known.
                    item.BrokerParameters.Account = posData.Description;

                    if (!string.IsNullOrEmpty(posData.Description))
                    {
                        if (m_accounts.TryGetValue(posData.Description, out var accountName))
                            item.BrokerParameters.Name = accountName;
                    }

                    item.BrokerParameters.AccountString = GetAccountString(item.BrokerParameters);

                    var contract = GetSymbolSelectionFromContract(posData.Instrument, conId, true);

                    if (contract == null)
                    {
                        Logger.DFIB.DebugFormat("No symbol selection found for position {0}", ContractToString(posData.Instrument, false, true));
                        continue;
                    }

                    contract.BrokerOrderParameters = item.BrokerParameters.CreateCopy();

                    // An account "ACC1" with conId 42 gives "ACC1_42", the same key the PnL loop
                    // looks up.
                    var key = string.Format("{0}_{1}", posData.Description, conId);

                    var newReqId = Counters.ReadCounter();
                    // The existing id is kept for a known key, so getting newReqId back means the
                    // key was just added.
                    var prevValue = m_pnlRequests.AddOrUpdate(key, newReqId, (k, existing) => existing);

                    if (prevValue == newReqId)
                    {
                        //New value was added, we must now subscribe to PnL updates for key
                        m_clientSender?.EnqueueScanRequest(prevValue, posData.Description, String.Empty, conId);
                    }

                    prevOpenPosition = null;
                    changed = true;
                    // The update delegate captures the replaced position; prevOpenPosition stays
                    // null for a new key.
                    portfolio.AddOrUpdate(key, item, (k, value) =>
                    {
                        prevOpenPosition = value;
                        return item;
                    });

                    if (changed)
                    {
                        Logger.DFIB.DebugFormat("Position updated: {0}, account {1}, quantity {2}, average price {3}, contract {4}", contract.ToString(), contract.BrokerOrderParameters == null ? "" : contract.BrokerOrderParameters.AccountString, item.Quantity.ToString("", CultureInfo.InvariantCulture), item.AveragePrice.ToString(CultureInfo.InvariantCulture), ContractToString(posData.Instrument, false, true));
                        //OpenPosition updated
                        FirePortfolioChanged(contract, item.Quantity, item.AveragePrice, prevOpenPosition);
                    }
                }
                catch (Exception e)
                {
                    // An exception only ends the current pass; the loop then starts the next pass
                    // without sleeping.
                    Logger.DFIB.Error(e);
                }
            }

            // On shutdown a cancel is queued for every request id still stored in m_pnlRequests.
            foreach (var psr in m_pnlRequests)
            {
                m_clientSender?.EnqueueCancelTickByTick(psr.Value);
            }
        }
    }

}
