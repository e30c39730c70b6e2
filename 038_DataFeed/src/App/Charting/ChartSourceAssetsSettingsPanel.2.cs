/*
 * Turns the panel's asset grid into a MultipleAssetsChartSelection and fills that grid back from
 * saved selections, while also styling its amount cell. AddAssetRow and AddSelectedAssetRow store
 * each ChartSourceAssetElement in its row's Tag and write a mode and a value as the last two
 * cells. BuildChartSelection later reads them back through the Tag and the columnStatus and
 * amountColumn cells, together with the periodicity combo, interval, row limit and note inputs.
 * The other handlers lock the interval for day, week and month periodicities, and color and format
 * amount cells by sign and mode.
 */
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Windows.Forms;
using GridCell = DevComponents.DotNetBar.SuperGrid.GridCell;
using SuperGridControl = DevComponents.DotNetBar.SuperGrid.SuperGridControl;
using System;
using System.Drawing;
using VisualStyle = DevComponents.DotNetBar.SuperGrid.Style.VisualStyle;
using DataFeed;
using DataFeed.Selections;
using beeUI;
using beeSettings;
using zalneBex;

namespace App.Charting
{
    internal sealed partial class ChartSourceAssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {
        /// <summary>
        /// Returns null instead of a partial selection when any step throws, after logging the
        /// exception, so callers must handle a null result.
        /// </summary>
        private MultipleAssetsChartSelection BuildChartSelection()
        {
            try
            {
                MultipleAssetsChartSelection selection = new MultipleAssetsChartSelection();
                Periodicity tp = (Periodicity) beeUI.ComboItem.GetComboValue(splitAmountEditor.SymbolComboBox, 3);
                foreach (GridElement element in assetGrid.PrimaryGrid.Rows)
                {
                    // Only data rows carry an asset, so any other grid element is skipped.
                    if (!(element is GridRow))
                        continue;

                    // Rows whose Tag is not a ChartSourceAssetElement are ignored and never reach
                    // the selection.
                    ChartSourceAssetElement security = (element as GridRow).Tag as ChartSourceAssetElement;

                    if (security == null)
                        continue;

                    QuantityAmountMode QtyAmount;

                    // Casting a null or non-enum cell value throws, and such a row falls back to
                    // FixedQuantity instead of being dropped.
                    try
                    {
                        QtyAmount = (QuantityAmountMode)(element as GridRow).Cells[columnStatus].Value;
                    }
                    catch
                    {
                        QtyAmount = QuantityAmountMode.FixedQuantity;
                    }

                    int BaseQuantity = 1;
                    Double BaseAmount = 0;
                    Double Value = 0;
                    try
                    {
                        Value = Convert.ToDouble((element as GridRow).Cells[amountColumn].Value);
                    }
                    catch
                    {
                        continue;
                    }
                    if (double.IsNaN(Value))
                        continue;
                    // Only one of the two base fields receives the value; the other keeps its
                    // default. With FixedQuantity and 2.7, BaseQuantity becomes 2 by truncation
                    // and BaseAmount stays 0. In the other mode, BaseAmount becomes 2.7 and
                    // BaseQuantity stays 1.
                    if (QtyAmount == QuantityAmountMode.FixedQuantity)
                    {
                        BaseQuantity = (int)Value;
                    }
                    else
                    {
                        BaseAmount = Value;
                    }
                    selection.Assets.Add(security, new QuantityAmountSelection { QuantityAmount = QtyAmount, BaseQuantity = BaseQuantity, BaseAmount = BaseAmount });
                }
                // Timeframe, bar count and name are set once, after the loop, so they apply to the
                // whole selection rather than to each asset.
                selection.Timeframe = new PeriodicityPair(tp, intervalInput.Value);
                selection.BarsCount = RowLimitInput.Value;
                selection.Name = splitAmountEditor.NoteTextBox.Text;
                return selection;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return null;
            }
        }
        
        /// <summary>
        /// For day, week and month periodicities, the interval is forced to 1 and locked. Any other
        /// periodicity re-enables it and keeps whatever value was already there.
        /// </summary>
        private void UpdateTimeframeEnabled(object sender, System.EventArgs e)
        {
            Periodicity selectedPeriodicity = (Periodicity)beeUI.ComboItem.GetComboValue(splitAmountEditor.SymbolComboBox, 3);
            switch (selectedPeriodicity)
            {
                case Periodicity.Days:
                case Periodicity.Weeks:
                case Periodicity.Months:
                    intervalInput.Value = 1;
                    intervalInput.Enabled = false;
                    return;
            }
            intervalInput.Enabled = true;
        }

        private void AddAssetRow(ChartSourceAssetElement security)
        {
            // Assets without a data symbol cannot fill the first two cells, so no row is added for
            // them.
            if (security == null || security.DataSymbol == null)
                return;

            // The orders feed is shown only when it differs from the data feed; otherwise its cell
            // is empty. New rows default to FixedQuantity with a quantity of 1.
            GridRow row = new GridRow(new object[] 
            {
                security.DataSymbol.Name, 
                security.DataSymbol.DataFeed,
                security.OrdersSymbol != null ? security.OrdersSymbol.Symbol: string.Empty,
                security.OrdersSymbol != null && 
                security.OrdersSymbol.DataFeed != security.DataSymbol.DataFeed
                ? security.OrdersSymbol.DataFeed: string.Empty,
                QuantityAmountMode.FixedQuantity,
                1
            });
            // The Tag is how BuildChartSelection and FormatCellValue get the asset back from a
            // row.
            row.Tag = security;
            this.assetGrid.PrimaryGrid.Rows.Add(row);
        }

