/*
 * Rebuilds the option-chain preview grid from the current underlying, which is taken from the info
 * panel or else from the strategy. An early return leaves a message in the empty grid and sets the
 * full-redraw flag when there is no underlying or no chain. Otherwise the legs are priced in
 * parallel for every expiry, and each expiry that passes the filter becomes an expanded parent
 * row. Its child rows are one per strike, each pairing a call and a put. The busy flag on
 * underlyingInfo blocks re-entry, and the finally block always closes the grid's data update and
 * clears that flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using calneVo;
using beeUI;
using DataFeed;
using zalneBex;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : IxroLio.UI.AbstractPartControl
    {
        protected override void INT_FullRedraw()
        {
            var pricer = new ChainPricer();
            pricer.Owner = this;

            // This check sits outside the try, so a call that finds the control busy returns
            // without clearing the flag held by the running redraw.
            if (underlyingInfo.IsBusy)
                return;

            try
            {
                underlyingInfo.IsBusy = true;

                // The grid is paired with EndDataUpdate in the finally block, so every early
                // return and exception still closes the update.
                superGrid.PrimaryGrid.BeginDataUpdate();
                superGrid.PrimaryGrid.Rows.Clear();

                pricer.Underlying = underlyingInfo.Underlying;
                if (pricer.Underlying == null)
                {
                    if (strategy != null)
                        pricer.Underlying = strategy.MainUnderlying;

                    if (pricer.Underlying == null)
                    {
                        superGrid.PrimaryGrid.NoRowsText = CtlPortfolioHistoryDataChart.DecodeString(27, 20, 1119915846, 4);
                        // Setting this flag marks the redraw as incomplete so a later pass can
                        // retry once an underlying is available.
                        m_fullRedrawRequired = true;
                        return;
                    }
                }

                if (pricer.Underlying.OptionsChain == null)
                {
                    superGrid.PrimaryGrid.NoRowsText = CtlDailyRealizedGeneric.DecodeString(2, null, null, 823596745);
                    m_fullRedrawRequired = true;
                    return;
                }

                if (pricer.Underlying.IsDownloadingChain)
                    superGrid.PrimaryGrid.NoRowsText = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690285188, typeof(CtlPortfolioHistoryDataChart), null, 0);

                int count = 0;

                var expiries = pricer.Underlying.OptionsChain.GetTradingClassesAndExpiries();
                // A null expiry list returns without setting the full-redraw flag or a message, so
                // the grid is left cleared.
                if (expiries == null)
                    return;

                // The analysis date, price reset and parallel leg pricing run only when at least
                // one expiry exists.
                if (expiries.Count >= 1)
                {
                    if (strategy != null)
                        underlyingInfo.AnalysisDate = strategy.AnalysisDate;
                    underlyingInfo.UnderlyingPrice = pricer.Underlying.Last;
                    ClearOptionCalcs();

                    Parallel.ForEach(expiries, new Action<OptionChainTradingClassExpirySelection>(pricer.CalculateLegs)); // retrieving the expiries beforehand (only once) and multi-threading massively improves performance
                }

                foreach (var p in expiries)
                {
                    var matcher = new ExpiryMatcher();
                    matcher.Selection = p;

                    // The matcher is built before this skip, but a null selection is never shown
                    // or counted.
                    if (p == null) continue;

                    // Strategy expiries are always shown. Other expiries must be in customExpiries
                    // when that list is set. Otherwise only the first filterMode rows pass. For
                    // example, with filterMode 3 and no strategy, only the first three non-null
                    // expiries appear.
                    if (strategy == null || strategy.Expiries == null || !strategy.Expiries.Contains(p))
                    {
                        if (customExpiries != null)
                        {
                            if (!customExpiries.Contains(p)) continue;
                        }
                        else if (count >= filterMode)
                        {
                            continue;
                        }
                    }

                    // Shown strategy expiries are counted too, so they use up the filterMode
                    // budget for the expiries that follow.
                    count++;

                    var r = new GridRow();
                    r.Cells.Clear();

                    for (int headerCount = 0; headerCount < superGrid.PrimaryGrid.Columns.Count; headerCount++)
                        r.Cells.Add(new GridCell());

                    r.Tag = p;

                    var expiryCell = r.Cells[columnMap[ColumnKey.Column5]];
                    expiryCell.Value = p.ToString();
                    ApplyStateColors(expiryCell, accentColor, underlyingInfo.BackColor, SecondaryColor, underlyingInfo.ForeColor);

                    r.Expanded = true;

                    superGrid.PrimaryGrid.Rows.Add(r);

                    // With explicit strikes selected, each expiry takes a copy of that list, so the
                    // strategy strikes added below do not carry over to later expiries.
                    List<double> strikes = underlyingInfo.CustomSelectedStrikes != null ? new List<double>(underlyingInfo.CustomSelectedStrikes) : null;
                    if (strikes == null)
                    {
                        // Strikes are ordered by pricer.StrikeDistance and trimmed to
                        // TSC_NumStrikesFromATM, then re-sorted by value. For example, with a
                        // limit of 2 and an ordering of [100, 95, 105], the result is [95, 100].
                        // When the list is no longer than the limit it stays in distance order.
                        strikes = pricer.Underlying.OptionsChain.GetStrikes(p.TradingClass, p.Expiry).OrderBy(pricer.StrikeDistance).ToList();

                        if (strikes.Count > underlyingInfo.TSC_NumStrikesFromATM)
                        {
                            strikes = strikes.Take(underlyingInfo.TSC_NumStrikesFromATM).ToList();
                            strikes.Sort();
                        }
                    }

                    if (strategy != null && strategy.Options != null)
                    {
                        // Strategy option strikes for this expiry are added after the chosen
                        // strikes, skipping duplicates and with no re-sort, so they appear at the
                        // end.
                        var strategyStrikes = strategy.Options.Where(matcher.Matches).ToList();
                        foreach (var t in strategyStrikes)
                        {
                            if (strikes.Contains(t.Strike)) continue;

                            strikes.Add(t.Strike);
                        }
                    }

                    foreach (double s in strikes)
                    {
                        OptionChainElement c;
                        OptionChainElement o;

                        pricer.Underlying.OptionsChain.GetElements(p.TradingClass, p.Expiry, s, out c, out o); // we retrieve the call and Put

                        // A strike gets a row only when both the call and the put exist in the
                        // chain and both have an entry in elementCache. Otherwise it is dropped
                        // silently.
                        if (c == null)
                            continue;

                        if (o == null)
                            continue;

                        ElementState opC;
                        if (!elementCache.TryGetValue(c, out opC))
                            opC = null;

                        ElementState opP;
                        if (!elementCache.TryGetValue(o, out opP))
                            opP = null;

                        if (opC == null)
                            continue;

                        if (opP == null)
                            continue;

                        var row = new GridRow();
                        for (int cellCount = 0; cellCount < superGrid.PrimaryGrid.Columns.Count; cellCount++)
                            row.Cells.Add(new GridCell());

                        UpdateRowCells(row, false, true, true);

                        // The tag carries both legs' state so later updates of this row can reach
                        // them.
                        row.Tag = new ChainRow { CallLeg = opC, PutLeg = opP };

                        // add a row
                        r.Rows.Add(row);

                        // The invariant culture keeps the strike text independent of the user's
                        // locale. The raw double is kept in the Tag.
                        row.Cells[columnMap[ColumnKey.Column5]].Value = s.ToString(CultureInfo.InvariantCulture);
                        row.Cells[columnMap[ColumnKey.Column5]].Tag = s;

                        // Column0 marks whether the call is among the selected options, and
                        // Column10 does the same for the put.
                        if (underlyingInfo.SelectedOptions.Contains(c))
                            row.Cells[columnMap[ColumnKey.Column0]].Value = IxroLio.UI.Resources.CtlFuturesTermStructure.DecodeString(null, 1909685459, 1);
                        else
                            row.Cells[columnMap[ColumnKey.Column0]].Value = IxroLio.UI.Resources.CtlFuturesTermStructure.DecodeString(null, 1909685466, 1);

                        if (underlyingInfo.SelectedOptions.Contains(o))
                            row.Cells[columnMap[ColumnKey.Column10]].Value = IxroLio.UI.Resources.CtlFuturesTermStructure.DecodeString(null, 1909685458, 0);
                        else
                            row.Cells[columnMap[ColumnKey.Column10]].Value = IxroLio.UI.Resources.CtlFuturesTermStructure.DecodeString(null, 1909685470, 5);

                        RefreshChainRow(row, pricer.Underlying);
                        ApplyStateColors(row.Cells[columnMap[ColumnKey.Column5]], accentColor, underlyingInfo.BackColor, SecondaryColor, underlyingInfo.ForeColor);
                    }
                }

                // This message replaces any earlier one once the rows are built, including the
                // downloading-chain message.
                superGrid.PrimaryGrid.NoRowsText = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690284921, typeof(CtlFuturesTermStructure), null, 7);

                // This is reached only after a full build, not after an early return or an
                // exception.
                m_autoSize = true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the grid may keep rows added before the
                // failure.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                superGrid.PrimaryGrid.EndDataUpdate();
                underlyingInfo.IsBusy = false;
            }
        }
    }
}
