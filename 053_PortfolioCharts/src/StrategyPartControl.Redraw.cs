/*
 * Lets the user choose which strategy columns the results grid shows, and redraws and resizes that
 * grid. PickColumns reads the visible tagged columns, shows them in a chooser dialog and applies
 * the result. INT_FullRedraw rebuilds the data through ProcessData, sets isBusy and restarts the
 * refresh timer at 2.5 seconds. INT_Redraw refills each strategy row and, when isBusy is set,
 * autosizes once and clears the flag. Errors in either redraw are logged and not rethrown, and
 * EndUpdate always runs in finally, so the grid never stays frozen.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using galdaLio.Strategies;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using zalneBex;
using galdaLio.Portfolio;
using static galdaLio.Portfolio.PortfolioData;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron;
using System.Linq.Expressions;
using IxroLio.Portfolio.Views;
using IxroLio.Tools;
using static System.Windows.Forms.LinkLabel;
using System.Collections.Concurrent;
using Nevron.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Properties;
using IxroLio.Portfolio.Resources.Menus;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;


namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        private void PickColumns()
        {
            // Keyed by DisplayIndex, so the dialog gets the columns in on-screen order, not in
            // collection order; Add throws if two columns share a DisplayIndex.
            SortedDictionary<int, galdaLio.Strategies.StrategyContext.Properties> candidateHeaders = new SortedDictionary<int, galdaLio.Strategies.StrategyContext.Properties>();
            foreach (GridColumn item in gridHost.ResultGrid.PrimaryGrid.Columns)
            {
                // Hidden columns are left out, so the dialog starts from only what the user can
                // see.
                if (item.Visible == false)
                    continue;

                // Only columns tagged with a GenericColumnTag can be mapped back to a property ID;
                // other columns are skipped.
                var tag = (item.Tag as beeUI.GenericColumnTag);
                if (tag == null)
                    continue;
                galdaLio.Strategies.StrategyContext.Properties ID = (galdaLio.Strategies.StrategyContext.Properties)tag.columnID;
                candidateHeaders.Add(item.DisplayIndex, ID);
            }

            using (frmChoosePropertiesCategory<galdaLio.Strategies.StrategyContext.Properties> frm = new frmChoosePropertiesCategory<galdaLio.Strategies.StrategyContext.Properties>(candidateHeaders.Values.ToList(), galdaLio.Strategies.StrategyContext.Categories, galdaLio.Strategies.StrategyContext.PropertiesHeaders, galdaLio.Strategies.StrategyContext.PropertiesTooltips))
            {
                frm.HasDefault = true;
                var rslt = frm.ShowDialog();

                // Stays null for Cancel or any other result, so the grid is left unchanged.
                List<galdaLio.Strategies.StrategyContext.Properties> columns = null;
                switch (rslt)
                {
                    case System.Windows.Forms.DialogResult.Cancel:
                    default:
                        break;
                    case System.Windows.Forms.DialogResult.Retry:
                        // Retry fills the grid from GetStrategyColumns instead of from the user's
                        // picks.
                        columns = GetStrategyColumns();
                        break;
                    case System.Windows.Forms.DialogResult.OK:
                        columns = new List<galdaLio.Strategies.StrategyContext.Properties>();
                        // Only Item1 of each result entry is kept, in the order the dialog
                        // returned them.
                        foreach (var item in frm.result)
                            columns.Add(item.Item1);
                        break;
                }

                // Runs at most once because of the break, so it acts as a null check.
                while (columns != null)
                {
                    ApplyColumnsToGrid(columns);
                    // Requests an autosize because the column set has changed.
                    m_autoSize = true;
                    break;
                }
            }
        }
        protected override void INT_FullRedraw()
        {
            gridHost.ResultGrid.BeginUpdate();
            try
            {
                ProcessData();
            }
            catch (Exception e)
            {
                ctlViewHistoryMesh.LogError(PortfolioRecord.GetLogger('\u0101', 346), e, '\u02C0', 677);
            }
            finally
            {
                gridHost.ResultGrid.EndUpdate();
                // Set after every full redraw, even a failed one, so the next INT_Redraw autosizes
                // the grid.
                isBusy = true;
            }

            if (gridHost.RefreshTimer != null)
            {
                // Restarts the timer with both the first wait and the period set to 2500 ms.
                gridHost.RefreshTimer.Change(2500, 2500);
            }
        }
        protected override void INT_Redraw()
        {
            isReady = !isReady;
            gridHost.ResultGrid.BeginUpdate();
            try
            {
                var grid = ((GridContainer)gridHost.ResultGrid.PrimaryGrid);
                foreach (GridElement element in grid.Rows)
                {
                    var gr = element as GridRow;
                    // Grid rows can hold elements that are not GridRow, and these are skipped.
                    if (gr is GridRow == false)
                        continue;

                    // Only rows whose Tag is a SuspendedStrategyPair are repopulated; other rows
                    // keep their current cells.
                    var p = gr.Tag as SuspendedStrategyPair;
                    if (p == null)
                        continue;

                    PopulateRow(gr, p);
                }

            }
            catch (Exception e)
            {
                ctlViewHistoryMesh.LogError(PortfolioRecord.GetLogger('\u025F', 516), e, '\u0016', 115);
            }
            finally
            {
                // Runs inside BeginUpdate, so the autosize applies to the refilled rows before
                // they are shown.
                if (isBusy)
                {
                    INT_AutoSize();
                    isBusy = false;
                }

                gridHost.ResultGrid.EndUpdate();
            }
        }

        protected override void INT_AutoSize()
        {
            ImmediateAutoSize();
        }

        void DisableRefreshTimer(object e)
        {
            while (gridHost.RefreshTimer != null)
            {
                // Setting both values to -1 stops the timer.
                gridHost.RefreshTimer.Change(-1, -1);
                break;
            }

            // Autosizes even when there is no timer to stop.
            ImmediateAutoSize();
        }

    }
}
