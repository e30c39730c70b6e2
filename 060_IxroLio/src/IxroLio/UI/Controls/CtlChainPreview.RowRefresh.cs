/*
 * Refreshes one option-chain grid row, showing the call leg in columns 0 to 4 and the put leg in
 * columns 6 to 10. For each leg it looks up a matching option in the current strategy by trading
 * class, series, strike and expiry. A visible match fills the cells in white with its live delta,
 * volatility and bid/ask midpoint and paints the band column in the leg color. Otherwise the cells
 * show the chain's own values in light sky blue and the band takes the grid defaults. The
 * background then depends on whether the leg is in the strategy or selected, and on where the
 * strike sits against the spot price.
 */
using System;
using System.Drawing;
using App.OptionStrategyEditors;
using calneVo;
using galdaLio.Options;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Controls {
    public sealed partial class CtlChainPreview : AbstractPartControl {
        #region Methods

        /// <summary>
        /// Nothing is drawn and no error is raised when the strategy, row or underlying is missing,
        /// or when the row's Tag is not a ChainRow with both legs and both Option2 values set;
        /// every later step dereferences these without further checks.
        /// </summary>
        void RefreshChainRow(GridRow row, Underlying underlying) {
            if (strategy == null || row == null || underlying == null) return;
            ChainRow chainRow = row.Tag as ChainRow;
            if (chainRow == null || chainRow.CallLeg == null || chainRow.PutLeg == null) return;
            if (chainRow.CallLeg.Option2 == null || chainRow.PutLeg.Option2 == null) return;

            // The spot price is read once and then used for both legs, so the call and put sides
            // of a row are always judged against the same value.
            double spotPrice = Parts.CtlStrategyPropertiesHorizontal.GetSecurityValue(underlying, 877, '\u031B');
            Color backColor;
            Color selectedBackColor;
            GridCell cell;

            //// Call
            Option callOption = SettlementGridControl.FindOptionForUnderlying(
                strategy,
                underlying,
                chainRow.CallLeg.Element?.Symbol?.TradingClass,
                OptionSeries.CALL,
                chainRow.CallLeg.Option2.Strike,
                OptionEditorControl.GetExpiryDate(chainRow.CallLeg.Option2, '\u0268', '\u0230'),
                498,
                422) as Option;
            // A match that exists but is Hidden takes the same path as no match at all, so it
            // falls back to the chain's own data.
            if (callOption != null && !callOption.Hidden) {
                // Every GetCell result is null-checked, so a column missing from the grid is
                // skipped without affecting the other cells.
                cell = superGrid.GetCell(row, ColumnKey.Column1) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.White;
                    cell.Value = Math.Round(callOption.Delta, 3);
                }
                cell = superGrid.GetCell(row, ColumnKey.Column2) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.White;
                    cell.Value = Math.Round(callOption.Volatility, 2);
                }
                cell = superGrid.GetCell(row, ColumnKey.Column3) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.White;
                    // The mid is (Ask + Bid) / 2, snapped to the leg's minimum tick; for example,
                    // a bid of 1.20 and an ask of 1.30 give 1.25, which stays 1.25 on a 0.05 tick.
                    cell.Value = Extensions.RoundTick((callOption.Ask + callOption.Bid) / 2d, chainRow.CallLeg.MinTick);
                }
                //Draw colored band
                cell = superGrid.GetCell(row, ColumnKey.Column4) as GridCell;
                // The band column shows the strategy leg's own color in both the normal and
                // selected states, so selecting the row does not hide which leg it belongs to.
                if (cell != null) {
                    cell.CellStyles.Default.Background.Color1 = callOption.LegColor;
                    cell.CellStyles.Default.Background.Color2 = callOption.LegColor;
                    cell.CellStyles.Selected.Background.Color1 = callOption.LegColor;
                    cell.CellStyles.Selected.Background.Color2 = callOption.LegColor;
                }
                cell = superGrid.GetCell(row, ColumnKey.Column0) as GridCell;
                // An empty marker cell gets one decoded string, and a value differing from a
                // second decoded string is replaced by a third; a value equal to the second string
                // is left alone.
                if (cell != null) {
                    if (cell.Value == null) {
                        cell.Value = CtlPortfolioHistoryDataChart.DecodeString(18, 3, 1119914221, 4);
                    }
                    else if (cell.Value.ToString() != CtlPortfolioHistoryDataChart.DecodeString(31, 23, 1119914220, 5)) {
                        cell.Value = CtlPortfolioHistoryDataChart.DecodeString(26, 29, 1119914220, 5);
                    }
                }
            }
            else {
                // Without a visible strategy match, the values come from the chain's Option2 and
                // the price is Option2.Price rounded to the tick, not a bid/ask midpoint; the
                // marker column is not written in this branch.
                cell = superGrid.GetCell(row, ColumnKey.Column1) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
                    cell.Value = Math.Round(chainRow.CallLeg.Option2.Delta, 3);
                }
                cell = superGrid.GetCell(row, ColumnKey.Column2) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
                    cell.Value = Math.Round(chainRow.CallLeg.Option2.Volatility, 2);
                }
                cell = superGrid.GetCell(row, ColumnKey.Column3) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
                    cell.Value = Extensions.RoundTick(chainRow.CallLeg.Option2.Price, chainRow.CallLeg.MinTick);
                }
                // The band color is reset to the grid's default visual styles, which clears any
                // leg color left there by an earlier refresh.
                cell = superGrid.GetCell(row, ColumnKey.Column4) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
                    cell.CellStyles.Default.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color2;
                    cell.CellStyles.Selected.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
                    cell.CellStyles.Selected.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2;
                }
            }

            // Strategy legs and legs in underlyingInfo.SelectedOptions get their own fixed colors
            // instead of the shared OTM/ITM ones, split by strike against spot the same way.
            if ((callOption != null && !callOption.Hidden) || underlyingInfo.SelectedOptions.Contains(chainRow.CallLeg.Element)) {
                // For a call, only a strike strictly above spot counts as out of the money; with
                // spot at 100, strike 105 gets the first colors, while strikes 100 and 95 both get
                // the second.
                if (chainRow.CallLeg.Option2.Strike > spotPrice) {
                    backColor = Color.FromArgb(50, 50, 128);
                    selectedBackColor = Color.FromArgb(40, 40, 110);
                }
                else {
                    backColor = Color.FromArgb(128, 128, 50);
                    selectedBackColor = Color.FromArgb(110, 100, 40);
                }
            }
            else if (chainRow.CallLeg.Option2.Strike > spotPrice) {
                backColor = beeSuperGrid.OTM_BackColor;
                selectedBackColor = beeSuperGrid.OTM_SelectedBackColor;
            }
            else {
                backColor = beeSuperGrid.ITM_BackColor;
                selectedBackColor = beeSuperGrid.ITM_SelectedBackColor;
            }
            // The background goes on columns 1, 2, 3 and 0 but not on column 4, so the band keeps
            // the color set above.
            cell = superGrid.GetCell(row, ColumnKey.Column1) as GridCell;
            if (cell != null) ApplyCellStyleColors(cell, backColor, selectedBackColor);
            cell = superGrid.GetCell(row, ColumnKey.Column2) as GridCell;
            if (cell != null) ApplyCellStyleColors(cell, backColor, selectedBackColor);
            cell = superGrid.GetCell(row, ColumnKey.Column3) as GridCell;
            if (cell != null) ApplyCellStyleColors(cell, backColor, selectedBackColor);
            cell = superGrid.GetCell(row, ColumnKey.Column0) as GridCell;
            if (cell != null) ApplyCellStyleColors(cell, backColor, selectedBackColor);

            //// Put
            Option putOption = SettlementGridControl.FindOptionForUnderlying(
                strategy,
                underlying,
                chainRow.PutLeg.Element?.Symbol?.TradingClass,
                OptionSeries.PUT,
                chainRow.PutLeg.Option2.Strike,
                OptionEditorControl.GetExpiryDate(chainRow.PutLeg.Option2, '\u0392', '\u03CA'),
                860,
                776) as Option;
            // Like the call side, a hidden match is treated as no match.
            if (putOption != null && !putOption.Hidden) {
                cell = superGrid.GetCell(row, ColumnKey.Column9) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.White;
                    cell.Value = Math.Round(putOption.Delta, 3);
                }
                cell = superGrid.GetCell(row, ColumnKey.Column8) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.White;
                    cell.Value = Math.Round(putOption.Volatility, 2);
                }
                cell = superGrid.GetCell(row, ColumnKey.Column7) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.White;
                    // The put mid uses the put leg's own MinTick, so the two sides can round to
                    // different tick sizes.
                    cell.Value = Extensions.RoundTick((putOption.Ask + putOption.Bid) / 2d, chainRow.PutLeg.MinTick);
                }
                //Draw colored band
                cell = superGrid.GetCell(row, ColumnKey.Column6) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.Background.Color1 = putOption.LegColor;
                    cell.CellStyles.Default.Background.Color2 = putOption.LegColor;
                    cell.CellStyles.Selected.Background.Color1 = putOption.LegColor;
                    cell.CellStyles.Selected.Background.Color2 = putOption.LegColor;
                }
                // The put marker follows the same pattern as the call marker, with its own set of
                // decoded strings.
                cell = superGrid.GetCell(row, ColumnKey.Column10) as GridCell;
                if (cell != null) {
                    if (cell.Value == null) {
                        cell.Value = CtlPortfolioHistoryDataChart.DecodeString(30, 24, 1119914217, 0);
                    }
                    else if (cell.Value.ToString() != CtlPortfolioHistoryDataChart.DecodeString(16, 10, 1119914209, 8)) {
                        cell.Value = CtlPortfolioHistoryDataChart.DecodeString(6, 25, 1119914216, 1);
                    }
                }
            }
            else {
                // The fallback shows the chain's put Option2 values in light sky blue.
                cell = superGrid.GetCell(row, ColumnKey.Column9) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
                    cell.Value = Math.Round(chainRow.PutLeg.Option2.Delta, 3);
                }
                cell = superGrid.GetCell(row, ColumnKey.Column8) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
                    cell.Value = Math.Round(chainRow.PutLeg.Option2.Volatility, 2);
                }
                cell = superGrid.GetCell(row, ColumnKey.Column7) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
                    cell.Value = Extensions.RoundTick(chainRow.PutLeg.Option2.Price, chainRow.PutLeg.MinTick);
                }
                // The put band is reset to the grid defaults in the same way as the call band.
                cell = superGrid.GetCell(row, ColumnKey.Column6) as GridCell;
                if (cell != null) {
                    cell.CellStyles.Default.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
                    cell.CellStyles.Default.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color2;
                    cell.CellStyles.Selected.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
                    cell.CellStyles.Selected.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2;
                }
            }

            // The put test is mirrored: a strike strictly below spot takes the first colors.
            if ((putOption != null && !putOption.Hidden) || underlyingInfo.SelectedOptions.Contains(chainRow.PutLeg.Element)) {
                // With spot at 100, a put at strike 95 takes the first colors, while strikes 100
                // and 105 take the second; a strike equal to spot lands in the second set on both
                // the call and put sides.
                if (chainRow.PutLeg.Option2.Strike < spotPrice) {
                    backColor = Color.FromArgb(50, 50, 128);
                    selectedBackColor = Color.FromArgb(40, 40, 110);
                }
                else {
                    backColor = Color.FromArgb(128, 128, 50);
                    selectedBackColor = Color.FromArgb(110, 110, 40);
                }
            }
            else if (chainRow.PutLeg.Option2.Strike < spotPrice) {
                backColor = beeSuperGrid.OTM_BackColor;
                selectedBackColor = beeSuperGrid.OTM_SelectedBackColor;
            }
            else {
                backColor = beeSuperGrid.ITM_BackColor;
                selectedBackColor = beeSuperGrid.ITM_SelectedBackColor;
            }
            // The background is applied to columns 9, 8, 7 and 10, leaving the put band in column
            // 6 untouched.
            cell = superGrid.GetCell(row, ColumnKey.Column9) as GridCell;
            if (cell != null) ApplyCellStyleColors(cell, backColor, selectedBackColor);
            cell = superGrid.GetCell(row, ColumnKey.Column8) as GridCell;
            if (cell != null) ApplyCellStyleColors(cell, backColor, selectedBackColor);
            cell = superGrid.GetCell(row, ColumnKey.Column7) as GridCell;
            if (cell != null) ApplyCellStyleColors(cell, backColor, selectedBackColor);
            cell = superGrid.GetCell(row, ColumnKey.Column10) as GridCell;
            if (cell != null) ApplyCellStyleColors(cell, backColor, selectedBackColor);
        }

        #endregion
    }
}
