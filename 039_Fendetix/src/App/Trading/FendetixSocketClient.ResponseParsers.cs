/*
 * Nested helper classes each turn one JSON reply string into results using Newtonsoft.Json:
 * historical bars, recent trades, an account summary, currencies, an index value and an index
 * price. Every parse method wraps deserialization so bad JSON becomes a null response, treats an
 * Error with code 0 the same as no error, and writes what it finds into public fields on the
 * instance. Each parse method bumps its completion counter exactly once per call, on success,
 * failure or exception alike, so a caller can count finished replies. The GetCallback methods
 * ignore their arguments and return the stored delegate, and ResolveCurrency falls back to a
 * stored currency when given null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using zalneBex;
using DataFeed;
using Fendetix;
using Newtonsoft.Json;
using Fendetix.Properties;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Trading
{
    internal sealed partial class FendetixSocketClient : IDisposable
    {
        private sealed partial class HistoricalBarsParser
        {
            /// <summary>
            /// Builds bars from parallel arrays in the reply. DateTime and Close are required and
            /// must be the same non-zero length; Open, High, Low and Volume are optional per index.
            /// LastError and IsComplete report the outcome, and Bars receives the new bars.
            /// </summary>
            internal void ParseResponse(string v)
            {
                try
                {
                    object response;
                    // Any deserialization exception is folded into a null response so it takes the
                    // same path as a reply of the wrong shape.
                    try
                    {
                        response = JsonConvert.DeserializeObject<DataGetHistoricalDataResponse>(v);
                    }
                    catch
                    {
                        response = null;
                    }
                    // The type test is false for null, including a JSON body that is just "null",
                    // so all these cases end at error code 10001.
                    if (!(response is DataGetHistoricalDataResponse))
                    {
                        LastError = new FendetixError {Code = 10001, Message = Resources.APIconnectionFailed};
                        return;
                    }
                    // LastError is copied even on success, so afterwards it may be null or an
                    // error whose code is 0.
                    LastError = ((DataGetHistoricalDataResponse)response).Error;
                    IsComplete = (((DataGetHistoricalDataResponse)response).Error == null
                                  || ((DataGetHistoricalDataResponse)response).Error.Code == 0)
                                 && ((DataGetHistoricalDataResponse)response).Result != null;

                    // Only DateTime and Close are checked for null here; a missing Open, High, Low
                    // or Volume array does not make the reply incomplete.
                    IsComplete = IsComplete
                                 && ((DataGetHistoricalDataResponse)response).Result.DateTime != null
                                 && ((DataGetHistoricalDataResponse)response).Result.Close != null;

                    if (IsComplete)
                    {
                        // A length mismatch, for example 5 timestamps and 4 closes, sets
                        // IsComplete to false, adds no bars and only logs the error.
                        IsComplete = IsComplete
                                     && ((DataGetHistoricalDataResponse)response).Result.DateTime.Length > 0
                                     && ((DataGetHistoricalDataResponse)response).Result.DateTime.Length == ((DataGetHistoricalDataResponse)response).Result.Close.Length;
                        if (IsComplete)
                        {
                            var n = ((DataGetHistoricalDataResponse)response).Result.DateTime.Length;
                            // Bars are appended to whatever Bars already holds; nothing is cleared
                            // first.
                            for (var i = 0; i < n; i++)
                            {
                                var volume = 0L;

                                var time = CharBuffers(((DataGetHistoricalDataResponse) response).Result.DateTime[i]);

                                // When IsEnabled is false, the parsed time is converted to local
                                // time and then passed through Client.AlignToPeriodEnd with
                                // Resolution and Count. When it is true, the time is used as
                                // CharBuffers returned it.
                                if (!IsEnabled)
                                {
                                    time = Client.AlignToPeriodEnd(time.ToLocalTime(), Resolution, Count);
                                }

                                var close = ((DataGetHistoricalDataResponse)response).Result.Close[i];
                                double low, high, open;
                                // Math.Round with no mode rounds half to even, so a volume of 2.5
                                // becomes 2 and 3.5 becomes 4. A missing or shorter Volume array
                                // leaves volume at 0.
                                if (((DataGetHistoricalDataResponse)response).Result.Volume?.Length > i)
                                    volume = (long)Math.Round(((DataGetHistoricalDataResponse)response).Result.Volume[i]);
                                // A missing or shorter Open, Low or High array falls back to the
                                // close. For example, with 5 bars and an Open array of length 3,
                                // bars 3 and 4 get open equal to close.
                                if (((DataGetHistoricalDataResponse)response).Result.Open?.Length > i)
                                    open = ((DataGetHistoricalDataResponse)response).Result.Open[i];
                                else
                                    open = close;
                                if (((DataGetHistoricalDataResponse)response).Result.Low?.Length > i)
                                    low = ((DataGetHistoricalDataResponse)response).Result.Low[i];
                                else
                                    low = close;
                                if (((DataGetHistoricalDataResponse)response).Result.High?.Length > i)
                                    high = ((DataGetHistoricalDataResponse)response).Result.High[i];
                                else
                                    high = close;

                                Bars.Add(new Bar(time, open, high, low, close, volume));
                            }
                        }
                        else
                            Logger.DFFendetix.ErrorFormat("Data Error. Url:{0} Body:\r\n{1}\r\n\r\n Message:{2}", Instrument, Label, LastError?.Message);
                    }
                    else
                    {
                        Logger.DFFendetix.ErrorFormat("Data Error. Url:{0} Body:\r\n{1}\r\n\r\n Message:{2}", Instrument, Label, LastError?.Message);
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are logged and swallowed. Bars added before the failure stay in
                    // Bars, and IsComplete keeps the last value it was given.
                    Logger.DFFendetix.Error(e);
                }
                finally
                {
                    // EndTicks rises once per call whatever the outcome, because the increment is
                    // in finally.
                    System.Threading.Interlocked.Increment(ref EndTicks);
                }
            }

            /// <summary>
            /// Both arguments are ignored; the stored Continuation delegate is returned as is.
            /// </summary>
            internal Action<string> GetCallback(string v, Action<string> action)
            {
                return Continuation;
            }
        }

        /// <summary>
        /// Gathers trades from one or more replies into a shared list and counts how many replies
        /// have been handled.
        /// </summary>
        private sealed class LastTradesState
        {
            /// <summary>
            /// Changed only through Interlocked.Increment, once per ParseTrades call on every exit
            /// path.
            /// </summary>
            public long completedCount;
            /// <summary>
            /// Set only when a reply carries a non-zero error code; later successful replies do not
            /// clear it.
            /// </summary>
            public FendetixError lastError;
            public bool hasTrades;
            /// <summary>
            /// Must be non-null before ParseTrades runs. Otherwise AddRange throws, and the
            /// exception is caught and logged.
            /// </summary>
            public List<GetLastTradesByInstrumentNameResultItem> trades;
            public Action<string> onComplete;

            /// <summary>
            /// Each early return increments completedCount itself, because this method has no
            /// finally block.
            /// </summary>
            internal void ParseTrades(string v)
            {
                try
                {
                    object response;
                    try
                    {
                        response = JsonConvert.DeserializeObject<GetLastTradesByInstrumentNameResponse>(v);
                    }
                    catch
                    {
                        response = null;
                    }
                    if (response == null)
                    {
                        System.Threading.Interlocked.Increment(ref completedCount);
                        return;
                    }
                    // An Error object with code 0 is treated as success and parsing goes on.
                    if (((GetLastTradesByInstrumentNameResponse)response).Error != null
                        && ((GetLastTradesByInstrumentNameResponse)response).Error.Code != 0)
                    {
                        lastError = ((GetLastTradesByInstrumentNameResponse)response).Error;
                        System.Threading.Interlocked.Increment(ref completedCount);
                        return;
                    }
                    // hasTrades is true whenever Result exists, even if Result.Trades is null and
                    // nothing is added.
                    hasTrades = ((GetLastTradesByInstrumentNameResponse)response).Result != null;
                    if (!hasTrades)
                    {
                        System.Threading.Interlocked.Increment(ref completedCount);
                        return;
                    }
                    // Trades from successive replies pile up in the same list, and duplicates are
                    // not removed.
                    if (((GetLastTradesByInstrumentNameResponse)response).Result.Trades != null)
                        trades.AddRange(((GetLastTradesByInstrumentNameResponse)response).Result.Trades);
                    System.Threading.Interlocked.Increment(ref completedCount);
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);
                    System.Threading.Interlocked.Increment(ref completedCount);
                }
            }

            internal Action<string> GetCallback(string v, Action<string> action)
            {
                return onComplete;
            }
        }

        /// <summary>
        /// Parses an account summary reply and, on success, fills summaryDetails with the result's
        /// details, passing balances along.
        /// </summary>
        internal sealed class AccountSummaryParser
        {
            public Dictionary<string, FendetixCurrency> balances;
            public bool isSuccess;
            public SortedDictionary<string, string> summaryDetails;
            public long completedCount;
            public Action<string> onComplete;

            internal void ParseAccountSummary(string v)
            {
                try
                {
                    object response;

                    try
                    {
                        response = JsonConvert.DeserializeObject<AccountGetAccountSummaryResponse>(v);
                    }
                    catch
                    {
                        response = null;
                    }
                    // This return still increments completedCount because the increment is in
                    // finally.
                    if (!(response is AccountGetAccountSummaryResponse))
                        return;

                    // Success needs no error, or code 0, plus a non-null Result.
                    isSuccess = (((AccountGetAccountSummaryResponse)response).Error == null
                                 || ((AccountGetAccountSummaryResponse)response).Error.Code == 0)
                                && ((AccountGetAccountSummaryResponse)response).Result != null;

                    // On failure summaryDetails is left untouched, so it keeps any earlier value
                    // or stays null.
                    if (isSuccess)
                        summaryDetails = ((AccountGetAccountSummaryResponse)response).Result.GetDetails(balances);
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref completedCount);
                }
            }

            internal Action<string> GetCallback(string v, Action<string> action)
            {
                return onComplete;
            }
        }

        /// <summary>
        /// Loads currencies from replies into the currencies list, which must be non-null before
        /// ParseCurrencies runs.
        /// </summary>
        internal sealed class CurrencyLoadState
        {
            public bool hasCurrencies;
            public List<FendetixCurrency> currencies;
            public long completedCount;
            public Action<string> onComplete;
            public FendetixCurrency fallbackCurrency;

            internal void ParseCurrencies(string v)
            {
                try
                {
                    object response;
                    try
                    {
                        response = JsonConvert.DeserializeObject<DataGetCurrenciesResponse>(v);
                    }
                    catch
                    {
                        response = null;
                    }
                    if (!(response is DataGetCurrenciesResponse))
                        return;
                    // Unlike the other parsers, an empty Result array also counts as failure, so
                    // hasCurrencies is false for a reply with zero currencies.
                    hasCurrencies = (((DataGetCurrenciesResponse)response).Error == null
                                     || ((DataGetCurrenciesResponse)response).Error.Code == 0)
                                    && ((DataGetCurrenciesResponse)response).Result != null
                                    && ((DataGetCurrenciesResponse)response).Result.Length > 0;

                    if (hasCurrencies)
                    {
                        var read = ((DataGetCurrenciesResponse)response).Result;
                        // Currencies are appended in reply order, and repeated replies add
                        // duplicate entries.
                        for (var i = 0; i < read.Length; ++i)
                        {
                            var cur = read[i];
                            currencies.Add(cur);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref completedCount);
                }
            }

            internal Action<string> GetCallback(string v, Action<string> action)
            {
                return onComplete;
            }

            /// <summary>
            /// The string argument is ignored; a null currency is replaced by fallbackCurrency,
            /// which may itself be null.
            /// </summary>
            internal FendetixCurrency ResolveCurrency(string v, FendetixCurrency currency)
            {
                return currency ?? fallbackCurrency;
            }
        }

        internal sealed class CurrencyEntry
        {
            public FendetixCurrency defaultCurrency;

            /// <summary>
            /// Returns the given currency, or defaultCurrency when it is null; the string argument
            /// is not used.
            /// </summary>
            internal FendetixCurrency ResolveCurrency(string v, FendetixCurrency currency)
            {
                return currency ?? defaultCurrency;
            }
        }

        /// <summary>
        /// Parses an index reply into indexValue through the result's GetValue.
        /// </summary>
        private sealed class HistoricalDataState
        {
            public double indexValue;
            public long completedCount;
            public Action<string> onComplete;

            internal void ParseIndex(string v)
            {
                try
                {
                    object response;
                    try
                    {
                        response = JsonConvert.DeserializeObject<DataGetIndexResponse>(v);
                    }
                    catch
                    {
                        response = null;
                    }
                    if (!(response is DataGetIndexResponse))
                        return;
                    var success = (((DataGetIndexResponse) response).Error == null
                                   || ((DataGetIndexResponse) response).Error.Code == 0)
                                  && ((DataGetIndexResponse) response).Result != null;
                    // On failure indexValue keeps its previous value, which is 0 if it was never
                    // set.
                    if (success)
                        indexValue = ((DataGetIndexResponse) response).Result.GetValue();
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref completedCount);
                }
            }

            internal Action<string> GetCallback(string v, Action<string> action)
            {
                return onComplete;
            }
        }

        /// <summary>
        /// Parses an index price reply into indexPrice.
        /// </summary>
        internal sealed class IndexPriceParser
        {
            public double indexPrice;
            public long completedCount;
            public Action<string> onComplete;

            internal void ParseIndexPrice(string v)
            {
                try
                {
                    object response;
                    try
                    {
                        response = JsonConvert.DeserializeObject<DataGetIndexPriceResponse>(v);
                    }
                    catch
                    {
                        response = null;
                    }
                    if (!(response is DataGetIndexPriceResponse))
                        return;
                    var success = (((DataGetIndexPriceResponse) response).Error == null
                                   || ((DataGetIndexPriceResponse) response).Error.Code == 0)
                                  && ((DataGetIndexPriceResponse) response).Result != null;
                    // A successful reply with no IndexPrice gives NaN, while a failed reply leaves
                    // indexPrice unchanged. A caller can therefore tell "no price in reply" from
                    // "reply rejected".
                    if (success)
                        indexPrice = ((DataGetIndexPriceResponse)response).Result.IndexPrice ?? double.NaN;
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);
                }
                finally
                {
                    System.Threading.Interlocked.Increment(ref completedCount);
                }
            }

            internal Action<string> GetCallback(string v, Action<string> action)
            {
                return onComplete;
            }
        }

        private sealed partial class InstrumentMessages
        {
            public bool IsAvailable;
            public string[] Indexes;
            public long CompletionCount;
            public Action<string> Callback;
        }
    }
}
