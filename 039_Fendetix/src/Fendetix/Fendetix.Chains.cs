/*
 * Answers data-feed queries for futures and option chains, symbol identification, interactive
 * symbol selection and symbol ordering. Both chain lookups read the shared market cache keyed by
 * the selection's LocalSymbol, so a symbol absent from it yields null. PreloadSymbolsList needs a
 * connected client: it empties that cache and the symbol selection list, asks the client for
 * instruments, and then copies open positions into the position store. Several members only return
 * null or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Trading;
using zalneBex;
using DataFeed;

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        #region IDataFeed Members

        public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false)
        {
            SymbolMapper ChDesc = null;

            if(selection == null)
                return null;

            // A failed lookup and a cached null entry both end in null.
            if(GetMarketCaches().TryGetValue(selection.LocalSymbol, out var symbol) == false)
                return null;

            ChDesc = symbol;

            if(ChDesc == null)
                return null;

            // A null Series gives null, while a Series with no usable entries gives an empty list,
            // so callers can tell "no chain data" from "empty chain".
            if(ChDesc.Series != null)
            {
                var Chain = new List<SymbolSelection>();

                foreach(object Item in ChDesc.Series)
                {
                    // Entries that are not SymbolMapper2, or that have no Selection, are skipped
                    // silently.
                    if(Item is SymbolMapper2 && ((SymbolMapper2)Item).Selection != null)
                        Chain.Add(((SymbolMapper2)Item).Selection);
                }

                return Chain;
            }

            return null;
        }

        public OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = OptionsChainDownloadFlags.Default, ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            SymbolMapper ChDesc = null;

            if(selection == null)
                return null;

            if(GetMarketCaches().TryGetValue(selection.LocalSymbol, out var symbol) == false)
                return null;

            ChDesc = symbol;

            if(ChDesc == null)
                return null;

            if(ChDesc.Chain != null)
            {
                // The cached chain is wrapped in a new OptionChain before open interest is loaded
                // into it, so that load works on the returned object.
                var Chain = new OptionChain(ChDesc.Chain);
                OpenInterest.LoadOpenInterest(selection, Chain);
                return Chain;
            }

            return null;
        }

        public UserControl GetOptionInfoControl(SymbolSelection symbol)
        {
            // Fendetix does not implement Option information.
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CreatePredefinedVolatilitySurfaces(SymbolSelection selection)
        {
            // Fendetix does not Surface definitions.
        }

        public string GetSymbolIdentification(SymbolSelection Selection)
        {
            if(Selection == null)
                return string.Empty;

            // For example, Symbol "ABC" yields "ABC-" followed by the feed name from resources.
            return string.Format("{0}-{1}", Selection.Symbol, Properties.Resources.DataFeedName);
        }

        public void PreloadSymbolsList()
        {
            if(client == null)
                return;

            if(client.IsConnected() == false)
                return;

            // The cache and selections are cleared before instruments are requested, so entries
            // from an earlier load do not survive the reload.
            GetMarketCaches().Clear();
            SymbolSelections.Clear();

            client.RequestInstruments();

            // GetCurrencies is called twice, once for the null check and once to iterate.
            if(client.GetCurrencies() != null)
            {
                foreach(var currency in client.GetCurrencies())
                {
                    if(currency.Value == null)
                        continue;

                    var Positions = client.GetPositions(currency.Value.Currency);

                    // Any positions result that is not a List<FendetixPositionItem>, including
                    // null, skips that currency.
                    if(!(Positions is List<FendetixPositionItem>))
                        continue;

                    foreach(var Position in Positions)
                    {
                        if(Position == null)
                            continue;

                        if(string.IsNullOrEmpty(Position.InstrumentName))
                            continue;

                        // Direction is trimmed and upper-cased so that values such as " btc" also
                        // match the exclusion below.
                        var Direction = Position.Direction.Trim().ToUpper();

                        if(Direction != "BTC" && Direction != "ETH")
                        {
                            // Keyed by instrument name, so a repeated name across currencies keeps
                            // the last position seen.
                            positionStore.PositionItems.AddOrUpdate(Position.InstrumentName, Position, (s, rPosition) => Position);
                        }
                    }
                }
            }
        }

        public List<SymbolSelection> SelectSymbols(
            SymbolSelectionFlags flags,
            SymbolSelection previousSymbol = null,
            List<int> filterCategories = null)
        {
            var result = new List<SymbolSelection>();

            try
            {
                // The using block disposes the form whether or not the dialog is confirmed, and
                // each flag maps to the matching Disable property.
                using(var frmSelect = new OptionChainForm(this)
                {
                    DisableOptions             = flags.HasFlag(SymbolSelectionFlags.DisableOptions),
                    DisableLiveFeedSelections  = flags.HasFlag(SymbolSelectionFlags.DisableLiveFeedSelections),
                    DisableSymbolFilter        = flags.HasFlag(SymbolSelectionFlags.DisableSymbolFilter),
                    DisableCustomPortfolioMenu = flags.HasFlag(SymbolSelectionFlags.DisableCustomPortfolioMenu),
                    FilterCategories           = filterCategories
                })
                {
                    if(previousSymbol != null)
                        frmSelect.PreviousSymbol = previousSymbol;

                    // Selections are taken only on OK; a cancelled dialog returns the empty list.
                    if(frmSelect.ShowDialog() == DialogResult.OK)
                    {
                        result.AddRange(frmSelect.MultipleSelection);
                    }
                }
                return result;
            } catch(Exception e)
            {
                Logger.DFFendetix.Error(e);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, BrokerOrderParameters bop)
        {
            // Fendetix does not account for using SMs with brokerages.
            return null;
        }

        public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            // Null sorts before any non-null selection, and two nulls are equal.
            if(s1 == null && s2 == null)
                return 0;

            if(s1 == null && s2 != null)
                return -1;

            if(s1 != null && s2 == null)
                return 1;

            // DataFeed decides first and Identifier breaks ties: "A"/"Z" sorts before "B"/"C"
            // because "A" < "B". Both use culture-sensitive, case-sensitive string.Compare.
            var Result = string.Compare(s1.DataFeed, s2.DataFeed);

            if(Result != 0)
                return Result;

            return string.Compare(s1.Identifier, s2.Identifier);
        }

        public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            // Order symbols use the same ordering as realtime symbols.
            return CompareRealtimeSymbols(s1, s2);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void OrderConfirmationDisabled()
        {
        }
        #endregion
    }
}
