/*
 * Recomputes theoretical quotations for every strike column of the grid and writes implied
 * volatility, price and delta into the grid's first three rows. It returns early, changing
 * nothing, when the underlying, its security, a positive price, those three rows, the surface or
 * the curve is missing. Columns are passed in parallel to the surface's ContractCalc, and results
 * are then read by column from a concurrent dictionary. The first call also fills a strike-sorted
 * quote cache; afterwards the grid is re-rendered and a window message is posted.
 */
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeTheoreticalsUI.Controls
{
    public partial class ctlAdjustVolatilityCurve : UserControl
    {
        private void FillData(double minStrike, double maxStrike)
        {
            if (_Params.Underlying == null)
            {
                return;
            }

            if (_Params.Underlying.Security == null)
            {
                return;
            }

            double underlyingPrice = this._UnderlyingPrice;
            // Comparing against double.Epsilon rejects both zero and negative prices.
            if (underlyingPrice < double.Epsilon)
            {
                return;
            }

            // Rows 0, 1 and 2 are read below as the volatility, price and delta rows.
            if (_SuperGrid.PrimaryGrid.Rows.Count < 3)
            {
                return;
            }

            var theoreticalSurface = _TheoreticalSurface;
            if (theoreticalSurface == null)
            {
                return;
            }

            var now = DateTime.Now;
            if (_Params.TheoreticalCurve == null)
            {
                return;
            }

            // The curve is recalculated before any column is handed to the surface.
            _Params.TheoreticalCurve.Calculate();
            var theoreticalQuotations = new ConcurrentDictionary<GridColumn, TheoreticalQuotation>();

            /// Add columns
            var columns = new List<GridColumn>();
            // The columns are copied into a list so the parallel loop works on a fixed snapshot
            // rather than the grid's live collection.
            foreach (GridColumn column in _SuperGrid.PrimaryGrid.Columns)
            {
                columns.Add(column);
            }

            var expiration = GetExpiration();
            // DaysToMaturity is fractional, so an expiration 36 hours ahead gives 1.5.
            var p = new
            {
                UnderlyingPrice = underlyingPrice,
                TheoreticalSurface = theoreticalSurface,
                Now = now,
                Expiration = expiration,
                DaysToMaturity = (expiration - now).TotalDays,
                TheoreticalQuotations = theoreticalQuotations
            };

            // Columns are processed concurrently in no fixed order, which is why results are
            // collected in a concurrent dictionary keyed by column.
            Parallel.ForEach(columns, p.TheoreticalSurface.ContractCalc);

            var rowIVols = _SuperGrid.PrimaryGrid.Rows[0] as GridRow;
            var rowPrices = _SuperGrid.PrimaryGrid.Rows[1] as GridRow;
            var rowDeltas = _SuperGrid.PrimaryGrid.Rows[2] as GridRow;

            if (rowIVols == null || rowPrices == null || rowDeltas == null)
            {
                return;
            }

            // A column with no tag or no quotation is skipped, so its cells keep their earlier
            // values.
            foreach (GridColumn column in columns)
            {
                if (column == null)
                {
                    continue;
                }

                if (column.Tag == null)
                {
                    continue;
                }

                TheoreticalQuotation theoreticalQuotation;
                if (!p.TheoreticalQuotations.TryGetValue(column, out theoreticalQuotation))
                {
                    theoreticalQuotation = null;
                }

                if (theoreticalQuotation == null)
                {
                    continue;
                }

                try
                {
                    // The tag must be a boxed double; any other type throws, and the empty catch
                    // then skips the column.
                    var strike = (double)column.Tag;
                    // Only strikes outside the range are restyled: default backgrounds with white
                    // text, and a separate selected text color. Columns inside the range keep
                    // their existing styling.
                    if (strike < minStrike || strike > maxStrike)
                    {
                        column.CellStyles.Default.Background.Color1 = _SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
                        column.CellStyles.Default.Background.Color2 = _SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color2;

                        column.CellStyles.Default.TextColor = Color.FromArgb(255, 255, 255);

                        column.CellStyles.Selected.Background.Color1 = _SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
                        column.CellStyles.Selected.Background.Color2 = _SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2;

                        column.CellStyles.Selected.TextColor = Color.FromArgb(127, 111, 63);
                    }

                    rowIVols.Cells[column].Value = theoreticalQuotation.ImplVolatility;

                    // Invariant culture fixes the decimal separator as a dot, whatever the user's
                    // locale.
                    rowPrices.Cells[column].Value = theoreticalQuotation.Price.ToString(Belveren.ZALDELIAEnums.GreeksPropertiesNumberFormat[(int)GreeksChartProperty.PRICE], System.Globalization.CultureInfo.InvariantCulture);

                    rowDeltas.Cells[column].Value = theoreticalQuotation.Delta.ToString(Belveren.ZALDELIAEnums.GreeksPropertiesNumberFormat[(int)GreeksChartProperty.DELTA], System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                }
            }

            // The cache is built only while it is null, so later calls leave it as it is. This
            // runs outside the try block, so a duplicate strike makes Add throw out of the method.
            if (_SortedQuotes == null)
            {
                _SortedQuotes = new SortedDictionary<double, TheoreticalQuotation>();
                foreach (var kv in p.TheoreticalQuotations)
                {
                    if (kv.Key == null) continue;

                    if (kv.Key.Tag == null) continue;

                    var strike = (double)kv.Key.Tag;
                    _SortedQuotes.Add(strike, kv.Value);
                }
            }

            _SuperGrid.PrimaryGrid.InvalidateRender();
            GridStyle.AutoSizeColumns(_SuperGrid.PrimaryGrid, this.Font);

            // PostMessage queues the message and returns at once, so it is handled after this
            // method finishes.
            UIExtensions.PostMessage(_HandleRef, 1025u, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
