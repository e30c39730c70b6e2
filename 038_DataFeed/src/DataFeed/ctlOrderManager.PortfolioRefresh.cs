/*
 * Replaces one data feed's stored portfolio with the positions from a portfolio import, keyed
 * first by feed name and then by symbol identifier. Every call decrements a shared active counter
 * and calls OnComplete when that returns zero or less, so completion waits for all pending
 * imports.
 */
using calneVo;
using zalneBex;
using System;
using System.Collections.Concurrent;

namespace DataFeed
{
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        internal sealed partial class PortfolioRefreshState
        {
            internal void PopulatePortfolio(IDataFeed _DataFeed, Guid importID, ConcurrentDictionary<SymbolSelection, OpenPosition> Positions)
            {
                try
                {
                    if (_DataFeed == null) return;
                    if (Positions == null || Positions.Count < 1) return;
                    // Only imports registered in CountsById are processed; other updates return
                    // early.
                    if (!CountsById.ContainsKey(importID)) return; // ignore position update not belonging to a Portfolio import


                    var newPortfolio = new ConcurrentDictionary<string, PortfolioEntry>();

                    foreach (var Position in Positions)
                    {
                        if (Position.Key == null) continue;
                        if (Position.Value == null) continue;

                        PortfolioEntry entry = new PortfolioEntry
                        {
                            Symbol = Position.Key,
                            OpenPosition = Position.Value
                        };

                        // If two symbols share an identifier, the last one seen wins.
                        newPortfolio.AddOrUpdate(Position.Key.Identifier, entry, (k, existingEntry) => { return entry; });
                    }
                    // The whole dictionary is swapped in, so positions missing from this import
                    // drop out of the feed's portfolio.
                    PortfolioEntries.AddOrUpdate(_DataFeed.DataFeedName, newPortfolio, (k, portfolio) => { return newPortfolio; });//Update the portfolio for the imported data feed
                }
                catch (Exception ex)
                {
                    // The exception is swallowed, so a failure before the swap leaves the previous
                    // portfolio untouched.
                    Logger.Main.Error(ex);
                }
                finally
                {
                    // Because this sits in finally, it runs on early returns and after logged
                    // exceptions too.
                    if (ActiveCount.Decrement() <= 0)
                        OnComplete();
                }
            }
        }

    }
}
