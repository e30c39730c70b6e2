/*
 * Drains the session's queued symbol subscriptions into the shared SaxoPosition.Positions map, and
 * turns an activity JSON array into order updates. SyncPositions runs until StopRequested is set.
 * Each cycle it snapshots and clears SubscriptionsBySymbol under syncLock and resolves each
 * entry's portfolio through session.Client. It stores and announces a position through
 * PortfolioChanged when the position is new or its quantity or average price differs.
 * ParseActivities deserializes the text, keeps only Orders activities and hands each one to
 * ProcessOrderUpdate. Errors on both paths are logged to Logger.DFSaxo rather than thrown.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections.Generic;
using zalneBex;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SaxoBank;
using SaxoBank.SaxoBank;
using SaxoBank.Resources.Controls.AccountDetails;

namespace App.SymbolSelection
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        /// <summary>
        /// Loop body for the sync worker; it spins until session.StopRequested becomes true, and one
        /// cycle's failure is logged without ending the loop.
        /// </summary>
        private void SyncPositions()
        {
            while (!session.StopRequested.Value)
            {
                try
                {
                    // With nothing queued, the loop calls Pause and re-checks, so it does not spin
                    // on an empty dictionary.
                    if (session.SubscriptionsBySymbol.Count < 1)
                    {
                        SymbolSearchModel.Pause(25, 297, 358);
                        continue;
                    }

                    Dictionary<string, DataFeed.SymbolSelection> pending;
                    // Copying and clearing in one lock on syncLock gives the loop a fixed snapshot
                    // to iterate, while new entries queue for the next cycle.
                    lock (syncLock)
                    {
                        pending = new Dictionary<string, DataFeed.SymbolSelection>(session.SubscriptionsBySymbol);
                        session.SubscriptionsBySymbol.Clear();
                    }

                    foreach (KeyValuePair<string, DataFeed.SymbolSelection> entry in pending)
                    {
                        if (entry.Value == null)
                        {
                            continue;
                        }

                        // Entries with no client or no matching portfolio are dropped, because the
                        // queue was already cleared and they are not requeued.
                        var portfolio = session.Client?.FindPortfolio(entry.Value);
                        if (portfolio == null)
                        {
                            continue;
                        }

                        // When broker parameters are present, they receive the client's account
                        // string before the position is built from the portfolio.
                        if (portfolio.BrokerParameters != null)
                        {
                            SerializerFactory.SetAccount(portfolio.BrokerParameters, session.Client.GetAccountString(portfolio.BrokerParameters), 133, '\u0084');
                        }

                        SaxoPosition position = new SaxoPosition(entry.Value, portfolio);
                        // A key mismatch is only logged, and the position is still stored under
                        // the queued key rather than its own GetKey().
                        if (position.GetKey() != entry.Key)
                        {
                            CtlAccountBalance.LogFormat(LogFactory.GetLogger(9, 65), ControlUtilities.DecodeTextCached(1, null, 498818016), entry.Key, position.GetKey(), 735, 710);
                        }

                        SaxoPosition previous;
                        if (!SaxoPosition.Positions.TryGetValue(entry.Key, out previous))
                        {
                            previous = null;
                        }

                        // Comparing against double.Epsilon makes any nonzero difference a change.
                        // For example, quantity 100 against 100.5 differs by 0.5, which is not
                        // below Epsilon, so changed is true. A missing previous position or
                        // portfolio also counts as changed.
                        bool changed = previous == null
                            || previous.GetPortfolio() == null
                            || !(Math.Abs(previous.GetPortfolio().Quantity - position.GetPortfolio().Quantity) < double.Epsilon)
                            || !(Math.Abs(previous.GetPortfolio().AveragePrice - position.GetPortfolio().AveragePrice) < double.Epsilon);
                        if (!changed)
                        {
                            continue;
                        }

                        // The update delegate ignores the existing value, so the new position
                        // replaces it, and the event fires only after the store.
                        SaxoPosition.Positions.AddOrUpdate(entry.Key, position, (key, existing) => position);
                        PortfolioChanged?.Invoke(entry.Value);
                    }
                }
                catch (Exception ex)
                {
                    // Catching here keeps the loop running, but unprocessed entries of that
                    // snapshot are not retried.
                    Logger.DFSaxo.Error(ex);
                }
            }
        }

        private void ParseActivities(ref string json)
        {
            try
            {
                if (Checks.IsNullOrEmpty(json, 669, 706))
                {
                    return;
                }

                JArray activities = null;
                try
                {
                    // A malformed payload or a non-array top level throws here, so it is logged
                    // with the raw json and the method returns.
                    activities = JsonConvert.DeserializeObject<JArray>(json);
                }
                catch
                {
                    activities = null;
                    FrmSymbolSelection.LogFormat(LogFactory.GetLogger(708, 652), WaitForm.DecodeCachedText(234861388, '\t', 7, 3), json, 'Ϸ', 974);
                }

                if (activities == null)
                {
                    return;
                }

                foreach (JToken token in activities)
                {
                    ActivityResponse activity;
                    try
                    {
                        // Each element is read as ActivityResponse only to check its type, and a
                        // failed conversion skips just that element.
                        activity = token.ToObject<ActivityResponse>();
                    }
                    catch
                    {
                        continue;
                    }

                    if (activity == null || !activity.ActivityType.HasValue)
                    {
                        continue;
                    }

                    if (activity.ActivityType.Value != ActivityType.Orders)
                    {
                        continue;
                    }

                    try
                    {
                        // The same token is converted again, this time as the order-specific
                        // shape.
                        ActivityOrderResponse order = token.ToObject<ActivityOrderResponse>();
                        SelectionViewModel.LogDebug(LogFactory.GetLogger(669, 725), LogFactory.DecodeString(970212195, null, 5, 7), LogFactory.FormatToken(token, 574, 622), 'ʉ', '˘');
                        ProcessOrderUpdate(order);
                    }
                    catch
                    {
                        // A failure in conversion or in ProcessOrderUpdate logs the whole payload
                        // and moves on to the next element.
                        LogFactory.GetLogger(790, 862).ErrorFormat(ControlUtilities.DecodeTextCached(2, null, 498817842), json);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }
    }
}
