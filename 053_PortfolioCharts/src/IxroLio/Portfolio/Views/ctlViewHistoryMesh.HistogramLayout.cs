/*
 * Lays out a grid of history charts, one for each strategy whose key is not among the hedge
 * strategy names, inside chartHost's table layout panel. RebuildHistogramLayout counts those
 * strategies and asks TryBuildBuckets for a near-square split into rows. It then sets percentage
 * row and column styles, calls ApplyBucketCharts to create and place the charts, and redraws them.
 * Each chart's zoom event opens a maximized history form that is kept in historyEntries until it
 * closes. Title and strategy changes only set m_fullRedrawRequired.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using IxroLio.UI;
using IxroLio.UI.Controls;

using zalneBex;
using galdaLio.Strategies;
using PortfolioCharts;

namespace IxroLio.Portfolio.Views
{
    /// <summary>
    /// History mesh
    /// </summary>
    public partial class ctlViewHistoryMesh : AbstractPartControl
    {
        /// <summary>
        /// update chart
        /// </summary>
        private void RebuildHistogramLayout()
        {
            if (portfolioData == null)
                return;

            if (portfolioData.Strategies == null)
                return;

#region divide window
            int rows;
            int[] m_ByRow;

            // Entries are excluded by key only, so strategies with a null value are still counted
            // here.
            if (!TryBuildBuckets(portfolioData.Strategies.Count(x => !portfolioData.HedgeStrategyNames.Contains(x.Key)), 
                out rows, out m_ByRow))
            {
                Logger.Iceberg.Error("Unable to divide expo page automatically");
                return;
            }

            if (rows < 1 || m_ByRow == null)
            {
                Logger.Iceberg.Error("Invalid expo page layout");
                return;
            }

            //update size of rows
            chartHost.LayoutPanel.RowStyles.Clear();
            chartHost.LayoutPanel.RowCount = rows;
            // Every row gets an equal share, and the last row takes the remainder so the total is
            // exactly 100. For example, with 3 rows the first two get 33.333 each and the last
            // gets 100 minus 66.666.
            float amount_per_row = (float)(100f / rows);

            for (int i = 0; i < rows; i++)
            {
                if (i == rows - 1)
                    amount_per_row = 100f - i * amount_per_row;
                chartHost.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, amount_per_row));
            }

            // The widest row sets the column count, and the per-row counts are not used beyond
            // this.
            int max_columns = m_ByRow.Max();
            chartHost.LayoutPanel.ColumnStyles.Clear();
            chartHost.LayoutPanel.ColumnCount = max_columns;
            // Columns follow the same rule as rows: equal shares, with the remainder going to the
            // last column.
            float amount_ml = (float)(100f / max_columns);
            for (int i = 0; i < max_columns; i++)
            {
                if (i == max_columns - 1)
                    amount_ml = 100f - i * amount_ml;
                tableColumnAdd(amount_ml);
            }
#endregion

            // This must run after the row and column counts are set, because charts are placed by
            // cell index within that grid.
            ApplyBucketCharts(rows, max_columns);

            foreach (var itm in chartHost.ChartControls)
            {
                if (itm != null)
                    itm.FastRedraw();
            }
        }

        private void tableColumnAdd(float width)
        {
            chartHost.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, width));
        }

        /// <summary>
        /// Returns false for zero or negative counts. Fewer than 4 strategies go into one row.
        /// Otherwise there are floor(sqrt(n)) rows, each with an even base width, and the last rows
        /// each get one extra. For n=10 there are 3 rows, the base is 3 and the remainder is 1,
        /// which gives 3,3,4. For n=7 there are 2 rows, the base grows from 2 to 3 and the
        /// remainder is 1, which gives 3,4.
        /// </summary>
        private static bool TryBuildBuckets(int nAmount, out int out_count, out int[] row_position)
        {
            out_count = 0;
            row_position = null;

            int strategy_count = nAmount;
            if (strategy_count <= 0)
                return false;
            if (strategy_count < 4)
            {
                row_position = new int[1];
                row_position[0] = strategy_count;
                out_count = 1;
                return true;
            }

            int row_size = (int)Math.Floor(Math.Sqrt(strategy_count));
            int per_row = row_size;
            row_position = new int[row_size];
            // Whatever is left after filling a square is spread evenly across all rows, using
            // integer division.
            int extra = (strategy_count - row_size * per_row) / row_size;
            per_row += extra;
            int row_mod = strategy_count - row_size * per_row;
            // This is the index from which rows carry one extra item. When row_mod is 0 it equals
            // row_size, so no row is widened.
            var more_rows = row_size - row_mod;
            for (int i = 0; i < row_size; i++)
            {
                // The widening is applied once and then disabled, so every later row keeps the
                // larger width.
                if (i == more_rows)
                {
                    per_row++;
                    more_rows = -1;
                }

                row_position[i] = per_row;
            }
            out_count = row_size;
            return true;
        }

        /// <summary>
        /// create new charts
        /// </summary>
        private void ApplyBucketCharts(int row_nr, int col_nr)
        {
            if (portfolioData == null)
                return;

            if (portfolioData.Strategies == null)
                return;

            int pos_elements = 0;
            int total = portfolioData.Strategies.Count(x => !portfolioData.HedgeStrategyNames.Contains(x.Key));
            foreach (var mStrategy in portfolioData.Strategies)
            {
                // Null values are skipped without using up a grid cell.
                if (mStrategy.Value == null)
                    continue;
                if (portfolioData.HedgeStrategyNames.Contains(mStrategy.Key))
                    continue;

                try
                {
                    // Charts fill the grid row by row at col_nr columns, ignoring the uneven
                    // per-row counts.
                    int pos_row = pos_elements / col_nr;
                    int pos_col = pos_elements - pos_row * col_nr;

                    //create new chart
                    var chart = new CtlPortfolioHistoryDataChart() { Dock = DockStyle.Fill, AutoHistoryViewSettings = true,
                        HistoryViewType = CtlPortfolioHistoryDataChart.ChartType.Portfolio, Portfolio = null };
                    chart.Strategy = mStrategy.Value;
                    chart.SeriesType = CtlPortfolioHistoryDataChart.HistoryChartSeries.HistProfits_Product;

                    chartHost.LayoutPanel.Controls.Add(chart, pos_col, pos_row);
                    chartHost.LayoutPanel.SetRowSpan(chart, 1);

                    int col_span = 1;
                    // The last chart stretches to the end of the grid. For 10 charts on a 3x4
                    // grid, index 9 sits at row 2, column 1 and spans 12 - 9 = 3 columns.
                    if (pos_elements == total - 1)
                        col_span = col_nr * row_nr - pos_elements;
                    chartHost.LayoutPanel.SetColumnSpan(chart, col_span);

                    chartHost.ChartControls.Add(chart);

                    // These handlers forward the info panel data to the shared panel and open a
                    // zoom window.
                    chart.OnInfoPanelUpdate += OnChartInfoPanelUpdate;
                    chart.OnOpenZoom += OnChartOpenZoom;

                    if (portfolioData.ChartsViewSettings != null)
                        chart.ApplyTemplateFromPortfolio(portfolioData.ChartsViewSettings.HistoryChart);
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // The position advances even when creation throws, so a failed chart leaves
                    // its cell empty instead of shifting the rest.
                    pos_elements++;
                }
            }
        }

        private void OnChartInfoPanelUpdate(object sender, PortfolioHistoryInfoPanelDataEventArgs e)
        {
            chartHost.InfoPanel.DrawInfo(e);
        }

        private void OnChartOpenZoom(object m, EventArgs s)
        {
            var ctl = (m as CtlPortfolioHistoryDataChart);
            if (ctl == null)
                return;

            var strategy_keys = ctl.Strategy;
            if (strategy_keys == null)
                return;

            PortfolioHistoryForm m_DisplayObjHist = new PortfolioHistoryForm()
            { Context = strategy_keys, HistorySeries = ctl.SeriesType };

            // The form removes itself from historyEntries when closing, so the list holds only
            // open forms.
            m_DisplayObjHist.FormClosing += delegate (object sender, FormClosingEventArgs e)
            {
                historyEntries.Remove(m_DisplayObjHist);
            };

            historyEntries.Add(m_DisplayObjHist);

            if (portfolioData != null)
            {
                if (portfolioData.ChartsViewSettings != null)
                    m_DisplayObjHist.ApplyTemplateFromPortfolio(portfolioData.ChartsViewSettings.HistoryChart);
            }

            m_DisplayObjHist.WindowState = FormWindowState.Maximized;
            m_DisplayObjHist.Show();
            m_DisplayObjHist.BringToFront();
            m_DisplayObjHist.Focus();
        }

        private void OnTitleChanged(object sender, string e)
        {
            // Only sets the flag, and no redraw happens here.
            m_fullRedrawRequired = true;
        }

        private void OnStrategyChanged(object sender, StrategyContext e)
        {
            m_fullRedrawRequired = true;
        }
    }
}
