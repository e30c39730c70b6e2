using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using App.Instruments;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Fendetix.Properties;
using zalneBex;
using calneVo;
using beeBook;
using DataFeed;
using DataFeedUI;
using beeUI;

namespace Fendetix
{
    /// <summary>
    /// Future DOM.
    /// </summary>
    public partial class CtlFutureDOM : CtlBaseBook
    {
        /// <summary>
        /// Disconnect the control from the market.
        /// </summary>
        public override void Disconnect()
        {
            // Disconnect runs only once per connection; repeated calls are no-ops until Connected
            // is set again.
            if (!Connected)
                return;
            try
            {
                Logger.DFFendetix.Debug("Disconnecting currex control. Avg update Interval = " + m_avgUpdateInterval.ToString("N3"));

                // The open position is dropped first so nothing shows a position for a symbol that
                // is no longer subscribed.
                m_openPosition.Value = null;
                var dataFeed = GetDataFeed();
                if (dataFeed != null)
                {
                    dataFeed.UnSubscribe(m_symbolSelection.Value);
                    dataFeed.UnSubscribeMarketDepth(m_symbolSelection.Value);
                    // Handlers are detached from the same feed they were attached to, otherwise
                    // the old instrument would keep calling into this control.
                    dataFeed.OnNewQuote -= OnNewQuoteHandler;
                    dataFeed.OnUpdateMarketDepth -= OnUpdateMarketDepthCaching;
                    dataFeed.OnPortfolioChanged -= OnPortfolioChanged;
                    dataFeed.OnOrderStatusNotification -= OnOrderStatusNotification;
                }                

                if (MicroChartSymbol != null)
                {
                    // The micro-chart symbol may live on a different feed than the main selection,
                    // so its feed is looked up separately.
                    dataFeed = AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol);
                    if (dataFeed != null)
                    {
                        dataFeed.UnSubscribe(MicroChartSymbol);
                        dataFeed.OnNewQuote -= OnNewMicroChartQuote;
                    }
                }
            }
            finally
            {
                // Cleared in finally so a failure while unsubscribing still leaves the control
                // marked disconnected and a later Connect can run.
                Connected = false;
            }
        }

        /// <summary>
        /// Update control from subscribed market data.
        /// </summary>
        /// <returns>
        /// True if the control was updated, false otherwise
        /// </returns>
        public override bool OnUpdate()
        {
            try
            {
                //Execute the paused selection
                if (INT_ChangeChartSelection())
                {
                    // A symbol change was applied this cycle; the rest of the refresh is skipped
                    // so stale ticks are not drawn against the new instrument.
                    return false;
                }

                if (!Connected)
                {
                    return false;
                }

                UpdateOrderAmount();

                var ticks = new List<Tick>();
                // Takes the pending tick and clears it in one step, so a tick arriving during the
                // refresh is kept for the next cycle instead of lost or drawn twice.
                m_currentTick.TestAndSet(nt => nt != null, nt =>
                {
                    ticks.Add(nt);
                    return null;
                });

                // Called even without a new tick so order amounts and book levels still redraw.
                UpdatePricesGrid(ticks);

                if (ticks.Count > 0)
                {
                    UpdateTimeAndSales(ticks);
                    UpdatePortfolioDisplay();
                }
                else if (m_portfolioPositionShown.TestAndSet(false, true))
                {
                    UpdatePortfolioDisplay();
                    UpdateButtonStyles2();
                }

                UpdateMicroChart();
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }

            // True is returned even when an exception was logged, so the caller still treats the
            // control as refreshed.
            return true;
        }

        /// <summary>
        /// Sets the symbol we want to show in microchart
        /// </summary>
        /// <param name="microChartSymbol">Symbol selection we want to load. Must be compatible to the main combobox selection</param>
        public override void SetMicroChartSymbol(SymbolSelection microChartSymbol)
        {
            var selectionData = new NewSelectionData
            {
                MicroChartSelection = microChartSymbol,
            };

            //Info for OnTimer to change symbol
            m_newSelection.TestAndSet(nt => nt == null, _ => selectionData);
        }

        /// <summary>
        /// Sets this instance to a specific quantity to be displayed on the "New Order quantity" on the DOM.
        /// </summary>
        /// <param name="qty">Quantity to be set</param>
        public override void SetOrderQuantity(double qty)
        {
            txtQuantity.Set(qty);
            txtQuantity.SetDisplayFormat();
        }

        /// <summary>
        /// Sets a new list of selections for the book to track.
        /// </summary>
        /// <param name="list">List of selections</param>
        public override void SetSelectionList(List<SymbolSelection> list)
        {
            var selectionData = new NewSelectionData
            {
                List = list,
            };
            //Info for OnTimer to change symbol
            m_newSelection.TestAndSet(nt => nt == null, _ => selectionData);
        }

        /// <summary>
        /// Shows the target quantity.
        /// </summary>
        /// <param name="qty">Target Quantity</param>
        public override void SetTargetQuantity(double qty)
        {
            lblBidLabel.Text = "Target";
            m_targetQty = qty;

            Logger.DFFendetix.Debug("Target quantity set to: " + qty.ToString());

            // The sign of the quantity picks the highlight: negative, zero or positive map to the
            // status values -1, 0 and 1.
            var colourStatus = (BookHighlightStatus)Math.Sign(qty);
            UpdateLabel(lblTargetQty, qty, false, colourStatus, false, false);

            gridPanel.Visible = true;
            lblBidLabel.Visible = true;
        }

