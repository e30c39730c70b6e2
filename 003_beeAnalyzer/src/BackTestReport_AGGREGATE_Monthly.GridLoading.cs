/*
 * Fills a grid with one row per monthly period result, showing the start date, net profit, profit
 * percentage and percentage profitable. Each row keeps its source object in Tag. Percentage cells
 * with a number become progress bars labelled with the two-decimal value, and NaN cells stay plain
 * labels. Net profit is then rewritten with an explicit sign and coloured by its value.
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
        private void LoadGrid()
        {
            if (b == null) return;

            foreach (Monthly_PeriodAnalysis_MarketToMarket r in b)
            {
                // Cells are filled in column order as formatted strings, with NaN shown through
                // the NA symbol; the editors and values set below replace some of them.
                GridRow row = new GridRow(
                    r.DateFrom.ToShortDateString(),
                    Tools.DoubleToString(r.NetProfit, "N2", DoubleToStringNaNSymbol.NA),
                    Tools.DoubleToString(r.ProfitPerc, "N2", DoubleToStringNaNSymbol.NA),
                    Tools.DoubleToString(r.PercProfitable, "N2", DoubleToStringNaNSymbol.NA),
                    (int)Math.Round(r.PercProfitable),
                    Tools.DoubleToString(r.PercProfitable, "N2", DoubleToStringNaNSymbol.NA))
                {
                    Tag = r
                };
                // The row is added to the grid before its cells are looked up by lowercase column
                // name and re-typed below.
                Ⴅ.PrimaryGrid.Rows.Add(row);

                if (double.IsNaN(r.ProfitPerc))
                {
                    row.Cells["ProfitPerc".ToLower()].EditorType = typeof(GridLabelXEditControl);
                }
                else
                {
                    row.Cells["ProfitPerc".ToLower()].EditorType = typeof(GridProgressBarXEditControl);
                    // The progress bar takes an integer value, so the stored text is converted to
                    // an integer. The exact two-decimal figure is kept only in the bar's caption,
                    // for example 12.34 shows as "12.34%".
                    row.Cells["ProfitPerc".ToLower()].Value = Conversions.ToInteger(row.Cells["ProfitPerc".ToLower()].Value);

                    GridProgressBarXEditControl profitBar = (GridProgressBarXEditControl)row.Cells["ProfitPerc".ToLower()].RenderControl;
                    decimal profitPerc = new decimal(r.ProfitPerc);
                    profitBar.Text = profitPerc.ToString("N2") + "%";
                    profitBar.TextVisible = true;
                }

                if (double.IsNaN(r.PercProfitable))
                {
                    row.Cells["PercProfitable".ToLower()].EditorType = typeof(GridLabelXEditControl);
                }
                else
                {
                    row.Cells["PercProfitable".ToLower()].EditorType = typeof(GridProgressBarXEditControl);
                    row.Cells["PercProfitable".ToLower()].Value = Conversions.ToInteger(row.Cells["PercProfitable".ToLower()].Value);

                    GridProgressBarXEditControl percBar = (GridProgressBarXEditControl)row.Cells["PercProfitable".ToLower()].RenderControl;
                    decimal percProfitable = new decimal(r.PercProfitable);
                    percBar.Text = percProfitable.ToString("N2") + "%";
                    percBar.TextVisible = true;
                }

                // Zero and positive values get a leading plus sign, so 12.5 becomes "+12.50" and
                // -3 stays "-3.00".
                string sValue = r.NetProfit >= 0 ? "+" + r.NetProfit.ToString("N2") : r.NetProfit.ToString("N2");

                row.Cells["NetProfit".ToLower()].Value = sValue;
                row.Cells["NetProfit".ToLower()].CellStyles.Default.TextColor = Tools.GetColorByValue(r.NetProfit, Color.Empty);
            }
        }
    }
}
