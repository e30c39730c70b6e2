/*
 * Places up to four labelled strip lines on the chart from the percentages in the grid's active
 * row. The grid event handler first checks for a strategy, its main underlying, a symbol and a
 * usable last price. It then picks the highest probability at or above 75 and the lowest below 25,
 * reading each chosen cell's percentage move from its column tag. Each move gives a price pair
 * above and below the last price, which PositionStripLabel rounds to the tick and labels. A side
 * with no pick has both its lines sent to negative infinity, and axis bounds are refreshed last.
 */
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlHistoryProbability : AbstractPartControl
    {
        private void UpdateChartFromGrid(object sender, GridEventArgs e)
        {
            if (strategy == null)
            {
                return;
            }
            Security underlying = IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 709, 717);
            // A missing underlying or symbol ends the handler before any strip line or axis bound
            // is touched.
            if (underlying == null || IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetSecuritySymbol(underlying, 973, 1022) == null)
            {
                return;
            }
            double price = IVCompareDataSerializationSupport.GetLastPrice(underlying, 954, '\u03F4');
            // A NaN or infinite price, or one whose adjusted value falls below double.Epsilon,
            // leaves the chart as it was.
            if (double.IsNaN(price) || double.IsInfinity(price) || IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(price, '\u03E6', 980) < double.Epsilon)
            {
                return;
            }
            // Only the first series is checked, and only for having at least one point; its points
            // are not read here.
            Series series = chart.Series[0];
            if (series == null || series.Points.Count < 1)
            {
                return;
            }
            // NaN means nothing chosen yet, and the checks after the loop use it to decide whether
            // each pair of lines is placed or hidden.
            double upperMove = double.NaN;
            double lowerMove = double.NaN;
            double upperProbability = double.NaN;
            double lowerProbability = double.NaN;
            GridRow activeRow = gridHost.Grid.PrimaryGrid.ActiveRow as GridRow;
            if (activeRow == null || activeRow.Cells == null)
            {
                return;
            }
            foreach (GridCell cell in activeRow.Cells)
            {
                if (cell == null || cell.Value == null)
                {
                    continue;
                }
                double probability = ctlImpliedCompare.ToDoubleValue(cell.Value, 369, '\u0116');
                // One out-of-range cell aborts the whole update, so strip lines keep their old
                // offsets and UpdateAxisBounds is not called.
                if (double.IsInfinity(probability) || double.IsNaN(probability) || probability < 0.0 || probability > 100.0)
                {
                    return;
                }
                // Rounded values of exactly 0 or 100 are skipped, and those from 25 to 74 match
                // neither branch below and are ignored.
                int percentile = (int)VolatilityCharts.ColorPickerForm.RoundOrCeil(probability, '\u0172', '\u0131');
                if (percentile == 100 || percentile == 0)
                {
                    continue;
                }
                if (percentile >= 75)
                {
                    // The upper side keeps the highest probability seen, and the probability is
                    // recorded only when the tag's column ID parses to a number.
                    if ((double.IsNaN(upperProbability) || probability > upperProbability) && cell.GridColumn?.Tag is GenericColumnTag upperTag)
                    {
                        upperMove = ctlImpliedCompare.ToDoubleValue(upperTag.columnID, 283, '\u017C');
                        if (!double.IsNaN(upperMove))
                        {
                            upperProbability = probability;
                        }
                    }
                }
                else if (percentile < 25)
                {
                    // The first qualifying cell on the lower side is taken outright, and later
                    // cells replace it only when strictly lower.
                    if (double.IsNaN(lowerProbability))
                    {
                        if (cell.GridColumn?.Tag is GenericColumnTag lowerTag)
                        {
                            lowerMove = ctlImpliedCompare.ToDoubleValue(lowerTag.columnID, 4, 'c');
                            if (!double.IsNaN(lowerMove))
                            {
                                lowerProbability = probability;
                            }
                        }
                    }
                    else if (probability < lowerProbability && cell.GridColumn?.Tag is GenericColumnTag nextLowerTag)
                    {
                        lowerMove = calneVo.Extensions.ConvertToDouble(nextLowerTag.columnID);
                        if (!double.IsNaN(lowerMove))
                        {
                            lowerProbability = probability;
                        }
                    }
                }
            }
            if (!double.IsNaN(upperProbability) && !double.IsNaN(upperMove))
            {
                // The move is a percentage of price, so price 50 with move 10 gives 55 and 45.
                double upperPlus = price * (100.0 + upperMove) / 100.0;
                double upperMinus = price * (100.0 - upperMove) / 100.0;
                PositionStripLabel(gridHost.LowerStripLine, ref upperPlus, StringAlignment.Far, StringAlignment.Near);
                PositionStripLabel(gridHost.MiddleStripLine, ref upperMinus, StringAlignment.Near, StringAlignment.Near);
            }
            else
            {
                // Negative infinity puts both lines outside any finite axis range.
                gridHost.LowerStripLine.IntervalOffset = double.NegativeInfinity;
                gridHost.MiddleStripLine.IntervalOffset = double.NegativeInfinity;
            }
            if (!double.IsNaN(lowerProbability) && !double.IsNaN(lowerMove))
            {
                double lowerPlus = price * (100.0 + lowerMove) / 100.0;
                double lowerMinus = price * (100.0 - lowerMove) / 100.0;
                PositionStripLabel(gridHost.MarginStripLine, ref lowerPlus, StringAlignment.Far, StringAlignment.Far);
                PositionStripLabel(ReferenceStripLine, ref lowerMinus, StringAlignment.Near, StringAlignment.Far);
            }
            else
            {
                gridHost.MarginStripLine.IntervalOffset = double.NegativeInfinity;
                ReferenceStripLine.IntervalOffset = double.NegativeInfinity;
            }
            // Runs only after every strip line has its final offset.
            UpdateAxisBounds();
        }

        /// <summary>
        /// Snaps value to the symbol's tick size, writing the rounded price back through ref, and
        /// sets the line's offset, alignments and text. Null inputs leave the line unchanged.
        /// </summary>
        private void PositionStripLabel(StripLine stripLine, ref double value, StringAlignment lineAlignment, StringAlignment textAlignment)
        {
            if (stripLine == null || strategy == null)
            {
                return;
            }
            Security underlying = IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 205, 197);
            if (underlying == null)
            {
                return;
            }
            SymbolSelection symbol = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetSecuritySymbol(underlying, 394, 441);
            if (symbol == null)
            {
                return;
            }
            double tickSize = StringTable.GetMinTickSize(symbol, value, '\u00B6', 246);
            value = StringTable.ComputeTickPrice(value, tickSize, 571, 525);
            string format = StringTable.LookupString(12L, 0, 1668618965, null);
            int decimals = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetDecimalPlaces(tickSize, 178, 232);
            // The decimal count comes from the tick size, and the format becomes the decoded
            // prefix followed by decimals+1 '#' placeholders, e.g. three for a tick with two
            // decimals.
            if (decimals > 0)
            {
                format = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673240) + new string('#', decimals + 1);
            }
            stripLine.IntervalOffset = value;
            stripLine.TextAlignment = textAlignment;
            stripLine.TextLineAlignment = lineAlignment;
            // Invariant culture keeps the label's decimal separator fixed whatever the system
            // locale.
            stripLine.Text = value.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
