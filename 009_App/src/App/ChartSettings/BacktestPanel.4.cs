/*
 * Keeps backtest parameters in step with a parameter grid, pushes the panel's choices to a chart
 * sidebar, opens a settings dialog and stops a refresh timer. After an edit in the value column,
 * every grid row is walked again. Each row either sets a fixed value on its script param or marks
 * the param for optimisation in chartRef.ParamsByName. The outcome decides the button caption and
 * whether the estimation row in layoutPanel is shown. The handlers share chartRef, superGrid and
 * Host.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using calneVo;

namespace App.ChartSettings
{
    internal sealed partial class BacktestPanel : UserControl
    {
        private void OnGridCellEdited(object sender, GridEditEventArgs args)
        {
            // Edits with no cell, row or column are ignored.
            if (args == null || args.GridCell == null || args.GridCell.GridRow == null || args.GridCell.GridColumn == null)
            {
                return;
            }
            // Only edits in the value column change params; a change to a name cell does nothing.
            if (args.GridCell.GridColumn != chartRef.SecondColumn)
            {
                return;
            }
            // This is set when at least one row with a known param shows the optimise text, and it
            // decides whether estimation is tried at all.
            bool anyOptimized = false;
            foreach (GridRow item in superGrid.PrimaryGrid.Rows)
            {
                if (item == null)
                {
                    continue;
                }
                string name = item.Cells[chartRef.FirstColumn].Value as string;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                // A row whose name matches no param in Host.Script is skipped and counts toward
                // neither outcome.
                beeScripts.Param param = LineOnCloseSettingsPanel.FindParamByName(Host.Script, name, 37, 6) as beeScripts.Param;
                if (param == null)
                {
                    continue;
                }
                string text = item.Cells[chartRef.SecondColumn].Value as string;
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }
                if (ChartGroupPanel.IsSameText(text, miraFen.Resources.chartBacktest.GetOptimizeText(), 'κ', 'ϑ'))
                {
                    anyOptimized = true;
                }
                else
                {
                    // Every row is re-applied on each edit, not just the edited cell, so the
                    // params match the whole grid; a row showing a value is not marked for
                    // optimisation and leaves the map.
                    BarStylePanel.SetParamValue(param, text, 318, 'č');
                    chartRef.ParamsByName.Remove(HeatmapSettingsForm.GetDeclarationName(param, 789, 868));
                    continue;
                }
                // The remove-then-add keeps one entry per marked declaration name, so re-editing a
                // row replaces its param instead of making Add throw on a duplicate key.
                if (chartRef.ParamsByName.ContainsKey(HeatmapSettingsForm.GetDeclarationName(param, 758, 647)))
                {
                    chartRef.ParamsByName.Remove(HeatmapSettingsForm.GetDeclarationName(param, 789, 868));
                }
                chartRef.ParamsByName.Add(HeatmapSettingsForm.GetDeclarationName(param, 222, 175), param);
            }
            // The estimation row's position is looked up once so that every branch below can size
            // the same row.
            TableLayoutPanelCellPosition cellPosition = ((TableLayoutPanel)layoutPanel).GetCellPosition(chartRef.LocalizationHelper);
            // With nothing marked, the estimation row is collapsed to zero height and the
            // estimation steps below are not run.
            if (!anyOptimized)
            {
                chartRef.ColorButton.Text = miraFen.Resources.ctlSidebarBacktest.GetNoOptimizationCaption();
                ((TableLayoutPanel)layoutPanel).RowStyles[cellPosition.Row].Height = 0f;
                return;
            }
            // Index 0 of ComboSignal picks Quantity; any other index, including -1 for no
            // selection, picks Amount.
            StrategySettings settings = new StrategySettings(Host.GetStrategySettings());
            settings.QuantityAmountMode = ((ListControl)ComboSignal).SelectedIndex == 0 ? QuantityAmountMode.Quantity : QuantityAmountMode.Amount;
            settings.QuantityAmount = ((DoubleInput)chartRef.ValueInput).Value;
            chartRef.LocalizationHelper.BindSource(GetChartControl(), Host.Script, settings);
            // The row is shown at 36 only when estimation starts; the caption below is set either
            // way.
            if (chartRef.LocalizationHelper.TryStartEstimation())
            {
                ((TableLayoutPanel)layoutPanel).RowStyles[cellPosition.Row].Height = 36f;
            }
            else
            {
                ((TableLayoutPanel)layoutPanel).RowStyles[cellPosition.Row].Height = 0f;
            }
            chartRef.ColorButton.Text = miraFen.Resources.ctlSidebarBacktest.GetEstimateCaption();
        }

        private void SyncGridToStrategy(object sender, EventArgs args)
        {
            // Nothing happens without a selected strategy, without a BacktestSidebar as the
            // chart's current panel, or while the sidebar reports a running script name.
            if (strategyCombo.SelectedIndex < 0)
            {
                return;
            }
            UserControl userControl = Host.GetChart()?.Sidebar.CurrentPanel;
            BacktestSidebar sidebar = userControl as BacktestSidebar;
            if (sidebar == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(sidebar.GetRunningScriptName()))
            {
                return;
            }
            ControlCollectionLookup selected = strategyCombo.SelectedItem as ControlCollectionLookup;
            if (selected == null)
            {
                return;
            }
            string selectedName = OcoLinkDialog.ToStringOrNull<object>(selected, 902, 899);
            // Layout is suspended so the batch of sidebar changes below is laid out once, at
            // ResumeLayout.
            sidebar.SuspendLayout();
            miraFen.ctlChart chart = Host.GetChart();
            if (chart != null)
            {
                chart.SelectStrategy();
            }
            sidebar.SetQuantityMode(GetQuantityMode());
            sidebar.ApplyBlockSize(GetNumericValue());
            miraFen.Resources.CtlPriceSyleTPOOther.CopySettings<StrategySettings, StrategySettings>(sidebar.Controller.GetStrategySettings(), Host.GetStrategySettings(), 950, 968);
            // The loop does not stop at the first match, so when several items share the selected
            // name, each is selected in turn and the last one stays selected.
            for (int num = 0; num < sidebar.SignalCombo.Items.Count; num++)
            {
                if (!ChartGroupPanel.IsSameText(OcoLinkDialog.ToStringOrNull<object>(sidebar.SignalCombo.Items[num], 294, 291), selectedName, '΅', 'Ϯ'))
                {
                    continue;
                }
                sidebar.SignalCombo.SelectedIndex = num;
                // Values are copied by position, so they are copied only when both grids have the
                // same number of rows.
                if (sidebar.ParamGrid.PrimaryGrid.Rows.Count != superGrid.PrimaryGrid.Rows.Count)
                {
                    continue;
                }
                // The target index moves on only after a copy. A null source or target row is
                // skipped, and the next source row is then written to the same target row.
                int num2 = 0;
                foreach (GridRow sourceRow in superGrid.PrimaryGrid.Rows)
                {
                    if (sourceRow == null)
                    {
                        continue;
                    }
                    GridRow targetRow = sidebar.ParamGrid.PrimaryGrid.Rows[num2] as GridRow;
                    if (targetRow == null)
                    {
                        continue;
                    }
                    // The target's column 1 receives the raw cell value from the panel's value
                    // column, whether that is a fixed value or the optimise text.
                    targetRow.Cells[1].Value = sourceRow.Cells[chartRef.SecondColumn].Value;
                    num2++;
                }
            }
            ((Control)sidebar).ResumeLayout();
        }

        private void OpenSymbolDialog(object sender, EventArgs args)
        {
            // The dialog is disposed when the using block ends, whichever button closed it.
            using (StrategySettingsDialog dialog = new StrategySettingsDialog(Host.GetStrategySettings(), Host.GetChart()?.SymbolSelection, true, false))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only on OK are the host settings applied first, then the row values
                    // collected and the strategy recalculated. Cancel leaves everything untouched.
                    Host.ApplySettings();
                    CollectRowValues();
                    GetChartControl()?.RecalculateStrategy();
                }
            }
        }

        private void OnRefreshTimerTick(object sender, EventArgs args)
        {
            // The timer switches itself off on its first tick, so each enabling produces exactly
            // one tick.
            chartRef.RefreshTimer.Enabled = false;
        }
    }
}