        /// <summary>
        /// Restores a saved asset. With no saved selection, it falls back to the defaults of
        /// AddAssetRow.
        /// </summary>
        private void AddSelectedAssetRow(ChartSourceAssetElement security, QuantityAmountSelection selection)
        {
            if (selection == null)
            {
                AddAssetRow(security);
                return;
            }
            
            if (security == null)
                return;
            
            if (security.DataSymbol == null)
                return;

            // The last cell holds BaseQuantity or BaseAmount to match the mode.
            // BuildChartSelection then reads this same value back into the matching field.
            GridRow row = new GridRow(
                new object[]
                {
                    security.DataSymbol.Name,
                    security.DataSymbol.DataFeed,
                    security.OrdersSymbol != null ? security.OrdersSymbol.Symbol: string.Empty,
                security.OrdersSymbol != null &&
                    security.OrdersSymbol.DataFeed != security.DataSymbol.DataFeed
                    ? security.OrdersSymbol.DataFeed: string.Empty,
                    selection.QuantityAmount,
                    selection.QuantityAmount == QuantityAmountMode.FixedQuantity ? selection.BaseQuantity : selection.BaseAmount
                });
            row.Tag = security;
            this.assetGrid.PrimaryGrid.Rows.Add(row);
        }

        
        /// <summary>
        /// Colors only amount cells, and only in their unselected, non-read-only states, so
        /// selection highlighting is left unchanged.
        /// </summary>
        private void ApplyCellStyle(object sender, GridGetCellStyleEventArgs e)
        {

            Double val;

            if (e != null)
            {
                if (e.GridCell != null && e.GridCell.GridRow != null && e.GridCell.GridColumn != null && e.Style != null)
                {
                    if (e.GridCell.GridColumn == amountColumn)
                    {
                        StyleType styleType = e.StyleType;
                        if (styleType == StyleType.Selected || styleType == StyleType.SelectedMouseOver)
                            return;
                        if (styleType >= StyleType.ReadOnlySelected && styleType <= StyleType.ReadOnlySelected + 4)
                            return;

                        // Non-finite values keep the grid's default text color.
                        val = Convert.ToDouble(e.GridCell.Value);
                        if (double.IsNaN(val) || double.IsInfinity(val))
                            return;

                        var style = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
                        // A canvas luminance above 127 uses Green and Red; otherwise the lighter
                        // PaleGreen and Coral are used. Values above double.Epsilon count as
                        // positive, so 0 is shown in the negative color.
                        var luminance = style.CanvasColor.Luminance();
                        var positiveColor = luminance > 127 ? Color.Green : Color.PaleGreen;
                        var negativeColor = luminance > 127 ? Color.Red : Color.Coral;
                        e.Style.TextColor = val > double.Epsilon ? positiveColor : negativeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the displayed text of amount cells; the cell value itself is untouched.
        /// </summary>
        private void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e != null)
            {
                if (e.GridCell != null && e.GridCell.GridRow != null)
                {
                    if (e.GridCell.GridColumn == amountColumn)
                    {
                        double val = Convert.ToDouble(e.GridCell.Value);

                        if (double.IsNaN(val))
                            return;

                        QuantityAmountMode Type;

                        try
                        {
                            // Falls back to FixedQuantity when the mode cell cannot be cast, the
                            // same way BuildChartSelection does.
                            Type = (QuantityAmountMode)e.GridCell.GridRow.Cells[columnStatus].Value;
                        }
                        catch
                        {
                            Type = QuantityAmountMode.FixedQuantity;
                        }

                        switch (Type)
                        {
                            case QuantityAmountMode.FixedQuantity:
                                {
                                    // Whole numbers without decimals, with negatives shown in
                                    // parentheses: -5 is displayed as (5), and 2.6 as 3.
                                    e.FormattedValue = val.ToString("0;(0)");
                                    return;
                                }
                            case QuantityAmountMode.Amount:
                                {
                                    ChartSourceAssetElement Symbol = e.GridCell.GridRow.Tag as ChartSourceAssetElement;

                                    if (Symbol == null)
                                        return;

                                    // The orders symbol takes precedence for the currency; the
                                    // data symbol is used only when there is no orders symbol.
                                    var Asset = Symbol.OrdersSymbol ?? Symbol.DataSymbol;

                                    string symbol;

                                    // The text is replaced only for a SymbolSelection whose
                                    // currency code has a known symbol; otherwise the default
                                    // formatting stays.
                                    if (Asset as SymbolSelection != null)
                                    {
                                        if (!Currencies.TryGetCurrencySymbol((Asset as SymbolSelection).CurrencyCode, out symbol))
                                            return;
                                        e.FormattedValue = val.ToCurrencyString(symbol);
                                    }
                                    return;
                                }
                            default:
                                return;
                        }
                    }
                }
            }
        }
    }
}
