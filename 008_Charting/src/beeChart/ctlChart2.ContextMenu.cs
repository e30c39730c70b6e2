/*
 * Handles the chart control's context-menu commands and the trailing-stop calculation behind one
 * of them. Most click handlers pass straight on to other ctlChart2 members, and the order and
 * reload handlers do nothing while FixedSettings is set. CheckTrailingStop accepts calls from
 * other threads by re-posting itself with BeginInvoke, then, under a lock on trailingStop, turns a
 * price into a tick-rounded stop price and hands it to UpdateTrailingStop. OnTrailingStopClick
 * either resets the trailing stop or, after several checks, opens a ChartSettingsPanel2 at the
 * cursor, and OnContextMenuOpening relabels menu items from the same trailingStop and sidebar
 * state.
 */
using calneVo;
using jallaLix;
using Charting;
using DataFeed;
using STOCKCHARTXLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        /// <summary>
        /// Computes a new stop price from price, quantity and basePrice and forwards it to
        /// UpdateTrailingStop. It returns without effect if the control is disposed or closing, has
        /// no source chart, has no trailing stop configured, or if the new stop equals the last
        /// price or the last order price.
        /// </summary>
        private void CheckTrailingStop(double price, int quantity, double basePrice)
        {
            if (IsDisposed)
                return;
            if (beeChart.Resources.Common.GetControlState(this, 'Ϊ', 994))
                return;
            if (beeChart.Resources.DataManager.ReadThreadSafeBool(Closing, 'ʬ', 738))
                return;
            if (backtest.SourceChart == null)
                return;

            // When the current thread id differs from the id stored in barCount, the same call is
            // queued with BeginInvoke onto the control's thread and this call ends. The lock and
            // the work below therefore run only on that thread.
            if (Thread.CurrentThread.ManagedThreadId != barCount)
            {
                BeginInvoke(new MethodInvoker(() => CheckTrailingStop(price, quantity, basePrice)));
                return;
            }

            // The lock keeps Amount, RiskPercent and LastOrderPrice consistent while they are read
            // together with the stop calculation.
            lock (trailingStop)
            {
                // Both values must be above zero for a trailing stop to count as set. The same
                // test relabels the menu item in OnContextMenuOpening and picks the reset branch
                // in OnTrailingStopClick.
                if (trailingStop.Amount < double.Epsilon || trailingStop.RiskPercent < double.Epsilon)
                    return;
                // No stop is computed until price reaches trailingStop.Amount.
                if (price < trailingStop.Amount)
                    return;

                // Example: price 1000 and RiskPercent 10 give stopValue 1000 - 100 = 900. With
                // quantity 2 and a multiplier of 50, size is 100, so stopPrice is 900 / 100 +
                // basePrice = 9 + basePrice before tick rounding. A quantity of zero makes size
                // zero and the division non-finite.
                double stopValue = price - price * trailingStop.RiskPercent / 100d;
                double size = quantity * beeChart.Resources.frmSelectChart.GetMultiplierValue(backtest.SourceChart, 'Ǥ', 391);
                double stopPrice = stopValue / size + basePrice;
                double minTick = beeChart.Resources.chartBacktest.ComputeMinTick(backtest.SourceChart, double.NaN, 144, 173);
                stopPrice = ChartGroupForm.RoundToTick(stopPrice, minTick, 186, 223);

                // Comparing after rounding means a stop that lands on the last price, or repeats
                // the last order price, sends no update.
                if (Math.Abs(stopPrice - GetLastPrice()) < double.Epsilon)
                    return;
                // A NaN LastOrderPrice means no earlier order price exists, so this duplicate test
                // is skipped.
                if (!double.IsNaN(trailingStop.LastOrderPrice) && Math.Abs(stopPrice - trailingStop.LastOrderPrice) < double.Epsilon)
                    return;

                UpdateTrailingStop(quantity, stopPrice);
            }
        }

        private void OnEditObjectClick(object sender, EventArgs e)
        {
            EditSelectedObject();
        }

        private void OnRemoveObjectClick(object sender, EventArgs e)
        {
            // pendingCount is cast to ObjectType to pick which kind of object is removed for
            // chartTitle.
            IndexRangeEventArgs.RemoveChartObject(StockChartX1, (ObjectType)pendingCount, chartTitle, 742, 728);
        }

        private void OnChartSettingsClick(object sender, EventArgs e)
        {
            OpenChartSettings();
        }

        private void OnBuyOrderEntryClick(object sender, EventArgs e)
        {
            if (FixedSettings)
                return;

            // The menu item's Tag may carry a bool that keeps the order entry open. A missing Tag,
            // a non-bool Tag or a sender that is not a ToolStripMenuItem all fall back to false.
            bool keepOpen = false;
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null && item.Tag != null)
            {
                try
                {
                    keepOpen = (bool)item.Tag;
                }
                catch
                {
                    keepOpen = false;
                }
            }
            ShowOrderEntry(Side.Buy, keepOpen);
        }

        private void OnSellOrderEntryClick(object sender, EventArgs e)
        {
            if (FixedSettings)
                return;

            // Same Tag handling as the buy handler, for the sell side.
            bool keepOpen = false;
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null && item.Tag != null)
            {
                try
                {
                    keepOpen = (bool)item.Tag;
                }
                catch
                {
                    keepOpen = false;
                }
            }
            ShowOrderEntry(Side.Sell, keepOpen);
        }

        private void OnBuyOrderClick(object sender, EventArgs e)
        {
            if (FixedSettings)
                return;
            ShowOrderDialog(Side.Buy);
        }

        private void OnSellOrderClick(object sender, EventArgs e)
        {
            if (FixedSettings)
                return;
            ShowOrderDialog(Side.Sell);
        }

        private void OnClearOrdersClick(object sender, EventArgs e)
        {
            if (FixedSettings)
                return;
            // A null first argument with true is passed to ClearOrders. Which orders that selects
            // is decided there.
            ClearOrders(null, true);
        }

        private void OnDrawAlertLineClick(object sender, EventArgs e)
        {
            RibbonDrawAlertLine();
        }

        private void OnDrawHorizontalLineClick(object sender, EventArgs e)
        {
            RibbonDrawHorizontalLine();
        }

        private void OnDrawVerticalLineClick(object sender, EventArgs e)
        {
            RibbonDrawVerticalLine();
        }

        private void OnShowInfoClick(object sender, EventArgs e)
        {
            OptimizationEstimateControl.ShowMessage(ControllerSelectionForm.LookupString('ÿ', 3, 1681117200), 'Ǌ', 'Ư');
        }

        private void OnEditIndicatorClick(object sender, EventArgs e)
        {
            EditIndicator(beeChart.Resources.frmSelectChart.GetSelectedKey(StockChartX1, 'ď', 'Ď'));
        }

        private void OnDeleteIndicatorClick(object sender, EventArgs e)
        {
            // The indicator is looked up by chartTitle. The script handler below uses the key
            // selected on the chart.
            TChartIndicator indicator = FindIndicatorByGroup(chartTitle);
            if (indicator == null)
                return;

            string groupName = indicator.groupName;
            // Asks the user to confirm, showing two choices built from the indicator's group name.
            // Only a dialog result of 100 leads on to removing the series.
            int result = beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(
                beeChart.Resources.ctlChart.LocalizedText63(),
                beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.ctlChart.LocalizedText61(), groupName, 806, '̸'),
                new string[]
                {
                    beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.ctlChart.LocalizedText64(), groupName, 428, 'Ʋ'),
                    beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.ctlChart.LocalizedText62(), groupName, 428, 'Ʋ')
                },
                null,
                beeChart.Resources.frmEditData.DecodeString(typeof(ExpertListControl.InvokeClosure), 1554630097, 7),
                beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.chartStrategy), 1554630103, 1),
                false,
                beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.frmEditData), 1554630099, 5),
                'Ĝ', 338);
            if (result != 100)
                return;

            // StockChartX1.Update follows the removal so the chart redraws without the indicator's
            // series.
            RemoveIndicatorSeries(indicator, true);
            StockChartX1.Update();
        }

        private void OnEditIndicatorScriptClick(object sender, EventArgs e)
        {
            string key = beeChart.Resources.frmSelectChart.GetSelectedKey(StockChartX1, 'į', 'Į');
            TChartIndicator indicator = FindIndicatorByGroup(key);
            if (indicator == null)
                return;
            // Opens the indicator's script in the editor by script name. Nothing happens if no
            // indicator matches the selected key.
            EditorFileList.EditIndicator(indicator.script.Name);
        }

        private void OnToggleSidebarClick(object sender, EventArgs e)
        {
            OpenCloseSidebar();
            // The label is set after OpenCloseSidebar, so it follows the new IsSidebarVisible
            // state.
            mnuOpenSidebar.Text = IsSidebarVisible ? beeChart.Resources.ctlChart.LocalizedText10() : beeChart.Resources.ctlChart.LocalizedText48();
        }

        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            // Sets the sidebar item's label from chartPanel's state each time the menu opens, so
            // it matches even if the sidebar was toggled elsewhere.
            if (beeChart.Resources.Common.GetControlState(chartPanel, 'ɳ', 570))
                mnuOpenSidebar.Text = beeChart.Resources.ctlChart.LocalizedText10();
            else
                mnuOpenSidebar.Text = beeChart.Resources.ctlChart.LocalizedText48();

            // The PasteMenuItem label shows whether a trailing stop is currently set, using the
            // same test as OnTrailingStopClick.
            if (trailingStop.Amount > double.Epsilon && trailingStop.RiskPercent > double.Epsilon)
                backtest.PasteMenuItem.Text = beeChart.Resources.ctlChart.LocalizedText41();
            else
                backtest.PasteMenuItem.Text = beeChart.Resources.ctlChart.LocalizedText40();
        }

        private void OnDrawPercentLineClick(object sender, EventArgs e)
        {
            RibbonDrawPercentLine();
        }

        private void OnReloadChartClick(object sender, EventArgs e)
        {
            if (FixedSettings)
                return;
            if (backtest.SourceChart == null)
                return;

            // Reloads the chart by passing a clone of the current source to ChangeChartSelection.
            // If the clone is not an IChartSource, nothing happens.
            IChartSource source = beeChart.Resources.chartStrategy.CloneChartSource(backtest.SourceChart, 394, 453) as IChartSource;
            if (source == null)
                return;
            ChangeChartSelection(source, false);
        }

        private void OnTrailingStopClick(object sender, EventArgs e)
        {
            PanelRemover remover = new PanelRemover();
            remover.Owner = this;
            if (FixedSettings)
                return;
            if (backtest.SourceChart == null)
                return;

            // With a trailing stop already set, the click logs a message that includes Title and
            // resets the stop. No panel is opened.
            if (trailingStop.Amount > double.Epsilon && trailingStop.RiskPercent > double.Epsilon)
            {
                beeChart.Resources.chartStrategy.LogInfo(beeChart.Resources.ctlSidebarBacktest.ResolveLogger(709, 'ˉ'), ControllerSelectionForm.LookupString('\u0085', 8, 1681117186) + Title, 'Ę', 319);
                ResetTrailingStop();
                return;
            }

            // A trailing stop is refused while the chart panel or the options panel has a strategy
            // name. Each case shows its own dialog and returns.
            if (!ChartExtensions.IsStringEmpty(chartHost.ChartPanel.GetStrategyName(), 164, 226))
            {
                ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.ctlChart.LocalizedText35(), beeChart.Resources.ctlChart.LocalizedText34(), true, null, 926, 1021);
                return;
            }

            if (!ChartExtensions.IsStringEmpty(chartHost.OptionsPanel.GetStrategyName(), 345, 287))
            {
                ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.ctlChart.LocalizedText39(), beeChart.Resources.ctlChart.LocalizedText38(), true, null, 421, 454);
                return;
            }

            // Only the psStandard price style is accepted. Any other style shows an error dialog
            // instead.
            if (beeChart.Resources.chartStrategy.GetPriceStyle(StockChartX1, 690, 'ʵ') != PriceStyle.psStandard)
            {
                TextWrapper.ShowErrorDialog<IWin32Window, string, string>(beeChart.Resources.ctlChart.LocalizedText37(), beeChart.Resources.ctlChart.LocalizedText36(), true, null, 145, 138);
                return;
            }

            // The panel is placed at the cursor in client coordinates, using the point's
            // components for Left and Top.
            Point location = PointToClient(Cursor.Position);

            remover.Panel = new ChartSettingsPanel2();
            beeChart.Resources.chartBacktest.SetControlLeft(remover.Panel, beeChart.Resources.frmStrategySettings.GetPointComponent(ref location, '̨', 784), 'Ĵ', 343);
            TimeFrameSettingsPanel.ApplyPosition(remover.Panel, beeChart.Resources.frmStrategySettings.GetPointY(ref location, 'ı', 264), 870, '\u0344');

            // If the panel's right edge would pass the client width, or its bottom the client
            // height, it is moved back inside with an 8-pixel margin.
            int right = DataEditForm.GetControlDimension(remover.Panel, 391, 394) + DataEditForm.GetControlDimension(remover.Panel, 102, 109);
            if (right > ClientSize.Width)
                remover.Panel.Left = ClientSize.Width - remover.Panel.Width - 8;

            if (remover.Panel.Top + remover.Panel.Height > ClientSize.Height)
                remover.Panel.Top = ClientSize.Height - remover.Panel.Height - 8;

            // The panel is added, shown and brought to front before the handlers are attached. Its
            // cancel event runs remover.RemoveControl and its value-changed event runs
            // remover.ReportPL, so the PanelRemover created at the start stays referenced through
            // these delegates.
            Controls.Add(remover.Panel);
            remover.Panel.Visible = true;
            remover.Panel.BringToFront();
            remover.Panel.AddCancelHandler(new ChartSettingsPanel2.CancelHandler(remover.RemoveControl));
            remover.Panel.AddValueChangedHandler(new ChartSettingsPanel2.ValueChangedHandler(remover.ReportPL));
        }
    }
}
