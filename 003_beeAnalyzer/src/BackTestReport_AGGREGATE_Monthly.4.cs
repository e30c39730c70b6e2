/*
 * Builds the six columns of a monthly backtest grid, fills that panel's footer with averages, and
 * draws an MTM equity curve for a clicked row. When a cell value changes in the panel named "Comp
 * percent", fillsummaryGROUPMonthlyAverage recomputes the footer text from the items in b.
 * Clicking a row header reads the row's Tag as a Monthly_PeriodAnalysis_MarketToMarket and passes
 * its equity points and tooltips to AssegnaMicrochart as an area chart.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Linq;
using fenviLin;
using fenviLin.TradingObjects;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Monthly : BackTestReportBase_Aggregate
    {
        //BACKTEST MONTHLY AVERAGE
        private void SetupGrid_MONTHLY(GridPanel p)
        {
            var c2 = new GridColumn();
            var c3 = new GridColumn();
            var c4 = new GridColumn();
            var c5 = new GridColumn();
            var c6 = new GridColumn();
            var c7 = new GridColumn();

            // Columns are added in display order, and the Name values ("openday", "WIN/LOSS",
            // "net", "PnL", "equity", "points") are what cells are looked up by, so renaming one
            // changes how rows address that column.
            p.UseHeaderSelection = true;

            p.Columns.Add(c2);
            c2.HeaderText = DateColumnName;
            c2.Name = "openday";
            c2.Width = 70;
            c2.EditorType = typeof(GridLabelXEditControl);
            c2.AutoSizeMode = ColumnAutoSizeMode.Fill;

            p.Columns.Add(c3);
            c3.HeaderText = "WIN/LOSS";
            c3.Name = "WIN/LOSS";
            c3.Width = 100;
            c3.EditorType = typeof(GridLabelXEditControl);
            c3.CellStyles.Default.Alignment = Alignment.MiddleCenter;
            c3.AutoSizeMode = ColumnAutoSizeMode.Fill;

            p.Columns.Add(c4);
            c4.HeaderText = "NUM PROFIT";
            c4.Name = "net";
            c4.Width = 70;
            // "net" and "points" use progress-bar editors, so their cells show bars. The other
            // four columns use label editors.
            c4.EditorType = typeof(GridProgressBarXEditControl);
            c4.CellStyles.Default.Alignment = Alignment.MiddleCenter;
            c4.AutoSizeMode = ColumnAutoSizeMode.Fill;

            p.Columns.Add(c5);
            c5.HeaderText = "PnL";
            c5.Name = "PnL";
            c5.Width = 70;
            c5.EditorType = typeof(GridLabelXEditControl);
            c5.CellStyles.Default.Alignment = Alignment.MiddleCenter;
            c5.AutoSizeMode = ColumnAutoSizeMode.Fill;

            p.Columns.Add(c6);
            c6.HeaderText = "EQUITY";
            c6.Name = "equity";
            c6.Width = 60;
            c6.EditorType = typeof(GridLabelXEditControl);
            c6.CellStyles.Default.Alignment = Alignment.MiddleLeft;
            c6.AutoSizeMode = ColumnAutoSizeMode.Fill;

            p.Columns.Add(c7);
            c7.HeaderText = "POINTS";
            // The lowercase call makes this name "points", while the header stays "POINTS".
            c7.Name = "Points".ToLower();
            c7.Width = 90;
            c7.EditorType = typeof(GridProgressBarXEditControl);
            c7.CellStyles.Default.Alignment = Alignment.MiddleCenter;
            c7.AutoSizeMode = ColumnAutoSizeMode.Fill;

        }


        private void dgSummaryReport_CurrentCellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            GridPanel argGrid = e.GridPanel;
            // Only the panel named "Comp percent" refreshes its footer. Changes in any other panel
            // are ignored.
            if (argGrid.Name.Equals("Comp percent"))
            {
                fillsummaryGROUPMonthlyAverage(argGrid);
            }
        }


        private void dgSummaryReport_RowHeaderClick(object sender, GridRowHeaderClickEventArgs e)
        {
            object m = null;
            try
            {
                // A negative index, or an index larger than a.Count, returns without touching the
                // chart.
                if (e.GridRow.RowIndex > -1)
                {
                    if (a.Count >= e.GridRow.RowIndex)
                    {
                        // The cast throws if the row's Tag holds some other type. The catch below
                        // swallows that error, and the chart is then left unchanged.
                        m = (Monthly_PeriodAnalysis_MarketToMarket)dgBackTest.PrimaryGrid.Rows[e.GridRow.RowIndex].Tag;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
                AssegnaMicrochart(eMicroChartType.AreaChart, "MTM curve", eMicroChartTextPosition.Bottom, ((Monthly_PeriodAnalysis_MarketToMarket)m)._EquityPoint, ((Monthly_PeriodAnalysis_MarketToMarket)m)._EquityPoint_tootlTip);
            }
            catch (Exception ex)
            {
                // The error is recorded and cleared right away, so a failed click has no visible
                // effect.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }


        private void fillsummaryGROUPMonthlyAverage(GridPanel p)
        {
            string text;
            string text2;
            double pct_equity;
            double stat;

            // A footer is created on the first fill so the cast and text assignment below have a
            // row to write into.
            if (p.Footer == null)
            {
                p.Footer = new GridFooter();
            }

            if (b.Count > 0)
            {
                double total = 0d;
                // This is the mean of Pct_Equity over b. For example, values 2, 4 and 9 sum to 15,
                // and 15 / 3 = 5. An empty b gives 0 instead of dividing by zero.
                b.ForEach(x => total += x.Pct_Equity);
                pct_equity = total / b.Count;
            }
            else
            {
                pct_equity = 0d;
            }
            if (b.Count > 0)
            {
                double[] source = (from x in b
                    select x.Num_win).ToArray();
                stat = source.Average();
            }
            else
            {
                // With no items, the win average is NaN rather than 0, so ToStringNaN prints the
                // NaN symbol and no false zero is shown.
                stat = double.NaN;
            }

            // Each value is padded to a width of 10 and aligned left, and the two strings are
            // joined into one footer line.
            text = "Average MTM equity: " + Tools.FormatAlignedText(10, pct_equity.ToStringNaN(BksUtilities.BKSUTILITIES_FormattingNaN, DoubleToStringNaNSymbol.NaN), Color.Empty, true, Tools.TextAlignment.left);
            text2 = "Wining months" + Tools.FormatAlignedText(10, stat.ToStringNaN(BksUtilities.BKSUTILITIES_FormattingNaN, DoubleToStringNaNSymbol.NaN), Color.Empty, true, Tools.TextAlignment.left);

            ((GridTextRow)p.Footer).Text = text + text2;
        }
    }
}
