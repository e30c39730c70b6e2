/*
 * Links a parameter grid, the strategy object held in ActiveScript and the chart template, and
 * hosts editor controls on top of this panel. Settings flow from ModeCombo, BlockSizeInput and
 * ParamGrid into ActiveScript through ApplySettings, which CollectGridValues calls to save and
 * OnTemplateChanged calls without saving. OnTemplateChanged then records the chosen item's name on
 * the template's BacktestSettings, or an empty name when applying fails. Several handlers only
 * post numbered window messages to this control's own handle, so their work runs later from the
 * message queue. Editor and chart panels are kept in BrokerCosts.Ⴈ and ActiveScript.bp, and each
 * add has a matching remove that clears the field.
 */
using calneVo;
using miraFen;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Windows.Forms;

namespace App.PriceStyles
{
    internal sealed partial class StrategySettingsPanel : UserControl
    {
        private void CollectGridValues()
        {
            // Both guards, on the session name and then on the item text, must pass before any row
            // is scanned; either one ends the method with nothing applied.
            if (!GridExtensions.GridEditorDefaults.Ⴄ<string, string>(SessionName(), ItemComboBox.Text, 703, 'ʀ'))
                return;

            if (miraFen.Resources.ctlSidebarAlerts.Ⴈ<string>(ItemComboBox.Text, '\u000F', 'Z'))
                return;

            bool res = false;

            // Only the first matching row matters, so the loop breaks there. Cells whose values
            // are not strings read as null through `as string` and skip the row.
            foreach (GridRow row in ParamGrid.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                string nativeCode = miraFen.Resources.ctlChart.ႳႥ<GridColumn, GridCellCollection>(row.Cells, nameColumn, 'Ô', '÷').Value as string;
                string nativeName = miraFen.Resources.ctlChart.ႳႥ<GridColumn, GridCellCollection>(row.Cells, BrokerCosts.ႣႤ, 'ȇ', 'Ȥ').Value as string;

                if (string.IsNullOrEmpty(nativeCode))
                    continue;

                if (string.IsNullOrEmpty(nativeName))
                    continue;

                if (nativeName != miraFen.Resources.chartBacktest.ႼႳ())
                    continue;

                res = true;
                break;
            }

            // An empty grid, or one with no row whose second cell equals chartBacktest.ႼႳ(),
            // applies nothing.
            if (res)
                ApplySettings(true);
        }

        private bool ApplySettings(bool save)
        {
            // Index 0 maps to Quantity and every other index, including -1 when nothing is
            // selected, maps to Amount.
            ActiveScript.ႭႠ().QuantityAmountMode = ModeCombo.SelectedIndex == 0 ? QuantityAmountMode.Quantity : QuantityAmountMode.Amount;
            miraFen.Forms.FormOpenPositionSettings.ႷႤ<StrategySettings>(ActiveScript.ႭႠ(), BlockSizeInput.Value, 987, 'ε');

            // Mode and block size are written first so this call sees them, and its result becomes
            // the method's result.
            return ActiveScript.Ⴍ(save, ItemComboBox.Text, ParamGrid, null);
        }

