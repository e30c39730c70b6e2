/*
 * Lets the user pick which grid columns to show and keeps the grid redrawn and sized to its font.
 * ChooseColumns gathers the visible tagged columns in on-screen order, shows the chooser dialog,
 * applies the defaults or the chosen list, and sets m_autoSize. INT_FullRedraw rebuilds the grid,
 * sets controls.IsLoaded and starts the refresh timer. The next INT_Redraw refreshes each row and,
 * seeing that flag, autosizes once and clears it. StopRefreshTimer halts the timer and sizes at
 * once.
 */
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using static System.ComponentModel.TypeDescriptor;
using static galdaLio.Strategies.StrategyContext;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        private void ChooseColumns()
        {
            // The sorted dictionary orders column IDs by DisplayIndex, so display indices 3, 0 and
            // 1 reach the dialog in the order 0, 1, 3, matching what the user sees.
            var cv = new SortedDictionary<int, StrategyContext.Properties>();
            foreach (GridColumn item in controls.SuperGrid.PrimaryGrid.Columns)
            {
                if (!item.Visible)
                    continue;

                // Columns without a GenericColumnTag carry no property ID and are left out of the
                // current selection.
                var tag = item.Tag as GenericColumnTag;
                if (tag == null)
                    continue;

                var columnID = (StrategyContext.Properties)tag.columnID;

                cv.Add(item.DisplayIndex, columnID);
            }

            var csChoosePortfolio = new frmChoosePropertiesCategory<StrategyContext.Properties>(cv.Values.ToList(), Categories, PropertiesHeaders, PropertiesTooltips);
            try
            {
                csChoosePortfolio.HasDefault = true;

                var dr = csChoosePortfolio.ShowDialog();

                List<StrategyContext.Properties> properties = null;
                // Retry stands for the dialog's default choice, which HasDefault enables; any
                // result other than Retry or OK returns without changing the grid.
                if (dr == DialogResult.Retry)
                    properties = LoadDefaultColumns();
                else if (dr == DialogResult.OK)
                {
                    properties = new List<StrategyContext.Properties>();
                    foreach (var item in csChoosePortfolio.result)
                        properties.Add(item.Item1);
                }
                else
                    return;

                // The default loader may yield null, and then the columns stay as they are.
                if (properties != null)
                {
                    ApplyColumns(properties);

                    // Setting m_autoSize asks for the new column set to be resized.
                    m_autoSize = true;
                }
            }
            finally
            {
                if (csChoosePortfolio != null)
                    csChoosePortfolio.Dispose();
            }
        }

        /// <summary>
        /// Aggiorna la griglia.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // The rebuild runs between BeginUpdate and EndUpdate so the grid repaints once. The
            // finally block still ends the update and sets IsLoaded if RefreshGrid throws.
            controls.SuperGrid.BeginUpdate();
            try
            {
                RefreshGrid();
            }
            catch (System.Exception ex)
            {
                Logger.Log($"Request: {nameof(INT_FullRedraw)}", ex);
            }
            finally
            {
                controls.SuperGrid.EndUpdate();

                this.controls.IsLoaded = true;
            }

            if (controls.RefreshTimer != null)
                controls.RefreshTimer.Change(2500, 2500);
        }

        protected override void INT_Redraw()
        {
            SuspendedContextPair item;
            controls.SuperGrid.BeginUpdate();
            try
            {
                var rows = controls.SuperGrid.PrimaryGrid.Rows.Cast<GridElement>();

                foreach (var row in rows)
                {
                    var grow = row as GridRow;
                    if (grow == null)
                        continue;

                    // Only rows tagged with a SuspendedContextPair are refreshed; other rows are
                    // skipped.
                    item = grow.Tag as SuspendedContextPair;
                    if (item == null)
                        continue;

                    ApplyPropertiesToRow(grow, item);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log($"Request: {nameof(INT_Redraw)}", ex);
            }
            finally
            {
                // IsLoaded is set by INT_FullRedraw, so only the first redraw after a rebuild
                // autosizes, and clearing the flag stops later redraws from doing so.
                if (controls.IsLoaded)
                    INT_AutoSize();
                controls.IsLoaded = false;

                controls.SuperGrid.EndUpdate();
            }
        }

        protected override void INT_AutoSize()
        {
            controls.SuperGrid.PrimaryGrid.SetFont(Font);

            foreach (var row in controls.SuperGrid.PrimaryGrid.Rows.Cast<GridElement>())
            {
                var grow = row as GridRow;
                if (grow == null)
                    continue;

                // Each row's nested panels get the font separately, because setting it on the
                // primary grid does not reach them.
                foreach (var element in grow.Rows.Cast<GridElement>())
                {
                    var columnPanel = element as ColumnGridPanel;
                    if (columnPanel != null)
                    {
                        columnPanel.ApplyFont();
                        continue;
                    }

                    var alertPanel = element as AlertGridPanel;
                    if (alertPanel != null)
                        alertPanel.ApplyFont();
                }
            }
        }

        void StopRefreshTimer(object m)
        {
            if (controls.RefreshTimer != null)
                controls.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
            ImmediateAutoSize();
        }
    }
}