        /// <summary>
        /// Set the warning message up if passed value is true; hide it otherwise.
        /// </summary>
        /// <param name="v">Visibility of the control</param>
        public override void SetWarningVisibility(bool v)
        {
            chartPanel.Visible = v;
        }

        /// <summary>
        /// Executes the change of symbol; this function has been called inside the timer event!
        /// </summary>
        /// <param name="symbol"></param>
        private void ApplySymbolSelection(SymbolSelection symbol)
        {
            if (symbol == null)
            {
                return;
            }

            var holder = symbol as SelectionHolder;
            if (holder == null)
            {
                return;
            }

            // A disposed control or one without a window handle cannot be marshalled to, so the
            // change is abandoned.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            if (InvokeRequired)
            {
                // Re-enters on the UI thread and blocks until done, so the field resets below
                // never race the caller.
                Invoke(new MethodInvoker(() => ApplySymbolSelection(symbol)));
                return;
            }

            // The previous selection is kept before overwriting so it remains available after the
            // switch.
            m_prevSymbolSelection = m_symbolSelection.Value;
            m_symbolSelection.Value = symbol;
            SetBookLevels(m_levels);
            m_timeAndSales.Clear();
            // Empty ID means no tick of the new instrument has been processed yet.
            m_lastProcessedTickID = Guid.Empty;

            UpdateLabel(lblProfitLoss, 0, true, BookHighlightStatus.None, false, false);
            UpdateLabel(lblPortfolioQty, 0, false, BookHighlightStatus.None, false, false);
            StyleBookLabel(lblAvgPrice, 0, false, BookHighlightStatus.None, false, true);
            UpdateLabel(lblPendingQty, 0, false, BookHighlightStatus.None, false, false);

            if (txtQuantity.InvokeRequired)
            {
                txtPrice.Value = 0;
            }

            // Per-instrument settings go back to defaults so choices made for the old symbol don't
            // carry over.
            m_askConfirm = true;
            m_showOffers = false;
            
            var tick = m_currentTick.Value;
            if (tick != null)
            {
                tick.IsAsk = false;
            }

            tick = m_currentMicroChartTick.Value;
            if (tick != null)
            {
                tick.IsAsk = false;
            }

            // Book and last/bid/ask are cleared so the old instrument's prices never show under
            // the new name.
            m_marketDepth = null;

            CurrentTickLast.Value = 0;
            CurrentTickBid.Value = 0;
            CurrentTickAsk.Value = 0;

            m_profitLoss = 0;

            if (!txtQuantity.InvokeRequired)
            {
                txtQuantity.Value = 0;
            }

            if (holder.Reference != null && holder.Reference.Instrument != null)
            {
                autoMoveCheckBox.Text = holder.Reference.Instrument.BaseCurrency.Trim().ToUpper();
                columnMap.CurrencyOption.Text = holder.Reference.Instrument.QuoteCurrency.Trim().ToUpper();
                columnMap.CurrencyOption.Checked = true;
            }
        }

        /// <summary>
        /// Re-executes the change of symbol. Called by <see cref="OnUpdate"/>.
        /// </summary>
        /// <returns>
        /// Whether a symbol change was executed or not.
        /// </returns>
        protected virtual bool INT_ChangeChartSelection()
        {
            NewSelectionData selectionData = null;

            //Check if something has changed and we need to execute the symbol change
            m_newSelection.TestAndSet(nt => nt != null,
                nt =>
                {
                    // Takes the pending request and clears the slot atomically; a new request can
                    // be queued while this one runs.
                    selectionData = nt;
                    return null;
                });

            if (selectionData == null)
            {
                return false;
            }

            // A request without a main symbol, as queued by SetMicroChartSymbol or
            // SetSelectionList, is consumed here but changes nothing.
            if (selectionData.Symbol is null)
            {
                return false;
            }

            try
            {
                // Captured before Disconnect resets Connected, so a control that was live
                // reconnects to the new symbol.
                var autoconnect = Connected;

                Disconnect();
                Invalidate();
                // Forces an immediate repaint so the cleared state is visible while the switch is
                // in progress.
                Update();

                ApplySymbolSelection(selectionData.Symbol);

                MicroChartSymbol = selectionData.MicroChartSelection;

                // Setup the Price TextBox with the initial mark price
                txtPrice.SetPrecision(selectionData.Symbol, selectionData.Last);
                txtPrice.SetDisplayFormat();

                Invalidate();
                Update();

                if (autoconnect || selectionData.AutoConnect)
                {
                    Connect();
                    Invalidate();
                    Update();
                }

                // Set after Connect so the initial last price survives the zeroing done in
                // ApplySymbolSelection.
                CurrentTickLast.Value = selectionData.Last;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }

            // Returns true after a failed change too, so OnUpdate still skips the rest of that
            // cycle.
            return true;
        }

        /// <summary>
        /// Gets all the symbol selections available on the combo box, except empty strings.
        /// </summary>
        /// <returns>A list of <c>SymbolSelection</c>.</returns>
        public override List<SymbolSelection> GetSelectionList()
        {
            var list = new List<SymbolSelection>();
            foreach (var item in cmbStrumento.Items)
            {
                // Entries that are not ComboItems, or whose value is not a SymbolSelection, are
                // left out of the list.
                if (!(item is ComboItem))
                {
                    continue;
                }

                var selection = (item as ComboItem).Value as SymbolSelection;
                if (selection is null)
                {
                    continue;
                }

                list.Add(selection as SymbolSelection);
            }

            return list;
        }
    }
}