        public void OnTemplateChanged(object sender, EventArgs e)
        {
            if (Chart() == null)
                return;

            if (Chart().SymbolSelection == null)
                return;

            // If the first check on the symbol's block size passes and the combined value falls
            // below that block size, focus returns to the input and nothing is applied or
            // recorded.
            if (miraFen.Resources.ctlChart.ႨႨ(Chart().SymbolSelection.OrdersQuantityBlockSize, 772, 'ͥ')
                && miraFen.Resources.ctlChartRibbon.ႳႣ(BlockSizeInput.Value, Chart().SymbolSelection.OrdersQuantityBlockSize, 79, 49) < Chart().SymbolSelection.OrdersQuantityBlockSize)
            {
                BlockSizeInput.Focus();
                return;
            }

            if (ApplySettings(false))
            {
                // After a successful apply, the layout row holding HostPanel collapses to zero
                // height.
                TableLayoutPanelCellPosition position = miraFen.Resources.CtlPriceSyleTPOOther.ႳႣ<Control, TableLayoutPanel>(LayoutPanel, HostPanel, 231, 225);
                LayoutPanel.RowStyles[position.Row].Height = 0f;

                miraFen.Resources.frmObjectProperties.Ⴅ<Control>(ItemComboBox, false, 862, 877);

                // The host row has already collapsed by this point, so a template that is not a
                // ChartTemplate leaves the row hidden with no name recorded.
                ChartTemplate chartTemplate = Chart().GetChartTemplate(false) as ChartTemplate;
                if (chartTemplate == null)
                    return;

                if (chartTemplate.BacktestSettings == null)
                    chartTemplate.BacktestSettings = new ChartBacktestSettings();

                // SelectedItem may be null, giving a null name rather than the combo's text.
                chartTemplate.BacktestSettings.Name = ItemComboBox.SelectedItem?.ToString();
            }
            else
            {
                ChartTemplate chartTemplate = Chart().GetChartTemplate(false) as ChartTemplate;
                if (chartTemplate == null)
                    return;

                if (chartTemplate.BacktestSettings == null)
                    chartTemplate.BacktestSettings = new ChartBacktestSettings();

                chartTemplate.BacktestSettings.Name = string.Empty;
            }
        }

        public void RefreshStrategy()
        {
            ActiveScript.ႨႭ(true);
        }

        private bool OnOptimizeRequested(object sender, EventArgs e)
        {
            if (miraFen.Resources.FrmColoredAreas.Ⴍ<Control>(this, 'ǔ', 433))
                return false;

            if (miraFen.Resources.ctlSidebarAlerts.Ⴃ<Control>(this, 1002, 930))
                return false;

            // A count of exactly 65536 passes this check, while 65537 shows the dialog and returns
            // false. The method returns true only when the message is posted.
            if (VolumeOverlayOptionsPanel.GetCombinationCount<beeScripts.ScriptBase>(ActiveScript.bs, 311, 360) > 65536)
            {
                miraFen.Resources.beeOptimizationDialogManager.Ⴍ<string, IWin32Window, string>(miraFen.Resources.ctlSidebarBacktest.ႷႨ(), miraFen.Resources.ctlSidebarBacktest.ႷႭ(), true, null, 215, 177);
                return false;
            }

            // Posting queues the message instead of running its handler now, so the work happens
            // after this handler returns.
            UIExtensions.PostMessage(Handle, 1028u, IntPtr.Zero, IntPtr.Zero);
            return true;
        }

        private void OnResetRequested(object sender, EventArgs e)
        {
            UIExtensions.PostMessage(Handle, 1029u, IntPtr.Zero, IntPtr.Zero);
        }

        private void OnApplyRequested(object sender, EventArgs e)
        {
            UIExtensions.PostMessage(Handle, 1030u, IntPtr.Zero, IntPtr.Zero);
        }

        private void OnGridMouseMove(object sender, NodeEventArgs e)
        {
            if (e == null)
                return;

            // Both event values go through the same helper before becoming the two message
            // parameters.
            UIExtensions.PostMessage(Handle, 1031u, miraFen.frmSelectChartGroup.ႣႨ(e.Ⴗ, 748, 761), miraFen.frmSelectChartGroup.ႣႨ(e.Ⴍ, 932, 945));
        }

        private void OnCancelRequested(object sender, EventArgs e)
        {
            miraFen.Resources.Common.ႭႭ<System.Threading.CancellationTokenSource>(ActiveScript.az, 336, 303);
        }

