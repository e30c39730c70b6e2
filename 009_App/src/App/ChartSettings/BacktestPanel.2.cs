/*
 * Keeps the backtest panel's controls in step with the host strategy and chart templates.
 * RefreshParameterGrid refills the strategy combo from the signal list, reselects a signal and
 * restores saved parameter ranges and values into the grid. ApplyBacktestSettings loads a
 * template's settings, signal and parameter values, then calls ApplySettings. SetTemplate only
 * stores a template and posts a window message. The two event handlers lock or unlock the
 * quantity-mode combo and adapt the value input to the symbol's order block size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeScripts;
using DevComponents.DotNetBar.SuperGrid;

namespace App.ChartSettings
{
    internal sealed partial class BacktestPanel : UserControl
    {
        /// <summary>
        /// Used by SetTemplate; PostMessage queues the message and returns without waiting for it
        /// to be handled.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        private void RefreshParameterGrid()
        {
            // The snapshot is a separate dictionary, so the entries read in the row loop are the
            // ones present before the combo is refilled and an item is reselected.
            Dictionary<string, Param> savedParams = new Dictionary<string, Param>(this.chartRef.ParamsByName);
            Graphics graphics = Graphics.FromHandle(this.strategyCombo.Handle);
            int num = 0;
            string previousText = this.strategyCombo.Text;
            this.strategyCombo.Items.Clear();
            foreach (KeyValuePair<string, StrategyScript> keyValuePair in jallaLix.EditorFileList.signals)
            {
                ComboItem2 item = new ComboItem2(keyValuePair.Key);
                this.strategyCombo.Items.Add(item);
                if (graphics != null)
                {
                    SizeF sizeF = graphics.MeasureString(item.ToString(), this.strategyCombo.Font);
                    if (sizeF.Width > num)
                    {
                        num = (int)sizeF.Width;
                    }
                }
            }
            // Worked example: a widest item of 120 pixels gives 152; a combo 200 pixels wide then
            // keeps a 200-pixel drop-down. With no items, num stays 0 and the combo width is used.
            if (num > 0)
            {
                num += 32;
            }
            if (num < this.strategyCombo.Width)
            {
                num = this.strategyCombo.Width;
            }
            this.strategyCombo.DropDownWidth = num;
            // With no host signal, only the earlier text is reselected, and the grid and row
            // values are left untouched.
            if (string.IsNullOrEmpty(this.Host.GetSignalName()))
            {
                this.SelectItemByText(previousText);
                return;
            }
            // If the host's signal is no longer in the list, the grid is not restored.
            if (!this.SelectItemByText(this.Host.GetSignalName()))
            {
                return;
            }
            // A row is restored only if its first-column name has a saved entry. The first host
            // parameter with that name gets its start, end and step back, and the second column
            // gets the saved value.
            foreach (GridElement element in this.superGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }
                string name = row.Cells[this.chartRef.FirstColumn].Value as string;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                Param param;
                if (!savedParams.TryGetValue(name, out param))
                {
                    param = null;
                }
                if (param == null)
                {
                    continue;
                }
                foreach (Param strategyParam in this.Host.bv.Params)
                {
                    if (strategyParam.Name == name)
                    {
                        strategyParam.StartValue = param.StartValue;
                        strategyParam.EndValue = param.EndValue;
                        strategyParam.ParamStep = param.ParamStep;
                        break;
                    }
                }
                // A null or empty saved value clears the cell rather than leaving the old text.
                if (!string.IsNullOrEmpty(param.Value))
                {
                    row.Cells[this.chartRef.SecondColumn].Value = param.Value;
                }
                else
                {
                    row.Cells[this.chartRef.SecondColumn].Value = string.Empty;
                }
            }
            // Runs once, after every row has been rewritten.
            this.CollectRowValues();
        }

        private void ApplyBacktestSettings(miraFen.ChartTemplate a)
        {
            // Backtesting is turned off before the template's settings replace the host's.
            this.SetBacktestEnabled(false);
            this.RefreshHandle(true);
            this.Host.GetStrategySettings().CopyFrom(a.BacktestSettings.Settings);
            // Index 1 means the symbol-based quantity mode; every other mode maps to index 0.
            this.ComboSignal.SelectedIndex = (this.Host.GetStrategySettings().sp == calneVo.QuantityAmountMode.SymbolBased) ? 1 : 0;
            // Math.Round uses banker's rounding here, so an equity percentage of 12.5 becomes 12
            // and 13.5 becomes 14.
            this.chartRef.ValueInput.Value = (int)Math.Round(this.Host.GetStrategySettings().TargetMarket_EquityPercentage);
            // Without a signal, or when it cannot be selected, the settings stay copied but no
            // grid values are set and ApplySettings is not called.
            if (string.IsNullOrEmpty(a.BacktestSettings.Signal) || !this.SelectItemByText(a.BacktestSettings.Signal))
            {
                return;
            }
            foreach (GridElement element in this.superGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }
                string name = row.Cells[this.chartRef.FirstColumn].Value as string;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                string value = string.Empty;
                // Only non-empty template values overwrite a cell. Rows whose names are absent
                // keep their current value.
                if (a.BacktestSettings.Parameters.TryGetValue(name, out value) && !string.IsNullOrEmpty(value))
                {
                    row.Cells[this.chartRef.SecondColumn].Value = value;
                }
            }
            this.ApplySettings(true);
        }

        public void SetTemplate(miraFen.ChartTemplate a)
        {
            if (a == null)
            {
                return;
            }
            // The template is stored first, so it is already in place when the posted message is
            // handled.
            this.chartRef.ChartTemplateStore.Set(a);
            PostMessage(this.WindowHandle, 1033u, IntPtr.Zero, IntPtr.Zero);
        }

        internal void OnSymbolSelectionChanged(object sender, EventArgs e)
        {
            if (this.GetChartControl() == null || this.GetChartControl().SymbolSelection == null)
            {
                return;
            }
            // If the amount is used as the quantity, index 1 is forced and the combo is locked.
            // Otherwise it is unlocked and keeps its current index.
            if (this.GetChartControl().SymbolSelection.UseAmountAsQuantity)
            {
                this.ComboSignal.SelectedIndex = 1;
                this.ComboSignal.Enabled = false;
                return;
            }
            this.ComboSignal.Enabled = true;
        }

        private void ConfigureQuantityInputs(object sender, EventArgs e)
        {
            // Each mode switch resets the value to that mode's default: 1 for index 0 and 100000
            // otherwise.
            if (this.ComboSignal.SelectedIndex == 0)
            {
                this.chartRef.ValueInput.Value = 1.0;
            }
            else
            {
                this.chartRef.ValueInput.Value = 100000.0;
            }
            // With no symbol, or a block size that fails the check, the input falls back to
            // generic settings that it adjusts itself.
            if (this.GetChartControl() == null || this.GetChartControl().SymbolSelection == null || !StrategySettingsDialog.IsValidPriceValue(this.GetChartControl().SymbolSelection.OrdersQuantityBlockSize, '\u0281', 737))
            {
                this.chartRef.ValueInput.MinValue = double.Epsilon;
                this.chartRef.ValueInput.Increment = 1.0;
                this.chartRef.ValueInput.DisplayFormat = OptimizationTimeControl.ResolveString(30, null, 6, 1715413644);
                this.chartRef.ValueInput.AutoSetIncrement = true;
                this.chartRef.ValueInput.AutoSetDisplayFormat = true;
                this.chartRef.InfoLabel.Text = this.ComboSignal.Text;
                this.CollectRowValues();
                return;
            }
            // The default value is passed through RoundToTick and GetMaxValue with the block size.
            // The block size then becomes both the increment and the minimum, with automatic
            // adjustment switched off.
            double blockSize = this.GetChartControl().SymbolSelection.OrdersQuantityBlockSize;
            double value = this.chartRef.ValueInput.Value;
            value = FootprintStyleSettingsForm.RoundToTick(value, blockSize, '=', '\u0001');
            value = ColoredAreasForm.GetMaxValue(value, blockSize, 780, 818);
            this.chartRef.ValueInput.Value = value;
            this.chartRef.ValueInput.Increment = blockSize;
            this.chartRef.ValueInput.MinValue = blockSize;
            this.chartRef.ValueInput.AutoSetIncrement = false;
            this.chartRef.ValueInput.AutoSetDisplayFormat = false;
            int precision = SelectChartGroupForm.GetPrecision(blockSize, '\u033b', 812);
            // Precision 2 gives the first format string followed by "00". Precision 0 uses the
            // second format string.
            this.chartRef.ValueInput.DisplayFormat = (precision > 0) ? (miraFen.Resources.FrmColoredAreas.Ⴃ(14362557, null, 7, 4) + new string('0', precision)) : miraFen.Resources.FrmColoredAreas.Ⴃ(14362556, null, 1, 1);
            this.chartRef.InfoLabel.Text = this.ComboSignal.Text;
            this.CollectRowValues();
        }
    }
}
