// Members of miraFen.ctlChart that its pieces call and no piece holds, written from their callers in the
// pieces and modelled on the same-named members of 008's beeChart.ctlChart2 (CtlChart2.menus.cs,
// ctlChart2.29.cs), the same control written against the other chart library.
using System;
using App.Charting;
using StockChartDX;

namespace miraFen
{
    public partial class ctlChart
    {
        // Wired by the designer to mnuZoomIn; its body is not in the source: it zooms in as the ribbon's button does.
        private void OnZoomInClick(object sender, EventArgs e)
        {
            RibbonHZoomIn();
        }

        // Wired by the designer to mnuAutoScale; its body is not in the source and the chart has no auto-scale member.
        private void OnAutoScaleClick(object sender, EventArgs e)
        {
        }

        // Wired to the chart's OnEditIndicatorScript; its body is not in the source: it opens the indicator's script
        // as OnEditScriptClick does for the selected one.
        private void OnEditIndicatorScript(object sender, OnEditIndicatorScriptArgs e)
        {
            TChartIndicator chartIndicator = FindIndicatorByGroup(e.IndicatorName);
            if (!(chartIndicator is TChartIndicator))
                return;
            jallaLix.EditorFileList.EditIndicator(chartIndicator.Script.Name);
        }

        // Wired to the chart's OnPanelsIndexesChanged; its body is not in the source.
        private void OnPanelsIndexesChanged(object sender, OnPanelsIndexesChangedArgs e)
        {
        }

        // Wired to the chart's OnFlatOpenPosition; its body is not in the source and the chart has no member that
        // flattens the position.
        private void OnFlatOpenPosition(object sender, OnFlatOpenPositionArgs e)
        {
        }

        // Wired to the chart's OnOpenOpenPositionSettings; its body is not in the source (ChartActionContext in
        // ctlChart.2.2.cs is what is left of it).
        private void OnShowPositionSettings(object sender, EventArgs e)
        {
        }

        // The history context's OnNewQuote handler (ChangeChartSelection). Its body is not in the source: the quote is
        // queued as the PendingAction ProcessPendingRequests dequeues (its id, tick and affected bars are this
        // delegate's arguments), and message 1027, which runs ProcessPendingRequests and which nothing else posts,
        // is posted to the chart's window.
        private void RunUpdateLoop(Guid id, DataFeed.Tick tick, int affectedBars)
        {
            pendingActions2.Enqueue(new PendingAction { EntryId = id, EntryTick = tick, EntryIndex = affectedBars });
            beeUI.UIExtensions.PostMessage(ChartHandle, 1027u, IntPtr.Zero, IntPtr.Zero);
        }

        // The history context's OnBarClose handler; its body is not in the source.
        private void CaptureChartTemplate(Guid id, int totalBarsInSeries)
        {
        }

        // The history context's OnBarsUpdated handler; its body is not in the source.
        private void NotifyWindowUpdate(Guid id, int affectedBars)
        {
        }

        // Applies one queued quote (ProcessPendingRequests). Its body is not in the source: the quote is kept as the
        // last tick, the field a selection change clears and nothing else writes.
        private void ApplyTickUpdate(Guid id, DataFeed.Tick tick, int affectedBars)
        {
            lastTick.Value = tick;
        }

        // Listeners hear of the change only when this control is the active chart, as HandleChartClosed
        // tells them (008's NotifyActiveChart).
        private void RaiseChartChanged()
        {
            if (activeChartGetter?.Invoke() != this)
                return;
            ChartDisposing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows or hides the sidebar. On opening, a side with no strategy name is reset as SelectAlert
        /// does, and the book is linked when its tab is selected (as OnSidebarTabChanged links it); a
        /// hidden sidebar keeps no book linked.
        /// </summary>
        public void OpenCloseSidebar()
        {
            ChartPanel.Visible = !ChartPanel.Visible;
            if (ChartPanel.Visible)
            {
                if (string.IsNullOrEmpty(chartHost.orderChart.GetStrategyName()))
                    chartHost.orderChart.ResetStrategy();
                if (string.IsNullOrEmpty(chartHost.priceChart.GetStrategyName()))
                    chartHost.priceChart.RefreshChart(false);
                if (chartHost.tabControl.SelectedTab == chartHost.firstTab && isInitialized2 && ChartSelection != null)
                    chartHost.bookView?.ChangeChartSelection(EffectiveOrdersSymbol, objectProperties.BarSeries.GetLastPrice(), true);
            }
            else
            {
                chartHost.bookView?.Disconnect();
            }
            StockChartX1.Update();
            RaiseChartChanged();
        }

        // Selects the book tab and opens the sidebar when it is hidden.
        public void SelectBook()
        {
            chartHost.tabControl.SelectedTab = chartHost.firstTab;
            if (!ChartPanel.Visible)
                OpenCloseSidebar();
        }

        // Like the other RibbonDraw commands (ctlChart.32): a new locked, dirty drawing object of the kind
        // and the drawing crosshair.
        public void RibbonDrawAlertLine()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otAlertLine, isDirty = true };
            StockChartX1.MousePointer = MouseCursorEnum.MOUSE_CROSSHAIR;
        }

        public void RibbonDrawHorizontalLine()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otHorizontalLine, isDirty = true };
            StockChartX1.MousePointer = MouseCursorEnum.MOUSE_CROSSHAIR;
        }

        public void RibbonDrawVerticalLine()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otVerticalLine, isDirty = true };
            StockChartX1.MousePointer = MouseCursorEnum.MOUSE_CROSSHAIR;
        }

        public void RibbonDrawPercentLine()
        {
            activeDrawingObject = new ObjectSettings() { isLocked = true, objectType = ObjectType.otPercentLine, isDirty = true };
            StockChartX1.MousePointer = MouseCursorEnum.MOUSE_CROSSHAIR;
        }
    }
}
