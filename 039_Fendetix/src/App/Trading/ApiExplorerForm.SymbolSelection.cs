/*
 * Keeps the book form tied to one data feed symbol at a time. SetMicroChartSymbol and
 * SetSelectionList park a pending MarketState in OrderStateHolder; the next OnUpdate call takes it
 * through SubscribeToFeed. That call disconnects, resets the display through ApplySymbol and
 * reconnects only if the form was connected or the state is enabled. While connected, OnUpdate
 * pushes pending bid ticks to the display, and Disconnect detaches every feed handler that the
 * refresh path depends on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using zalneBex;
using DataFeed;

namespace App.Trading
{
    internal sealed partial class ApiExplorerForm : DataFeed.CtlBaseBook
    {
        /// <summary>
        /// Does nothing when already disconnected, so calling it twice is harmless; SubscribeToFeed
        /// relies on this by always calling it first.
        /// </summary>
        public override void Disconnect()
        {
            if (Connected)
            {
                try
                {
                    Logger.DFFendetix.Info(string.Format(
                        HistoryParametersControl.ResolveResourceString(5, typeof(Fendetix.SessionHelloResponseResult), 1528077197),
                        AskPrice2.ToString(ControlHelper.DecodeText(6, '@', 544008740), KeyValueGridControl.GetCulture(654, 747))));

                    OpenPosition.Value = null;

                    // The same four handlers must be removed that Connect attached, or a later
                    // reconnect would deliver each quote and depth update twice.
                    if (Datafeed is IDataFeed dataFeed)
                    {
                        dataFeed.UnSubscribe(SelectedSymbol.Value);
                        dataFeed.UnSubscribeMarketDepth(SelectedSymbol.Value);

                        dataFeed.OnNewQuote -= ApplyTick;
                        dataFeed.OnUpdateMarketDepth -= ApplyMarketDepth;

                        dataFeed.OnPortfolioChanged -= ApplySymbolSelection;
                        dataFeed.OnOrderStatusNotification -= ApplyMarketOrder;
                    }
                    if (MicroChartSymbol != null)
                    {
                        // The micro chart symbol can live on a different feed than the main
                        // symbol, so its feed is looked up separately; if no feed matches, its
                        // subscription is left alone.
                        var dataFeedMC = AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol);
                        if (dataFeedMC != null)
                        {
                            dataFeedMC.UnSubscribe(MicroChartSymbol);
                            dataFeedMC.OnNewQuote -= ApplyLatestTick;
                        }
                    }
                }
                finally
                {
                    // Runs even when unsubscribing throws, so the form never stays marked
                    // connected; the exception itself still reaches the caller.
                    Connected = false;
                }
            }
        }

        /// <summary>
        /// Returns false for a cycle that applied a new symbol or that found the form disconnected,
        /// and true otherwise, including after a logged exception.
        /// </summary>
        public override bool OnUpdate()
        {
            try
            {
                var ticks = new List<Tick>();
                // A pending symbol change takes priority; its ticks are skipped for this cycle
                // because the display was just reset.
                if (SubscribeToFeed())
                    return false;

                if (!Connected)
                    return false;

                RefreshOrderEntry();
                // The callback returns the tick it was given, so the stored bid tick is copied
                // into the list without being replaced.
                BidTick.TestAndSet(tick => tick != null, tick =>
                {
                    ticks.Add(tick);
                    return tick;
                });

                PostRefresh(ticks);

                // With no new tick, positions and button styles are refreshed only when the
                // LoginPanel flag test passes.
                if (ticks.Count > 0)
                {
                    SendRefresh(ticks);
                    RefreshPositionDisplay();
                }
                else if (LoginPanel.TestAndSetFlag(IsActive, false, true, 65, 0))
                {
                    RefreshPositionDisplay();
                    UpdateButtonStyles();
                }

                RefreshChart();
            }
            catch (Exception exc)
            {
                Logger.DFFendetix.Error(exc);
            }

            return true;
        }

        public override void SetMicroChartSymbol(SymbolSelection v)
        {
            // The predicate always passes, so a new MarketState is created on first use and later
            // calls edit the same pending state.
            OrderStateHolder.TestAndSet(x => true, x =>
            {
                var state = x ?? new MarketState();
                state.Symbol = v;
                return state;
            });
        }
        public override void SetOrderQuantity(double v)
        {
            // Only the magnitude is shown, so a quantity of -5 displays as 5.
            QuantityInput3.Value = Math.Abs(v);
            QuantityInput3.SetDisplayFormat();
        }
        public override void SetSelectionList(List<SymbolSelection> v)
        {
            OrderStateHolder.TestAndSet(x => true, x =>
            {
                var state = x ?? new MarketState();
                state.Selections = v;
                return state;
            });
        }
        public override void SetTargetQuantity(double v)
        {
            AmountOptions.hiddenCaptionLabel.Text = Fendetix.Resources.beeBook.GetFendetixTimeResponseText();
            LastPrice2 = v;
            Logger.DFFendetix.Debug(string.Concat(ControlHelper.DecodeText(5, 'Ø', 544007453), v.ToString()));
            // The highlight status comes from a precision value computed from v and cast to the
            // enum.
            var status = (BookHighlightStatus)OrderAmountRequest.GetDecimalPrecision(v, 43, 78);
            ApplyLabelStyle(ChangeLabel, v, false, status, false, false);
            AmountOptions.leftValuePanel.Visible = true;
            AmountOptions.hiddenCaptionLabel.Visible = true;
        }
        public override void SetWarningVisibility(bool v)
        {
            AmountOptions.headerPanel.Visible = v;
        }

        /// <summary>
        /// Ignores null input and any selection that is not a TradingSessionSelection, and does
        /// nothing on a disposed form or one without a window handle.
        /// </summary>
        private void ApplySymbol(SymbolSelection v)
        {
            if (v == null)
                return;

            var selection = v as TradingSessionSelection;
            if (selection == null)
                return;

            if (IsDisposed || !IsHandleCreated)
                return;

            // Off the UI thread the call is queued with BeginInvoke and returns at once, so the
            // reset below may run after the caller has already reconnected.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => ApplySymbol(v)));
                return;
            }

            // The previous symbol is kept in CurrentSymbol before SelectedSymbol is overwritten.
            CurrentSymbol = SelectedSymbol.Value;
            SelectedSymbol.Value = v;

            UpdateGridHeight(MaxDepthLevel);
            SessionId = Guid.Empty;
            ApplyLabelStyle(ProfitLabel, 0d, true, default(BookHighlightStatus), false, false);
            ApplyLabelStyle(BidLabel, 0d, false, default(BookHighlightStatus), false, false);
            ApplyStatusStyle(HeaderLabel, 0d, false, default(BookHighlightStatus), false, true);
            ApplyLabelStyle(AmountLabel, 0d, false, default(BookHighlightStatus), false, false);
            // The price and quantity inputs are cleared only while the quantity input is enabled,
            // so a disabled entry keeps its values.
            if (QuantityInput3.Enabled)
                KeyValueGridControl.SetCurrentPrice(PriceInput, 0d, 'L', 117);

            IsActive2 = true;
            IsDirty = false;

            var bidTick = BidTick.Value;
            if (bidTick != null)
                TradingSessionSelection.ClearTick(bidTick, false, 472, 413);
            var latestTick = LatestTick.Value;
            if (latestTick != null)
                TradingSessionSelection.ClearTick(latestTick, false, 161, 228);

            Depth = null;
            DisplayedQuantity.Value = 0d;
            BidPrice.Value = 0d;
            AskPrice.Value = 0d;
            LastBid = 0d;
            if (QuantityInput3.Enabled)
                QuantityInput3.Value = 0d;

            // Without a parent context, the base currency text is not set and AmountCheck keeps
            // its old checked state.
            if (selection.ParentContext == null)
                return;

            if (selection.ParentContext.Instrument != null)
            {
                AmountCheck.Text = selection.ParentContext.Instrument.BaseCurrency.Trim().ToUpper();
                AmountOptions.rightCheck.Text = KeyValueGridControl.ResolveString(7, 77298590, typeof(Fendetix.DataGetIndexRequest));
            }
            AmountCheck.Checked = true;
        }

        /// <summary>
        /// Returns true only when a pending state with a primary selection was taken, even if
        /// applying it threw and was only logged.
        /// </summary>
        protected bool SubscribeToFeed()
        {
            MarketState incomingState = null;
            // The callback hands back null as the new value, so each pending state is taken at
            // most once.
            OrderStateHolder.TestAndSet(x => x != null, x =>
            {
                incomingState = x;
                return null;
            });
            if (incomingState == null)
                return false;
            if (incomingState.PrimarySelection == null)
                return false;

            try
            {
                var priorConnected = Connected;
                Disconnect();
                Invalidate();
                Refresh();

                ApplySymbol(incomingState.PrimarySelection);
                MicroChartSymbol = incomingState.Symbol;
                KeyValueGridControl.SetupPriceSymbol(PriceInput, incomingState.PrimarySelection, incomingState.Quantity, 'X', '\u0007');

                Invalidate();
                Refresh();
                // Reconnects if the form was connected before the switch, or if the new state asks
                // for it.
                if (priorConnected || incomingState.IsEnabled)
                    Connect();

                Invalidate();
                Update();
                // The quantity is written last, after ApplySymbol has reset DisplayedQuantity to
                // zero on this thread.
                DisplayedQuantity.Value = incomingState.Quantity;
            }
            catch (Exception exc)
            {
                Logger.DFFendetix.Error(exc);
            }
            return true;
        }

        /// <summary>
        /// Collects only combo entries that are ComboItem wrappers around a SymbolSelection and
        /// skips all others; an empty combo yields an empty list.
        /// </summary>
        public override List<SymbolSelection> GetSelectionList()
        {
            var list = new List<SymbolSelection>();
            foreach (var item in SymbolCombo.Items)
            {
                if (item is beeUI.ComboItem comboItem)
                {
                    if (comboItem.Value is SymbolSelection selectedItem)
                        if (selectedItem != null)
                            list.Add(selectedItem);
                }
            }
            return list;
        }
    }
}
