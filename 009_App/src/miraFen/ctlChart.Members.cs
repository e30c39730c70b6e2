// Members of miraFen.ctlChart that its pieces call and no piece holds, written from their callers in the
// pieces and modelled on the same-named members of 008's beeChart.ctlChart2 (CtlChart2.menus.cs,
// ctlChart2.RibbonDrawing.cs), the same control written against the other chart library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Charting;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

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

        // Wired to the chart's OnFlatOpenPosition, which the open-position line's close box raises with the position's
        // quantity negated. Its body is not in the source: it opens the chart's market order panel on the side that
        // flattens the position (sell a long one, buy back a short one); the panel takes the open position's size.
        private void OnFlatOpenPosition(object sender, OnFlatOpenPositionArgs e)
        {
            if (e == null || e.Quantity == 0)
                return;
            ShowMarketOrderPanel(e.Quantity < 0 ? DataFeed.Side.Sell : DataFeed.Side.Buy);
        }

        // Wired to the chart's OnOpenOpenPositionSettings (the open-position line's settings button). Its body is not in
        // the source; what is left of it is ChartActionContext (ctlChart.NestedContexts.cs): the open-position settings dialog
        // (FormOpenPositionSettings, whose OK writes the picked colours into the settings it is given), brought to the
        // front on its own thread once shown. It is opened over the chart's settings; on OK the chart redraws.
        private void OnShowPositionSettings(object sender, EventArgs e)
        {
            var context = new ChartActionContext { FormSettings = new miraFen.Forms.FormOpenPositionSettings(StockChartX1.OpenPositionSettings) };
            using (context.FormSettings)
            {
                context.FormSettings.Shown += delegate { context.Show2(); };
                if (context.FormSettings.ShowDialog(this) == DialogResult.OK)
                    StockChartX1.Update();
            }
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

        // Like the other RibbonDraw commands (ctlChart.RibbonCommands): a new locked, dirty drawing object of the kind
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

        // Its body is not in the source. Ported from 008's ctlChart2.ApplyChartTemplate (the same job against the other
        // chart library): fixed settings are kept unless overridden, the work runs on the control's thread, and the
        // template's settings are written back where BuildChartTemplate reads them (ctlChart.TemplateBuilding); the panels' indicators
        // and coloured areas go through ApplyTemplate (ctlChart.TemplateApplying). The second argument is SetChartTemplate's useFreeze;
        // the fourth (true when a template is loaded, false when a group's chart follows another) is not pinned and is
        // not read.
        internal void ApplyChartTemplate(ChartTemplate template, bool useFreeze, bool ignoreFixedSettings, bool applyAll)
        {
            if (FixedSettings && !ignoreFixedSettings)
                return;
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ApplyChartTemplate(template, useFreeze, ignoreFixedSettings, applyAll)));
                return;
            }
            if (template == null)
                return;

            if (useFreeze)
                StockChartX1.Freeze(true);
            try
            {
                // The chart holds its own copy: ApplyTemplate empties the held panel's areas before it adds the
                // template's.
                objectProperties.TemplateHolder.Value = new ChartTemplate(template);
                objectProperties.HistoricalPanelIndex = template.HistoricalSeriesPanelIndex;
                CurrentPriceStyle = template.PriceStyle;
                StockChartX1.ThreeDStyle = template.ThreeDBars;
                StockChartX1.XGrid = template.ShowXLine;
                StockChartX1.YGrid = template.ShowYLine;
                StockChartX1.HorizontalSeparators = template.ShowPanelsSeparator;
                StockChartX1.DarvasBoxes = template.DarvasBoxes;
                StockChartX1.ScaleType = template.UseSemiLogScale ? YAxisScaleType.SEMILOG : YAxisScaleType.LINEAR;
                StockChartX1.ShowIndicatorsInPanelTitle = template.ShowIndicatorsInPanelTitle;
                StockChartX1.AlwaysShowLastTick = template.ShowIndicatorsOnAxis;
                // Colours saved as Color.Empty (no colour taken) leave the chart's own.
                if (template.ForeColor != 0)
                    StockChartX1.ChartForeColor = D2DColor.FromInt(template.ForeColor);
                if (template.GridColor != 0)
                    StockChartX1.GridColor = D2DColor.FromInt(template.GridColor);
                if (template.UpTickColor != 0)
                    StockChartX1.UpColor = D2DColor.FromInt(template.UpTickColor);
                if (template.DownTickColor != 0)
                    StockChartX1.DownColor = D2DColor.FromInt(template.DownTickColor);
                if (template.CandleUpOutline != 0)
                    StockChartX1.CandleUpOutlineColor = D2DColor.FromInt(template.CandleUpOutline);
                if (template.CandleDownOutline != 0)
                    StockChartX1.CandleDownOutlineColor = D2DColor.FromInt(template.CandleDownOutline);
                if (template.GradientTopColor != 0)
                    StockChartX1.BackGradientTop = D2DColor.FromInt(template.GradientTopColor);
                if (template.GradientBottomColor != 0)
                    StockChartX1.BackGradientBottom = D2DColor.FromInt(template.GradientBottomColor);
                if (template.SeparatorColor != 0)
                    StockChartX1.HorizontalSeparatorColor = D2DColor.FromInt(template.SeparatorColor);

                // The template's indicators replace the chart's, panel by panel.
                RemoveAllIndicators(false);
                foreach (var panel in template.Panels)
                {
                    if (panel == null)
                        continue;
                    if (panel.Y1 >= 0 && panel.Y2 >= 0)
                    {
                        StockChartX1.SetPanelY1(panel.Index, (int)panel.Y1);
                        StockChartX1.SetPanelY2(panel.Index, (int)panel.Y2);
                    }
                    ApplyTemplate(template, panel.Index, false);
                }

                if (template.FirstVisibleRecord >= 0)
                    StockChartX1.FirstVisibleRecord = template.FirstVisibleRecord;
            }
            finally
            {
                if (useFreeze)
                    StockChartX1.Freeze(false);
                StockChartX1.Update();
            }
        }

        // Its body is not in the source. Called with the host of a new or pending order (ctlChart.OrderProcessing) and for each
        // host when the same symbol reloads (ctlChart.BarsApplying): the host is kept under its order's id, where the order
        // panels and the cancel dialog find it; the order line's drawing is not in the source.
        private void HandleOrderUpdate(OrderChartHost host)
        {
            if (host == null)
                return;
            objectProperties.Sessions[host.GetOrderId()] = host;
        }

        // Its body is not in the source. Called before the queued order actions run and after an open position is
        // requested: the hosts whose order is no longer there are dropped and disposed, as ctlChart.OrderPrices/.OrderProcessing drop one.
        private void RemoveCompletedOrders()
        {
            foreach (var pair in new Dictionary<Guid, OrderChartHost>(objectProperties.Sessions))
            {
                var order = pair.Value?.Order;
                if (order == null)
                    continue;
                var status = SelectChartGroupForm2.GetOrderStatus<RealMarketOrder>(order, 285, '\u0117');
                if (status == OrderStatus.Filled || status == OrderStatus.Cancelled || status == OrderStatus.NoExec || status == OrderStatus.PartialAndConcluded)
                {
                    if (objectProperties.Sessions.TryRemove(pair.Key, out OrderChartHost session) && session != null)
                        session.Dispose();
                }
            }
        }

        // Its body is not in the source: message 1057 carries a number of records in WParam; the visible range is
        // moved by it.
        private void ShiftVisibleRecords(int count)
        {
            StockChartX1.FirstVisibleRecord += count;
            StockChartX1.Update();
        }

        // Its body is not in the source. Called off the UI thread with the imported bars once they are merged with
        // the series (NormalizeBars); what it adds them to can't be worked out from its callers, so it does nothing.
        private void addToTemplate(List<Bar> bars)
        {
        }

        // Its body is not in the source (008's EditSelectedObject reads the other library's selected-object types, which
        // this chart does not have): what it must open can't be worked out from its callers, so it does nothing.
        public void EditSelectedObject()
        {
        }

        // As 008's SelectStrategy: the book is unlinked and the tab of the strategy panel (MainTabsControl's second,
        // which holds StrategyEditorPanel) is selected.
        public void SelectStrategy()
        {
            chartHost.bookView?.Disconnect();
            chartHost.tabControl.SelectedTab = chartHost.secondTab;
            ChartPanel.Visible = true;
            StockChartX1.Update();
            RaiseChartChanged();
        }

        // Called by 033's ribbon (RibbonOverSpreadView.ApplyChartSelection); in no piece. As 008's SelectBacktest
        // (CtlChart2.menus.cs), written as SelectStrategy above: the backtest tab (the fourth, which holds the backtest
        // panel) in place of the strategy tab.
        public void SelectBacktest()
        {
            chartHost.bookView?.Disconnect();
            chartHost.tabControl.SelectedTab = chartHost.fourthTab;
            ChartPanel.Visible = true;
            StockChartX1.Update();
            RaiseChartChanged();
        }

        // Called by 033's ribbon (RibbonOverSpreadView.ApplyChartSelection); its body stands in the left-out
        // ctlChart.21 (another version's tab panels). As 008's SelectExpert (CtlChart2.menus.cs), written as
        // SelectStrategy above: the tab ctlChart.21 selects for it, the second.
        public void SelectExpert()
        {
            chartHost.bookView?.Disconnect();
            chartHost.tabControl.SelectedTab = chartHost.secondTab;
            ChartPanel.Visible = true;
            StockChartX1.Update();
            RaiseChartChanged();
        }

        // As 008's ClearManualOrdersSymbols: the manual orders' list is emptied and the chart redrawn once; the order
        // symbols are not drawn in this version (ApplyChartTemplate keeps the list only).
        public void ClearManualOrdersSymbols()
        {
            StockChartX1.Freeze(true);
            ManualChartOrders?.Clear();
            StockChartX1.Freeze(false);
            StockChartX1.Update();
        }

        // Read by ctlChart.OrderPrices after a signal (PlayedEvent is raised when the title differs from it); no piece declares
        // either, nothing sets the description and nothing subscribes to the event, so the step does nothing.
        internal string Description { get; set; }

        private static EventHandler PlayedEvent;

        // ctlChart.21 and ctlChart.33 hold another version's code (003's report window, EPeriodicity, CurrentScreen, ...)
        // and are left out; the members of theirs that the built pieces call are ported from 008's ctlChart2, the
        // built version of this control (CtlChart2.menus.cs, ctlChart2.Saving.cs, ctlChart2.RibbonGrouping.cs).

        // As 008's SetTweetTrades: a true status toggles the chart's tweets; a false one (not set up) asks, and on OK
        // raises OnActivateTwitter, whose handler sets it up.
        public static void SetTweetTrades(ctlChart c)
        {
            if (c == null)
                return;
            bool? status = TwitterStatusProvider?.Invoke();
            if (!status.HasValue)
                return;
            if (status.Value)
                c.TweetTrades = !c.TweetTrades;
            else if (MessageBox.Show(Resources.ctlChart.LocalizedText084(), Resources.ctlChart.LocalizedText086(), MessageBoxButtons.OKCancel) == DialogResult.OK)
                activeChartChanged?.Invoke(null, null);
        }

        // As 008's OnTabSelectedChanged: the book follows the chart only while its tab (the first) is selected.
        private void OnSidebarTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            var tabControl = sender as DevComponents.DotNetBar.SuperTabControl;
            if (tabControl == null)
                return;
            if (tabControl.SelectedTab == chartHost.firstTab)
            {
                if (isInitialized2 && ChartSelection != null)
                    chartHost.bookView?.ChangeChartSelection(EffectiveOrdersSymbol, objectProperties.BarSeries.GetLastPrice(), true);
            }
            else
                chartHost.bookView?.Disconnect();
        }

        // As 008's RibbonChangeSymbol: the feed of the chart's symbol picks a new symbol, which replaces the old one in
        // a copy of the selection.
        public void RibbonChangeSymbol()
        {
            var selection = ChartSelection;
            if (selection?.SymbolSelection == null)
                return;
            IDataFeed dataFeed = AvailableDataFeeds.GetByChartSelection(selection);
            if (dataFeed == null)
                return;
            List<SymbolSelection> symbols = dataFeed.SelectSymbols(default(SymbolSelectionFlags), selection.SymbolSelection, null);
            if (symbols == null || symbols.Count < 1 || symbols[0] == null)
                return;
            ChangeChartSelection(new ChartSelection(selection) { SymbolSelection = symbols[0] }, true);
        }

        // As 008's RibbonUngroup and RibbonGroup; the group picture 008 reloads is the series header's group here.
        public void RibbonUngroup()
        {
            if (SelectedChartGroup == null)
                return;
            SelectedChartGroup = null;
            objectProperties.SeriesHeader?.SetGroup(-1);
        }

        public void RibbonGroup()
        {
            using (var frm = new beeChart.frmSelectChartGroup(SelectedChartGroup, false))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return;
                SelectedChartGroup = frm.SelectedGroup;
            }
            objectProperties.SeriesHeader?.SetGroup(Array.IndexOf(calneVo.ChartGroup.Groups, SelectedChartGroup));
        }

        // Called by the ribbon (ctlChart.RibbonEvents, .RibbonHandlers); 008 has no such member. The left-out ctlChart.33 holds a body: it
        // shows the overlay's editor (VolumeOverlayPanel.CreateForOverlay) in new ChartSelectionDialog(panel), a
        // dialog no file holds (ChartSelectionDialog here holds only proxies), and the editors this version creates
        // do not edit the overlay's parameters (the time-range one is no VolumeOverlayPanel, the volume-by-price
        // one takes real-time parameters, the real-time one none), so the settings would be lost on OK: it does nothing.
        public void RibbonChangeVolumeOverlaySettings()
        {
        }
            // Called by 033's ribbon (the main window's RefreshCharts; its designer and ctlSidebarExpert for the template);
        // in no piece. Written as 008's ctlChart2.RibbonLoadChart/RibbonLoadTemplate (ctlChart2.RibbonDrawing.cs) in this
        // chart's names: a chart is created from the template's Selection (this chart's constructor takes a
        // ChartSelection) and its feed is the selection's symbol's DataFeed; the open dialog takes this chart's own
        // chart-file filter (SaveDialog's), the template dialog none (008's filter text is a string-table entry).
        public static List<ctlChart> RibbonLoadChart()
        {
            try
            {
                string[] fileNames = beeUI.Globals.OpenDialogMultiSelect(string.Format(VolumeOverlayPanel.DecodeString(1340935395, '\u00CC', 7), miraFen.Resources.ctlChart.LocalizedText078()), calneVo.brameDorFolders.chartFolder);
                // A cancelled dialog or an empty selection ends here before any file is read.
                if (fileNames == null || fileNames.Length < 1)
                    return null;
                List<ctlChart> charts = new List<ctlChart>();
                HashSet<string> dataFeeds = new HashSet<string>();
                List<ChartTemplate> chartTemplates = new List<ChartTemplate>();
                // Every file is read and its feed collected before any chart is built, so one offline feed blocks
                // the whole batch.
                foreach (string fileName in fileNames)
                {
                    if (!System.IO.File.Exists(fileName)) continue;
                    ChartTemplate template = ChartTemplate.Load(fileName);
                    if (template == null || template.Selection == null || template.Selection.SymbolSelection == null) continue;
                    dataFeeds.Add(template.Selection.SymbolSelection.DataFeed);
                    chartTemplates.Add(template);
                }
                if (!DataFeed.DataManager.CheckAllDataFeedsConnected(dataFeeds))
                {
                    beeUI.beeDialogs.ShowTaskError(miraFen.Resources.Common.GetLocalizedText2(), string.Join(Environment.NewLine, dataFeeds), false);
                    return null;
                }
                foreach (ChartTemplate template in chartTemplates)
                {
                    ctlChart chart = new ctlChart(template.Selection);
                    chart.Dock = DockStyle.Fill;
                    // The template is stored, not applied: the chart applies it itself once it is hosted.
                    chart.AutoApplyTemplate = template;
                    charts.Add(chart);
                }
                return charts;
            }
            catch (Exception e)
            {
                zalneBex.Logger.Main.Error(e);
                return null;
            }
        }

        public void RibbonLoadTemplate()
        {
            string fileName = beeUI.Globals.OpenDialog(string.Empty, calneVo.brameDorFolders.templateFolder);
            // An empty file name means the dialog was cancelled.
            if (string.IsNullOrEmpty(fileName)) return;
            ChartTemplate chartTemplate = ChartTemplate.Load(fileName);
            if (chartTemplate != null)
            {
                // This chart is updated first, then the template is pushed to the charts of its group.
                ApplyChartTemplate(chartTemplate, true, false, false);
                ApplyTemplateToCharts(chartTemplate);
            }
        }
    }
}
