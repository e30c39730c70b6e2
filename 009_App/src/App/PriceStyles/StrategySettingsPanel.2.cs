/*
 * The panel fills the script combo box from EditorFileList.signals and widens its dropdown to fit
 * the longest name. It then selects the active script and pushes default parameter ranges and
 * values into both the script's Params and the value column of ParamGrid. A ChartTemplate is
 * loaded into the cost settings, quantity controls and grid, and SetTemplate hands the template to
 * TemplateGuard and posts a message to this control's handle. The quantity mode combo and
 * BlockSizeInput follow the chart's symbol selection. Grid rows are only changed after
 * TrySelectItem succeeds, and CollectGridValues runs after the grid is updated.
 */
using calneVo;
using miraFen;
using jallaLix;
using beeScripts;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App.PriceStyles
{
    internal sealed partial class StrategySettingsPanel : UserControl
    {
        private void PopulateParameters()
        {
            // load parameters from script
            Dictionary<string, Param> defaultParams = new Dictionary<string, Param>(BrokerCosts.DefaultParameters);
            Graphics gr = Graphics.FromHwnd(ItemComboBox.Handle);
            int wMax = 0;

            SizeF sz;
            string previousItem = ItemComboBox.Text;
            ItemComboBox.Items.Clear();

            foreach (KeyValuePair<string, StrategyScript> sc in EditorFileList.signals)
            {
                ComboCell chk = new ComboCell(sc.Key);
                ItemComboBox.Items.Add(chk);
                // The Graphics object is used only to measure item text; without it the items are
                // still added but the width stays 0.
                if (gr == null) continue;
                sz = gr.MeasureString(chk.ToString(), ItemComboBox.Font);
                if (sz.Width > wMax) wMax = (int)sz.Width;
            }
            if (gr is object) gr.Dispose();

            // Example: a widest name of 150 px gives 182; if the combo is 200 wide, the dropdown
            // stays 200.
            if (wMax > 0) wMax += 32;
            if (wMax < ItemComboBox.Width) wMax = ItemComboBox.Width;
            ItemComboBox.DropDownWidth = wMax;

            string scriptName = ActiveScript.GetScriptName();
            // With no active script name, the earlier combo text is reselected and the grid is
            // left untouched.
            if (string.IsNullOrEmpty(scriptName))
            {
                TrySelectItem(previousItem);
                return;
            }
            if (!TrySelectItem(scriptName)) return;

            foreach (GridRow dataGridViewRow in ParamGrid.PrimaryGrid.Rows)
            {
                if (dataGridViewRow == null) continue;
                string prm = dataGridViewRow.Cells[nameColumn].Value as string;
                if (string.IsNullOrEmpty(prm)) continue;
                // Rows whose name has no non-null default entry keep their current values.
                if (!defaultParams.TryGetValue(prm, out Param param) || param == null) continue;

                // Only the first script parameter with a matching name gets the default start, end
                // and step, because of the break.
                foreach (Param scriptParam in ((ScriptBase)ActiveScript.bs).Params)
                {
                    if (scriptParam.Name == prm)
                    {
                        scriptParam.StartValue = param.StartValue;
                        scriptParam.EndValue = param.EndValue;
                        scriptParam.ParamStep = param.ParamStep;
                        break;
                    }
                }

                // An empty default value is shown as DefaultValueText rather than left blank.
                if (!string.IsNullOrEmpty(param.Value))
                {
                    dataGridViewRow.Cells[BrokerCosts.ValueColumnIndex].Value = param.Value;
                }
                else
                {
                    dataGridViewRow.Cells[BrokerCosts.ValueColumnIndex].Value = miraFen.Resources.chartBacktest.DefaultValueText();
                }
            }

            CollectGridValues();
        }

        private void LoadBacktestSettings(ChartTemplate tpl)
        {
            // The panel is disabled first, and ApplySettings(true) is only reached when the
            // template names a script that TrySelectItem can select.
            SetEnabled(false);
            RefreshHandle(true);

            // load cost settings
            ActiveScript.GetSettings().Set(tpl.BacktestSettings.Settings);
            // fixedAmount maps to index 1; every other mode maps to index 0.
            ModeCombo.SelectedIndex = ActiveScript.GetSettings().OrderedQuantityMode == QuantityAmountMode.fixedAmount ? 1 : 0;
            // Math.Round uses round-half-to-even, so an amount of 2.5 shows as 2 and 3.5 as 4.
            BlockSizeInput.Value = (int)Math.Round(ActiveScript.GetSettings().QuantityAmount);

            string scriptName = tpl.BacktestSettings.ScriptName;
            if (string.IsNullOrEmpty(scriptName)) return;
            if (!TrySelectItem(scriptName)) return;

            // load script output parameters
            // iterate over all grid rows
            foreach (GridRow row in ParamGrid.PrimaryGrid.Rows)
            {
                if (row == null) continue;
                string param = row.Cells[nameColumn].Value as string;
                if (string.IsNullOrEmpty(param)) continue;

                string value = string.Empty;
                // Only template parameters with a non-empty stored value overwrite a row; the
                // others keep what the grid already holds.
                if (!tpl.BacktestSettings.Parameters.TryGetValue(param, out value)) continue;
                if (string.IsNullOrEmpty(value)) continue;

                row.Cells[BrokerCosts.ValueColumnIndex].Value = value;
            }

            ApplySettings(true);
        }

        public void SetTemplate(ChartTemplate tpl)
        {
            if (tpl == null) return;

            // The numbers passed with the posted message are forwarded unchanged.
            TemplateGuard.Set(tpl);
            TpoSettingsForm.PostWindowMessage(Handle, 1033u, IntPtr.Zero, IntPtr.Zero, 8, 116);
        }

        internal void OnSymbolSelectionChanged(object sender, EventArgs e)
        {
            if (Chart() == null) return;
            if (Chart().SymbolSelection == null) return;

            // If the symbol allows amount as quantity, the user may pick the mode; otherwise index
            // 1 is forced and the combo is locked.
            if (Chart().SymbolSelection.UseAmountAsQuantity)
            {
                ModeCombo.Enabled = true;
                return;
            }

            ModeCombo.SelectedIndex = 1;
            ModeCombo.Enabled = false;
        }

        /// <summary>
        /// show some control, update variables
        /// </summary>
        private void UpdateQuantityInput(object sender, EventArgs e)
        {
            // Index 0 starts at 1 and any other index starts at 100000, before any block-size
            // adjustment below.
            if (ModeCombo.SelectedIndex == 0)
            {
                BlockSizeInput.Value = 1d;
            }
            else
            {
                BlockSizeInput.Value = 100000d;
            }

            if (Chart() != null && Chart().SymbolSelection != null && Chart().SymbolSelection.OrdersQuantityBlockSize > 0)
            {
                double blockSize = Chart().SymbolSelection.OrdersQuantityBlockSize;
                double quantity = BlockSizeInput.Value;
                quantity = miraFen.Resources.ctlChartRibbon.RoundToMultiple(quantity, blockSize);
                // Math.Max keeps at least one block: with a block size of 1000, a rounded result
                // below 1000 is raised to 1000.
                quantity = Math.Max(quantity, blockSize);

                BlockSizeInput.Value = quantity;
                BlockSizeInput.MinValue = blockSize;
                BlockSizeInput.Increment = blockSize;
                BlockSizeInput.AutoSetIncrement = false;
                BlockSizeInput.AutoSetDisplayFormat = false;

                // The decimal places of the block size set how many zeros are appended to the
                // display format, and automatic format and increment are turned off so these fixed
                // settings stay.
                int decimals = miraFen.Resources.frmSelectChartGroup.GetDecimalPlaces(blockSize);
                BlockSizeInput.DisplayFormat = decimals > 0
                    ? miraFen.Resources.ctlChartRibbon.DecryptString(8, 1049562635, 8) + new string('0', decimals)
                    : miraFen.Resources.ctlChartRibbon.DecryptString(7, 1049562630, 1);
            }
            else
            {
                // Without a positive block size, the minimum is the smallest positive double, so
                // the value cannot reach zero, and the input manages its own increment and format.
                BlockSizeInput.MinValue = double.Epsilon;
                BlockSizeInput.Increment = 1d;
                BlockSizeInput.DisplayFormat = miraFen.Resources.ctlChartRibbon.DecryptString(29, 1049562903, 1);
                BlockSizeInput.AutoSetIncrement = true;
                BlockSizeInput.AutoSetDisplayFormat = true;
            }

            // The label mirrors the chosen mode, and the grid values are collected after the
            // quantity has been changed.
            SelectionLabel.Text = ModeCombo.Text;
            CollectGridValues();
        }
    }
}
