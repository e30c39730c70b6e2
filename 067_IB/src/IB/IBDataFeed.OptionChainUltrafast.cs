/*
 * Builds an option chain for an underlying symbol through the IB data feed, returning null on bad
 * input, an unresolved contract id or any exception. Two overloads share one path: they normalise
 * the selection's IB symbol, work out a positive contract id, collect trading classes from a
 * semicolon list, report progress, then fill a new OptionChain with
 * GetOptionsChainFromSymbolContract. SetOptionsChainTicks runs only when setTicks is true. The
 * first overload finds the underlying through GetContract, while the second takes it from the
 * caller. A separate helper copies exchange fields from cached contracts of the chain's live
 * elements back into the selection's IB symbol.
 */
using System;
using System.Collections.Generic;
using IBApi;
using zalneBex;
using System.Web;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using DataFeed;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {

        #region GetOptionChain

        /// <summary>
        /// Finds the underlying itself with GetContract(selection, false) and then its id. Progress
        /// is reported as 0 of 1 while searching and 1 of 1 once the chain is built.
        /// </summary>
        OptionChain INT_GetOptionChain_ULTRAFAST(SymbolSelection selection, bool ignoreCache = false, bool advancedSearch = false, bool setTicks=true,
            ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            try
            {
                if (selection is null || selection.OptionsData is null || selection.OptionsData.IB_Symbol is null)
                {
                    return null;
                }

                // Runs before the default-exchange comparisons so they see the transformed symbol.
                // The caller's IB_Symbol object is changed in place.
                ApplySymbolTransformations(selection.OptionsData.IB_Symbol);

                // An exchange equal to ibDefaultExchange is blanked, and this change stays on the
                // caller's selection after the call returns.
                if (selection.OptionsData.IB_Symbol.Exchange == ibDefaultExchange)
                {
                    selection.OptionsData.IB_Symbol.Exchange = string.Empty;
                }

                if (selection.OptionsData.IB_Symbol.PrimaryExchange == ibDefaultExchange)
                {
                    selection.OptionsData.IB_Symbol.PrimaryExchange = string.Empty;
                }

                Contract contract = GetContract(selection, false);
                Logger.DFIB.DebugFormat("Found contract in Contracts cache, returning from cache without setting principals {0}", selection);

                OnProgress?.Invoke(0, 1, $"Searching underlying contract", null, requestId);

                // Any id of zero or below counts as not found, and the method returns null.
                int contractId = GetContractIdFromSymbolAndContract(selection, contract);
                
                if (contractId <= 0)
                {
                    Logger.DFIB.ErrorFormat("Option chain not found for {0}", selection);
                    return null;
                }
                
                OptionChain optionChain = new OptionChain();
                // The set drops repeated trading classes. For example, "ABC; ABC;;XYZ" splits,
                // with empty entries removed, into "ABC", " ABC" and "XYZ", and after trimming the
                // set holds ABC and XYZ.
                var allTickers = new HashSet<string>();

                if (!string.IsNullOrEmpty(selection.OptionsData.IB_Symbol.TradingClass))
                {
                    var classes = selection.OptionsData.IB_Symbol.TradingClass.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < classes.Length; i++)
                    {
                        string theClass = classes[i];
                        allTickers.Add(theClass.Trim());
                    }
                }

                // This check only chooses the progress message. The chain download below runs
                // whichever branch is taken.
                if (selection.SecurityType.Like(kv_SecurityType_SYMBOL) || selection.SecurityType.Like(kv_SecurityType_OPTION))
                {
                    // Both MinValue and MaxValue mean that no specific expiry was asked for.
                    if (selection.Expiry == DateTime.MinValue || selection.Expiry == DateTime.MaxValue) // last available date of validity
                    {
                        OnProgress?.Invoke(0, 1, $"Searching for an option definition, finding the latest available expiry date", null, requestId);
                    }
                    else
                    {
                        OnProgress?.Invoke(0, 1, $"Searching for option definitions with a specified expiry date {selection.Expiry:yyyy-MM-dd}", null, requestId);
                    }
                }
                else
                {
                    OnProgress?.Invoke(0, 1, $"Invalid security type {selection.SecurityType}, has to be either {kv_SecurityType_SYMBOL} or {kv_SecurityType_OPTION}", null, requestId);
                }

                Logger.DFIB.DebugFormat("Done! Found {0}", selection.Name);
                 
                // The final argument is true here and false in the overload that receives the
                // underlying contract.
                GetOptionsChainFromSymbolContract(selection, contract, contractId, allTickers, optionChain, true);

                // Both progress messages that follow read OptionsCount from the chain already
                // filled above.
                if(setTicks)
                {
                    OnProgress?.Invoke(1, 1, $"Setting principals for {optionChain.OptionsCount} options", null, requestId);
                    SetOptionsChainTicks(optionChain);
                }

                OnProgress?.Invoke(1, 1, $"{optionChain.OptionsCount} options loaded.", null, requestId);

                return optionChain;
            }
            catch (Exception ex)
            {
                // Every exception ends here, so a caller gets the same null as for missing input
                // or an id that was not found.
                Logger.DFIB.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Skips GetContract and uses the contract passed in, returning null when either the
        /// selection data or that contract is null.
        /// </summary>
        OptionChain INT_GetOptionChain_ULTRAFAST(SymbolSelection selection, Contract underlyingContract, bool setTicks = true,
            ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            int contractId;
            
            try
            {
                if (selection is null || selection.OptionsData is null || selection.OptionsData.IB_Symbol is null)
                {
                    return null;
                }

                if (underlyingContract is null)
                {
                    return null;
                }

                ApplySymbolTransformations(selection.OptionsData.IB_Symbol);

                if (selection.OptionsData.IB_Symbol.Exchange == ibDefaultExchange)
                {
                    selection.OptionsData.IB_Symbol.Exchange = string.Empty;
                }

                if (selection.OptionsData.IB_Symbol.PrimaryExchange == ibDefaultExchange)
                {
                    selection.OptionsData.IB_Symbol.PrimaryExchange = string.Empty;
                }

                Logger.DFIB.DebugFormat("Found contract in Contracts cache, returning from cache without setting principals {0}", selection);

                OnProgress?.Invoke(0, 1, $"Searching underlying contract", null, requestId);

                // A positive ConId already on the contract is used as it is. Only when it is zero
                // or below does the lookup run, as in the first overload.
                if (underlyingContract.ConId > 0)
                {
                    contractId = underlyingContract.ConId;
                }
                else
                {
                    contractId = GetContractIdFromSymbolAndContract(selection, underlyingContract);
                }

                if (contractId <= 0)
                {
                    Logger.DFIB.ErrorFormat("Option chain not found for {0}", selection);
                    return null;
                }
                
                OptionChain optionChain = new OptionChain();
                var allTickers = new HashSet<string>();

                if (!string.IsNullOrEmpty(selection.OptionsData.IB_Symbol.TradingClass))
                {
                    var classes = selection.OptionsData.IB_Symbol.TradingClass.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < classes.Length; i++)
                    {
                        string theClass = classes[i];
                        allTickers.Add(theClass.Trim());
                    }
                }

                // Unlike the first overload, this test reads the supplied contract's SecType
                // rather than the selection's security type. As before, it only chooses the
                // message.
                if (underlyingContract.SecType.Like(kv_SecurityType_SYMBOL) || underlyingContract.SecType.Like(kv_SecurityType_OPTION))
                {
                    OnProgress?.Invoke(0, 1, $"Searching for all option definitions on underlying {underlyingContract.Symbol}-{underlyingContract.SecType}-{underlyingContract.LastTradeDateOrContractMonth}", null, requestId);
                }
                else
                {
                    OnProgress?.Invoke(0, 1, $"Invalid security type {selection.SecurityType}, has to be either {kv_SecurityType_SYMBOL} or {kv_SecurityType_OPTION}", null, requestId);
                }

                Logger.DFIB.DebugFormat("Done! Found {0}", selection.Name);
                 
                GetOptionsChainFromSymbolContract(selection, underlyingContract, contractId, allTickers, optionChain, false);

                if (setTicks)
                {
                    OnProgress?.Invoke(1, 1, $"Setting principals for {optionChain.OptionsCount} options", null, requestId);
                    SetOptionsChainTicks(optionChain);
                }

                OnProgress?.Invoke(1, 1, $"{optionChain.OptionsCount} options loaded.", null, requestId);

                return optionChain;
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// In the selection.OptionsData.IB_Symbol, set the Exchange and PrimaryExchange parameters for better precision
        /// </summary>
        private static void SetOptionsChainSelectionParameters(SymbolSelection selection, OptionChain chain)
        {
            // Returns without changing anything when the selection data or the chain is missing,
            // or when no elements are left after expired options are removed.
            if (selection is null || selection.OptionsData is null || selection.OptionsData.IB_Symbol is null)
            {
                return;
            }

            if (chain is null)
            {
                return;
            }

            // Removes expired options from the chain passed in, so the caller's chain is changed
            // as well.
            chain.RemoveExpiredOptions();
            
            List<OptionChainElement> theList = chain.GetElementsAsList();

            if (theList is null || theList.Count <= 0)
            {
                return;
            }

            // Each element's contract lookup runs in parallel, and every iteration writes the same
            // two fields on one shared selection. The values left behind are from whichever
            // iteration writes last, since no order among elements is set.
            Parallel.ForEach(theList,
#pragma warning disable S2486 // Generic exceptions should not be ignored
                    (elem) =>
#pragma warning restore S2486 // Generic exceptions should not be ignored
                    {
                        // Any exception in one element is swallowed so the others keep going. For
                        // example, a null contract makes the read of contract.Exchange throw.
                        try
                        {
                            Contract contract = GetContractFromCache_OptionElem(elem);

                            // The exchange is replaced whenever it is not blank, and also when
                            // Like matches it to ibDefaultExchange. A blank exchange that does not
                            // match is kept.
                            if (selection.OptionsData.IB_Symbol.Exchange.Like(ibDefaultExchange) ||
                                !string.IsNullOrWhiteSpace(selection.OptionsData.IB_Symbol.Exchange)) 
                            {
                                selection.OptionsData.IB_Symbol.Exchange = contract.Exchange;
                            }

                            // PrimaryExchange is replaced only when it already holds a non-blank
                            // value, and a blank one is left untouched.
                            if (!string.IsNullOrWhiteSpace(selection.OptionsData.IB_Symbol.PrimaryExchange)) {
                                selection.OptionsData.IB_Symbol.PrimaryExchange = contract.PrimaryExch;
                            }
                        }
                        catch
                        {
                        }
                    }
            );
        }
        #endregion
    }
}
