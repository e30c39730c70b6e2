/*
 * Applies one incoming feed message to a cached order book and then notifies listeners.
 * HandleMessage reads the symbol and exchange fields and looks up a MarketDepth in marketDepths by
 * the key BuildSymbol makes from them. It then passes each bid and ask price, px and size field
 * for the first five levels to SetLevelPrice, SetLevelPx or SetLevelSize. After that it stamps
 * lastUpdate and, if the order cache is running, passes the depth to the cache's
 * MarketDepthCallback.
 */
using XRemoting.Data;
using XRemoting;
using System;
using DataFeed;
using OblaRel.Resources;
using elbeRen;
using System.IO.Compression;
using zalneBex;
using MySql.Data.MySqlClient;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        /// <summary>
        /// Messages that are null, lack a symbol or exchange, or name a depth not in marketDepths
        /// are dropped silently. No depth entry is created here.
        /// </summary>
        private void HandleMessage(Message Msg)
        {
            try
            {
                if (Msg == null)
                    return;

                string symbol = string.Empty;
                string exchange = string.Empty;

                // This first pass only finds the lookup key. If a field repeats, the last value
                // wins because both checks run for every field.
                foreach (Field f in Msg.Fields)
                {
                    if (f is Field && f.Value != null)
                    {
                        if (f.Number == (int)ZenvirelFieldDefs.ZenvirelFidId.MSG_SYMBOL)
                            symbol = (string)f.Value;
                        if (f.Number == (int)ZenvirelFieldDefs.ZenvirelFidId.MSG_EXCHANGE)
                            exchange = (string)f.Value;
                    }
                }
                // Both parts are needed to form the key. An empty string from the feed counts as
                // missing.
                if (String.IsNullOrEmpty(symbol) || String.IsNullOrEmpty(exchange))
                    return;

                MarketDepth md = null;
                string key = BuildSymbol(symbol, exchange);
                // A key not found in marketDepths means nobody is tracking this instrument, so the
                // message is ignored.
                if (marketDepths.TryGetValue(key, out md) == false)
                {
                    md = null;
                }

                if (md == null)
                    return;

                // A second pass is required because depth fields can come before the symbol and
                // exchange fields in Msg.Fields. Fields are applied in the order the message lists
                // them.
                foreach (Field f in Msg.Fields)
                {
                    if (f is Field && f.Value != null)
                    {
                        // Field numbers that match no case fall through untouched. The unsuffixed
                        // id maps to index 0 and suffix n maps to index n-1. For example, MSG_BID3
                        // goes to BidOrders index 2 and MSG_ASKSIZE5 goes to AskOrders index 4.
                        switch ((ZenvirelFieldDefs.ZenvirelFidId)f.Number)
                        {
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BID:
                                SetLevelPrice(md.BidOrders, 0, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASK:
                                SetLevelPrice(md.AskOrders, 0, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BID2:
                                SetLevelPrice(md.BidOrders, 1, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASK2:
                                SetLevelPrice(md.AskOrders, 1, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BID3:
                                SetLevelPrice(md.BidOrders, 2, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASK3:
                                SetLevelPrice(md.AskOrders, 2, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BID4:
                                SetLevelPrice(md.BidOrders, 3, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASK4:
                                SetLevelPrice(md.AskOrders, 3, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BID5:
                                SetLevelPrice(md.BidOrders, 4, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASK5:
                                SetLevelPrice(md.AskOrders, 4, f);
                                break;
                            // The px ids have their own helper, separate from the price ids
                            // handled above, but they use the same level indexing.
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDPX:
                                SetLevelPx(md.BidOrders, 0, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDPX2:
                                SetLevelPx(md.BidOrders, 1, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDPX3:
                                SetLevelPx(md.BidOrders, 2, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDPX4:
                                SetLevelPx(md.BidOrders, 3, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDPX5:
                                SetLevelPx(md.BidOrders, 4, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKPX:
                                SetLevelPx(md.AskOrders, 0, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKPX2:
                                SetLevelPx(md.AskOrders, 1, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKPX3:
                                SetLevelPx(md.AskOrders, 2, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKPX4:
                                SetLevelPx(md.AskOrders, 3, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKPX5:
                                SetLevelPx(md.AskOrders, 4, f);
                                break;
                            // Size ids map onto levels the same way, so one message can update
                            // price, px and size of a level together.
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDSIZE:
                                SetLevelSize(md.BidOrders, 0, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDSIZE2:
                                SetLevelSize(md.BidOrders, 1, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDSIZE3:
                                SetLevelSize(md.BidOrders, 2, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDSIZE4:
                                SetLevelSize(md.BidOrders, 3, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_BIDSIZE5:
                                SetLevelSize(md.BidOrders, 4, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKSIZE:
                                SetLevelSize(md.AskOrders, 0, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKSIZE2:
                                SetLevelSize(md.AskOrders, 1, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKSIZE3:
                                SetLevelSize(md.AskOrders, 2, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKSIZE4:
                                SetLevelSize(md.AskOrders, 3, f);
                                break;
                            case ZenvirelFieldDefs.ZenvirelFidId.MSG_ASKSIZE5:
                                SetLevelSize(md.AskOrders, 4, f);
                                break;
                        }
                    }
                }

                // This is stamped whenever the depth was found, even if no field in the message
                // matched a depth case.
                lastUpdate.Value = DateTime.Now;

                // The cached depth has already been changed at this point. Only the notification
                // is skipped while the cache is not running.
                if (orderCache.IsRunning.Value == false)
                    return;

                // The delegate is copied to a local so the null check and the call use the same
                // reference, even if the field is changed between them.
                UpdateMarketDepthHandler handler = orderCache.MarketDepthCallback;
                if (handler != null)
                    handler(md);
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed so the feed keeps running. Level updates
                // applied before the failure stay in md, and no callback is made for that message.
                Logger.DFZenvirel.Error(ex);
            }
        }
    }
}
