/*
 * Nested request-state classes for FendetixClient. Each one turns a single JSON reply into typed
 * fields and records whether the reply succeeded. A reply counts as successful when its Error is
 * null or has Code 0 and its Result is present. Most of the parse methods bump their
 * CompletedCalls counter in a finally block with Interlocked.Increment, so a waiter can count
 * finished replies even when parsing throws. The GetCallback methods ignore their arguments and
 * return the delegate the object already holds. CurrenciesRequest and CurrencyResolver also map a
 * null currency to their Fallback.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using zalneBex;
using DataFeed;
using Fendetix;
using Newtonsoft.Json;
namespace App.Trading
{
    sealed partial class FendetixClient : IDisposable
    {
        sealed partial class BarHistoryRequest
        {
            /// <summary>
            /// Appends one bar to Bars for each timestamp in the reply. Bars is never cleared here,
            /// so parsing several replies into the same request accumulates their bars. Error11 and
            /// IsComplete are overwritten by each reply that deserializes, and the completion
            /// counter is raised once in the finally block whatever happens.
            /// </summary>
            internal void ParseBars(string json)
            {
                int count;
                DateTime time;
                double open;
                double high;
                double low;
                double close;
                long volume;
                BaseResponse response;
                BarInterface bar;
                object failure;
                try
                {
                    response = default;
                    // A malformed reply is swallowed here and becomes a null response, so bad JSON
                    // takes the "no response" branch instead of the outer exception handler.
                    try
                    {
                        response = JsonConvert.DeserializeObject<DataGetHistoricalDataResponse>(json);
                    }
                    catch
                    {
                        response = default;
                    }

                    // A null response fails this type test, which is how an undeserializable reply
                    // reaches the else branch.
                    if (response is DataGetHistoricalDataResponse)
                    {
                        Error11 = ((DataGetHistoricalDataResponse)response).Error;
                        // First gate: the error code must be absent or zero and Result must exist.
                        // The checks that follow narrow IsComplete further with &=, so any failed
                        // test leaves it false.
                        IsComplete = (((DataGetHistoricalDataResponse)response).Error == null || ((DataGetHistoricalDataResponse)response).Error.Code == 0) && ((DataGetHistoricalDataResponse)response).Result != null;

                        if (IsComplete == true)
                        {
                            // DateTime and Close are the only arrays the bars require; Open, High,
                            // Low and Volume are optional per index.
                            IsComplete &= ((DataGetHistoricalDataResponse)response).Result.DateTime != null && ((DataGetHistoricalDataResponse)response).Result.Close != null;

                            if (IsComplete == true)
                            {
                                // An empty series or a Close array whose length differs from
                                // DateTime rejects the whole reply, because the loop below indexes
                                // Close by the DateTime position.
                                IsComplete &= ((DataGetHistoricalDataResponse)response).Result.DateTime.Length != 0 && ((DataGetHistoricalDataResponse)response).Result.DateTime.Length == ((DataGetHistoricalDataResponse)response).Result.Close.Length;
                            }

                            if (IsComplete == true)
                            {
                                count = ((DataGetHistoricalDataResponse)response).Result.DateTime.Length;

                                for (int index = 0; index < count; index++)
                                {
                                    // Reset for each bar, so a bar with no volume entry gets 0
                                    // rather than the previous bar's volume.
                                    volume = 0L;
                                    time = FendetixClient.FromUnixMilliseconds(((DataGetHistoricalDataResponse)response).Result.DateTime[index]);

                                    // Only when IsFinal is false is the timestamp passed through
                                    // ConvertToLocalTime and then Owner.AlignToPeriod with Period
                                    // and BarCount. Otherwise the raw converted Unix time is kept.
                                    if (IsFinal == false)
                                    {
                                        time = Owner.AlignToPeriod(HelperMethods.ConvertToLocalTime(ref time, 755, 744), Period, BarCount);
                                    }

                                    // Every price starts as the close, so missing Open, High or
                                    // Low arrays yield a flat bar. For example, with three
                                    // timestamps, three closes and only two opens, the third bar's
                                    // open equals its close.
                                    low = high = open = close = ((DataGetHistoricalDataResponse)response).Result.Close[index];

                                    // The length test guards against optional arrays shorter than
                                    // DateTime; a short array just falls back to the close for the
                                    // remaining indexes.
                                    if (((DataGetHistoricalDataResponse)response).Result.Open != null && ((DataGetHistoricalDataResponse)response).Result.Open.Length > index)
                                    {
                                        open = ((DataGetHistoricalDataResponse)response).Result.Open[index];
                                    }

                                    if (((DataGetHistoricalDataResponse)response).Result.High != null && ((DataGetHistoricalDataResponse)response).Result.High.Length > index)
                                    {
                                        high = ((DataGetHistoricalDataResponse)response).Result.High[index];
                                    }

                                    if (((DataGetHistoricalDataResponse)response).Result.Low != null && ((DataGetHistoricalDataResponse)response).Result.Low.Length > index)
                                    {
                                        low = ((DataGetHistoricalDataResponse)response).Result.Low[index];
                                    }

                                    if (((DataGetHistoricalDataResponse)response).Result.Volume != null && ((DataGetHistoricalDataResponse)response).Result.Volume.Length > index)
                                    {
                                        // The value returned by RoundVolume is truncated to a
                                        // long, then widened back to double when the Bar is built.
                                        volume = (long)ChannelNameBuilder.RoundVolume(((DataGetHistoricalDataResponse)response).Result.Volume[index], 888, 'ͪ');
                                    }

                                    bar = new Bar(time, open, high, low, close, (double)volume);
                                    // The bar is built as a Bar and cast back with as, so the list
                                    // receives the concrete type.
                                    Bars.Add(bar as Bar);
                                }
                            }
                        }
                        else
                        {
                            // Reached when the first gate failed: a nonzero error code or a null
                            // Result. It logs the channel, the instrument and Error11's message.
                            OptionSelectionWindow.LogErrorFormat<Logger, object, object, string, object>(FendetixOrderRequest.GetFendetixLogger(146, 249), EmbeddedAssemblyResolver.DecryptString(752558322, 1, 0L, typeof(AccountSummaryRequest)), Channel, Instrument, Error11.Message, 'ʧ', '˫');
                        }
                    }
                    else
                    {
                        // The reply could not be deserialized, so a local error with code 10001 is
                        // recorded. IsComplete is not touched on this path and keeps whatever
                        // value it had before.
                        Error11 = new FendetixError() { Code = 10001L, Message = ChannelNameBuilder.GetString(2, 455947060, 12, 17) };
                    }
                }
                catch (Exception exception)
                {
                    // Any exception from parsing or bar building is logged rather than rethrown,
                    // so bars added before the failure stay in Bars.
                    failure = exception;
                    Logger.DFFendetix.Error(failure as Exception);
                }
                finally
                {
                    // Increments even after an exception, so waiters counting CompletedCalls never
                    // stall on a failed parse.
                    Interlocked.Increment(ref CompletedCalls);
                }
            }

            /// <summary>
            /// Both parameters are ignored; the method only hands back the Handler delegate.
            /// </summary>
            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return Handler;
            }
        }

        /// <summary>
        /// Holds the state for one or more last-trades replies: accumulated trades, the last error
        /// and whether any result arrived.
        /// </summary>
        sealed class LastTradesRequest
        {
            /// <summary>
            /// Read and written through Interlocked or the counter helper, so it can be polled from
            /// another thread while replies arrive.
            /// </summary>
            public long CompletedCalls;
            public FendetixError Error12;
            public bool HasResult;
            /// <summary>
            /// Must be assigned before parsing; the method appends to it and never creates it.
            /// </summary>
            public List<GetLastTradesByInstrumentNameResultItem> Trades;
            public Action<string> OnComplete;

            /// <summary>
            /// Appends the trades from one reply. The completion counter is raised once on every
            /// path.
            /// </summary>
            internal void ParseTrades(string json)
            {
                BaseResponse response;
                object failure;
                try
                {
                    response = null;

                    try
                    {
                        response = JsonConvert.DeserializeObject<GetLastTradesByInstrumentNameResponse>(json);
                    }
                    catch
                    {
                        response = null;
                    }

                    if (response is GetLastTradesByInstrumentNameResponse)
                    {
                        // Only a non-null error with a nonzero code is treated as a failure. An
                        // error object carrying Code 0 falls through to the success branch.
                        if ((response as GetLastTradesByInstrumentNameResponse).Error != null && ((GetLastTradesByInstrumentNameResponse)response).Error.Code != 0)
                        {
                            Error12 = ((GetLastTradesByInstrumentNameResponse)response).Error;
                            EmbeddedAssemblyResolver.ResourceAssemblyLoader.IncrementCounter(ref CompletedCalls, 455, 472);
                        }
                        else
                        {
                            // A null result leaves HasResult false but still counts the call.
                            HasResult = ((GetLastTradesByInstrumentNameResponse)response).Result != null;

                            if (HasResult == true)
                            {
                                // A result with a null Trades list still sets HasResult true but
                                // adds nothing.
                                if (((GetLastTradesByInstrumentNameResponse)response).Result.Trades != null)
                                {
                                    Trades.AddRange((response as GetLastTradesByInstrumentNameResponse).Result.Trades);
                                }

                                EmbeddedAssemblyResolver.ResourceAssemblyLoader.IncrementCounter(ref CompletedCalls, 351, 320);
                            }
                            else
                            {
                                Interlocked.Increment(ref CompletedCalls);
                            }
                        }
                    }
                    else
                    {
                        EmbeddedAssemblyResolver.ResourceAssemblyLoader.IncrementCounter(ref CompletedCalls, 973, 978);
                    }
                }
                catch (Exception exception)
                {
                    failure = exception;
                    // An exception is logged and still counts as a finished call.
                    Logger.DFFendetix.Error(failure as Exception);
                    Interlocked.Increment(ref CompletedCalls);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return OnComplete;
            }
        }

        /// <summary>
        /// Collects the account summary reply, turning its result into a sorted key-to-text map
        /// with the help of the shared Currencies lookup.
        /// </summary>
        sealed class AccountSummaryRequest
        {
            /// <summary>
            /// Passed into Result.GetDetails, so it has to be filled before a summary reply is
            /// parsed.
            /// </summary>
            public Dictionary<string, FendetixCurrency> Currencies;
            public bool IsValid;
            public SortedDictionary<string, string> Details;
            public long CompletedCalls;
            public Action<string> OnComplete;

            /// <summary>
            /// Parses one account-summary reply. IsValid is recomputed only when the JSON
            /// deserializes, and the counter is raised in finally on every path.
            /// </summary>
            internal void ParseSummary(string json)
            {
                object response;
                try
                {
                    response = null;

                    try
                    {
                        response = JsonConvert.DeserializeObject<AccountGetAccountSummaryResponse>(json);
                    }
                    catch
                    {
                        response = null;
                    }

                    // A failed deserialization leaves IsValid and Details exactly as they were
                    // before the call.
                    if ((AccountGetAccountSummaryResponse)response != null)
                    {
                        IsValid = ((response as AccountGetAccountSummaryResponse).Error == null || ((AccountGetAccountSummaryResponse)response).Error.Code == 0) && ((AccountGetAccountSummaryResponse)response).Result != null;

                        if (IsValid == true)
                        {
                            // Details is replaced wholesale, not merged, each time a valid summary
                            // arrives.
                            Details = (response as AccountGetAccountSummaryResponse).Result.GetDetails(Currencies);
                        }
                    }
                }
                catch (Exception exception)
                {
                    HelperMethods.LogError(FendetixOrderRequest.GetFendetixLogger(38, 77), exception, 'Ƌ', 'ƫ');
                }
                finally
                {
                    Interlocked.Increment(ref CompletedCalls);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return OnComplete;
            }
        }

        sealed class DefaultRequest
        {
        }

        /// <summary>
        /// Gathers the currency list from a reply and supplies a fallback currency for lookups that
        /// find nothing.
        /// </summary>
        sealed class CurrenciesRequest
        {
            public bool IsValid;
            public List<FendetixCurrency> Currencies;
            public long CompletedCalls;
            public Action<string> OnComplete;
            /// <summary>
            /// Returned by GetCurrency whenever the supplied currency is null.
            /// </summary>
            public FendetixCurrency Fallback;

            /// <summary>
            /// Appends each currency from a valid reply to Currencies. Duplicates across replies
            /// are not filtered, and the list must already exist, since a null list would throw
            /// inside the loop and only be logged.
            /// </summary>
            internal void ParseCurrencies(string json)
            {
                object currencies = default;
                int index = default;
                BaseResponse response;
                object currency;
                try
                {
                    response = default;

                    try
                    {
                        response = JsonConvert.DeserializeObject<DataGetCurrenciesResponse>(json);
                    }
                    catch
                    {
                        response = default;
                    }

                    if ((DataGetCurrenciesResponse)response != null)
                    {
                        // Unlike the other requests, an empty Result array also makes the reply
                        // invalid, so IsValid is true only when at least one currency arrived.
                        IsValid = (((DataGetCurrenciesResponse)response).Error == null || ((DataGetCurrenciesResponse)response).Error.Code == 0) && ((DataGetCurrenciesResponse)response).Result != null && ((DataGetCurrenciesResponse)response).Result.Length != 0;

                        if (IsValid == true)
                        {
                            currencies = ((DataGetCurrenciesResponse)response).Result;

                            for (index = 0; index < ((FendetixCurrency[])currencies).Length; index++)
                            {
                                currency = ((FendetixCurrency[])currencies)[index];
                                Currencies.Add(currency as FendetixCurrency);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    HelperMethods.LogError(FendetixOrderRequest.GetFendetixLogger(446, 469), exception as Exception, '˵', '˕');
                }
                finally
                {
                    Interlocked.Increment(ref CompletedCalls);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return OnComplete;
            }

            /// <summary>
            /// The json argument is unused; for example, passing null for currency returns
            /// Fallback, which may itself be null.
            /// </summary>
            internal FendetixCurrency GetCurrency(string json, FendetixCurrency currency)
            {
                return currency ?? Fallback;
            }
        }

        /// <summary>
        /// Holds only a fallback value for resolving a possibly null currency.
        /// </summary>
        sealed class CurrencyResolver
        {
            public FendetixCurrency Fallback;

            /// <summary>
            /// Same rule as CurrenciesRequest.GetCurrency: a non-null currency is returned
            /// unchanged, otherwise Fallback.
            /// </summary>
            internal FendetixCurrency ResolveCurrency(string json, FendetixCurrency currency)
            {
                return currency ?? Fallback;
            }
        }

        /// <summary>
        /// Holds one index value read from a reply plus its completion counter and callback.
        /// </summary>
        sealed class IndexRequest
        {
            public long CompletedCalls;
            public double IndexValue;
            public Action<string> OnComplete;

            /// <summary>
            /// On an error code, a null Result, bad JSON or an exception, IndexValue keeps its
            /// previous value; only the counter changes.
            /// </summary>
            internal void ParseIndex(string json)
            {
                object response;
                try
                {
                    response = null;

                    try
                    {
                        response = JsonConvert.DeserializeObject<DataGetIndexResponse>(json);
                    }
                    catch
                    {
                        response = null;
                    }

                    if (response is DataGetIndexResponse)
                    {
                        if ((((DataGetIndexResponse)response).Error == null || ((DataGetIndexResponse)response).Error.Code == 0) && ((DataGetIndexResponse)response).Result != null)
                        {
                            // The number comes from Result.GetValue, so how the result is reduced
                            // to a double is decided by that type.
                            IndexValue = (response as DataGetIndexResponse).Result.GetValue();
                        }
                    }
                }
                catch (Exception exception)
                {
                    HelperMethods.LogError(FendetixOrderRequest.GetFendetixLogger(588, 551), exception as Exception, 'Ŝ', 'ż');
                }
                finally
                {
                    Interlocked.Increment(ref CompletedCalls);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return OnComplete;
            }
        }

        /// <summary>
        /// Holds one index price read from a reply plus its completion counter and callback.
        /// </summary>
        sealed class IndexPriceRequest
        {
            public long CompletedCalls;
            public double IndexPrice;
            public Action<string> Callback;

            /// <summary>
            /// Parses one index-price reply and raises CompletedCalls in finally, whether or not a
            /// price was stored.
            /// </summary>
            internal void ParsePrice(string json)
            {
                object response;
                object failure;
                try
                {
                    response = null;

                    try
                    {
                        response = JsonConvert.DeserializeObject<DataGetIndexPriceResponse>(json);
                    }
                    catch
                    {
                        response = null;
                    }

                    if (response is DataGetIndexPriceResponse)
                    {
                        if ((((DataGetIndexPriceResponse)response).Error == null || (response as DataGetIndexPriceResponse).Error.Code == 0) && ((DataGetIndexPriceResponse)response).Result != null)
                        {
                            // A successful reply whose IndexPrice is null stores NaN rather than
                            // 0, so callers can tell "no price" from a real zero.
                            IndexPrice = ((DataGetIndexPriceResponse)response).Result.IndexPrice.GetValueOrDefault(double.NaN);
                        }
                    }
                }
                catch (Exception exception)
                {
                    failure = exception;
                    HelperMethods.LogError(FendetixOrderRequest.GetFendetixLogger(268, 359), (Exception)failure, 'á', 'Á');
                }
                finally
                {
                    Interlocked.Increment(ref CompletedCalls);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return Callback;
            }
        }

        sealed class PlaceholderRequest
        {
        }

        sealed partial class ChannelRequest
        {
            /// <summary>
            /// Fields for a channel request whose parsing logic lives in another part of this
            /// partial class; CompletionCount plays the same counting role as CompletedCalls in the
            /// classes above.
            /// </summary>
            public bool IsEnabled;
            public string[] Indexes;
            public long CompletionCount;
            public Action<string> Callback;
        }
    }
}
