/*
 * Rebuilds the feed's connection and replays its subscriptions. INT_Reconnect works from a
 * snapshot of the current subscriptions, either passed in or made by
 * INT_CreateSubscribersDataCopy. It then logs out and checks the connection string from the login
 * control. If the checks pass, it shows the login notice and, when that returns true, resubscribes
 * ticks and market depth from the snapshot. IsConnected depends on a 504 error flag that the
 * reconnect clears after resubscribing.
 */
using calneVo;
using zalneBex;
using DataFeed;
using IB.Resources;
using IBApi;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using TimeZoneConverter;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Returns true only when the login notice returned true and no exception escaped. Every
        /// failed validation returns false early, after LogOut has already run.
        /// </summary>
        private bool INT_Reconnect(SubscriptionsData? data = null)
        {
            bool resubscribe = false;
            try
            {
                Logger.DFIB.Info("IBdataFeed::INT_Reconnect() called.");

                // Tracks whether this method made the snapshot, so a snapshot passed in by the
                // caller is never cleared here.
                bool dataCopied = false;
                if (data == null)
                {
                    data = INT_CreateSubscribersDataCopy();
                    dataCopied = true;
                }

                m_multiLegMinTradeTime = DateTime.Parse("2005-01-01 00:00:00");
                // SpecifyKind marks the parsed value as UTC without shifting its clock time.
                m_multiLegMinTradeTime = DateTime.SpecifyKind(m_multiLegMinTradeTime!, DateTimeKind.Utc);

                LogOut();

                if (m_LoginControl == null)
                {
                    return false;
                }

                var connectionStr = m_LoginControl.GetUserName();
                IPAddress? ip;
                if (string.IsNullOrEmpty(connectionStr))
                {
                    return false;
                }
                else
                {
                    if (!IPAddress.TryParse(connectionStr.Split(':')[0], out ip))
                    {
                        return false;
                    }
                }

                if (ip == null)
                {
                    return false;
                }

                // For a loopback address, the port from ParsePassword must match one of this
                // machine's active TCP listeners, otherwise the form is never shown.
                if (IPAddress.IsLoopback(ip))
                {
                    int port = m_LoginControl.ParsePassword();

                    bool res = false;
                    IPEndPoint[] ipEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
                    if (ipEndPoints.Length == 0)
                    {
                        return false;
                    }

                    foreach (IPEndPoint endPoint in ipEndPoints)
                    {
                        if (endPoint.Port == port)
                        {
                            res = true;
                            break;
                        }
                    }

                    if (!res)
                    {
                        return false;
                    }
                }

                // Forces DontShowLoginNotice to true for the form call, and the finally block
                // restores the user's value even if the form throws.
                bool existingSetting = IBSettings.Default.DontShowLoginNotice;
                IBSettings.Default.DontShowLoginNotice = true;

                try
                {
                    // The form runs on a thread-pool thread while Wait blocks this caller until it
                    // returns; a failure there arrives as an AggregateException, caught below.
                    Task.Run(() =>
                    {
                        resubscribe = frmLoginNotice.ShowForm();
                    }).Wait();
                }
                catch (Exception ex)
                {
                    Logger.DFIB.Error("IBDataFeed::INT_Reconnect() exception displaying IB login notice form.", ex);
                    resubscribe = false;
                }
                finally
                {
                    IBSettings.Default.DontShowLoginNotice = existingSetting;
                }

                if (resubscribe)
                {
                    // Polls every millisecond with no timeout, so this blocks for as long as the
                    // contracts cache flag stays false.
                    while (!m_contractsCacheReady.Value)
                    {
                        Thread.Sleep(1);
                    }

                    if (data != null)
                    {
                        // Each saved tick subscription is resubscribed with its old id and
                        // tick-by-tick id, but only if a selection is stored under the key's
                        // string form.
                        foreach (var sit in data.tempSymbolIDs)
                        {
                            if (sit.Value == null) continue;

                            SymbolSelection symSel;
                            if (!data.tempSubscribersMap.TryGetValue(sit.Key.ToString(), out symSel))
                                symSel = null;

                            if (symSel != null)
                                INT_Subscribe(symSel, sit.Value.id, sit.Value.TickByTickId);
                        }

                        foreach (var mit in data.tempSymbolMarketDepthSubscribers)
                        {
                            if (mit.Value == null) continue;

                            SymbolSelection symSel;
                            if (!data.tempSubscribersMap.TryGetValue(mit.Key.ToString(), out symSel))
                                symSel = null;

                            MarketDepth depth;
                            if (!data.tempSymbolMarketDepths.TryGetValue(mit.Value.id, out depth))
                                depth = null;

                            // With no saved depth book for this id, five rows are requested.
                            int rows = depth == null ? 5 : depth.NumRows;

                            if (symSel != null)
                                INT_SubscribeMarketDepth(symSel, mit.Value.id, rows);
                        }
                    }

                    // Clearing this flag is what lets IsConnected report true again after a
                    // reconnect.
                    m_receivedErrorCode504.Value = false;
                }

                if (dataCopied)
                {
                    if (data != null)
                    {
                        data.Clear();
                        data = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                return false;
            }
            return resubscribe;
        }

        /// <summary>
        /// Copies every non-null entry of the four live maps into new Subscriber, MarketDepth and
        /// selection objects. Selections whose CreateCopy returns null are skipped, and AddOrUpdate
        /// keeps the last copy for a repeated key.
        /// </summary>
        private SubscriptionsData INT_CreateSubscribersDataCopy()
        {
            SubscriptionsData data = new();

            foreach (var pair in m_SymbolIDs)
            {
                if (pair.Value == null) continue;

                data.tempSymbolIDs.Add(pair.Key, new Subscriber(pair.Value));
            }

            foreach (var pair in m_SymbolMarketDepthSubscribers)
            {
                if (pair.Value == null) continue;

                data.tempSymbolMarketDepthSubscribers.Add(pair.Key, new Subscriber(pair.Value));
            }

            foreach (var pair in m_SymbolMarketDepths)
            {
                if (pair.Value == null) continue;

                data.tempSymbolMarketDepths.Add(pair.Key, new MarketDepth(pair.Value));
            }

            foreach (var pair in m_SubscribersMap)
            {
                SymbolSelection? ss = pair.Value;
                if (ss == null) continue;

                ss = ss.CreateCopy();
                if (ss == null) continue;

                data.tempSubscribersMap.AddOrUpdate(pair.Key, ss, (_, _) => ss!);
            }

            return data;
        }

        public bool IsConnected()
        {
            // A null client counts as disconnected, and so does a connected client once a 504
            // error has been recorded.
            return IB_Client?.IsConnected() == true && !m_receivedErrorCode504.Value;
        }
    }
}
