// Not in the source: the run bodies the search entry points of SearchEngine.Run.cs start on their threads
// (RunUpdateAndSearch, RunSearch, RunUpdateChains) and their result limit GetMaxResults, from those callers and the
// engine pieces beside them: for each of the master's parameters (their expiry days and strikes), a pass per master
// underlying (SetUnderlying with the master's dividends, base quantities, trading class filters and maximum number of
// expiries) and per strategy of those parameters (SetStrategy, then Search, clearing the results on the first pass
// only), then the completion handler. The chain update from the server is in no file and nothing pins it: the update
// runs only the completion handler, and the search runs on the chains its underlyings load.
using System;
using System.Linq;
using DataFeed;
using zalneBex;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        protected virtual void RunUpdateAndSearch(SearchMasterStrategy master, EventHandler evtOnComplete, int qtyMultiplier, bool skipChainUpdateErrors)
        {
            RunSearch(master, evtOnComplete, qtyMultiplier);
        }

        protected virtual void RunSearch(SearchMasterStrategy master, EventHandler evtOnComplete, int qtyMultiplier)
        {
            QuantityMultiplier = qtyMultiplier;
            m_chainsToSkip = master.ChainsToSkip;
            bool clear = true;
            try
            {
                foreach (SearchParameters parameters in master.Strategies.ToList())
                {
                    MinExpiryDays = parameters.MinExpiryDays;
                    MaxExpiryDays = parameters.MaxExpiryDays;
                    NumStrikes = parameters.NumStrikes;
                    foreach (SymbolSelection underlying in master.Underlyings.ToList())
                    {
                        if (IsSearchStopped())
                            break;
                        if (!SetUnderlying(underlying, master.Dividends, master.BaseQuantity, null, master.TradingClassFilters, master.MaxNumExpiries))
                            continue;
                        foreach (SearchStrategy strategy in parameters.Strategies)
                        {
                            if (IsSearchStopped())
                                break;
                            SetStrategy(strategy, false);
                            Search(clear);
                            clear = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            m_phase.Value = SearchPhase.COMPLETE;
            evtOnComplete?.Invoke(this, EventArgs.Empty);
        }

        // Not pinned by any caller (no setting holds a result limit): the engine's "no limit", as MaxResults starts and as
        // ApplyFilters and FindLeg read it.
        protected static int GetMaxResults() => int.MaxValue;

        protected virtual void RunUpdateChains(SearchMasterStrategy master, EventHandler evtOnComplete)
        {
            evtOnComplete?.Invoke(this, EventArgs.Empty);
        }
    }
}
