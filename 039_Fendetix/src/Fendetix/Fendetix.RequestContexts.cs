/*
 * Holds small state objects for the partial Fendetix class; each one captures the arguments of one
 * operation so that a bound method can run it later and report back. The position and symbol
 * contexts invoke their callback from a finally block, passing null when the work threw, so the
 * callback is reached whether the call succeeded or failed. Several holders expose a method with a
 * (key, current) signature that returns a stored value; this fits the update factory of
 * ConcurrentDictionary.AddOrUpdate, so the stored value replaces whatever the key held.
 * OrderCancelContext shares Order, ErrorMessage and IsSuccess between CancelOrderWithRetry and
 * OnOrderStatusChecked, so the status check has to run after the cancel step. The bar filters are
 * predicates over bar timestamps.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using DataFeed.Resources.Collections;
using Newtonsoft.Json;
using RestSharp;
using beeHistoricalData;
using System.Linq;
using zalneBex;
using System.Timers;

namespace Fendetix
{
    public partial class Fendetix
    {
        private sealed partial class ModifyOrderState
        {
            /// <summary>
            /// Passes the stored OrderId and Request to the owner's ModifyOrder, then hands its
            /// result, the new order id and the message to the callback; if ModifyOrder throws, the
            /// callback is not reached.
            /// </summary>
            internal void RunModifyOrder()
            {
                Guid modifiedOrderId;
                string message;
                var result = Owner.ModifyOrder(OrderId, Request, out modifiedOrderId, out message);

                Callback?.Invoke(CallbackId, result, modifiedOrderId, message);
            }
        }

        /// <summary>
        /// Update factory that ignores both the key and the current value and returns Order, so
        /// AddOrUpdate overwrites any existing entry.
        /// </summary>
        private sealed class SingleOrderResultHolder
        {
            public DataFeed.SingleRealMarketOrder Order;

            internal DataFeed.SingleRealMarketOrder ReturnOrder(string key, DataFeed.SingleRealMarketOrder current)
            {
                return Order;
            }
        }

        private sealed class OpenPositionBySymbolContext
        {
            public Fendetix Owner;
            public DataFeed.SymbolSelection Symbol;
            public DataFeed.OnGetOpenPositionBySymbolAsyncCompletedDelegate Callback;
            public Guid CallbackId;

            /// <summary>
            /// When GetOpenPositionBySymbol throws, the error is logged and the callback still
            /// fires from the finally block, with a null result.
            /// </summary>
            internal void RunGetOpenPositionBySymbol()
            {
                DataFeed.OpenPosition result = null;

                try
                {
                    result = Owner.GetOpenPositionBySymbol(Symbol);
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);

                    result = null;
                }
                finally
                {
                    Callback?.Invoke(Owner, CallbackId, result);
                }
            }
        }

        private sealed class SymbolsWithOpenPositionContext
        {
            public Fendetix Owner;
            public DataFeed.OnGetSymbolsWithOpenPositionCompletedDelegate Callback;
            public Guid CallbackId;

            /// <summary>
            /// Follows the same pattern: a thrown exception is logged and the callback receives a
            /// null list instead of a partial one.
            /// </summary>
            internal void RunGetSymbolsWithOpenPosition()
            {
                List<DataFeed.SymbolSelection> symbols = null;

                try
                {
                    symbols = Owner.GetSymbolsWithOpenPosition();
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);

                    symbols = null;
                }
                finally
                {
                    Callback?.Invoke(Owner, CallbackId, symbols);
                }
            }
        }

        private sealed class AllOpenPositionsContext
        {
            public Fendetix Owner;
            public DataFeed.OnGetAllOpenPositionsAsyncCompletedDelegate Callback;
            public Guid CallbackId;

            /// <summary>
            /// Builds a map from symbol selection to position out of the owner's positionStore. An
            /// entry is skipped when its value is null, when its direction is not buy or sell, or
            /// when its instrument name has no non-null SymbolSelections entry. Any exception sends
            /// null to the callback instead of the partly filled map.
            /// </summary>
            internal void RunGetAllOpenPositions()
            {
                ConcurrentDictionary<DataFeed.SymbolSelection, DataFeed.OpenPosition> result = new ConcurrentDictionary<DataFeed.SymbolSelection, DataFeed.OpenPosition>();

                try
                {
                    // A null Positions collection yields an empty map rather than null.
                    if (Owner.positionStore.Positions != null)
                    {
                        foreach (var kvPair in Owner.positionStore.Positions)
                        {
                            var holder = new OpenPositionHolder();
                            var openPosition = kvPair.Value;

                            if (openPosition == null)
                            {
                                continue;
                            }

                            // The direction is lowercased and trimmed, so " Buy " passes. A null
                            // Direction or Kind throws here, which turns the whole result into
                            // null through the catch block.
                            string direction = openPosition.Direction.ToLower().Trim();
                            if (!(direction == "buy" || direction == "sell" ))
                            {
                                continue;
                            }

                            if (!SymbolSelections.TryGetValue(openPosition.InstrumentName, out DataFeed.SymbolSelection selection))
                            {
                                continue;
                            }

                            if (selection == null)
                            {
                                continue;
                            }

                            string kind = openPosition.Kind.ToLower().Trim();

                            // A missing profit/loss or average price becomes zero. The broker
                            // parameters come from the matched selection via CreateCopyOrEmpty.
                            holder.Position = new DataFeed.OpenPosition
                            {
                                ProfitLoss = openPosition.FloatingProfitLossUSD.GetValueOrDefault(),
                                AveragePrice = openPosition.AveragePrice.GetValueOrDefault(),
                                BrokerParameters = global::DataFeed.BrokerOrderParameters.CreateCopyOrEmpty(selection.BrokerOrderParameters)
                            };

                            // For futures, Size is divided by the average price to get Quantity.
                            // For example, Size 1000 at average 50000 gives 0.02, and 1000 is kept
                            // as QuantitySecondCurrency. Without an average price, Quantity keeps
                            // its default.
                            switch (kind)
                            {
                                case "future":
                                    {
                                        if (openPosition.AveragePrice.HasValue)
                                        {
                                            holder.Position.Quantity = openPosition.Size.GetValueOrDefault() / openPosition.AveragePrice.Value;
                                        }
                                        holder.Position.QuantitySecondCurrency = openPosition.Size;
                                        break;
                                    }

                                // For every other kind, Size is used directly as the quantity, and
                                // AveragePriceUSD is carried as the second-currency average price.
                                default:
                                    {
                                        holder.Position.Quantity = openPosition.Size.GetValueOrDefault();
                                        holder.Position.AveragePriceSecondCurrency = openPosition.AveragePriceUSD;
                                        break;
                                    }
                            }

                            // UpdatePosition returns the holder's own Position, so when two store
                            // entries map to the same selection, the later one replaces the
                            // earlier one.
                            result.AddOrUpdate(selection, holder.Position, holder.UpdatePosition);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);

                    result = null;
                }
                finally
                {
                    Callback?.Invoke(Owner, CallbackId, result);
                }
            }
        }

        /// <summary>
        /// Update factory that returns Position regardless of the value already stored.
        /// </summary>
        internal sealed class OpenPositionHolder
        {
            public DataFeed.OpenPosition Position;

            internal DataFeed.OpenPosition UpdatePosition(DataFeed.SymbolSelection selection, DataFeed.OpenPosition current)
            {
                return Position;
            }
        }

        private sealed class MarketDataParams
        {
            public DataFeed.OnGetOpenPositionBySymbolAsyncCompletedDelegate Callback;
            public Fendetix Owner;

            /// <summary>
            /// Reports an empty position with Guid.Empty as the callback id.
            /// </summary>
            internal void InvokeEmptyPositionCallback()
            {
                Callback?.Invoke(Owner, Guid.Empty, DataFeed.OpenPosition.Empty);
            }
        }

        internal sealed class OrderCancelContext
        {
            public Guid OrderId;
            public Fendetix Owner;
            public DataFeed.SingleRealMarketOrder Order;
            public string ErrorMessage;
            public bool IsSuccess;

            /// <summary>
            /// Looks up the order by id. If no order is found, it sets a message, logs it and
            /// returns with IsSuccess unchanged. A filled order gives false. A true result from
            /// CancelOrder sets IsSuccess. A false result is logged and leaves IsSuccess as it was.
            /// </summary>
            internal void CancelOrderWithRetry()
            {
                try
                {
                    // Because of the as cast, an order of another type is treated like a missing
                    // one.
                    Order = global::DataFeed.RealMarketOrder.GetByID(OrderId) as DataFeed.SingleRealMarketOrder;

                    if (Order == null)
                    {
                        ErrorMessage = "No order found.";
                        Logger.DFFendetix.Error("Cancel order error: " + ErrorMessage);
                        return;
                    }

                    if (Order.Status == DataFeed.OrderStatus.Filled)
                    {
                        ErrorMessage = "Order has been filled.";
                        IsSuccess = false;
                        return;
                    }

                    // ErrorMessage is an out argument, so whatever CancelOrder writes replaces
                    // earlier text, even on success.
                    if (Owner.CancelOrder(OrderId, out ErrorMessage))
                    {
                        IsSuccess = true;
                        return;
                    }

                    Logger.DFFendetix.Error("'CancelOrder' method 'FALSE' result. " + ErrorMessage);
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);
                    ErrorMessage = e.Message;
                    IsSuccess = false;
                }
            }

            /// <summary>
            /// The task argument is not read. Only when the cancel step reported success does this
            /// re-check the status of the order object fetched in CancelOrderWithRetry.
            /// </summary>
            internal void OnOrderStatusChecked(Task task)
            {
                try
                {
                    if (!IsSuccess)
                    {
                        return;
                    }

                    // Resetting IsSuccess first means that a missing order, or any status other
                    // than Cancelled or PendingCancel, ends as failure.
                    IsSuccess = false;

                    if (Order == null)
                    {
                        return;
                    }

                    if (Order.Status == DataFeed.OrderStatus.Cancelled || Order.Status == DataFeed.OrderStatus.PendingCancel)
                    {
                        IsSuccess = true;
                    }
                }
                catch (Exception e)
                {
                    Logger.DFFendetix.Error(e);
                    ErrorMessage = e.Message;
                    IsSuccess = false;
                }
            }
        }

        internal sealed class BarIntervalFilter
        {
            public int Multiplier;
            public int Divisor;

            /// <summary>
            /// Rounds the bar's time of day to whole minutes and tests divisibility by Multiplier
            /// times Divisor. With 5 and 3 the step is 15: 10:30 gives 630, which passes, while
            /// 10:35 gives 635 % 15 = 5, which fails. Midnight always passes. A zero product makes
            /// the modulo throw DivideByZeroException.
            /// </summary>
            internal bool IsOnInterval(DataFeed.Bar bar)
            {
                DateTime barDate = bar.Date;
                TimeSpan timeOfDay = barDate.TimeOfDay;
                int minutes = (int)Math.Round(timeOfDay.TotalMinutes);
                int interval = Multiplier * Divisor;
                return minutes % interval == 0;
            }
        }

        internal sealed class BarTimeFilter
        {
            public DateTime Threshold;

            /// <summary>
            /// Only the bar's calendar date is compared, with its time dropped, while Threshold
            /// keeps its time. When Threshold is midnight, a bar later that same day is rejected,
            /// because its date equals Threshold.
            /// </summary>
            internal bool IsAfterThreshold(DataFeed.Bar bar)
            {
                DateTime barDate = bar.Date;
                return barDate.Date > Threshold;
            }
        }

        internal sealed class OrderContext
        {
            public DataFeed.SingleRealMarketOrder Order;

            /// <summary>
            /// Update factory that always yields Order, so the key's current order is replaced.
            /// </summary>
            internal DataFeed.SingleRealMarketOrder SelectOrder(string key, DataFeed.SingleRealMarketOrder current)
            {
                return Order;
            }
        }

        internal sealed class PositionItemSelector
        {
            public FendetixPositionItem Item;

            /// <summary>
            /// Returns Item for any key, so the existing position item is overwritten.
            /// </summary>
            internal FendetixPositionItem SelectItem(string key, FendetixPositionItem current)
            {
                return Item;
            }
        }

        private sealed class IntValueSelector
        {
            public KeyValuePair<string, int> Entry;

            /// <summary>
            /// Returns the value of the captured entry and ignores the current integer.
            /// </summary>
            internal int SelectValue(string key, int current)
            {
                return Entry.Value;
            }
        }

        internal sealed class IntValueReader
        {
            public KeyValuePair<string, int> Entry;

            /// <summary>
            /// Behaves like SelectValue: the entry's value replaces the current one.
            /// </summary>
            internal int ReadValue(string key, int current)
            {
                return Entry.Value;
            }
        }

        internal sealed class GuidListSelector
        {
            public KeyValuePair<string, List<Guid>> Entry;

            /// <summary>
            /// Returns the captured list instance itself as the new value for the key.
            /// </summary>
            internal List<Guid> SelectGuidList(string key, List<Guid> current)
            {
                return Entry.Value;
            }
        }

        private sealed partial class ErrorResponse
        {
            public DataFeed.SymbolSelection Selection;
            public bool IsActive;
            public Fendetix Owner;
            public DataFeed.OnSubscriptionCompletedDelegate Callback;

            /// <summary>
            /// Returns Selection as the replacement symbol for any key.
            /// </summary>
            internal DataFeed.SymbolSelection SelectSymbol(string key, DataFeed.SymbolSelection current)
            {
                return Selection;
            }

            /// <summary>
            /// Update factory for a counter: it sets IsActive when the existing count is positive,
            /// and returns the count clamped at zero plus one. For example, 2 gives IsActive true
            /// and 3, while -1 gives IsActive false and 1.
            /// </summary>
            internal int ComputeCount(string key, int count)
            {
                IsActive = count > 0;
                return Math.Max(count, 0) + 1;
            }
        }
    }
}
