/*
 * Event handlers for a strategy settings panel, sharing ActiveScript, BrokerCosts and the
 * parameter grid ParamGrid. An edit in the value column writes every row's value into the script's
 * Param objects and BrokerCosts.Parameters, then shows or hides the settings host row depending on
 * whether any value equals the strategy-settings marker. Other handlers copy the selected item and
 * parameter values into the chart sidebar's backtest panel, run a modal settings dialog before
 * reapplying settings, and switch off a refresh timer.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using beeScripts;

namespace App.PriceStyles
{
    internal sealed partial class StrategySettingsPanel : UserControl
    {
        /// <summary>
        /// Edits outside BrokerCosts.ValueColumn are ignored; a value edit makes the handler rescan
        /// every row, not only the edited cell.
        /// </summary>
        private void OnParameterGridEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.GridCell == null)
            {
                return;
            }
            if (e.GridCell.GridRow == null)
            {
                return;
            }
            if (e.GridCell.GridColumn == null)
            {
                return;
            }
            if (e.GridCell.GridColumn != BrokerCosts.ValueColumn)
            {
                return;
            }
            // Becomes true if at least one row's value equals the marker; this choice decides
            // whether the host panel is loaded and shown.
            bool usesStrategySettings = false;
            foreach (GridElement element in ParamGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }
                string name = row.Cells[nameColumn].Value as string;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                // Rows whose name does not resolve to a Param on the script are skipped and left
                // unwritten.
                object scriptParam = ActiveScript.Script.GetParam(name);
                if (!(scriptParam is Param param))
                {
                    continue;
                }
                string value = row.Cells[BrokerCosts.ValueColumn].Value as string;
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }
                if (string.Equals(value, miraFen.Resources.chartBacktest.StrategySettingsMarker()))
                {
                    usesStrategySettings = true;
                }
                param.Value = value;
                // Removing and re-adding replaces any earlier entry under the same name, so the
                // collection holds the Param object just updated.
                if (!BrokerCosts.Parameters.ContainsKey(param.Name))
                {
                    BrokerCosts.Parameters.Add(param.Name, param);
                }
                else
                {
                    BrokerCosts.Parameters.Remove(param.Name);
                    BrokerCosts.Parameters.Add(param.Name, param);
                }
            }
            // The host panel's cell position identifies the layout row whose height is changed
            // below.
            TableLayoutPanelCellPosition position = LayoutPanel.GetPositionFromControl(HostPanel);
            if (usesStrategySettings)
            {
                // Starts from a copy of the script's settings and overrides the sizing from the
                // controls: ModeCombo index 0 means Quantity, and any other index means Amount.
                StrategySettings settings = new StrategySettings(ActiveScript.GetStrategySettings());
                settings.QuantityAmountMode = ModeCombo.SelectedIndex == 0 ? QuantityAmountMode.Quantity : QuantityAmountMode.Amount;
                settings.QuantityAmount = BlockSizeInput.Value;
                HostPanel.LoadSettings(Chart(), ActiveScript.Script, settings);
                // A height of 36 shows the host row only when it has visible items; otherwise 0
                // collapses it.
                LayoutPanel.RowStyles[position.Row].Height = HostPanel.HasVisibleItems() ? 36f : 0f;
                BrokerCosts.StatusLabel.Text = miraFen.Resources.ctlSidebarBacktest.ActiveSettingsText();
            }
            else
            {
                BrokerCosts.StatusLabel.Text = miraFen.Resources.ctlSidebarBacktest.InactiveSettingsText();
                LayoutPanel.RowStyles[position.Row].Height = 0f;
            }
        }
        /// <summary>
        /// Acts only when an item is selected, the sidebar's active panel is a
        /// StrategyBacktestPanel, and that panel's SignalName is empty.
        /// </summary>
        private void RefreshParameterRows(object sender, EventArgs e)
        {
            if (ItemComboBox.SelectedIndex < 0)
            {
                return;
            }
            StrategyBacktestPanel backtest = ActiveScript.GetChart()?.Sidebar.ActivePanel as StrategyBacktestPanel;
            if (backtest == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(backtest.SignalName()))
            {
                return;
            }
            ComboCell item = ItemComboBox.SelectedItem as ComboCell;
            if (item == null)
            {
                return;
            }
            string text = item.ToString();
            // Layout stays suspended while sizing, settings and grid cells change, and resumes
            // once after the loop.
            backtest.SuspendLayout();
            miraFen.ctlChart chart = ActiveScript.GetChart();
            if (chart != null)
            {
                chart.SelectStrategy();
            }
            backtest.SetSizingMode(QuantityMode());
            backtest.SignalContext(AmountValue());
            backtest.Engine.GetStrategySettings().CopyFrom(ActiveScript.GetStrategySettings());
            // Entries are matched by their ToString text, so if several match, the last one stays
            // selected.
            for (int index = 0; index < backtest.signalCombo.Items.Count; index++)
            {
                if (!string.Equals(backtest.signalCombo.Items[index].ToString(), text))
                {
                    continue;
                }
                backtest.signalCombo.SelectedIndex = index;
                // Values are copied only when both grids have the same row count. Rows are then
                // paired by position, with source value cells going into column 1 of the target.
                if (backtest.parameterGrid.PrimaryGrid.Rows.Count != ParamGrid.PrimaryGrid.Rows.Count)
                {
                    continue;
                }
                int rowIndex = 0;
                foreach (GridElement element in ParamGrid.PrimaryGrid.Rows)
                {
                    GridRow sourceRow = element as GridRow;
                    if (sourceRow == null)
                    {
                        continue;
                    }
                    GridRow targetRow = backtest.parameterGrid.PrimaryGrid.Rows[rowIndex] as GridRow;
                    if (targetRow != null)
                    {
                        targetRow.Cells[1].Value = sourceRow.Cells[BrokerCosts.ValueColumn].Value;
                    }
                    rowIndex++;
                }
            }
            backtest.ResumeLayout();
        }
        /// <summary>
        /// The dialog is disposed in the finally block whether it is accepted, cancelled or throws.
        /// </summary>
        private void OpenSymbolDialog(object sender, EventArgs e)
        {
            StrategySettingsForm dialog = null;
            try
            {
                dialog = new StrategySettingsForm(ActiveScript.GetStrategySettings(), ActiveScript.GetChart()?.SymbolSelection, true, false);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Only after OK: the script settings are updated first, then grid values are
                // collected, and finally the chart applies the strategy settings.
                ActiveScript.UpdateSettings();
                CollectGridValues();
                if (Chart() != null)
                {
                    Chart().ApplyStrategySettings();
                }
            }
            finally
            {
                if (dialog != null)
                {
                    dialog.Dispose();
                }
            }
        }
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            // The tick only disables the timer, so each start of the timer gives a single tick.
            BrokerCosts.RefreshTimer.Enabled = false;
        }
    }
}
