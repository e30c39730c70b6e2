/*
 * Handles double-clicks on the results grid and builds instrument result lists for the symbol
 * search window. SearchInstruments searches the lists in saxoClient.ag for one asset type, and
 * CollectMatchingInstruments searches them for every asset type. Both filter by exchange when one
 * is given and then by the search text. Both return null when the client or its lists are missing,
 * or when filtering throws, in which case the exception is logged. SortInstruments drops option
 * assets and orders the rest, and MatchesFilter decides whether an instrument stands for its group
 * within a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymbolSearch
{
    internal sealed partial class SymbolSearchForm : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Selects the double-clicked row, lets pending window messages run, and then confirms the
        /// choice as if OK had been clicked. Clicks that carry no cell or row are ignored.
        /// </summary>
        private void OnResultsCellDoubleClick(object sender,
           DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
            {
                return;
            }

            resultsGrid.PrimaryGrid.Select((DevComponents.DotNetBar.SuperGrid.GridContainer)e
              .GridCell
              .GridRow);

            System.Windows.Forms.Application.DoEvents();
            //do it here after the grid is somewhat repainted...
            //...otherwise somtimes while the parent grid is updating(thus adding 0 bytes...
            //...in the control collection), the client event calls i.e. control.BeginInvoke occurs 
            OnOkClick(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Returns the matches for one asset type, or null when saxoClient, saxoClient.ag or the
        /// entry for assetType is missing. An empty list means nothing matched.
        /// </summary>
        private List<SaxoBank.SearchInstrumentsDescription> SearchInstruments(SaxoBank.AssetType assetType, string exchangeId,
           string searchText)
        {
            ExchangeTextFilter filter = new ExchangeTextFilter();
            filter.ExchangeId = exchangeId;
            filter.SearchText = searchText;

            List<SaxoBank.SearchInstrumentsDescription> o;
            try
            {
                if (saxoClient == null)
                {
                    return null;
                }

                if (saxoClient.ag == null)
                {
                    return null;
                }

                // A missing key leaves t null, so the next check returns null.
                if (!saxoClient.ag.TryGetValue(assetType, out List<SaxoBank.SearchInstrumentsDescription> t))
                {
                    t = null;
                }

                if (t == null)
                {
                    return null;
                }

                // The exchange filter runs only when an exchange id is given, but the text filter
                // always runs.
                if (!MarketOrderForm.IsBlankText(filter.ExchangeId, 273, 'ċ'))
                {
                    t = t.Where(filter.MatchesExchange).ToList();
                }

                t = t.Where(filter.MatchesSearchText).ToList();

                o = t;
            }
            catch (Exception ex)
            {
                // A failure is logged and returned as null, the same result as missing data.
                PanelState.GetSaxoLogger(295, 'ŭ').Error(ex);
                o = null;
            }

            return o;
        }

        /// <summary>
        /// Gathers matches from every asset type into one list and matches the text against the
        /// description or the symbol. An asset type whose list is null is skipped instead of ending
        /// the search.
        /// </summary>
        private List<SaxoBank.SearchInstrumentsDescription> CollectMatchingInstruments(string exchangeId,
           string searchText)
        {
            DescriptionSymbolFilter filter = new DescriptionSymbolFilter();
            filter.ExchangeId = exchangeId;
            filter.SearchText = searchText;

            List<SaxoBank.SearchInstrumentsDescription> t = null;
            try
            {
                if (saxoClient == null)
                {
                    return null;
                }

                if (saxoClient.ag == null)
                {
                    return null;
                }

                List<SaxoBank.SearchInstrumentsDescription> o = new List<SaxoBank.SearchInstrumentsDescription>();
                foreach (KeyValuePair<SaxoBank.AssetType, List<SaxoBank.SearchInstrumentsDescription>> l in saxoClient.ag)
                {
                    List<SaxoBank.SearchInstrumentsDescription> v = l.Value;
                    if (v == null)
                    {
                        continue;
                    }

                    if (!MarketOrderForm.IsBlankText(filter.ExchangeId, 181, '¯'))
                    {
                        v = v
                       .Where(filter.MatchesExchange).ToList();
                    }

                    v = v
                       .Where(filter.MatchesDescriptionOrSymbol)
                       .ToList();

                    o.AddRange(v);
                }

                t = o;
            }
            catch (Exception ex)
            {
                PanelState
                   .GetSaxoLogger(952, 'ϲ')
                   .Error(ex);
                t = null;
            }

            return t;
        }

        /// <summary>
        /// Replaces c through ref with a filtered and sorted copy, and leaves null or empty input
        /// unchanged. The order is tradable rank ascending, then primary-listing-and-identifier
        /// matches first, then description, currency code and exchange id.
        /// </summary>
        private static void SortInstruments(ref List<SaxoBank.SearchInstrumentsDescription> c)
        {
            if (c == null)
            {
                return;
            }

            if (c.Count < 1)
            {
                return;
            }

            c = c
               .Where(InstrumentHelper.Instance.IsNotOptionAsset)
               .OrderBy(InstrumentHelper.Instance.TradableRankOf)
               .ThenByDescending(InstrumentHelper.Instance.MatchesPrimaryListingAndIdentifier)
               .ThenBy(InstrumentHelper.Instance.GetDescription)
               .ThenBy(InstrumentHelper.Instance.GetCurrencyCode)
               .ThenBy(InstrumentHelper.Instance.GetExchangeId)
               .ToList();
        }

        /// <summary>
        /// Returns false for a null c or a null or empty e. Returns true when c has no primary
        /// listing or when c is its own primary listing. Otherwise c needs a group id and must
        /// appear in e.
        /// </summary>
        private static bool MatchesFilter(SaxoBank.SearchInstrumentsDescription c,
           List<SaxoBank.SearchInstrumentsDescription> e)
        {
            GroupFilter groupFilter = new GroupFilter();
            groupFilter.Reference = c;

            if (groupFilter.Reference == null)
            {
                return false;
            }

            if (e == null)
            {
                return false;
            }

            if (e.Count < 1)
            {
                return false;
            }

            if (!groupFilter.Reference.PrimaryListing.HasValue)
            {
                return true;
            }

            if (groupFilter.Reference.Identifier.HasValue
               && groupFilter.Reference.PrimaryListing.Value == groupFilter.Reference.Identifier.Value)
            {
                return true;
            }

            if (!groupFilter.Reference.GroupID.HasValue)
            {
                return false;
            }

            int index = e.IndexOf(groupFilter.Reference);
            if (index < 0)
            {
                return false;
            }

            // When no instrument in e matches the group, c is kept.
            SaxoBank.SearchInstrumentsDescription t = e.FirstOrDefault(groupFilter.MatchesGroup);
            if (t == null)
            {
                return true;
            }

            int groupIndex = e.IndexOf(t);
            if (groupIndex < 0)
            {
                return true;
            }

            // For example, c at index 2 with the first group match at index 5 gives true, while c
            // at index 5 with the match at index 2 gives false.
            return index < groupIndex;
        }
    }
}
