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
