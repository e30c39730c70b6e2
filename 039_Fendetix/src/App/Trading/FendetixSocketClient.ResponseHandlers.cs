/*
 * Nested helper types of FendetixSocketClient. The response handlers take one raw JSON message,
 * turn it into a specific response type with Json.NET, and store the parsed result or error in
 * public fields for the caller to read. Every HandleResponse method increments its CompletionCount
 * in a finally block. The count therefore rises once per message, whether parsing succeeded, the
 * message did not match, or an exception was logged. The holder and message types only return a
 * stored value from a selector method shaped as (key, current). Each type's static constructor
 * calls SymbolMapper2.EnsureResourceResolver before that type is first used.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using DataFeed;
using Newtonsoft.Json;
using Fendetix;

namespace App.Trading
{
    internal sealed partial class FendetixSocketClient : IDisposable
    {
        private sealed partial class InstrumentMessages
        {
            /// <summary>
            /// Marks the instrument as available only when the reply has no error (Error is null or
            /// Error.Code is 0) and has a non-empty Result. The indexes are then copied into
            /// Indexes. For example, a reply with Error.Code 0 and a Result of length 0 sets
            /// IsAvailable to false.
            /// </summary>
            internal void HandleResponse(string message)
            {
                // The outer try lets any exception after parsing be logged instead of propagating
                // to the caller.
                try
                {
                    object response = null;
                    // Parse failures are swallowed here and treated like a non-matching message,
                    // so malformed JSON never reaches the outer catch and is not logged.
                    try
                    {
                        response = JsonConvert.DeserializeObject<FendetixGetSupportedIndexesResponse>(message);
                    } catch
                    {
                        response = null;
                    }

                    // DeserializeObject<T> yields either a T or null, so this test only rejects a
                    // null result. Returning here still runs the finally block, so the message is
                    // still counted.
                    if (!(response is FendetixGetSupportedIndexesResponse))
                    {
                        return;
                    }

                    bool available;
                    if (((FendetixGetSupportedIndexesResponse)response).Error == null || ((FendetixGetSupportedIndexesResponse)response).Error.Code == 0)
                    {
                        available = ((FendetixGetSupportedIndexesResponse)response).Result != null && ((FendetixGetSupportedIndexesResponse)response).Result.Length > 0;
                    }
                    else
                    {
                        available = false;
                    }

                    // IsAvailable is overwritten on every parsed reply, but Indexes is replaced
                    // only on success. After a failed reply, Indexes may still hold the array from
                    // an earlier successful one.
                    this.IsAvailable = available;
                    if (this.IsAvailable)
                    {
                        this.Indexes = ((FendetixGetSupportedIndexesResponse)response).Result;
                    }
                }
                catch (Exception ex)
                {
                    SymbolMapper2.LogException(ControlHelper.SelectLogger(1018, '\u03D6'), ex, '\u0303', '\u032C');
                }
                finally
                {
                    // Interlocked keeps the increment atomic when the counter is read or updated
                    // from another thread. It runs on early returns and after logged exceptions as
                    // well.
                    Interlocked.Increment(ref this.CompletionCount);
                }
            }

            /// <summary>
            /// Ignores key and current and always returns the stored Callback, so whatever value
            /// this is applied to gets replaced.
            /// </summary>
            internal Action<string> SelectCallback(string key, Action<string> current)
            {
                return this.Callback;
            }

            [SecuritySafeCritical]
            static InstrumentMessages()
            {
                // A static constructor runs once per type, before the first instance is created or
                // a static member is accessed. The same call appears in every nested type here.
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        /// <summary>
        /// Wraps one sorted dictionary that SelectDictionary falls back to.
        /// </summary>
        internal sealed class PairHolder
        {

            public SortedDictionary<string, string> Values;

            /// <summary>
            /// Keeps an existing dictionary: returns current when it is non-null and falls back to
            /// Values only when current is null.
            /// </summary>
            internal SortedDictionary<string, string> SelectDictionary(string key, SortedDictionary<string, string> current)
            {
                return current ?? this.Values;
            }

            [SecuritySafeCritical]
            static PairHolder()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class InstrumentHolder
        {
            /// <summary>
            /// Owner must be assigned before either getter is called, or the getters throw
            /// NullReferenceException.
            /// </summary>
            public SymbolMapper2 Owner;

            /// <summary>
            /// Both getters ignore key and current and read from Owner at call time, so they
            /// reflect Owner's state at that moment.
            /// </summary>
            internal SymbolSelection GetSymbolSelection(string key, SymbolSelection current)
            {
                return this.Owner.Selection;
            }

            internal FendetixInstrument GetInstrument(string key, FendetixInstrument current)
            {
                return this.Owner.Instrument;
            }

            [SecuritySafeCritical]
            static InstrumentHolder()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class CurrencyHolder
        {

            /// <summary>
            /// Same contract as InstrumentHolder, but the values come from a SymbolBuilder owner,
            /// which must be set before the getters run.
            /// </summary>
            public SymbolBuilder Owner;

            internal SymbolSelection GetSymbolSelection(string key, SymbolSelection current)
            {
                return this.Owner.Selection;
            }

            internal FendetixInstrument GetInstrument(string key, FendetixInstrument current)
            {
                return this.Owner.Instrument;
            }

            [SecuritySafeCritical]
            static CurrencyHolder()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class IndexPriceNamesHandler
        {

            /// <summary>
            /// HasNames is rewritten on each parsed reply. Names keeps its previous array when a
            /// reply has an error or an empty Result.
            /// </summary>
            public bool HasNames;

            public string[] Names;

            /// <summary>
            /// Incremented once per HandleResponse call, so a caller can watch it change to know a
            /// reply was processed.
            /// </summary>
            public long CompletionCount;

            public Action<string> Callback;

            /// <summary>
            /// Same steps as InstrumentMessages.HandleResponse. A failed parse or null reply is a
            /// no-op. Error null or Code 0 is accepted. A non-empty Result is required before Names
            /// is stored.
            /// </summary>
            internal void HandleResponse(string message)
            {
                try
                {
                    BaseResponse response = null;
                    try
                    {
                        response = JsonConvert.DeserializeObject<FendetixGetIndexPriceNamesResponse>(message);
                    } catch
                    {
                        response = null;
                    }

                    // Casting a null reference succeeds, so this cast only tests the deserialized
                    // reply for null.
                    if ((FendetixGetIndexPriceNamesResponse)response == null)
                    {
                        return;
                    }

                    bool hasNames;
                    if (((FendetixGetIndexPriceNamesResponse)response).Error == null || ((FendetixGetIndexPriceNamesResponse)response).Error.Code == 0)
                    {
                        hasNames = ((FendetixGetIndexPriceNamesResponse)response).Result != null && ((FendetixGetIndexPriceNamesResponse)response).Result.Length > 0;
                    }
                    else
                    {
                        hasNames = false;
                    }

                    this.HasNames = hasNames;
                    if (this.HasNames)
                    {
                        this.Names = ((FendetixGetIndexPriceNamesResponse)response).Result;
                    }
                }
                catch (Exception ex)
                {
                    SymbolMapper2.LogException(ControlHelper.SelectLogger(355, '\u014F'), ex, '\u024E', '\u0261');
                }
                finally
                {
                    Interlocked.Increment(ref this.CompletionCount);
                }
            }

            internal Action<string> SelectCallback(string key, Action<string> current)
            {
                return this.Callback;
            }

            [SecuritySafeCritical]
            static IndexPriceNamesHandler()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class InstrumentsHandler
        {
            public bool HasInstruments;

            /// <summary>
            /// Instruments must already hold a list before a successful reply arrives. Add on a
            /// null list throws, and the outer catch logs it while HasInstruments stays true.
            /// </summary>
            public List<FendetixInstrument> Instruments;

            public long CompletionCount;

            public Action<string> Callback;

            /// <summary>
            /// Result items are appended, not substituted. Two successful replies leave both sets
            /// in Instruments, including any instrument that appears in both.
            /// </summary>
            internal void HandleResponse(string message)
            {
                try
                {
                    BaseResponse response = null;
                    try
                    {
                        response = JsonConvert.DeserializeObject<DataGetInstrumentsResponse>(message);
                    } catch
                    {
                        response = null;
                    }

                    if (!(response is DataGetInstrumentsResponse))
                    {
                        return;
                    }

                    bool hasInstruments;
                    if (((DataGetInstrumentsResponse)response).Error == null || ((DataGetInstrumentsResponse)response).Error.Code == 0)
                    {
                        // An empty Result counts as no instruments: HasInstruments becomes false
                        // and the list is not touched.
                        hasInstruments = ((DataGetInstrumentsResponse)response).Result != null && ((DataGetInstrumentsResponse)response).Result.Length > 0;
                    }
                    else
                    {
                        hasInstruments = false;
                    }

                    this.HasInstruments = hasInstruments;
                    if (this.HasInstruments)
                    {
                        foreach (var item in ((DataGetInstrumentsResponse)response).Result)
                        {
                            // The "as" cast turns any element that is not a FendetixInstrument into
                            // a null entry in the list instead of throwing.
                            this.Instruments.Add(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SymbolMapper2.LogException(ControlHelper.SelectLogger(919, '\u03BB'), ex, '\u0008', '\'');
                }
                finally
                {
                    Interlocked.Increment(ref this.CompletionCount);
                }
            }

            internal Action<string> SelectCallback(string key, Action<string> current)
            {
                return this.Callback;
            }

            [SecuritySafeCritical]
            static InstrumentsHandler()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class InstrumentCapture
        {

            /// <summary>
            /// Returned only when SelectInstrument receives a null current value.
            /// </summary>
            public FendetixInstrument Instrument;

            /// <summary>
            /// Prefers the existing value: a non-null current is returned unchanged, otherwise the
            /// captured Instrument.
            /// </summary>
            internal FendetixInstrument SelectInstrument(string key, FendetixInstrument current)
            {
                return current ?? this.Instrument;
            }

            [SecuritySafeCritical]
            static InstrumentCapture()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class InstrumentListHolder
        {

            public List<FendetixInstrument> Instruments;

            /// <summary>
            /// Same null-coalescing rule as InstrumentCapture, applied to a list of instruments.
            /// </summary>
            internal List<FendetixInstrument> SelectList(string key, List<FendetixInstrument> current)
            {
                return current ?? this.Instruments;
            }

            [SecuritySafeCritical]
            static InstrumentListHolder()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class PositionsHandler
        {
            public bool HasPositions;

            /// <summary>
            /// Must be non-null before a reply with a Result arrives, because items are appended to
            /// it.
            /// </summary>
            public List<FendetixPositionItem> Positions;

            public long CompletionCount;

            public Action<string> Callback;

            /// <summary>
            /// Parses an account positions reply and appends its items to Positions.
            /// </summary>
            internal void HandleResponse(string message)
            {
                try
                {
                    object response = null;
                    try
                    {
                        response = JsonConvert.DeserializeObject<AccountGetPositionsResponse>(message);
                    } catch
                    {
                        response = null;
                    }

                    if ((AccountGetPositionsResponse)response == null)
                    {
                        return;
                    }

                    // Unlike the instrument and name handlers, this check does not require a
                    // non-empty Result. An error-free reply with a zero-length array sets
                    // HasPositions true and adds nothing.
                    this.HasPositions = (((AccountGetPositionsResponse)response).Error == null || 
                        ((AccountGetPositionsResponse)response).Error.Code == 0) && 
                        ((AccountGetPositionsResponse)response).Result != null;
                    if (this.HasPositions)
                    {
                        // If Positions is null, the first Add throws. The outer catch logs it,
                        // HasPositions stays true, and the counter is still incremented.
                        foreach (var item in ((AccountGetPositionsResponse)response).Result)
                        {
                            // Elements that are not FendetixPositionItem are added as null rather
                            // than rejected.
                            this.Positions.Add(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SymbolMapper2.LogException(ControlHelper.SelectLogger(432, '\u019C'), ex, '\u019E', '\u01B1');
                }
                finally
                {
                    Interlocked.Increment(ref this.CompletionCount);
                }
            }

            internal Action<string> SelectCallback(string key, Action<string> current)
            {
                return this.Callback;
            }

            [SecuritySafeCritical]
            static PositionsHandler()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        /// <summary>
        /// Holds no state; only its static constructor runs the shared resolver call.
        /// </summary>
        private sealed class ReservedHandler
        {

            [SecuritySafeCritical]
            static ReservedHandler()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class CancelOrderState
        {
            /// <summary>
            /// Set only by a successful cancel reply. After an error reply it keeps whatever it
            /// held before.
            /// </summary>
            public FendetixOpenOrder CancelledOrder;

            /// <summary>
            /// Set only when the reply's Error has a non-zero Code. A later successful reply does
            /// not clear it.
            /// </summary>
            public FendetixError Error4;

            public long CompletionCount;

            public Action<string> Callback;

            internal void HandleResponse(string message)
            {
                try
                {
                    object response = null;
                    try
                    {
                        response = JsonConvert.DeserializeObject<TradingCancelOrderResponse>(message);
                    } catch
                    {
                        response = null;
                    }

                    if (!(response is TradingCancelOrderResponse))
                    {
                        return;
                    }
                    
                    // Error null or Code 0 counts as success, so each matched reply writes exactly
                    // one of CancelledOrder and Error4.
                    if (((TradingCancelOrderResponse)response).Error == null || ((TradingCancelOrderResponse)response).Error.Code == 0)
                    {
                        this.CancelledOrder = ((TradingCancelOrderResponse)response).Result;
                    }
                    else
                    {
                        this.Error4 = ((TradingCancelOrderResponse)response).Error;
                    }
                }
                catch (Exception ex)
                {
                    SymbolMapper2.LogException(ControlHelper.SelectLogger(26, '6'), ex, '\u02CB', '\u02E4');
                }
                finally
                {
                    Interlocked.Increment(ref this.CompletionCount);
                }
            }

            internal Action<string> SelectCallback(string key, Action<string> current)
            {
                return this.Callback;
            }

            [SecuritySafeCritical]
            static CancelOrderState()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class OrderState
        {
            public TradingBuySellResult Result;

            public FendetixError Error5;

            public long CompletionCount;

            public Action<string> Callback;

            /// <summary>
            /// Parses a buy or sell reply and copies its result and error fields.
            /// </summary>
            internal void HandleResponse(string message)
            {
                try
                {
                    BaseResponse response = null;
                    try
                    {
                        response = JsonConvert.DeserializeObject<TradingBuySellResponse>(message);
                    } catch
                    {
                        response = null;
                    }

                    // Rejects only a null deserialization result, because DeserializeObject<T>
                    // returns a T or null.
                    if (!(response is TradingBuySellResponse))
                    {
                        return;
                    }

                    // Unlike the cancel and margins handlers, no success test is made. Every
                    // matched reply overwrites both Result and Error5 with whatever it carries,
                    // null included, so the caller must inspect Error5.
                    this.Result = ((TradingBuySellResponse)response).Result;
                    this.Error5 = ((TradingBuySellResponse)response).Error;
                }
                catch (Exception ex)
                {
                    SymbolMapper2.LogException(ControlHelper.SelectLogger(688, '\u029C'), ex, '\u0251', '\u027E');
                }
                finally
                {
                    Interlocked.Increment(ref this.CompletionCount);
                }
            }

            internal Action<string> SelectCallback(string key, Action<string> current)
            {
                return this.Callback;
            }

            [SecuritySafeCritical]
            static OrderState()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class MarginsState
        {
            public TradingGetMarginsResult Margins;

            public FendetixError Error6;

            public long CompletionCount;

            public Action<string> Callback;

            /// <summary>
            /// Parses a margins reply into Margins on success or Error6 on failure.
            /// </summary>
            internal void HandleResponse(string message)
            {
                try
                {
                    object response = null;
                    try
                    {
                        response = JsonConvert.DeserializeObject<TradingGetMarginsResponse>(message);
                    } catch
                    {
                        response = null;
                    }

                    if ((TradingGetMarginsResponse)response == null)
                    {
                        return;
                    }

                    // Same success rule as CancelOrderState: Margins is written on success, Error6
                    // on a non-zero error code, and the other field is left as it was.
                    if (((TradingGetMarginsResponse)response).Error == null || ((TradingGetMarginsResponse)response).Error.Code == 0)
                    {
                        this.Margins = (response as TradingGetMarginsResponse).Result;
                    }
                    else
                    {
                        this.Error6 = ((TradingGetMarginsResponse)response).Error;
                    }
                }
                catch (Exception ex)
                {
                    SymbolMapper2.LogException(ControlHelper.SelectLogger(705, '\u02ED'), ex, '\u0112', '\u013D');
                }
                finally
                {
                    Interlocked.Increment(ref this.CompletionCount);
                }
            }

            internal Action<string> SelectCallback(string key, Action<string> current)
            {
                return this.Callback;
            }

            [SecuritySafeCritical]
            static MarginsState()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class QuoteMessage
        {

            public QuoteSubscriptionData Data;

            /// <summary>
            /// Ignores both arguments and returns the timestamp of the stored Data. Data must be
            /// assigned first, or the call throws NullReferenceException.
            /// </summary>
            internal ulong GetTimestamp(string key, ulong current)
            {
                return this.Data.Timestamp.Value;
            }

            [SecuritySafeCritical]
            static QuoteMessage()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class TickerMessage
        {
            public TickerSubscriptionData Data;

            /// <summary>
            /// Same as QuoteMessage.GetTimestamp, reading from ticker data. Data must be set before
            /// the call.
            /// </summary>
            internal ulong GetTimestamp(string key, ulong current)
            {
                return this.Data.Timestamp.Value;
            }

            [SecuritySafeCritical]
            static TickerMessage()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class BookMessage
        {
            public BookSubscriptionData Data;

            /// <summary>
            /// Same as QuoteMessage.GetTimestamp, reading from book data. Data must be set before
            /// the call.
            /// </summary>
            internal ulong GetTimestamp(string key, ulong current)
            {
                return this.Data.Timestamp.Value;
            }

            [SecuritySafeCritical]
            static BookMessage()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class IndexMessage
        {
            public IndexSubscriptionData Data;

            /// <summary>
            /// Both getters ignore key and current and read from Data at call time, so Data must be
            /// assigned before either is used.
            /// </summary>
            internal double GetPrice(string key, double current)
            {
                return this.Data.Price.Value;
            }

            internal ulong GetTimestamp(string key, ulong current)
            {
                return this.Data.Timestamp.Value;
            }

            [SecuritySafeCritical]
            static IndexMessage()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class TradesState
        {
            public TradesSubscriptionData Data;

            /// <summary>
            /// Returns the timestamp of the stored trades data, ignoring both arguments. Data must
            /// be set first.
            /// </summary>
            internal ulong GetTimestamp(string key, ulong current)
            {
                return this.Data.Timestamp.Value;
            }

            [SecuritySafeCritical]
            static TradesState()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class SubscriptionResetHandler
        {
            public long CompletionCount;

            public Action<string> Callback;

            /// <summary>
            /// Does not parse message. It only passes CompletionCount by reference to
            /// LoginPanel.IncrementOrReadCounter, so the callee works on the field itself rather
            /// than on a copy.
            /// </summary>
            internal void ResetCounter(string message)
            {
                LoginPanel.IncrementOrReadCounter(ref this.CompletionCount, '\u00DF', '\u00C1');
            }

            internal Action<string> SelectCallback(string key, Action<string> current)
            {
                return this.Callback;
            }

            [SecuritySafeCritical]
            static SubscriptionResetHandler()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class BaseResponseErrorHandler
        {
            public FendetixError Error3;

            public long CompletionCount;

            public Action<string> Callback;

            /// <summary>
            /// Decodes a reply through BaseResponseDecoder and keeps only its Error, ignoring any
            /// result payload.
            /// </summary>
            internal void HandleResponse(string message)
            {
                try
                {
                    // There is no inner try here. Malformed JSON throws into the outer catch and
                    // is logged, whereas the other handlers drop it without logging.
                    object response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);

                    if (!(response is BaseResponseDecoder))
                    {
                        return;
                    }

                    // Error3 is overwritten on every matched reply, so a reply without an error
                    // replaces an earlier error with whatever Error decodes to.
                    this.Error3 = (response as BaseResponseDecoder).Error;
                }
                catch (Exception ex)
                {
                    SymbolMapper2.LogException(ControlHelper.SelectLogger(405, '\u01B9'), ex, '\u00F9', '\u00D6');
                }
                finally
                {
                    Interlocked.Increment(ref this.CompletionCount);
                }
            }

            internal Action<string> SelectCallback(string key, Action<string> current)
            {
                return this.Callback;
            }

            [SecuritySafeCritical]
            static BaseResponseErrorHandler()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed partial class ErrorHolder
        {

            /// <summary>
            /// Follows the Error, CompletionCount and Callback layout of the response handlers
            /// above.
            /// </summary>
            public FendetixError Error2;

            public long CompletionCount;

            public Action<string> Callback;
        }

    }
}
