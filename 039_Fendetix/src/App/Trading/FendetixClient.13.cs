/*
 * Nested helper classes hold the state of single requests and feed events for the client. The
 * handler classes take a raw JSON reply string and deserialize it into a typed response. They then
 * store the result or error in public fields and bump a completion counter with Interlocked in a
 * finally block, so the counter moves even when parsing fails or the handler returns early. Each
 * GetCallback simply hands back the stored callback. The Resolve, Select and Get methods take a
 * key and an existing value: some return the existing value when it is non-null and fall back to a
 * captured one, others always return the captured value.
 */
using DataFeed;
using Fendetix;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;

namespace App.Trading
{
    internal sealed partial class FendetixClient : IDisposable
    {
        private sealed partial class ChannelRequest
        {
            /// <summary>
            /// Parses a supported-indexes reply and sets IsEnabled from it, replacing Indexes only
            /// when IsEnabled comes out true; the increment in finally runs on every path,
            /// including malformed JSON and early return.
            /// </summary>
            internal void HandleSupportedIndexes(string result)
            {
                // The outer try logs anything thrown after parsing, such as a failure in the
                // property reads below.
                try
                {
                    BaseResponse res = null;
                    // The inner try turns any parse failure into a null response, so bad input
                    // ends in the early return below instead of the logger.
                    try
                    {
                        res = JsonConvert.DeserializeObject<FendetixGetSupportedIndexesResponse>(result);
                    }
                    catch
                    {
                        res = null;
                    }
                    if ((res as FendetixGetSupportedIndexesResponse) == null)
                        return;
                    // Enabled only when there is no error or its code is 0, and the result array
                    // is non-null and non-empty; a reply with error code 0 and result [] sets
                    // IsEnabled to false and leaves the previous Indexes in place.
                    IsEnabled = ((res as FendetixGetSupportedIndexesResponse).Error == null || (res as FendetixGetSupportedIndexesResponse).Error.Code == 0) && (res as FendetixGetSupportedIndexesResponse).Result != null && (res as FendetixGetSupportedIndexesResponse).Result.Length != 0;
                    if (IsEnabled)
                    {
                        Indexes = (res as FendetixGetSupportedIndexesResponse).Result;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e);
                }
                finally
                {
                    Interlocked.Increment(ref CompletionCount);
                }
            }
            /// <summary>
            /// Ignores both the key and the existing value and always returns this object's
            /// Callback.
            /// </summary>
            internal Action<string> GetCallback(string key, Action<string> existing)
            {
                return Callback;
            }
        }
        private sealed class CurrencyUpdate
        {
            public SortedDictionary<string, string> Values;
            /// <summary>
            /// Keeps an existing dictionary when there is one and falls back to Values only when
            /// existing is null.
            /// </summary>
            internal SortedDictionary<string, string> Resolve(string key, SortedDictionary<string, string> existing)
            {
                return existing ?? Values;
            }
        }
        private sealed class InstrumentLookup
        {
            public InstrumentMapping Owner;
            /// <summary>
            /// Always returns the owner's current Selection, whatever value already exists.
            /// </summary>
            internal SymbolSelection GetSymbolSelection(string key, SymbolSelection existing)
            {
                return Owner.Selection;
            }
            internal FendetixInstrument GetInstrument(string key, FendetixInstrument existing)
            {
                return Owner.Instrument;
            }
        }
        private sealed class InstrumentSource
        {
            public OptionChainMapper Source;
            /// <summary>
            /// Like InstrumentLookup, but the values come from an OptionChainMapper; the existing
            /// value is ignored.
            /// </summary>
            internal SymbolSelection SelectSymbol(string key, SymbolSelection existing)
            {
                return Source.Selection;
            }
            internal FendetixInstrument SelectInstrument(string key, FendetixInstrument existing)
            {
                return Source.Instrument;
            }
        }
        private sealed class IndexPriceNamesHandler
        {
            public bool IsValid;
            public string[] Names;
            public long InvocationCount;
            public Action<string> Callback;
            /// <summary>
            /// Same flow as the supported-indexes handler: Names is overwritten only on a valid
            /// non-empty reply, and InvocationCount advances on every call.
            /// </summary>
            internal void HandleIndexPriceNames(string result)
            {
                try
                {
                    BaseResponse res = null;
                    try
                    {
                        res = JsonConvert.DeserializeObject<FendetixGetIndexPriceNamesResponse>(result);
                    }
                    catch
                    {
                        res = null;
                    }
                    if (!(res is FendetixGetIndexPriceNamesResponse))
                        return;
                    // Validity needs no error or error code 0, plus a non-null, non-empty result;
                    // an empty array leaves IsValid false and Names unchanged.
                    IsValid = ((res as FendetixGetIndexPriceNamesResponse).Error == null || (res as FendetixGetIndexPriceNamesResponse).Error.Code == 0) && (res as FendetixGetIndexPriceNamesResponse).Result != null && (res as FendetixGetIndexPriceNamesResponse).Result.Length != 0;
                    if (IsValid)
                    {
                        Names = (res as FendetixGetIndexPriceNamesResponse).Result;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e);
                }
                finally
                {
                    Interlocked.Increment(ref InvocationCount);
                }
            }
            internal Action<string> GetCallback(string key, Action<string> existing)
            {
                return Callback;
            }
        }
        private sealed class InstrumentsHandler
        {
            public bool IsValid;
            public List<FendetixInstrument> Instruments;
            public long CompletionCount;
            public Action<string> Callback;
            /// <summary>
            /// Appends every instrument of a valid reply to Instruments without clearing it first,
            /// so repeated calls accumulate entries; Instruments must already be non-null before a
            /// valid reply arrives, or Add throws and the outer catch logs the exception.
            /// </summary>
            internal void HandleInstruments(string result)
            {
                try
                {
                    object res = null;
                    try
                    {
                        res = JsonConvert.DeserializeObject<DataGetInstrumentsResponse>(result);
                    }
                    catch
                    {
                        res = null;
                    }
                    if (!(res is DataGetInstrumentsResponse))
                        return;
                    // Same validity rule as the other list handlers: no error or code 0, and a
                    // non-empty result.
                    IsValid = ((res as DataGetInstrumentsResponse).Error == null || (res as DataGetInstrumentsResponse).Error.Code == 0) && (res as DataGetInstrumentsResponse).Result != null && (res as DataGetInstrumentsResponse).Result.Length != 0;
                    if (IsValid)
                    {
                        foreach (var res2 in (res as DataGetInstrumentsResponse).Result)
                        {
                            // The as cast yields null for any element that is not a
                            // FendetixInstrument, and that null is still added to the list.
                            Instruments.Add(res2 as FendetixInstrument);
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e);
                }
                finally
                {
                    Interlocked.Increment(ref CompletionCount);
                }
            }
            internal Action<string> GetCallback(string key, Action<string> existing)
            {
                return Callback;
            }
        }
        private sealed class InstrumentFallback
        {
            public FendetixInstrument Fallback;
            /// <summary>
            /// Prefers the existing instrument and uses Fallback only when existing is null.
            /// </summary>
            internal FendetixInstrument Resolve(string key, FendetixInstrument existing)
            {
                return existing ?? Fallback;
            }
        }
        private sealed class InstrumentGroupState
        {
            public List<FendetixInstrument> Instruments;
            /// <summary>
            /// Returns the existing list if present, otherwise the captured Instruments list.
            /// </summary>
            internal List<FendetixInstrument> Resolve(string key, List<FendetixInstrument> existing)
            {
                return existing ?? Instruments;
            }
        }
        private sealed class PositionsHandler
        {
            public bool IsValid;
            public List<FendetixPositionItem> Positions;
            public long CompletionCount;
            public Action<string> Callback;
            /// <summary>
            /// Appends the reply's positions to Positions; unlike the instrument handler, an empty
            /// result array still counts as valid, so a reply with no positions sets IsValid to
            /// true and adds nothing.
            /// </summary>
            internal void HandlePositions(string result)
            {
                try
                {
                    BaseResponse res = null;
                    try
                    {
                        res = JsonConvert.DeserializeObject<AccountGetPositionsResponse>(result);
                    }
                    catch
                    {
                        res = null;
                    }
                    if ((res as AccountGetPositionsResponse) == null)
                        return;
                    // Only a non-null result is required here, not a non-empty one.
                    IsValid = ((res as AccountGetPositionsResponse).Error == null || (res as AccountGetPositionsResponse).Error.Code == 0) && (res as AccountGetPositionsResponse).Result != null;
                    if (IsValid)
                    {
                        foreach (var item in (res as AccountGetPositionsResponse).Result)
                        {
                            // As with instruments, an element that is not a FendetixPositionItem
                            // is added as null.
                            Positions.Add(item as FendetixPositionItem);
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e);
                }
                finally
                {
                    Interlocked.Increment(ref CompletionCount);
                }
            }
            internal Action<string> GetCallback(string key, Action<string> existing)
            {
                return Callback;
            }
        }
        private sealed class CancelOrderHandler
        {
            public FendetixOpenOrder Order;
            public FendetixError Error15;
            public long CompletionCount;
            public Action<string> Callback;
            /// <summary>
            /// Stores either the cancelled order or the error, depending on the error code. Only
            /// one of the two is written per call, so a value left from an earlier call stays in
            /// the other field.
            /// </summary>
            internal void HandleCancelOrder(string result)
            {
                try
                {
                    BaseResponse res = null;
                    try
                    {
                        res = JsonConvert.DeserializeObject<TradingCancelOrderResponse>(result);
                    }
                    catch
                    {
                        res = null;
                    }
                    if ((res as TradingCancelOrderResponse) == null)
                        return;
                    // An error object whose code is 0 is treated as success, the same as a missing
                    // error.
                    if ((res as TradingCancelOrderResponse).Error == null || (res as TradingCancelOrderResponse).Error.Code == 0)
                    {
                        Order = (res as TradingCancelOrderResponse).Result;
                    }
                    else
                    {
                        Error15 = (res as TradingCancelOrderResponse).Error;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e);
                }
                finally
                {
                    Interlocked.Increment(ref CompletionCount);
                }
            }
            internal Action<string> GetCallback(string key, Action<string> existing)
            {
                return Callback;
            }
        }
        private sealed class BuySellHandler
        {
            public TradingBuySellResult Result;
            public FendetixError Error13;
            public long CompletionCount;
            public Action<string> Callback;
            /// <summary>
            /// Copies both Result and Error13 straight from the reply with no check of the error
            /// code, so both can be set at once and either may be null; callers must inspect
            /// Error13 themselves.
            /// </summary>
            internal void HandleBuySell(string result)
            {
                try
                {
                    object res = null;
                    try
                    {
                        res = JsonConvert.DeserializeObject<TradingBuySellResponse>(result);
                    }
                    catch
                    {
                        res = null;
                    }
                    if (res is TradingBuySellResponse)
                    {
                        Result = (res as TradingBuySellResponse).Result;
                        Error13 = (res as TradingBuySellResponse).Error;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e);
                }
                finally
                {
                    Interlocked.Increment(ref CompletionCount);
                }
            }
            internal Action<string> GetCallback(string key, Action<string> existing)
            {
                return Callback;
            }
        }
        private sealed class MarginState
        {
            public TradingGetMarginsResult Result;
            public FendetixError Error14;
            public long CompletionCount;
            public Action<string> Callback;
            /// <summary>
            /// Same success rule as the cancel handler: the margins result goes to Result on
            /// success, otherwise the error goes to Error14, and the other field is left untouched.
            /// </summary>
            internal void HandleMargins(string result)
            {
                try
                {
                    object res = null;
                    try
                    {
                        res = JsonConvert.DeserializeObject<TradingGetMarginsResponse>(result);
                    }
                    catch
                    {
                        res = null;
                    }
                    if (!(res is TradingGetMarginsResponse))
                        return;
                    if ((res as TradingGetMarginsResponse).Error == null || (res as TradingGetMarginsResponse).Error.Code == 0)
                    {
                        Result = (res as TradingGetMarginsResponse).Result;
                    }
                    else
                    {
                        Error14 = (res as TradingGetMarginsResponse).Error;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e);
                }
                finally
                {
                    Interlocked.Increment(ref CompletionCount);
                }
            }
            internal Action<string> GetCallback(string key, Action<string> existing)
            {
                return Callback;
            }
        }
        private sealed class QuoteMessage
        {
            public QuoteSubscriptionData Subscription;
            /// <summary>
            /// Ignores the key and the existing value and returns the subscription's timestamp;
            /// reading Value fails if the subscription carries no timestamp.
            /// </summary>
            internal ulong GetTimestamp(string key, ulong existing)
            {
                return Subscription.Timestamp.Value;
            }
        }
        private sealed class TickerMessage
        {
            public TickerSubscriptionData Subscription;
            /// <summary>
            /// Same as the quote variant, reading the ticker subscription's timestamp.
            /// </summary>
            internal ulong GetTimestamp(string key, ulong existing)
            {
                return Subscription.Timestamp.Value;
            }
        }
        private sealed class BookMessage
        {
            public BookSubscriptionData Subscription;
            /// <summary>
            /// Same as the quote variant, reading the book subscription's timestamp.
            /// </summary>
            internal ulong GetTimestamp(string key, ulong existing)
            {
                return Subscription.Timestamp.Value;
            }
        }
        private sealed class IndexRequestContext
        {
            public IndexSubscriptionData Subscription;
            /// <summary>
            /// Returns the index price from the subscription regardless of the existing value; this
            /// also needs the price to be present.
            /// </summary>
            internal double GetPrice(string key, double existing)
            {
                return Subscription.Price.Value;
            }
            internal ulong GetTimestamp(string key, ulong existing)
            {
                return Subscription.Timestamp.Value;
            }
        }
        private sealed class TradesRequestContext
        {
            public TradesSubscriptionData Subscription;
            /// <summary>
            /// Returns the trades subscription's timestamp, ignoring the existing value.
            /// </summary>
            internal ulong GetTimestamp(string key, ulong existing)
            {
                return Subscription.Timestamp.Value;
            }
        }
        private sealed class CounterCallbackHolder
        {
            public long CompletionCount;
            public Action<string> Callback;
            /// <summary>
            /// Discards the reply content entirely and only counts that a reply arrived.
            /// </summary>
            internal void IncrementCounter(string result)
            {
                Interlocked.Increment(ref CompletionCount);
            }
            internal Action<string> GetCallback(string key, Action<string> existing)
            {
                return Callback;
            }
        }
        private sealed class BaseResponseHandler
        {
            public FendetixError Error9;
            public long CompletionCount;
            public Action<string> Callback;
            /// <summary>
            /// Captures only the error part of a reply. There is no inner try here, so a parse
            /// failure reaches the outer catch and is logged, unlike the other handlers, which
            /// swallow such failures silently; the counter still advances either way.
            /// </summary>
            internal void HandleBaseResponse(string result)
            {
                try
                {
                    object res = JsonConvert.DeserializeObject<BaseResponseDecoder>(result);
                    // The type check also covers a null result from deserialization, for example
                    // when the input is the JSON literal null.
                    if (res is BaseResponseDecoder)
                    {
                        // A missing error sets Error9 to null, which overwrites any error captured
                        // by an earlier call.
                        Error9 = (res as BaseResponseDecoder).Error;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e);
                }
                finally
                {
                    Interlocked.Increment(ref CompletionCount);
                }
            }
            internal Action<string> GetCallback(string key, Action<string> existing)
            {
                return Callback;
            }
        }
        private sealed partial class ErrorCaptureA
        {
            /// <summary>
            /// Fields only in this part of the class: a captured error, a completion counter and a
            /// callback, following the same pattern as the handlers above.
            /// </summary>
            public FendetixError Error5;
            public long CompletionCount;
            public Action<string> Callback;
        }
    }
}
