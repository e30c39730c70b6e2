/*
 * Implements the connection, polling and selection-change parts of an order-book control.
 * SetSelectionList and SetMicroChartSymbol do not change the view directly: each hands a request
 * object's callback to m_newSelection through TestAndSet. OnUpdate, on each poll, first calls
 * INT_ChangeChartSelection to pick up such a request, which disconnects, applies the new symbol
 * through ApplySymbolSelection and reconnects. Only when no change is pending and the control is
 * connected does it drain collected ticks into the prices grid, time and sales, profit/loss and
 * micro chart. Disconnect undoes the data-feed subscriptions and handlers for both the book symbol
 * and the micro-chart symbol.
 */
using System.Collections.Generic;

namespace Fendetix
{
    using App.Instruments;
    using zalneBex;
    using calneVo;
    using beeUI;
    using DataFeedUI;
    using DataFeed;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Windows.Forms;

    using Controls = DevComponents.DotNetBar.Controls;

    public partial class CtlOptionDOM : CtlBaseBook
    {
        #region Overriding members

        public override void Disconnect()
        {
            // Nothing was subscribed, so there is nothing to undo.
            if (!Connected)
                return;

            // The finally block clears Connected on every path out of the try, including the early
            // return when the feed is not an IDataFeed and any thrown exception.
            try
            {
                var dataFeed = AvailableDataFeeds.GetBySymbolSelection(SymbolSelection);
                Logger.DFFendetix.Debug("ctlbook interval : " + m_avgUpdateInterval.ToString("#,##0.00", SymbolSelection.DefaultNFI));
                // The open position is cleared before the feed type check, so it is reset even
                // when no unsubscribe happens.
                m_openPosition.Value = null;
                if (!(dataFeed is IDataFeed))
                    return;

                (dataFeed as IDataFeed).UnSubscribe(m_symbolSelection.Value);
                dataFeed.UnSubscribeMarketDepth(m_symbolSelection.Value);
                dataFeed.OnNewQuote -= OnNewQuoteHandler;
                (dataFeed as IDataFeed).OnUpdateMarketDepth -= OnUpdateMarketDepthCaching;
                dataFeed.OnPortfolioChanged -= OnPortfolioChanged;
                (dataFeed as IDataFeed).OnOrderStatusNotification -= OnOrderStatusNotification;

                // The micro-chart symbol may use a different feed than the book symbol, so its
                // feed is looked up separately and skipped when none is found.
                if (MicroChartSymbol != null)
                {
                    dataFeed = AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol);
                    if (dataFeed != null)
                    {
                        (dataFeed as IDataFeed).UnSubscribe(MicroChartSymbol);
                        dataFeed.OnNewQuote -= OnNewMicroChartQuote;
                    }
                }
            }
            finally
            {
                Connected = false;
            }
        }

        #region OnUpdate

