/*
 * Fills a virtual-mode SuperGrid with analysis points and formats its cells for display.
 * PopulateGrid shows or hides five tagged columns according to which inputs are set, stores the
 * list in calcState.AnalysisData and sizes the grid to it. FormatCell handles each cell's
 * formatted-value request, picking a format by the column tag's ColumnId and reading the
 * strategy's price precision and currency. Both methods rely on columns carrying a
 * beeUI.GenericColumnTag, and FormatCell needs a strategy with a MainUnderlying before it formats
 * anything.
 */
using System;
using System.Collections.Generic;

using calneVo;

namespace PremiumIntelligenceUi
{
    #region application specific

    internal sealed partial class AnalysisGridPanel : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// A null list returns at once, leaving column visibility, the stored data and the row
        /// count as they were.
        /// </summary>
        private void PopulateGrid(List<galdaLio.Analysis.AnalysisPointData> analysis)
        {
            if (analysis == null)
                return;

            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn gc in
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)superGrid).PrimaryGrid.Columns)
            {
                if (gc == null)
                    continue;

                beeUI.GenericColumnTag tagRef = gc.Tag as beeUI.GenericColumnTag;
                // Columns without a GenericColumnTag, or whose ColumnId is not among the five
                // cases below, keep their current visibility.
                if (tagRef is beeUI.GenericColumnTag)
                {
                    switch ((ColumnId)tagRef.columnID)
                    {
                        case ColumnId.UnderlyingPrice:
                            // Each column is tied to one input, so with only PrimaryInput and
                            // VolatilityInput set, only UnderlyingPrice and ExpectedVol among
                            // these five are shown.
                            gc.Visible = PrimaryInput != null;
                            break;
                        case ColumnId.Dates:
                            gc.Visible = SecondaryInput != null;
                            break;
                        case ColumnId.Volatility:
                            gc.Visible = TertiaryInput != null;
                            break;
                        case ColumnId.ExpectedVol:
                            gc.Visible = VolatilityInput != null;
                            break;
                        case ColumnId.IntrinsicValues:
                            gc.Visible = ExtraInput != null;
                            break;
                    }
                }
            }

            // The list is kept in calcState instead of being copied into rows, so the grid reads
            // rows from it by index.
            calcState.AnalysisData = analysis;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)superGrid).PrimaryGrid.VirtualRowCount = 0;

            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)superGrid).PrimaryGrid.VirtualRowCount = calcState.AnalysisData.Count;
            // Column widths are recomputed after the row count changes and after the column
            // visibility set above.
            beeUI.GridStyle.AutoSizeColumns(((DevComponents.DotNetBar.SuperGrid.SuperGridControl)superGrid).PrimaryGrid, this.Font);
        }

        private void FormatCell(
            object sender,
            DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs e)
        {
            if (e == null)
                return;

            // Every early return leaves FormattedValue unset, so the cell shows the grid's default
            // text.
            if (e is DevComponents.DotNetBar.SuperGrid.GridCellEventArgs == false) return;

            if (((DevComponents.DotNetBar.SuperGrid.GridCellEventArgs)e).GridCell == null) return;
            if (((DevComponents.DotNetBar.SuperGrid.GridCellEventArgs)e).GridCell.GridColumn == null) return;

            beeUI.GenericColumnTag columnTagRef = ((DevComponents.DotNetBar.SuperGrid.GridCellEventArgs)e).GridCell.GridColumn.Tag as
                beeUI.GenericColumnTag;

            if (columnTagRef == null) return;

            if (((DevComponents.DotNetBar.SuperGrid.GridCellEventArgs)e).GridCell.Value == null) return;

            // Without a strategy and its MainUnderlying no column is formatted, including columns
            // that do not use the underlying.
            if (strategy == null)
                return;

            if (strategy.MainUnderlying == null)
                return;

            switch ((ColumnId)columnTagRef.columnID)
            {

                case ColumnId.UnderlyingPrice:

                    string priceFormat = IxroLio.Tools.ctlMontecarlo.GetCachedString(1, 27, 300327528);
                    int decimals = strategy.MainUnderlying.PriceDecimalDigits;
                    // The placeholder text is replaced by decimals + 1 '#' characters, so 2 price
                    // decimals gives "###"; with zero or negative decimals the cached format is
                    // used unchanged.
                    if (decimals > 0)
                        priceFormat = priceFormat.Replace(SymbolGridControl.DecodeString(151283255, 6, 0), new string('#', decimals + 1));

                    double priceIsNumber = ((DevComponents.DotNetBar.SuperGrid.GridCellEventArgs)e).GridCell.Value.ConvertToDouble();
                    // A value that converts to NaN is left unformatted.
                    if (double.IsNaN(priceIsNumber))
                        return;

                    e.FormattedValue = priceIsNumber.ToString(priceFormat, System.Globalization.CultureInfo.InvariantCulture);

                    break;
                case ColumnId.Dates:

                    double dateIsNumber = ((DevComponents.DotNetBar.SuperGrid.GridCellEventArgs)e).GridCell.Value.ConvertToDouble();
                    if (double.IsNaN(dateIsNumber))
                        return;

                    // The value is read as an OLE Automation date, so its fractional part is the
                    // time of day, with .5 giving noon.
                    DateTime toDate = DateTime.FromOADate(dateIsNumber);

                    // No culture is passed here, so the date text follows the current culture,
                    // unlike the numeric columns.
                    e.FormattedValue = toDate.ToString(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Resources.ctlMontecarlo), 8, 518045368));

                    break;
                case ColumnId.Volatility:

                    double volaAtNumber = ((DevComponents.DotNetBar.SuperGrid.GridCellEventArgs)e).GridCell.Value.ConvertToDouble();
                    if (double.IsNaN(volaAtNumber))
                        return;
                    // Volatility and ExpectedVol share one format string and the invariant
                    // culture, so both columns display alike.
                    e.FormattedValue = volaAtNumber.ToString(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(17, 0, 2000926619), System.Globalization.CultureInfo.InvariantCulture);

                    break;
                case ColumnId.ExpectedVol:

                    double estimatedIsNumber = ((DevComponents.DotNetBar.SuperGrid.GridCellEventArgs)e).GridCell.Value.ConvertToDouble();
                    if (double.IsNaN(estimatedIsNumber))
                        return;

                    e.FormattedValue = estimatedIsNumber.ToString(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(17, 0, 2000926619), System.Globalization.CultureInfo.InvariantCulture);

                    break;
                case ColumnId.IntrinsicValues:

                    double sell = ((DevComponents.DotNetBar.SuperGrid.GridCellEventArgs)e).GridCell.Value.ConvertToDouble();
                    if (double.IsNaN(sell))
                        return;

                    string currencySymbol = strategy.CurrencySymbol;
                    // A MonetaryExchangeInfo, when present, replaces the strategy's own currency
                    // symbol for intrinsic values.
                    if (strategy.MonetaryExchangeInfo != null)
                        currencySymbol = strategy.MonetaryExchangeInfo.CurrencySymbol;

                    e.FormattedValue = sell.ToCurrencyString(currencySymbol);

                    break;
            }
        }
    }
}
#endregion
