/*
 * Nested helper classes for the data feed. BankHandle fetches tick text over HTTP, parses it
 * record by record and writes each symbol's last value into the outer bank's m_ticks. The request
 * classes each hold the outer instance, a Guid and a completion delegate. Each one runs one
 * synchronous call, logs any exception and reports through the delegate, with a null result on
 * failure. TickValue and PairHolder capture a value so that their method can serve as the update
 * callback for ConcurrentDictionary.AddOrUpdate.
 */
using zalneBex;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading.Tasks;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        private sealed partial class BankHandle
        {
            /// <summary>
            /// Clears m_readMifidTicks in the finally block on every exit, whether the fetch fails,
            /// the data is empty or an exception is thrown, so callers that watch the flag are
            /// always released.
            /// </summary>
            internal void LoadTicks()
            {
                string response = null;
                Exception error = null;
                try
                {
                    string url = string.Format(Resources.ErrCodes.DecodeString(268000181, 6, 4, 10), Source);
                    // A failed request is logged only when an exception was captured. A failure
                    // with no exception returns silently, and the finally block still clears the
                    // flag.
                    if (!SymbolEditForm.TryHttpGet<string, string, string>(url, ref response, ref error, 2d, 0d, QuoteRecord.DecodeString(4, 1849357035, '¿'), QuoteRecord.DecodeString(1, 1849357038, 'â'), 456, 'ǟ'))
                    {
                        if (error != null)
                        {
                            Logger.DFIWBank.Error(SymbolDetailsPanel.DecodeString(1063057714, 4, 18), error);
                        }
                        return;
                    }
                    string[] records = response.Split(new string[1] { OrderParametersControl.GetAppDataFolder(0, 60) }, StringSplitOptions.RemoveEmptyEntries);
                    // Drops the reference to the full response text once it has been split, since
                    // only the records array is used after this point.
                    response = string.Empty;
                    if (records == null)
                    {
                        return;
                    }
                    for (int i = 0; i < records.Length; i++)
                    {
                        string record = records[i];
                        TickValue tickValue = new TickValue();
                        // StringSplitOptions.None keeps empty fields, so field positions stay
                        // fixed. The value is always read from the fifth field, and records with
                        // fewer than five fields are skipped.
                        string[] fields = record.Split(DATA_SEPARATOR, StringSplitOptions.None);
                        if (fields == null)
                        {
                            continue;
                        }
                        if (fields.Length < 5)
                        {
                            continue;
                        }
                        // ToUpper and the TryParse overload used below both follow the current
                        // culture, so symbol keys and number formats depend on the thread culture.
                        string symbol = fields[0].ToUpper();
                        if (!double.TryParse(fields[4], out tickValue.tick))
                        {
                            continue;
                        }
                        if (double.IsNaN(tickValue.tick))
                        {
                            continue;
                        }
                        // Inserts a new symbol, or replaces the existing value because GetTick
                        // ignores the old one. For example, if "abc" with 1.5 is followed later by
                        // "ABC" with 2, m_ticks["ABC"] ends as 2.
                        Bank.m_ticks.AddOrUpdate(symbol, tickValue.tick, tickValue.GetTick);
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFIWBank.Error(ex);
                }
                finally
                {
                    Bank.m_readMifidTicks.Value = false;
                }
            }
        }

        /// <summary>
        /// Carries one parsed tick so that GetTick can return it as the replacement value inside
        /// AddOrUpdate.
        /// </summary>
        private sealed class TickValue
        {
            public double tick;

            /// <summary>
            /// Both parameters are ignored, so an update always overwrites the stored value with
            /// this tick.
            /// </summary>
            internal double GetTick(string oldk, double oldv)
            {
                return tick;
            }
        }

        /// <summary>
        /// Predicate that is true only for bars strictly earlier than initialDT. A bar dated
        /// exactly at initialDT does not match.
        /// </summary>
        private sealed class DateFilter
        {
            public DateTime initialDT;

            internal bool IsBeforeInitial(Bar b)
            {
                return QuoteRecord.GetBarDate<BarInterface>(b, 'Ŭ', 'Ċ') < initialDT;
            }
        }

        private sealed class HistoryRequest
        {
            public LannoVia Bank;
            public ChartSelection Selection;
            public Guid HistoryContextID;
            public OnGetHistoryAsyncCompletedDelegate onCompleted;
            public Guid id;

            /// <summary>
            /// On an exception the result is null and the message is the exception text. The
            /// callback runs in the finally block, so it is called once whether or not GetHistory
            /// succeeds.
            /// </summary>
            internal void RunGetHistory()
            {
                List<Bar> newData = null;
                string message = string.Empty;
                try
                {
                    newData = Bank.GetHistory(Selection, out message, HistoryContextID);
                }
                catch (Exception ex)
                {
                    Logger.DFIWBank.Error(ex);
                    newData = null;
                    message = ex.Message;
                }
                finally
                {
                    onCompleted?.Invoke(Bank, id, newData, message);
                }
            }
        }

        private sealed class ImpliedVolatilityRequest
        {
            public OnGetImpliedVolatilityHistoryDelegate onComplete;
            public LannoVia Bank;
            public Guid id;

            /// <summary>
            /// Blocks the calling thread for MAX_REALTIME_CONNECTIONS milliseconds. It then reports
            /// false with an empty string and null, without querying anything.
            /// </summary>
            internal void RunImpliedVolatility()
            {
                Task.Delay(MAX_REALTIME_CONNECTIONS).Wait();
                onComplete?.Invoke(Bank, id, false, "", null);
            }
        }

        private sealed class AsyncSymbolsCall
        {
            public LannoVia Bank;
            public OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted;
            public Guid id;

            /// <summary>
            /// Reports the symbol list, or null if GetSymbolsWithOpenPosition throws.
            /// </summary>
            internal void RunGetSymbols()
            {
                List<SymbolSelection> symbolsWithOpenPosition = null;
                try
                {
                    symbolsWithOpenPosition = Bank.GetSymbolsWithOpenPosition();
                }
                catch (Exception ex)
                {
                    Logger.DFIWBank.Error(ex);
                    symbolsWithOpenPosition = null;
                }
                finally
                {
                    onCompleted?.Invoke(Bank, id, symbolsWithOpenPosition);
                }
            }
        }

        private sealed class AsyncOpenPositionCall
        {
            public LannoVia Bank;
            public SymbolSelection Selection;
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;
            public Guid id;

            /// <summary>
            /// Reports the position for Selection, or null if the lookup throws.
            /// </summary>
            internal void RunGetOpenPosition()
            {
                OpenPosition openPosition = null;
                try
                {
                    openPosition = Bank.GetOpenPositionBySymbol(Selection);
                }
                catch (Exception ex)
                {
                    Logger.DFIWBank.Error(ex);
                    openPosition = null;
                }
                finally
                {
                    onCompleted?.Invoke(Bank, id, openPosition);
                }
            }
        }

        private sealed class AllOpenPositionsRequest
        {
            public LannoVia Bank;
            public OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted;
            public Guid id;

            /// <summary>
            /// Only portfolio entries with a non-null position and a key holding at least two
            /// '§'-separated parts are kept. The symbol is resolved from the created-symbol cache,
            /// then from the edited symbols, then through GetSymbolFromID. A null entry in a cache
            /// counts as a miss.
            /// </summary>
            internal void RunGetAllOpenPositions()
            {
                ConcurrentDictionary<SymbolSelection, OpenPosition> concurrentDictionary = new ConcurrentDictionary<SymbolSelection, OpenPosition>();
                try
                {
                    using (IEnumerator<KeyValuePair<string, OpenPosition>> enumerator = Bank.portfolio.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            PairHolder holder = new PairHolder();
                            holder.pair = enumerator.Current;
                            if (holder.pair.Value == null)
                            {
                                continue;
                            }
                            // For example, the key "x§ABC" gives parts ["x","ABC"] and the symbol
                            // id "ABC". A key without '§' yields a single part and is skipped.
                            string[] parts = holder.pair.Key.Split(new char[1] { '§' }, StringSplitOptions.None);
                            if (parts == null)
                            {
                                continue;
                            }
                            if (parts.Length < 2)
                            {
                                continue;
                            }
                            string symbolId = parts[1];
                            SymbolSelection value;
                            if (!Bank.m_createdSymbolsCache.TryGetValue(symbolId, out value) || value == null)
                            {
                                if (!Bank.m_editedSymbols.TryGetValue(symbolId, out value) || value == null)
                                {
                                    value = Bank.GetSymbolFromID(symbolId);
                                }
                            }
                            if (value == null)
                            {
                                continue;
                            }
                            // The dictionary key is the selection returned by CreateSymbolCopy.
                            // The position's broker parameters, copied, are assigned to it only
                            // when present.
                            SymbolSelection key = SocketExtensions.CreateSymbolCopy<SymbolSelection>(value, 862, 782);
                            if (holder.pair.Value.BrokerParameters != null)
                            {
                                key.BrokerOrderParameters = SocketExtensions.CopyBrokerOrderParameters<BrokerOrderParameters>(holder.pair.Value.BrokerParameters, 708, '˻');
                            }
                            // If an equal key already exists, GetPairValue makes the later
                            // position replace the earlier one.
                            concurrentDictionary.AddOrUpdate(key, holder.pair.Value, holder.GetPairValue);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFIWBank.Error(ex);
                    // Any exception discards the partly filled dictionary, so the callback
                    // receives null rather than a partial result.
                    concurrentDictionary = null;
                }
                finally
                {
                    onCompleted?.Invoke(Bank, id, concurrentDictionary);
                }
            }
        }

        /// <summary>
        /// Carries the current portfolio pair so that GetPairValue can return its position as the
        /// AddOrUpdate replacement, ignoring the old value.
        /// </summary>
        private sealed class PairHolder
        {
            public KeyValuePair<string, OpenPosition> pair;

            internal OpenPosition GetPairValue(SymbolSelection oldk, OpenPosition oldv)
            {
                return pair.Value;
            }
        }
    }
}
