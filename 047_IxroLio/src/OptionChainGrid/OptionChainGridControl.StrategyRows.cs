/*
 * Builds one child row per strike under a given grid row, comparing the main strategy with each
 * other strategy context for a single expiration. Strikes come from the chain, optionally
 * filtered, ordered by a key that RowContext computes from the last price, and capped at
 * gridHost.pendingCount. Strikes of priced options already held by any strategy are then added
 * back. For each strike the call and put of every strategy are looked up, added to the chain if
 * absent, and written into the row, which is then priced, filled with position and result cells,
 * and colored.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl : AbstractPartControl
    {
        /// <summary>
        /// Returns early, adding no rows, when the chain, parent row, strategy state or strike list
        /// is null, or the strike list is empty.
        /// </summary>
        private void BuildStrategyRows(OptionChain optionChain, DateTime expiration, GridRow gridRow, double last, string selection)
        {
            RowContext context = new RowContext();
            context.Owner = this;
            context.Offset = last;

            if (optionChain == null || gridRow == null)
                return;

            if (strategyContexts == null || strategy == null)
                return;

            List<double> strikes = optionChain.GetStrikes(selection, expiration);
            if (strikes == null)
                return;

            if (strikes.Count < 1)
                return;

            // Filtering applies only when gridHost.priceValues is set; otherwise every strike the
            // chain returns stays in.
            if (gridHost.priceValues != null)
                strikes = strikes.Where(context.ContainsStrike).ToList();
            // Sorts by the key context.OffsetStrike computes, with context.Offset set to last,
            // then keeps at most gridHost.pendingCount strikes; with a count of zero none survive
            // this step.
            strikes = strikes.OrderBy(context.OffsetStrike).Take(gridHost.pendingCount).ToList();

            // Adds the strikes of options in the main strategy whose Last is nonzero, so they get
            // rows even when the cut above dropped them; the Contains check prevents duplicate
            // rows.
            foreach (Security security in strategy.Securities)
            {
                if (!(security is Option option) || option.Last == 0)
                    continue;

                if (!strikes.Contains(option.Strike))
                    strikes.Add(option.Strike);
            }

            // Does the same for every other strategy context, skipping null contexts and contexts
            // without securities.
            foreach (StrategyContext strategyContext in strategyContexts)
            {
                if (strategyContext == null || strategyContext.Securities == null)
                    continue;

                foreach (Security security in strategyContext.Securities)
                {
                    if (!(security is Option option) || option.Last == 0)
                        continue;

                    if (!strikes.Contains(option.Strike))
                        strikes.Add(option.Strike);
                }
            }

            // Copies the contexts with the main strategy at index 0, so the first entry of
            // callOptions and putOptions always belongs to it.
            List<StrategyContext> Strategies = new List<StrategyContext>(strategyContexts);
            Strategies.Insert(0, strategy);

            // The added strikes were appended at the end, so sorting restores ascending strike
            // order for the rows.
            strikes.Sort();
            foreach (double strike in strikes)
            {

                List<Option> callOptions = new List<Option>();
                List<Option> putOptions = new List<Option>();
                // Skipped strategies add to neither list, so both lists keep the same length and
                // the same order of strategies.
                foreach (StrategyContext Strategy in Strategies)
                {
                    if (Strategy == null)
                        continue;

                    Underlying underlying = ctlQuickComparison.GetMainUnderlying(Strategy, 737, '˝');
                    if (underlying == null)
                        continue;

                    SymbolSelection symbolSelection = frmQuickComparison.GetSymbolSelection(underlying, '~', 38);
                    if (symbolSelection == null)
                        continue;

                    Security call = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.FindOptionSeries(Strategy,
                        underlying, selection, DataFeed.OptionSeries.CALL, strike, expiration, 196, '¹');

                    Security put = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.FindOptionSeries(Strategy,
                        underlying, selection, DataFeed.OptionSeries.PUT, strike, expiration, 124, '\u0001');

                    // Calls not found in the chain are created through AddOptionToChain for this
                    // strike, expiration and series.
                    if (!(call is Option))
                    {
                        call = PropertyGridCell.AddOptionToChain(Strategy,
                            FrmExtendedChain.GetSymbolIdentifier(symbolSelection, 395, 'Ǉ'), selection,
                            DataFeed.OptionSeries.CALL, strike, expiration, false, true, 'ä', 144);
                    }

                    if (put == null)
                    {
                        put = PropertyGridCell.AddOptionToChain(Strategy,
                            FrmExtendedChain.GetSymbolIdentifier(symbolSelection, 408, 'ǔ'), selection,
                            DataFeed.OptionSeries.PUT, strike, expiration, false, true, 'ɂ', 566);
                    }

                    callOptions.Add(call as Option);
                    putOptions.Add((Option)put);
                }

                // The strike is stored in Tag as a double for later lookups, while the cell shows
                // it as invariant N2 text, so 105 becomes "105.00" and 1250.5 becomes "1,250.50".
                GridRow row = new GridRow();
                PropertyGridCell.AddRowCells(row, gridHost.superGrid.PrimaryGrid, '\u0081', 227);
                row.Tag = strike;
                row.Cells[IxroLio.Chain.Resources.ctlComparison.GetGridColumn(gridHost.superGrid, (object)ColumnId.Strike, (GridPanel)null, 'Ζ', 'Ϩ')].Value
                    = strike.ToString("N2", CultureInfo.InvariantCulture);
                // The row is attached to the parent before its option cells are filled and priced.
                gridRow.Rows.Add(row);
                FillOptionCells(row, callOptions, putOptions);

                // Pricing runs first, and the fixed position and result cells are written after
                // it, one for each call and put column from 1 to 4.
                UpdateRowPricing(optionChain, row, last, selection);
                ApplyCellValue(row, ColumnId.CallPosition4, WhatIfSettings.DecodeString(13L, 1052198175, 6));
                ApplyCellValue(row, ColumnId.CallPosition3, WhatIfSettings.DecodeString(13L, 1052198161, 8));
                ApplyCellValue(row, ColumnId.CallPosition2, WhatIfSettings.DecodeString(3L, 1052198161, 8));
                ApplyCellValue(row, ColumnId.CallPosition1, WhatIfSettings.DecodeString(4L, 1052198169, 0));
                ApplyCellValue(row, ColumnId.CallResult4, ctlQuickComparison.DecodeString(966056603, null, 3));
                ApplyCellValue(row, ColumnId.CallResult3, ctlQuickComparison.DecodeString(966056604, null, 4));
                ApplyCellValue(row, ColumnId.CallResult2, ctlQuickComparison.DecodeString(966056602, null, 2));
                ApplyCellValue(row, ColumnId.CallResult1, ctlQuickComparison.DecodeString(966056607, null, 7));
                ApplyCellValue(row, ColumnId.PutPosition1, WhatIfSettings.DecodeString(15L, 1052198169, 0));
                ApplyCellValue(row, ColumnId.PutPosition2, WhatIfSettings.DecodeString(9L, 1052198171, 2));
                ApplyCellValue(row, ColumnId.PutPosition3, WhatIfSettings.DecodeString(11L, 1052198170, 3));
                ApplyCellValue(row, ColumnId.PutPosition4, WhatIfSettings.DecodeString(4L, 1052198173, 4));
                ApplyCellValue(row, ColumnId.PutResult1, ctlQuickComparison.DecodeString(966056606, null, 6));
                ApplyCellValue(row, ColumnId.PutResult2, ctlQuickComparison.DecodeString(966056600, null, 0));
                ApplyCellValue(row, ColumnId.PutResult3, ctlQuickComparison.DecodeString(966056600, null, 0));
                ApplyCellValue(row, ColumnId.PutResult4, ctlQuickComparison.DecodeString(966056601, null, 1));
                // Coloring runs last so it acts on the cell values set above.
                ColorizeRowCells(row);
            }
        }

    }
}
