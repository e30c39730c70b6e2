/*
 * Fills the report's super grid with one row per Monthly_AverageAnalysis_MarketToMarket item,
 * formatting profit, loss, sample size, success and percent-profitable values as cell text. Each
 * row keeps its item in Tag. The loss and percent-profitable columns use a label editor when the
 * value is NaN and a progress-bar editor with visible text otherwise. The net profit cell gets a
 * prefix only when the value is non-negative, and its text color comes from Tools.GetColorByValue.
 */
using System;
using System.Drawing;
using fenviLin.TradingObjects;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Monthly : BackTestReportBase_Aggregate
    {
        private void ႭႭႳ()
        {
            // With no collection to walk, no rows are added and the grid keeps what it already
            // holds.
            if (a == null)
            {
                return;
            }

            foreach (Monthly_AverageAnalysis_MarketToMarket item in a)
            {
                string lostText = null;
                // A NaN loss is shown as the NA symbol; any other loss is shown as its absolute
                // value, so -250 and 250 display alike.
                if (double.IsNaN(item.TotalLost))
                {
                    lostText = DoubleToStringNaNSymbol.NA.ToString();
                }
                else
                {
                    lostText = special_String.ToString(Math.Abs(item.TotalLost), Informative.Ⴈ(2, 1284034449, null), DoubleToStringNaNSymbol.NA);
                }

                // Cell values are passed by position, and Success is converted to an integer
                // before it is stored.
                var row = new GridRow(item.Month.ToString(), special_String.ToString(item.TotalProfit, Informative.Ⴈ(2, 1284034449, null), DoubleToStringNaNSymbol.NA), lostText, special_String.ToString(item.SampleSize, Informative.Ⴈ(3, 1284034448, null), DoubleToStringNaNSymbol.NA), Conversions.ToInteger(item.Success), special_String.ToString(item.PercProfitable, Informative.Ⴈ(5, 1284034454, null), DoubleToStringNaNSymbol.NA));
                // The source item stays attached to its row, so the row can be traced back to the
                // data it shows.
                row.Tag = item;
                grid.PrimaryGrid.Rows.Add(row);

                // The same NaN test as above also picks the editor type, so a missing loss renders
                // as plain text rather than as a bar.
                if (double.IsNaN(item.TotalLost))
                {
                    row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985415, 5).ToLower()].EditorType = typeof(GridLabelXEditControl);
                }
                else
                {
                    row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985411, 1).ToLower()].EditorType = typeof(GridProgressBarXEditControl);
                    // The cell value is converted to an integer so the progress bar gets a
                    // whole-number value.
                    row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985412, 6).ToLower()].Value = Conversions.ToInteger(row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985412, 6).ToLower()].Value);
                    var lostBar = (GridProgressBarXEditControl)row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985418, 8).ToLower()].RenderControl;
                    // The bar's overlay text shows the signed loss, not the absolute value used in
                    // the cell text.
                    lostBar.Text = new decimal(item.TotalLost).ToString(Informative.Ⴈ(5, 1284034454, null)) + global::ႷႷ.ႼႠ.Ⴀ(1376381642, 5, typeof(My.Resources.Resources));
                    lostBar.TextVisible = true;
                }

                // A NaN percentage gets a label editor, because a progress bar would need a
                // numeric value.
                if (double.IsNaN(item.PercProfitable))
                {
                    row.Cells[Informative.Ⴈ(1, 1284034453, null).ToLower()].EditorType = typeof(GridLabelXEditControl);
                }
                else
                {
                    row.Cells[Informative.Ⴈ(2, 1284034454, null).ToLower()].EditorType = typeof(GridProgressBarXEditControl);
                    row.Cells[Informative.Ⴈ(6, 1284034450, null).ToLower()].Value = Conversions.ToInteger(row.Cells[Informative.Ⴈ(4, 1284034448, null).ToLower()].Value);
                    var profitableBar = (GridProgressBarXEditControl)row.Cells[Informative.Ⴈ(4, 1284034448, null).ToLower()].RenderControl;
                    profitableBar.Text = new decimal(item.PercProfitable).ToString(Informative.Ⴈ(3, 1284034448, null)) + global::ႷႷ.ႼႠ.Ⴀ(1376381647, 0, typeof(BackTestReport_AGGREGATE_GANTT));
                    profitableBar.TextVisible = true;
                }

                string NetProfit = null;
                // Zero counts as non-negative and gets the prefix; negative values carry only the
                // sign produced by their format.
                if (item.NetProfit >= 0)
                {
                    NetProfit = BackTestReportBase_Aggregate.Ⴓ(null, 286985352, 8).ToString() + item.NetProfit.ToString(Informative.Ⴈ(3, 1284034448, null));
                }
                else
                {
                    NetProfit = item.NetProfit.ToString(Informative.Ⴈ(5, 1284034454, null));
                }

                row.Cells[Informative.Ⴈ(5, 1284034432, null).ToLower()].Value = NetProfit;
                // Color.Empty is passed along with the net profit.
                row.Cells[Informative.Ⴈ(3, 1284034438, null).ToLower()].CellStyles.Default.TextColor = Tools.GetColorByValue(item.NetProfit, Color.Empty);
            }
        }
    }
}
