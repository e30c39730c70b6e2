/*
 * Links the asset grid of the chart source settings panel to a MultipleAssetsChartSelection in
 * both directions. AddAssetRow and AddAssetRowWithQuantity turn an asset element into a grid row
 * and store the element in the row's Tag. BuildSelection walks those rows back into a selection,
 * reading each row's quantity mode cell and base value cell, then adds the bars count, the name
 * text and the timeframe controls. FormatCellValue and StyleCell answer the grid's formatting and
 * styling callbacks only for the base value column: they show a plain number or a currency string
 * and colour the text by sign. OnPeriodicityChanged keeps the timeframe multiplier input in step
 * with the chosen periodicity.
 */
namespace App.Charting;

using System;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

/// <summary>
/// Defines the <see cref="ChartSourceAssetsSettingsPanel" />
/// </summary>
internal sealed partial class ChartSourceAssetsSettingsPanel
    : IChartSourceAssetsSettingsControl
{
       /// <summary>
       /// The BuildSelection
       /// </summary>
       MultipleAssetsChartSelection BuildSelection()
       {
           // Any exception while reading rows or controls is logged, and the method then returns
           // null, so a caller gets either a complete selection or nothing.
           try
           {
               var selection = new MultipleAssetsChartSelection();
               foreach (var item in this.gridHost.grid.PrimaryGrid.Rows)
               {
                   // Only GridRow items whose Tag holds a ChartSourceAssetElement take part; any
                   // other row is skipped without notice.
                   if (item is GridRow row &&
               row.Tag is ChartSourceAssetElement element)
                   {
                       var quantityAmountMode = QuantityAmountMode.FixedQuantity;
                       try
                       {
                           // The cast throws when the cell is empty or holds something other than
                           // a mode, and the row then falls back to FixedQuantity instead of being
                           // dropped.
                           quantityAmountMode = (QuantityAmountMode)row.Cells[this.quantityAmountColumn].Value;
                       }
                       catch
                       {
                           quantityAmountMode = QuantityAmountMode.FixedQuantity;
                       }

                       // These defaults stay for the mode that is not chosen. An Amount row still
                       // carries BaseQuantity 1, and a FixedQuantity row carries BaseAmount 0. Any
                       // other mode value keeps both defaults.
                       var baseQuantity = 1;
                       double baseAmount = 0;
                       double value;
                       try
                       {
                           // If the base value can't be converted, the whole row is skipped, so
                           // that asset is left out of the selection rather than stored with a
                           // default.
                           value =
                           Convert.ToDouble(row.Cells[this.baseQuantityColumn].Value);
                       }
                       catch
                       {
                           continue;
                       }

                       // A NaN base value also leaves the asset out of the selection.
                       if (double.IsNaN(value))
                       {
                           continue;
                       }

                       switch (quantityAmountMode)
                       {
                           case QuantityAmountMode.FixedQuantity:
                               // Math.Round rounds halves to even by default, so 2.5 becomes 2,
                               // 3.5 becomes 4 and 7.4 becomes 7.
                               baseQuantity = (int)
                               Math.Round(value);
                               break;
                           case QuantityAmountMode.Amount:
                               // Amount mode keeps the value unrounded, so 250.75 stays 250.75.
                               baseAmount = value;
                               break;
                       }

                       var quantityAmount = new QuantityAmountSelection
                       {
                           QuantityAmount = quantityAmountMode,
                           BaseQuantity = baseQuantity,
                           BaseAmount = baseAmount,
                       };
                       selection.Assets.Add(element, quantityAmount);
                   }
               }

               selection.BarsCount = this.barsCountInput.Value;
               selection.Name = this.gridHost.textBox.Text;

               // The periodicity is read through the same combo lookup that OnPeriodicityChanged
               // uses and is paired with the numeric multiplier, so a Daily choice with multiplier
               // 2 yields a pair of Daily and 2.
               var tf = (Periodicity)beeUI.ComboItem.GetComboValue(this.cboTimeframe, 3);
               selection.Timeframe = new PeriodicityPair(tf,
               this.numTimeframe.Value);

               return selection;
           }
           catch (Exception ex)
           {
               Logger.Main.Error(ex);
               return null!;
           }
       }

       /// <summary>
       /// The OnPeriodicityChanged
       /// </summary>
    /// <param name="sender">The sender<see cref="object"/></param>
    /// <param name="e">The e<see cref="EventArgs"/></param>
    private void OnPeriodicityChanged
    (
        object sender,
        EventArgs e
    )
    {
        // Hourly and Monthly pin the multiplier to 1 and lock the input. Every other periodicity
        // re-enables the input and keeps whatever value it held before.
        switch
        (
            (Periodicity)beeUI.ComboItem.GetComboValue
            (
                this.cboTimeframe,
                3
            )
        )
        {
            case Periodicity.Hourly:
            case Periodicity.Monthly:
                this.numTimeframe!.Value = 1;
                this.numTimeframe!.Enabled = false;
                break;
            default:
                this.numTimeframe.Enabled = true;
                break;
        }
    }

       /// <summary>
       /// The AddAssetRow
       /// </summary>
       /// <param name="element">The element<see cref="ChartSourceAssetElement"/></param>
       private void AddAssetRow(ChartSourceAssetElement element)
       {
           // Elements that are null or have no data symbol produce no row. A new row starts in
           // FixedQuantity mode with base value 1.
           if (element == null)
           {
               return;
           }

           if (element.DataSymbol == null)
           {
               return;
           }

           // The orders feed cell stays blank when there is no orders symbol or when its feed
           // equals the data feed. The comparison is ordinal, so feeds that differ only in letter
           // case, such as "abc" and "ABC", count as different and both are shown.
           var row = new GridRow
           (
                    element.DataSymbol.Name!,
                    element.DataSymbol.DataFeed,
                    element.OrdersSymbol is null ?
                                                    string.Empty :
                                                    element.OrdersSymbol.Symbol,
                    element.OrdersSymbol is null ||
                    element.OrdersSymbol.DataFeed.
                    Equals
                    (
                        element.DataSymbol.DataFeed,
                        StringComparison.Ordinal
                    ) ?
                    string.Empty :
                    element.OrdersSymbol.DataFeed,
                    QuantityAmountMode.FixedQuantity,
                    1
           );

           // The element kept in Tag is what BuildSelection and FormatCellValue recover from the
           // row, so a row added without it would be ignored by both.
           row.Tag = element;
           this.gridHost.grid.PrimaryGrid.Rows.Add(row);
       }

       /// <summary>
       /// The AddAssetRowWithQuantity
       /// </summary>
       /// <param name="element">The element<see cref="ChartSourceAssetElement"/></param>
       /// <param name="selection">The selection<see cref="QuantityAmountSelection"/></param>
       private void AddAssetRowWithQuantity
       (
           ChartSourceAssetElement element,
           QuantityAmountSelection selection
       )
       {
           if (element == null)
           {
               return;
           }

           if (selection == null)
           {
               // With no stored quantity settings, the row gets the same FixedQuantity and 1
               // defaults that AddAssetRow uses.
               this.AddAssetRow(element);
               return;
           }

           if (element.DataSymbol == null)
           {
               return;
           }

           // The base value cell shows BaseQuantity in FixedQuantity mode and BaseAmount in any
           // other mode. For example, Amount with BaseAmount 500 shows 500.
           var row = new GridRow
           (
                    element.DataSymbol.Name!,
                    element.DataSymbol.DataFeed,
                    element.OrdersSymbol is null ?
                                                    string.Empty :
                                                    element.OrdersSymbol.Symbol,
                    element.OrdersSymbol is null ||
                    element.OrdersSymbol.DataFeed.
                    Equals
                    (
                        element.DataSymbol.DataFeed,
                        StringComparison.Ordinal
                    ) ?
                    string.Empty :
                    element.OrdersSymbol.DataFeed,
                    selection.QuantityAmount,
                    selection.QuantityAmount == QuantityAmountMode.FixedQuantity ?
                    selection.BaseQuantity : selection.BaseAmount
           );

           row.Tag = element;
           this.gridHost.grid.PrimaryGrid.Rows.Add(row);
       }

       /// <summary>
       /// The FormatCellValue
       /// </summary>
    /// <param name="sender">The sender<see cref="object"/></param>
    /// <param name="e">The e<see cref="GridGetCellFormattedValueEventArgs"/></param>
    private void FormatCellValue
    (
        object sender,
        GridGetCellFormattedValueEventArgs e
    )
    {
        if (e == null) { return; }
        if (e.GridCell == null) { return; }
        if (e.GridCell.GridRow == null) { return; }
        if (e.GridCell.GridColumn == null) { return; }

        if (e.GridCell.GridColumn == this.baseQuantityColumn)
        {
            var baseValue = Convert.ToDouble(e.GridCell.Value);
            if (double.IsNaN(baseValue)) { return; }

            var quantityAmountMode = QuantityAmountMode.FixedQuantity;
            try
            {
                quantityAmountMode = (QuantityAmountMode)e.GridCell.GridRow[this.quantityAmountColumn].Value;
            }
            catch
            {
                quantityAmountMode = QuantityAmountMode.FixedQuantity;
            }

            switch (quantityAmountMode)
            {
                case QuantityAmountMode.FixedQuantity:
                    // ToString uses the current culture, so decimal separators follow the user's
                    // settings.
                    e.FormattedValue = baseValue.ToString();
                    break;
                case QuantityAmountMode.Amount:
                    if (!(e.GridCell.GridRow.Tag is ChartSourceAssetElement element))
                    {
                        return;
                    }

                    // The currency comes from the orders symbol when there is one, and otherwise
                    // from the data symbol.
                    var symbol = (element.OrdersSymbol ?? element.DataSymbol);
                    if (symbol is null)
                    {
                        return;
                    }

                    // When no currency symbol is found for the code, FormattedValue stays unset
                    // and the grid shows its own text for the cell.
                    if (Currencies.TryGetCurrencySymbol
                    (
                        symbol.CurrencyCode,
                        out var currencySymbol
                    ))
                    {
                        e.FormattedValue = baseValue.ToCurrencyString(currencySymbol);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The StyleCell
    /// </summary>
    /// <param name="sender">The sender<see cref="object"/></param>
    /// <param name="e">The e<see cref="GridGetCellStyleEventArgs"/></param>
    private void StyleCell
    (
        object sender,
        GridGetCellStyleEventArgs e
    )
    {
        if (e == null) { return; }
        if (e.GridCell == null) { return; }
        if (e.GridCell.GridRow == null) { return; }
        if (e.GridCell.GridColumn == null) { return; }
        if (e.Style == null) { return; }

        // Colouring applies only to the base value column; every other column keeps its normal
        // style.
        if (e.GridCell.GridColumn != this.baseQuantityColumn)
        {
            return;
        }

        // Every selected style type returns untouched. So do the three style values that follow
        // ReadOnlySelectedMouseOver in the enumeration, which the next check covers.
        switch (e.StyleType)
        {
            case StyleType.Selected:
            case StyleType.SelectedMouseOver:
            case StyleType.ReadOnlySelected:
            case StyleType.ReadOnlySelectedMouseOver:
                return;
        }

        if (e.StyleType > StyleType.ReadOnlySelectedMouseOver &&
            e.StyleType <= StyleType.ReadOnlySelectedMouseOver + 3)
        {
            return;
        }

        var baseQuantity = Convert.ToDouble(e.GridCell.Value);

        // NaN and infinite values keep the default text colour.
        if (double.IsNaN(baseQuantity))
        {
            return;
        }
        if (double.IsInfinity(baseQuantity))
        {
            return;
        }

        // The colour pair depends on the luminance of the current canvas colour. Above 127 the
        // text uses Green and Red; otherwise it uses PaleGreen and Coral.
        var metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
        var luminance = metroColorGeneratorParameters.CanvasColor.Luminance();
        // Values above double.Epsilon are coloured with the green shade, and zero or negative
        // values with the red one. For example, 0.5 shows green, while 0 and -2 show red, in both
        // quantity modes.
        var green = luminance > 127 ? Color.Green : Color.PaleGreen;
        var red = luminance > 127 ? Color.Red : Color.Coral;

        ((VisualStyle)e.Style).TextColor = baseQuantity > double.Epsilon ? green : red;
    }
} /* End class */
