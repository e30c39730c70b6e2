/*
 * Builds an option chain for a symbol selection by reusing a cached chain and updating only the
 * expiries that changed. The method checks the selection, normalises the symbol and resolves the
 * contract id. It then loads the full cache file, or else the partial local-expiry cache, and
 * hands over to the slow finder when no cached chain with expiries exists. It compares the cached
 * expiries against the trading-class/expiry set currently listed for the contract, which the user
 * may narrow by dialog on reload runs. Stale expiries are removed, new ones are downloaded and
 * added, and the ticks are refreshed. The ref flags tell the caller whether to write the result to
 * the local and remote caches, and any exception is logged and yields null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Resources;
using System.Linq;
using DataFeed;
using renlaVel;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using calneVo;
using beeNetwork;
using beeSettings;
using zalneBex;
using IBApi;
using TickType = IBApi.TickType;
using System.Timers;
using System.Net.Http;
using OrderEntry;

namespace IB
{
    /// <summary>
    /// Defines a datafeed object.
    /// </summary>
    public partial class IBDataFeed : IDataFeed, EWrapper
    {

        /// <summary>
        /// Defines the number of historical requests above 1 minute that should persist.
        /// </summary>
        private const int HISTORICAL_REQUESTS_ABOVE_1MINUTE_SOFT_LIMIT = 150;

        #region Private methods

        #region Class methods

        /// <summary>
        /// This method returns an option chain for the given selection.
        /// </summary>
        private OptionChain INT_GetOptionChain_MIXED(ref bool saveToCache, ref bool saveToRemoteCache, SymbolSelection selection, bool ignoreCache = false, bool advancedSearch = false, bool avoidUI = false, ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            OptionChain output = null;

            try
            {
                // Each of these three guards returns null without logging, so callers cannot tell
                // a missing symbol apart from a failed download.
                if (selection == null) return null;
                if (selection.OptionsData == null) return null;
                if (selection.OptionsData.IB_Symbol == null) return null;

                // Symbol transformations and the exchange clearing below change the selection's
                // symbol object in place, so the caller sees the changed values too.
                ApplySymbolTransformations(selection.OptionsData.IB_Symbol);

                // An exchange equal to this resource value is treated as no exchange and cleared
                // before the contract is built; the primary exchange gets the same treatment
                // against its own resource value.
                if (string.Equals(selection.OptionsData.IB_Symbol.Exchange, Properties.Resources.Additional__0_1076821416))
                {
                    selection.OptionsData.IB_Symbol.Exchange = string.Empty;
                }

                if (string.Equals(selection.OptionsData.IB_Symbol.PrimaryExchange, Properties.Resources.Additional__6_1076821422))
                {
                    selection.OptionsData.IB_Symbol.PrimaryExchange = string.Empty;
                }

                //Set-up the TWS contract object:
                Contract c = GetContract(selection, false);

                OnProgress?.Invoke(0, 1, Properties.Resources.ctlBookSettings__0_55820428, null, requestId);

                //Get TWS contractId:
                int contractId = GetContractIdFromSymbolAndContract(selection, c);

                // A contract id of zero or below means the lookup failed, so the method stops
                // before any cache is touched.
                if (contractId <= 0)
                {
                    Logger.DFIB.Error("Symbol not found. Please check the symbol, market mapping and exchanges.");
                    return null;
                }

                string cacheFileName;
                Dictionary<DateTime, DateTime> expiryDates;
                HashSet<OptionChainSelectionSnapshot> filteredTT;
                HashSet<OptionChainSelectionSnapshot> relevantTT;
                HashSet<OptionChainSelectionSnapshot> validTT;
                HashSet<OptionChainSelectionSnapshot> queryTT;
                HashSet<OptionChainSelectionSnapshot> restTT;

                bool hasOptions = false;

                //Browse cache first (but only if it's not a reload run):
                output = null;
                cacheFileName = GetOptionsChainCacheFileName(selection, false);

                // ignoreCache skips only the full-result cache; the partial local-expiry cache
                // below is still read, so a reload run still starts from previously stored
                // expiries.
                if (!ignoreCache)
                {
                    OnProgress?.Invoke(0, 1, Properties.Resources.Additional__0_1623496724, null, requestId);

                    //Check for full result cache:
                    output = GetCachedOptionsChain(selection, cacheFileName);
                }


                if (output == null)
                {
                    //Check for partial result cache on the local cache layer:
                    var localExpiryCacheFile = GetOptionsChainCacheFileName(selection, true);
                    output = GetCachedOptionsChain(selection, localExpiryCacheFile);
                }

                // A cached chain may carry outdated tick data, so its ticks are refreshed before
                // it is compared or returned.
                if (output != null)
                {
                    //Refresh the ticks of the options chain:
                    SetOptionsChainTicks(output);
                }

                //Without a cached chain that holds expiries, use the slow finder:
                if (output == null || output.GetTradingClassesAndExpiries().Count() < 1)
                {
                    // The slow path gets only saveToCache; saveToRemoteCache keeps whatever value
                    // the caller passed in.
                    return INT_GetOptionChain_SLOW(ref saveToCache, selection, ignoreCache, advancedSearch, OnProgress, requestId);
                }

                //Collect the trading classes of the symbol:
                HashSet<string> allTT = new HashSet<string>();
                // The symbol's trading classes are a semicolon-separated list, for example "ABC;
                // XYZ" becomes {"ABC","XYZ"} after splitting, dropping empty entries and trimming.
                if (!string.IsNullOrEmpty(selection.OptionsData.IB_Symbol.TradingClass))
                {
                    string[] publicTradingClasses = selection.OptionsData.IB_Symbol.TradingClass.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string t in publicTradingClasses)
                    {
                        allTT.Add(t.Trim());
                    }
                }

                OnProgress?.Invoke(0, 1, Properties.Resources.Additional__0_1623497359, null, requestId);

                //1. Get default expiries supported by IB (filtered by symbol and contract id)
                GetOptionsExpiriesFromSymbolContract(selection, c, contractId, allTT, out expiryDates, out filteredTT);

                // With no trading class/expiry pairs listed for the contract, the chain cannot be
                // diffed, so the slow finder is used instead.
                if (filteredTT == null || filteredTT.Count < 1)
                {
                    //Use slow finder
                    return INT_GetOptionChain_SLOW(ref saveToCache, selection, ignoreCache, advancedSearch, OnProgress, requestId);
                }

                // By default every listed expiry counts as relevant; only a reload run with UI can
                // narrow this set.
                relevantTT = filteredTT;

                if (ignoreCache)
                {
                    // Without UI there is no dialog, so a reload run downloads every listed expiry
                    // and marks the result for local caching only.
                    if (avoidUI)
                    {
                        //No expiry selection without UI, and the chain is not saved to the remote cache:
                        relevantTT = filteredTT;
                        saveToCache = true;
                        saveToRemoteCache = false;
                    }
                    else
                    {
                        OnProgress?.Invoke(0, 1, Properties.Resources.Additional__0_32551517, Properties.Resources.Additional__1_79190800, requestId);

                        //Let the user select the expiries to query:
                        using (ExpirySelectionForm expirySelection = new ExpirySelectionForm(selection.ToString(), filteredTT.ToList()))
                        {
                            // Closing the dialog with anything other than OK aborts the whole
                            // request with null.
                            if (expirySelection.ShowDialog() != DialogResult.OK)
                            {
                                return null;
                            }

                            if (expirySelection.GetSelectedOptions() == null || expirySelection.GetSelectedOptions().Count < 1)
                            {
                                Logger.DFIB.Error("User canceled large symbol download");
                                return null;
                            }

                            // The user's picks replace the relevant set, so expiries not picked
                            // end up in restTT and are removed from the chain below.
                            relevantTT = expirySelection.GetSelectedOptions().ToHashSet();
                            saveToCache = true;
                            saveToRemoteCache = false;
                        }
                    }
                }

                OnProgress?.Invoke(0, 1, Properties.Resources.Additional__0_1623497347, null, requestId);

                //Compare the expiries of the existing chain with the relevant ones:
                validTT = output.GetTradingClassesAndExpiries().Select(t => (OptionChainSelectionSnapshot)t).ToHashSet();
                queryTT = new HashSet<OptionChainSelectionSnapshot>();
                restTT = new HashSet<OptionChainSelectionSnapshot>();

                // The two loops form a set difference that relies on the snapshot type's equality:
                // cached {A,B,C} against relevant {B,C,D} gives queryTT {D} to download and restTT
                // {A} to remove.
                foreach (OptionChainSelectionSnapshot t in relevantTT)
                {
                    if (!validTT.Contains(t))
                    {
                        queryTT.Add(t);
                    }
                }

                foreach (OptionChainSelectionSnapshot t in validTT)
                {
                    if (!relevantTT.Contains(t))
                    {
                        restTT.Add(t);
                    }
                }

                //2. Remove expiries that are no longer listed:
                if (restTT.Count > 0)
                {
                    // hasOptions marks that the chain was changed, which later keeps saveToCache
                    // as set and triggers a second tick refresh.
                    hasOptions = true;
                    output.RemoveExpiries(restTT.Select(t => (OptionChainTradingClassExpirySelection)t).ToList());
                }

                //3. Get contract details for each new expiry:
                if (queryTT.Count > 0)
                {
                    int done = 0;
                    // hasOptions is set before any download, so it stays true even when every
                    // query below returns nothing.
                    hasOptions = true;

                    foreach (var td in queryTT)
                    {
                        DateTime expiry = td.Expiry;

                        if (OnProgress != null) OnProgress(done, queryTT.Count, string.Format(Properties.Resources.Additional__0_2__2037113697, expiry.ToString(Properties.Resources.Additional__3_1076821386)), null, requestId);

                        // The download defaults to the expiry itself; it switches to the first
                        // expiryDates key whose value equals this expiry, and both dates are
                        // passed on.
                        DateTime processTradingClassExpiry = expiry;

                        //Which expiry is queried?
                        foreach (KeyValuePair<DateTime, DateTime> q in expiryDates)
                        {
                            if (q.Value == expiry)
                            {
                                processTradingClassExpiry = q.Key;

                                break;
                            }
                        }

                        List<OptionChainElement> elements = GetOptionsByExpiry(selection, c, processTradingClassExpiry, expiry, allTT, td.GetExpiryValue());

                        // Expiries that return null or no elements are skipped without counting,
                        // so done can end below queryTT.Count.
                        if (elements == null) continue;
                        if (elements.Count < 1) continue;

                        foreach (var element in elements) output.Add(element);
                        done++;
                    }
                }

                // When nothing was removed or queried, the existing chain is returned unchanged
                // and is not saved again, even on a reload run that set saveToCache earlier.
                if (!hasOptions)
                {
                    //Existing chain is still valid, so no download required:
                    saveToCache = false; //Cache should already exist
                }

                if (OnProgress != null) OnProgress(1, 1, Properties.Resources.Additional__0_1623497454, null, requestId);
                if (hasOptions)
                {
                    // Ticks are refreshed again only when elements were removed or added, so the
                    // new elements also get current data.
                    SetOptionsChainTicks(output);
                }

                // The final progress message reports the chain's total option count, cached and
                // new together.
                if (OnProgress != null) OnProgress(1, 1, string.Format(Properties.Resources.Additional__0_4_1816092666, output.OptionsCount), null, requestId);
                return output;
            }
            catch (Exception ex)
            {
                // Any failure along the way, including in the dialog or the downloads, is logged
                // and turns into null.
                Logger.DFIB.Error(ex);
                return null;
            }
        }

        #endregion

        #endregion

    }
}