        /// <summary>
        /// Returns false when a new selection was just applied or the control is disconnected, and
        /// true otherwise, including after a caught and logged exception.
        /// </summary>
        public override bool OnUpdate()
        {
            try
            {
                var collector = new TickCollector();

                // check if a new chart has been selected and if it has invalidate this control and exit
                if (INT_ChangeChartSelection())
                    return false;

                if (!Connected)
                    return false;

                // The list is assigned only after the early exits, so it is not allocated on polls
                // that return false.
                UpdateOrderAmount();
                collector.CollectedTicks = new List<Tick>();
                m_currentTick.TestAndSet(DelegateCache.Instance.AllowTickWithAdjust, collector.CollectTick);

                // The grid is refreshed even when the list is empty.
                UpdatePricesGrid(collector.CollectedTicks);

                // Time and sales and profit/loss change only with new ticks; without ticks,
                // profit/loss and button styles refresh only when TestAndSet(false, true) on
                // m_portfolioPositionShown returns true.
                if (collector.CollectedTicks.Count > 0)
                {
                    AddTimeAndSalesRows(collector.CollectedTicks);
                    UpdateProfitLoss();
                }
                else if (m_portfolioPositionShown.TestAndSet(false, true))
                {
                    UpdateProfitLoss();
                    UpdateButtonStyles();
                }

                UpdateMicroChart();
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
            return true;
        }

        #endregion

        #region SetMicroChartSymbol

        /// <summary>
        /// Queues the micro-chart symbol; it takes effect on a later OnUpdate through
        /// INT_ChangeChartSelection.
        /// </summary>
        public override void SetMicroChartSymbol(SymbolSelection microChartSymbol)
        {
            var setter = new MicroChartSetter();
            setter.MicroChart = microChartSymbol;
            m_newSelection.TestAndSet(DelegateCache.Instance.AllowSelectionWithMask, setter.ApplyMicroChart);
        }

        #endregion

        #region SetOrderQuantity

        public override void SetOrderQuantity(double qty)
        {
            // The display format is reapplied after the value so the box shows the new quantity in
            // its current format.
            txtQuantity.SafeSetValue(qty);
            txtQuantity.SetDisplayFormat();
        }

        #endregion

        #region SetSelectionList

        /// <summary>
        /// Queues the list like SetMicroChartSymbol does, but with a different filter from
        /// DelegateCache.
        /// </summary>
        public override void SetSelectionList(List<SymbolSelection> list)
        {
            var request = new SelectionListRequest();
            request.SelectionItems = list;
            m_newSelection.TestAndSet(DelegateCache.Instance.AllowAnySelection, request.ApplySelectionList);
        }

        #endregion

        #region SetTargetQuantity

        public override void SetTargetQuantity(double qty)
        {
            OrderControls.lblTargetCaption.SafeSetText(global::beeBook.Properties.Resources.TargetQuantity1);
            m_targetQty = qty;
            Logger.DFFendetix.Debug("SetTargetQuantity " + qty.ToString());
            // The highlight status is the sign of the quantity cast to the enum, so -5 passes -1,
            // 0 passes 0 and 3 passes 1.
            ApplyLabelStyle(lblTargetQty, qty, false, (CtlBaseBook.BookHighlightStatus)Math.Sign(qty), false, false);
            targetPanel.Visible = true;
            OrderControls.lblTargetCaption.Visible = true;
        }

        #endregion

        #region SetWarningVisibility

        public override void SetWarningVisibility(bool v)
        {
            OrderControls.lblWarning.SafeSetVisible(v);
        }

        #endregion

        #region ApplySymbolSelection

        /// <summary>
        /// Ignores null input and selections that are not an InstrumentSymbol, and does nothing on
        /// a disposed or disposing control.
        /// </summary>
        private void ApplySymbolSelection(SymbolSelection symbolSelection)
        {
            if (symbolSelection == null)
                return;

            var instrument = symbolSelection as InstrumentSymbol;
            if (instrument == null)
                return;

            if (IsDisposed || Disposing)
                return;

            // When called off the UI thread, the call is re-posted to it through SafeInvoke and
            // this call returns without changes.
            if (this.InvokeRequired)
            {
                this.SafeInvoke(() => { ApplySymbolSelection(symbolSelection); });
                return;
            }

            // The previous selection is kept before the new one replaces it.
            m_prevSymbolSelection = m_symbolSelection.Value;
            m_symbolSelection.Value = symbolSelection;

            SetBookLevels(m_levels);
            m_timeAndSales.Clear();
            // Guid.Empty resets the last processed tick ID, so no tick from the old symbol counts
            // as already handled.
            m_lastProcessedTickID = Guid.Empty;

            ApplyLabelStyle(lblProfitLoss, 0.0, true, CtlBaseBook.BookHighlightStatus._unset, false, false);
            ApplyLabelStyle(lblPortfolioQty, 0.0, false, CtlBaseBook.BookHighlightStatus._unset, false, false);
            StyleLabelX(lblAvgPrice, 0.0, false, CtlBaseBook.BookHighlightStatus._unset, false, true);
            ApplyLabelStyle(lblPendingQty, 0.0, false, CtlBaseBook.BookHighlightStatus._unset, false, false);
            // The price box is reset only when the quantity box is enabled, the same condition
            // used for the quantity reset further down.
            if (txtQuantity.Enabled == true)
                txtPrice.SafeSetValue(0.0);

            m_askConfirm = true;
            m_showOffers = false;

            if (m_currentTick.Value != null)
            {
                m_currentTick.Value.Clear(false);
            }

            if (m_currentMicroChartTick.Value != null)
            {
                m_currentMicroChartTick.Value.Clear(false);
            }

            m_marketDepth = null;
            // All three current tick prices are zeroed; INT_ChangeChartSelection later sets the
            // last price from the selection.
            CurrentTickAsk.Value = CurrentTickBid.Value = CurrentTickLast.Value = 0;

            m_profitLoss = 0;
            if (this.txtQuantity.Enabled == true)
                txtQuantity.Value = 0;

            if (instrument.Mapper != null && instrument.Mapper.Instrument != null)
            {
                // The checkbox shows the instrument's base currency trimmed and upper-cased, for
                // example " eur" becomes "EUR"; it keeps its old text when no mapped instrument
                // exists.
                OrderControls.ckBaseCurrency.Text = instrument.Mapper.Instrument.BaseCurrency.Trim().ToUpper();
            }

            ShowOffersCheck.Text = "Show offers";
            OrderControls.ckBaseCurrency.Checked = true;
        }

        #endregion

        #region INT_ChangeChartSelection

        /// <summary>
        /// Returns true whenever a selection with a symbol was pending, even if applying it threw,
        /// so OnUpdate skips the rest of that poll.
        /// </summary>
        protected virtual bool INT_ChangeChartSelection()
        {
            var context = new ChartSelectionContext();
            context.CopiedSelection = null;
            m_newSelection.TestAndSet(DelegateCache.Instance.AllowSelectionWithFlags, context.CopySelection);

            var selection = context.CopiedSelection;
            if (selection == null || selection.Symbol == null)
                return false;

            try
            {
                // Read before Disconnect, since Disconnect always sets Connected to false.
                bool wasConnected = Connected;
                Disconnect();
                // Layout is suspended and the control hidden while fields change; the finally
                // block restores both even if applying fails.
                SuspendLayout();
                Hide();
                try
                {
                    ApplySymbolSelection(selection.Symbol);
                    MicroChartSymbol = selection.MicroChartSelection;
                    txtPrice.SetSymbol(selection.Symbol, selection.Last);
                    txtPrice.SetDisplayFormat();
                }
                finally
                {
                    Show();
                    ResumeLayout();
                }

                // Reconnects if the control was connected before the change, or the selection asks
                // for auto-connect.
                if (wasConnected || selection.AutoConnect)
                    Connect();

                Invalidate();
                Update();
                // Set after ApplySymbolSelection zeroed it, so the last price comes from the
                // selection.
                CurrentTickLast.Value = selection.Last;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Returns the symbol selections held by the instrument combo in item order, skipping items
        /// that are not ComboItem or whose Value is not a SymbolSelection; the list is empty when
        /// none qualify.
        /// </summary>
        public override List<SymbolSelection> GetSelectionList()
        {
            ComboItem comboItem = null;
            SymbolSelection values = null;
            List<SymbolSelection> symbolSelections = new List<SymbolSelection>();
            foreach (object item in cmbStrumento.Items)
            {
                comboItem = item as ComboItem;
                if (comboItem == null)
                {
                    continue;
                }

                values = comboItem.Value as SymbolSelection;
                if (values == null)
                {
                    continue;
                }

                symbolSelections.Add(values);
            }
            return symbolSelections;
        }
        #endregion
    }

}
