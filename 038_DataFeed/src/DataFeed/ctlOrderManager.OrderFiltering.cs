/*
 * Builds a filtered, sorted list of single orders from the shared RealMarketOrder.Notifications
 * collection, with sorting driven by a SuperGrid sort direction and a column key.
 * GetFilteredSortedOrders makes one pass over every notification and keeps only
 * SingleRealMarketOrder entries. It then drops entries by status flag, symbol set and account, and
 * sorts the survivors on a single column. No state is kept between calls: each call builds a new
 * list from whatever Notifications holds at that moment, or returns null when no filter is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using DataFeed.Resources;
using Newtonsoft.Json;

namespace DataFeed
{
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        /// <summary>
        /// The filter's status flags are opt-in switches: a status is dropped only when its flag is
        /// false, and any status not named below always passes. Hidden orders are excluded no
        /// matter what the filter says.
        /// </summary>
        private static List<SingleRealMarketOrder> GetFilteredSortedOrders(ctlOrderManager.FilterSort filter)
        {
            List<SingleRealMarketOrder> result;
            // A null filter yields null rather than an empty list, so callers must test for null
            // before enumerating the result.
            if (filter == null)
            {
                result = null;
            }
            else
            {
                // Holds the orders that pass every test; it is replaced by a sorted copy further
                // down.
                List<SingleRealMarketOrder> orders = new List<SingleRealMarketOrder>();
                // Each test below uses continue to reject the current entry, so an order reaches
                // orders.Add only after passing every test in turn.
                foreach (KeyValuePair<Guid, RealMarketOrder> current in RealMarketOrder.Notifications)
                {
                    // Notifications can hold other RealMarketOrder kinds; anything that is not a
                    // SingleRealMarketOrder is skipped before any filter test runs.
                    SingleRealMarketOrder singleRealMarketOrder = current.Value as SingleRealMarketOrder;
                    if (singleRealMarketOrder == null)
                    {
                        continue;
                    }

                    // Status is read once and reused by every check below, so all tests see the
                    // same value even if the order changes during the loop.
                    OrderStatus status = current.Value.Status;
                    if (status == OrderStatus.Hidden)
                    {
                        continue;
                    }

                    // Created orders belong to the Waiting group; together with the InBook check
                    // below, turning Waiting off removes both statuses.
                    if (!filter.Waiting)
                    {
                        if (status == OrderStatus.Created)
                        {
                            continue;
                        }
                    }

                    // InBook orders are resting orders and follow the Waiting flag as well.
                    if (!filter.Waiting && status == OrderStatus.InBook)
                    {
                        continue;
                    }

                    // NoExec is the only status controlled by the Rejected flag.
                    if (!filter.Rejected)
                    {
                        if (status == OrderStatus.NoExec)
                        {
                            continue;
                        }
                    }

                    // Partial is handled separately from PartialAndConcluded: the first follows
                    // the Partial flag, the second follows the Filled flag.
                    if (!filter.Partial)
                    {
                        if (status == OrderStatus.Partial)
                        {
                            continue;
                        }
                    }

                    // Turning Filled off removes both fully filled orders and PartialAndConcluded
                    // ones. For example, with Filled false and Partial true, a PartialAndConcluded
                    // order is dropped while a Partial one is kept.
                    if (!filter.Filled)
                    {
                        if (status == OrderStatus.Filled)
                        {
                            continue;
                        }
                        if (status == OrderStatus.PartialAndConcluded)
                        {
                            continue;
                        }
                    }

                    // Cancelled is the only status controlled by the Cancelled flag.
                    if (!filter.Cancelled)
                    {
                        if (status == OrderStatus.Cancelled)
                        {
                            continue;
                        }
                    }

                    // A null Symbols set and an empty one both mean no symbol filtering, so every
                    // order passes this stage.
                    if (filter.Symbols != null)
                    {
                        if (filter.Symbols.Count > 0)
                        {
                            // A multi-leg request is matched on its legs rather than on the
                            // order's own Symbol. The else branch below is used only when the
                            // request is not multi-leg or has no leg map.
                            MultiLegOrderRequest multiLegOrderRequest = singleRealMarketOrder.Request as MultiLegOrderRequest;
                            if (multiLegOrderRequest != null && multiLegOrderRequest.MultiLeg != null)
                            {
                                // The flag starts as "no leg matched". Stopping at the first
                                // matching leg is enough, because one match keeps the whole order.
                                bool flag = true;
                                foreach (KeyValuePair<SymbolSelection, double> current2 in multiLegOrderRequest.MultiLeg)
                                {
                                    // Legs with a null SymbolSelection key are ignored. If every
                                    // key is null, or the leg map is empty, the flag stays true
                                    // and the order is dropped.
                                    if (!(current2.Key == null))
                                    {
                                        if (filter.Symbols.Contains(current2.Key.Identifier))
                                        {
                                            flag = false;
                                            break;
                                        }
                                    }
                                }

                                // For example, with Symbols {A} and legs B and C, no identifier
                                // matches, the flag is still true here and the order is skipped.
                                if (flag)
                                {
                                    continue;
                                }
                            }
                            else if (singleRealMarketOrder.Symbol != null)
                            {
                                // Single-leg orders are tested on their own Symbol identifier. An
                                // order whose Symbol is null skips this test and so is kept
                                // despite the symbol filter.
                                if (!filter.Symbols.Contains(singleRealMarketOrder.Symbol.Identifier))
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    // A null or empty Account disables account filtering.
                    if (!string.IsNullOrEmpty(filter.Account))
                    {
                        // The account test is an exact, case-sensitive string equality against
                        // AccountString.
                        if (!(singleRealMarketOrder.AccountString == filter.Account))
                        {
                            continue;
                        }
                    }
                    // Orders are collected in the enumeration order of Notifications, and that
                    // order is what the result keeps when no sort case applies.
                    orders.Add(singleRealMarketOrder);
                }

                // Any direction other than Descending, including no direction at all, gives an
                // ascending sort.
                bool descending = filter.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Descending;
                // Each case swaps orders for a new sorted list. OrderBy and OrderByDescending are
                // stable, so orders with equal keys keep their enumeration order. A column key
                // with no case here falls through and leaves the list unsorted.
                switch (filter.SortColumn)
                {
                    case ctlOrderManager.ColumnKey.DataFeedName:
                        if (descending)
                        {
                            // String keys such as DataFeedName use the default string comparer,
                            // which places null values first when ascending and last when
                            // descending.
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.DataFeedName).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.DataFeedName).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.DataFeedSymbol:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.DataFeedSymbol).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.DataFeedSymbol).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.Symbol:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.SymbolName).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.SymbolName).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    // RequestTime sorts by the RequestDateTime value itself, not by any formatted
                    // text.
                    case ctlOrderManager.ColumnKey.RequestTime:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.RequestDateTime).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.RequestDateTime).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    // The Side, RequestQuantity, RequestPrice and RequestTrigger cases read their
                    // key from the Request object of each order rather than from the order itself.
                    case ctlOrderManager.ColumnKey.Side:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.Request.Side).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.Request.Side).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.RequestQuantity:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.Request.Quantity).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.Request.Quantity).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.RequestPrice:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.Request.LimitPrice).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.Request.LimitPrice).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.RequestTrigger:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.Request.StopPrice).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.Request.StopPrice).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.FilledTime:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.FilledDateTime).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.FilledDateTime).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.FilledQuantity:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.FilledQuantity).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.FilledQuantity).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.FilledPrice:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.FilledPrice).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.FilledPrice).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    // Status sorts by the default ordering of OrderStatus values.
                    case ctlOrderManager.ColumnKey.Status:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.Status).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.Status).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    // The OrderId case compares the OrderId values with their type's default
                    // comparer.
                    case ctlOrderManager.ColumnKey.OrderId:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.OrderId).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.OrderId).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.Amount:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.OrderAmount).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.OrderAmount).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.Account:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.AccountString).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.AccountString).ToList<SingleRealMarketOrder>();
                        }
                        break;
                    case ctlOrderManager.ColumnKey.User:
                        if (descending)
                        {
                            orders = orders.OrderByDescending((SingleRealMarketOrder order) => order.UserName).ToList<SingleRealMarketOrder>();
                        }
                        else
                        {
                            orders = orders.OrderBy((SingleRealMarketOrder order) => order.UserName).ToList<SingleRealMarketOrder>();
                        }
                        break;
                }

                // This is the filtered list, sorted when the column key matched one of the cases
                // above.
                result = orders;
            }

            // The result is a new list on every call, either freshly collected or a sorted copy of
            // that collection, so callers may modify it without affecting the method's next call.
            return result;
        }
    }
}