        private void AddEditorControl()
        {
            ChartTemplateEditor editor = new ChartTemplateEditor();
            editor.Dock = DockStyle.Fill;
            // RemoveEditorControl, RefreshLayout and ResizeEditor all reach the editor through
            // this field.
            BrokerCosts.Ⴈ = editor;

            BrokerCosts.Ⴈ.ႣႼ(new EventHandler(OnCancelRequested));
            Controls.Add(BrokerCosts.Ⴈ);

            // Bringing the editor to the front lets it cover the other docked children, and Update
            // repaints at once instead of waiting for the queue.
            BrokerCosts.Ⴈ.BringToFront();
            Invalidate();
            Update();
        }

        private void RemoveEditorControl()
        {
            // Because the field is nulled after disposal, a second call returns here.
            if (BrokerCosts.Ⴈ == null)
                return;

            Controls.Remove(BrokerCosts.Ⴈ);
            BrokerCosts.Ⴈ.Dispose();
            BrokerCosts.Ⴈ = null;

            BrokerCosts.Ⴍ.Text = miraFen.Resources.ctlSidebarBacktest.ႷႤ();
        }

        private void RefreshLayout()
        {
            // This line has no null check, so AddEditorControl must have run first.
            BrokerCosts.Ⴈ.ႷႭ();
            Chart().Cursor = ControlHelper.ႠႰ('Ń', 285);
            Invalidate();
            Update();
        }

        private void ResizeEditor(IntPtr width, IntPtr height)
        {
            if (BrokerCosts.Ⴈ == null)
                return;

            // IntPtr.ToInt32 throws OverflowException in a 64-bit process when a value is outside
            // the int range.
            int editorWidth = width.ToInt32();
            int editorHeight = height.ToInt32();

            BrokerCosts.Ⴈ.ႷႷ(editorWidth, editorHeight);
            Invalidate();
            Update();
        }

        private void OnCutRequested(object sender, EventArgs e)
        {
            UIExtensions.PostMessage(Handle, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        private void OnPasteRequested(object sender, EventArgs e)
        {
            UIExtensions.PostMessage(Handle, 1026u, IntPtr.Zero, IntPtr.Zero);
        }

        private void OnNodeDropped(object sender, ChartEventArgs e)
        {
            if (miraFen.Resources.FrmColoredAreas.Ⴍ<Control>(this, '͍', 808))
                return;

            if (miraFen.Resources.ctlSidebarAlerts.Ⴃ<Control>(this, 1014, 958))
                return;

            if (e == null)
                return;

            // The drop value from e.ႨႰ() travels as the message's second parameter.
            UIExtensions.PostMessage(Handle, 1027u, IntPtr.Zero, (IntPtr)e.ႨႰ());
        }

        private void AddChartPanel()
        {
            ChartPanelEditor panel = new ChartPanelEditor();
            panel.Dock = DockStyle.Fill;
            ActiveScript.bp = panel;

            Controls.Add(ActiveScript.bp);
            ActiveScript.bp.BringToFront();

            Invalidate();
            Update();
        }

        private void RemoveChartPanel()
        {
            Controls.Remove(ActiveScript.bp);
            // Clearing the field makes UpdateChartPanelValue ignore later values.
            ActiveScript.bp = null;

            Invalidate();
            Update();
        }

        private void UpdateChartPanelValue(IntPtr value)
        {
            if (ActiveScript.bp == null)
                return;

            // The posted value is narrowed to int with the same overflow rule as ResizeEditor.
            ActiveScript.bp.Ⴅ.Value = value.ToInt32();
        }

        public void SetEnabled(bool enabled)
        {
            ActiveScript.ႭႨ(enabled);
        }

        public void OnEditProperties(object sender, EventArgs e)
        {
            // The strategy is enabled before the combo call is made with true.
            SetEnabled(true);
            miraFen.Resources.frmObjectProperties.Ⴅ<Control>(ItemComboBox, true, 740, 727);
        }

        public void OnSetMode(object sender, EventArgs e)
        {
            ActiveScript.ႨႳ(default(ႭႼ));
        }

        private void OnChartRefresh(object sender, EventArgs e)
        {
            miraFen.ctlChart.ႠႨႰ(Chart());
        }
    }
}
