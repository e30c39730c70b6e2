namespace App.ChartSettings
{
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.SuperGrid;

    internal sealed partial class BacktestPanel : UserControl
    {
        private void CollectRowValues()
        {
            if (!(GetSettingsText() == strategyCombo.Text))
            {
                return;
            }
            if (string.IsNullOrEmpty(strategyCombo.Text))
            {
                return;
            }
            bool flag = false;
            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                GridRow gridRow = (GridRow)element;
                if (gridRow == null)
                {
                    continue;
                }
                string value = gridRow.Cells[chartRef.FirstColumn.ColumnIndex].Value as string;
                string value2 = gridRow.Cells[chartRef.SecondColumn.ColumnIndex].Value as string;
                if (string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(value2))
                {
                    if (value2 == miraFen.Resources.chartBacktest.GetMarkerText())
                    {
                        flag = true;
                    }
                }
            }
            if (!flag)
            {
                ApplySettings(true);
            }
        }

        private bool ApplySettings(bool refresh)
        {
            ComponentHelpers.SetQuantityMode(Host.GetStrategySettings(), (ComboSignal.SelectedIndex == 0) ? calneVo.QuantityAmountMode.Quantity : calneVo.QuantityAmountMode.Amount, 214, 243);
            miraFen.Resources.ctlSidebarAlerts.SetQuantity(Host.GetStrategySettings(), chartRef.ValueInput.Value, 731, 766);
            return Host.StartBacktest(refresh, strategyCombo.Text, superGrid, null);
        }

        public void OnTemplateChanged(object sender, EventArgs e)
        {
            if (GetChartControl() == null)
            {
                return;
            }
            if (GetChartControl().SymbolSelection == null)
            {
                return;
            }
            if (StrategySettingsDialog.IsValidPriceValue(GetChartControl().SymbolSelection.OrdersQuantityBlockSize, 'ɜ', 572))
            {
                if (FootprintStyleSettingsForm.RoundToTick(chartRef.ValueInput.Value, GetChartControl().SymbolSelection.OrdersQuantityBlockSize, 'Ι', 'Υ') < GetChartControl().SymbolSelection.OrdersQuantityBlockSize)
                {
                    miraFen.Resources.ctlSidebarExpert.FocusControl(chartRef.ValueInput, 'ϱ', 963);
                    return;
                }
            }
            miraFen.ChartTemplate template;
            if (!ApplySettings(false))
            {
                template = GetChartControl().GetChartTemplate(false) as miraFen.ChartTemplate;
                if (template == null)
                {
                    return;
                }
                if (template.BacktestSettings == null)
                {
                    template.BacktestSettings = new miraFen.ChartBacktestSettings();
                }
                template.BacktestSettings.Name = string.Empty;
                return;
            }
            TableLayoutPanelCellPosition positionFromControl = layoutPanel.GetPositionFromControl(chartRef.LocalizationHelper);
            layoutPanel.RowStyles[positionFromControl.Row].Height = 0f;
            strategyCombo.Enabled = false;
            template = GetChartControl().GetChartTemplate(false) as miraFen.ChartTemplate;
            if (template == null)
            {
                return;
            }
            if (template.BacktestSettings == null)
            {
                template.BacktestSettings = new miraFen.ChartBacktestSettings();
            }
            template.BacktestSettings.Name = strategyCombo.SelectedItem?.ToString();
        }

        public void RefreshHost()
        {
            ((EngineBase)Host).Refresh(true);
        }

        private bool ProcessCommand(object sender, EventArgs e)
        {
            if (Disposing)
            {
                return false;
            }
            if (IsDisposed)
            {
                return false;
            }
            if (miraFen.Resources.chartBacktest.GetCodeSize(Host.Script, 'þ', 185) > 65536)
            {
                miraFen.Resources.CtlPriceStyleTPOView.ShowMessage<string, IWin32Window, string>(miraFen.Resources.ctlSidebarBacktest.GetErrorText(), miraFen.Resources.ctlSidebarBacktest.GetErrorCaption(), true, null, 'Ï', 135);
                return false;
            }
            beeUI.UIExtensions.PostMessage(WindowHandle, 1028u, IntPtr.Zero, IntPtr.Zero);
            return true;
        }

        private void PostRibbonCommand1029(object sender, EventArgs e)
        {
            beeUI.UIExtensions.PostMessage(WindowHandle, 1029u, IntPtr.Zero, IntPtr.Zero);
        }

        private void PostRibbonCommand1030(object sender, EventArgs e)
        {
            beeUI.UIExtensions.PostMessage(WindowHandle, 1030u, IntPtr.Zero, IntPtr.Zero);
        }

        private void OnHandleNotified(object sender, ComboStyleHelpers e)
        {
            if (e == null)
            {
                return;
            }
            beeUI.UIExtensions.PostMessage(WindowHandle, 1031u, miraFen.beeAnalyzerDialogManager.ToIntPtr(e.Current, 661, '˞'), miraFen.beeAnalyzerDialogManager.ToIntPtr(e.Total, 568, 'ɳ'));
        }

        private void OnCancelRequested(object sender, EventArgs e)
        {
            Host.CancellationSource.Cancel();
        }

        private void BuildResultsPanel()
        {
            ChartSettingsPanel panel = new ChartSettingsPanel();
            panel.Dock = DockStyle.Fill;
            chartState = panel;
            chartState.Changed += new EventHandler(OnCancelRequested);
            Controls.Add(chartState);
            chartState.BringToFront();
            base.Invalidate();
            base.Update();
        }

        private void DisposeResultsPanel()
        {
            if (chartState == null)
            {
                return;
            }
            Controls.Remove(chartState);
            chartState.Dispose();
            chartState = null;
            chartRef.ColorButton.Text = miraFen.Resources.ctlSidebarBacktest.GetRunText();
        }

        private void ResetViewState()
        {
            chartState.ResetLabelVisibility();
            GetChartControl().Cursor = LineOnCloseSettingsPanel.GetWaitCursor(511, 418);
            base.Invalidate();
            base.Update();
        }

        private void OnResultsScrolled(IntPtr wParam, IntPtr lParam)
        {
            if (chartState == null)
            {
                return;
            }
            int left = wParam.ToInt32();
            int num = lParam.ToInt32();
            chartState.UpdateProgress(left, num);
            base.Invalidate();
            base.Update();
        }

        private void PostRibbonCommand1025(object sender, EventArgs e)
        {
            beeUI.UIExtensions.PostMessage(WindowHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        private void PostRibbonCommand1026(object sender, EventArgs e)
        {
            beeUI.UIExtensions.PostMessage(WindowHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
        }

        private void OnLayoutChanged(object sender, ActiveChart e)
        {
            if (Disposing)
            {
                return;
            }
            if (IsDisposed)
            {
                return;
            }
            if (e == null)
            {
                return;
            }
            beeUI.UIExtensions.PostMessage(WindowHandle, 1027u, IntPtr.Zero, (IntPtr)e.GetProgress());
        }

        private void BuildChartPanel()
        {
            PriceStyleTpoPanel panel = new PriceStyleTpoPanel();
            panel.Dock = DockStyle.Fill;
            Host.ProgressPanel = panel;
            Controls.Add(Host.ProgressPanel);
            Host.ProgressPanel.BringToFront();
            base.Invalidate();
            base.Update();
        }

        private void DisposeChartPanel()
        {
            Controls.Remove(Host.ProgressPanel);
            Host.ProgressPanel = null;
            base.Invalidate();
            base.Update();
        }

        private void UpdateChartValue(IntPtr value)
        {
            if (Host.ProgressPanel == null)
            {
                return;
            }
            Host.ProgressPanel.progressBar.Value = value.ToInt32();
        }

        public void SetBacktestEnabled(bool enabled)
        {
            Host.SetEnabled(enabled);
        }

        public void OnBacktestShown(object sender, EventArgs e)
        {
            SetBacktestEnabled(true);
            strategyCombo.Enabled = true;
        }

        public void OnViewModeReset(object sender, EventArgs e)
        {
            Host.SetViewMode(ChartViewMode.Default);
        }

        private void OnChartRequested(object sender, EventArgs e)
        {
            miraFen.ctlChart.ShowChartWindow(GetChartControl());
        }
    }
}
