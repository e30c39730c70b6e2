/*
 * Implements the Evdalor data feed interface. It builds option chains for an underlying, shows a
 * symbol-selection dialog, formats symbol identifiers and resolves tickers to symbol selections.
 * Option-chain building and ticker lookup both first translate the ticker through
 * MarketCache.SymbolMap. They then read shared state (UNDERLYINGS_DATA or m_symbolsCache) and turn
 * instrument records into selections with GetSymbolFromAnagraphyItem. Five interface members do
 * nothing or return only null or false: GetOptionInfoControl, CreatePredefinedVolatilitySurfaces,
 * GetSymbolSelectionFromSymbolManagerID, IsValidSymbol and PreloadSymbolsList.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Trading.Helpers;

namespace Evdalor
{
    // The main DataFeed class for Evdalor broker.
    // This is the entry point for the DataFeed system, managing symbol selection and option chain downloads.
    public partial class Evdalor : DataFeed.IDataFeed
    {
        // Downloads the option chain for a given underlying symbol.
        public DataFeed.OptionChain GetOptionChain(DataFeed.SymbolSelection selection, DataFeed.OptionsChainDownloadFlags flags = 0, DataFeed.ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            List<InstrumentRecord> optionItems = null;
            string underlyingName;
            string underlyingFilterName;
            EvdalorUnderlyingSearchData underlyingSearchData;

            // A missing selection or symbol yields null rather than an empty chain, so callers
            // must handle null.
            if (selection == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(selection.Symbol))
            {
                return null;
            }

            underlyingName = selection.Symbol; // Default to ticker symbol

            // Resolve underlying ticker to its identifier, if one is mapped.
            if (MarketCache.SymbolMap.TryGetValue(selection.Symbol, out underlyingFilterName) && !string.IsNullOrEmpty(underlyingFilterName))
            {
                underlyingName = underlyingFilterName;
            }

            // Find underlying search data (which contains option chain).
            if (!UNDERLYINGS_DATA.TryGetValue(underlyingName, out underlyingSearchData))
            {
                underlyingSearchData = null;
            }

            // An underlying with no entry in UNDERLYINGS_DATA also ends in null, as does a null
            // options list below.
            if (underlyingSearchData == null)
            {
                return null;
            }

            // Get list of instruments for options of this underlying.
            optionItems = underlyingSearchData.GetOptions();
            if (optionItems == null)
            {
                return null;
            }

            // The current time is read once so every option is judged against the same day.
            DateTime now = DateTime.Now;
            DataFeed.OptionChain optionChain = new DataFeed.OptionChain();

            // Iterate through these options.
            foreach (InstrumentRecord anagraphyItem in optionItems)
            {
                DataFeed.SymbolSelection foundSelection = GetSymbolFromAnagraphyItem(anagraphyItem);

                if (foundSelection == null)
                {
                    continue;
                }

                // Options whose expiry is DateTime.MinValue or DateTime.MaxValue are dropped
                // before the date test.
                if (foundSelection.Expiry == DateTime.MinValue)
                {
                    continue;
                }

                if (foundSelection.Expiry == DateTime.MaxValue)
                {
                    continue;
                }

                // Skip expired options.
                if (foundSelection.Expiry.Date < now.Date)
                {
                    continue;
                }

                // Convert option name to an OptionChainElement.
                string[] text = anagraphyItem.Name.Split(nameFieldsSeparators, StringSplitOptions.None);

                if (text == null)
                {
                    continue;
                }

                if (text.Length < 3)
                {
                    continue;
                }

                DataFeed.OptionSeries? right = null;
                // str2 starts as the second-to-last field and ends up holding only the strike
                // text, while str3 gets the right. For "C105.5", str3 becomes "C" and str2 becomes
                // "105.5". For "CALL100", the loop skips the letters after the first one, so str2
                // becomes "100". If str2 starts with neither letter, the right comes from the
                // third-to-last field instead. For example, fields "P", "95" and a final field
                // give right "P" and strike "95".
                string str2 = text[text.Length - 2];
                string str3 = string.Empty;

                // Extract the right and the strike.
                if (str2.StartsWith("C") || str2.StartsWith("P"))
                {
                    str3 = str2.Substring(0, 1);

                    int i = 1;

                    while (i < str2.Length && char.IsLetter(str2[i]))
                    {
                        ++i;
                    }

                    str2 = str2.Substring(i);
                }
                else
                {
                    str3 = text[text.Length - 3];
                }

                str3 = str3.Trim();

                // Only the first character decides the right, and the test is case-sensitive. Any
                // other value leaves right null, and the option is skipped.
                if (str3.StartsWith("C"))
                {
                    right = DataFeed.OptionSeries.CALL;
                }
                else if (str3.StartsWith("P"))
                {
                    right = DataFeed.OptionSeries.PUT;
                }

                if (right == null)
                {
                    continue;
                }

                // The matched selection is updated in place with a one-letter right and, below,
                // the parsed strike.
                foundSelection.Right = right == DataFeed.OptionSeries.CALL ? "C" : "P";

                double strike;

                // Parsing uses NumberStyles.Any with the invariant culture, so "1,050.5" reads as
                // 1050.5. A strike that fails to parse drops the option.
                if (!double.TryParse(str2.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out strike))
                {
                    continue;
                }

                foundSelection.Strike = strike;

                // The chain element repeats the selection's expiry and strike so it can be grouped
                // without opening the selection.
                var opChainElement = new DataFeed.OptionChainElement
                {
                    Expiry = foundSelection.Expiry,
                    Series = right.Value,
                    Strike = strike,
                    Symbol = foundSelection
                };

                optionChain.Add(opChainElement);
            }

            // The log uses selection.Name, not the ticker used for the lookup.
            zalneBex.Logger.DFEvdalor.InfoFormat("GetOptionChain: Downloaded option chain for ticker {0}; found {1} options", selection.Name, optionChain.OptionsCount.ToString());

            return optionChain;
        }

        public UserControl GetOptionInfoControl(DataFeed.SymbolSelection symbol)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void CreatePredefinedVolatilitySurfaces(DataFeed.SymbolSelection selection)
        {
        }

        public string GetSymbolIdentification(DataFeed.SymbolSelection Selection)
        {
            if (Selection == null)
            {
                return string.Empty;
            }

            // The identifier is the ticker followed by the fixed feed name. For example, "ABC"
            // becomes "ABC:Evdalor".
            return string.Format("{0}:{1}", Selection.Symbol, "Evdalor");
        }

        public DataFeed.SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, DataFeed.BrokerOrderParameters bop)
        {
            return null;
        }

        public bool IsValidSymbol(DataFeed.MultiLegSymbol Selection)
        {
            return false;
        }

        public void PreloadSymbolsList()
        {
        }

        public List<DataFeed.SymbolSelection> SelectSymbols(DataFeed.SymbolSelectionFlags flags, DataFeed.SymbolSelection previousSymbol = null, List<int> filterCategories = null)
        {
            // The list is created before the try block, so cancelling or an exception returns an
            // empty list, never null.
            List<DataFeed.SymbolSelection> selectedSymbols = new List<DataFeed.SymbolSelection>();

            try
            {
                // Create the UI and display it.
                using (var selectionWindow = new SymbolSelectionUI.FrmSymbolSelection(this))
                {
                    // Each flag is tested by masking, so other bits set in flags do not affect it.
                    selectionWindow.SupportMultiple = (flags & DataFeed.SymbolSelectionFlags.MultiSelect) == DataFeed.SymbolSelectionFlags.MultiSelect;
                    selectionWindow.ShowOnlyOptions = (flags & DataFeed.SymbolSelectionFlags.OnlyOptions) == DataFeed.SymbolSelectionFlags.OnlyOptions;
                    selectionWindow.ShowOnlyPredefined = (flags & DataFeed.SymbolSelectionFlags.OnlyPredefined) == DataFeed.SymbolSelectionFlags.OnlyPredefined;
                    selectionWindow.SupportMultiple = (flags & DataFeed.SymbolSelectionFlags.MultiLeg) == DataFeed.SymbolSelectionFlags.MultiLeg;

                    // Categories are passed through unchanged and may be null.
                    selectionWindow.FilterCategories = filterCategories;

                    if (previousSymbol != null)
                    {
                        // Without a previous symbol the dialog opens in its default state.
                        selectionWindow.Initialize(previousSymbol); // focus on previous symbol, if provided
                    }
                    // If the user clicks OK in the window..
                    if (selectionWindow.ShowDialog() == DialogResult.OK)
                    {
                        selectedSymbols.AddRange(selectionWindow.MultipleSelection);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog are logged and swallowed, so callers only ever see an
                // empty or partial list.
                zalneBex.Logger.DFEvdalor.Error(ex);
            }

            return selectedSymbols;
        }

        // Retrieves the SymbolSelection object for a symbol given its ticker.
        internal static DataFeed.SymbolSelection GetSymbolFromTicker(string ticker)
        {
            string searchTicker;
            DataFeed.SymbolSelection res;

            if (string.IsNullOrEmpty(ticker))
            {
                return null;
            }

            searchTicker = ticker;

            // The ticker is translated through the same map GetOptionChain uses, and an empty
            // mapped value is ignored.
            if (MarketCache.SymbolMap.TryGetValue(ticker, out string filteredTicker) && !string.IsNullOrEmpty(filteredTicker))
            {
                searchTicker = filteredTicker;
            }

            // Use a cached version if it exists.
            if (!m_symbolsCache.TryGetValue(searchTicker, out res))
            {
                res = null;
            }

            if (res == null)
            {
                if (searchTicker != ticker)
                {
                    m_symbolsCache.AddOrUpdate(ticker, res, (key, oldValue) => res);
                }

                return res;
            }

            // Search through the instruments instead.
            var itemTemp = MarketCache.Instruments.FirstOrDefault((item) => item.Name == searchTicker);

            res = GetSymbolFromAnagraphyItem(itemTemp);

            if (res != null)
            {
                // The result is stored under the original ticker, not the translated one, and it
                // replaces any existing entry. Null results are not cached.
                m_symbolsCache.AddOrUpdate(ticker, res, (key, oldValue) => res);
            }

            return res;
        }
    }
}
