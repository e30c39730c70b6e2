/*
 * Manages a trading book control's link to its data feed, its periodic refresh and its switch from
 * one symbol to another. Disconnect detaches quote, depth, portfolio and order handlers from the
 * feed of the selected symbol, and the quote handler from the micro chart's feed. OnUpdate first
 * calls TryConnect, which takes a pending state through CaptureState.TestAndSet, disconnects,
 * applies the new symbol through SelectSymbol and may reconnect. The micro chart symbol and
 * selection list setters do not write to the control directly; each hands a wrapper to
 * CaptureState.TestAndSet. GetSelectionList reads selections back from the symbol combo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using calneVo;
using zalneBex;
using DataFeed;
using DataFeedUI;
using DevComponents.Editors;


namespace App.Trading
{
    internal sealed partial class FendetixBookControl : CtlBaseBook
    {
        #region ===== GEN ==================================================================

        /// <summary>
        /// Connected is cleared in the finally block on every exit from the try, including the
        /// early returns when no feed or no micro chart symbol is found.
        /// </summary>
        public override void Disconnect ()
        {
            if (!Connected)
            {
                return;
            }

            try
            {
                ControlHelper.SelectLogger(790, '̺').Info(string.Format(HistoryParametersControl.ResolveResourceString(7, typeof(global::Fendetix.TradingGetMarginsResponse), 1528077000), LastValue.ToString(ControlHelper.DecodeText(3, '&', 544008737), KeyValueGridControl.GetCulture(636, 537))));

                OpenPosition.Value = null;

                // If no feed is found here, nothing is unsubscribed, but the control is still
                // marked disconnected.
                IDataFeed IDF = ControlHelper.GetDataFeed<CtlBaseBook>(this, 'ʡ', 752);
                if (IDF == null)
                {
                    return;
                }

                // Unsubscribes quotes and market depth for SelectedSymbol first, then removes the
                // four handlers so that no more callbacks reach this control.
                IDF.UnSubscribe(SelectedSymbol.Value);
                IDF.UnSubscribeMarketDepth(SelectedSymbol.Value);

                IDF.OnNewQuote -= OnTickReceived;
                IDF.OnUpdateMarketDepth -= OnMarketDepthReceived;
                IDF.OnPortfolioChanged -= ApplySymbolOrderParameters;
                IDF.OnOrderStatusNotification -= HandleRealMarketOrder;

                if (MicroChartSymbol == null)
                {
                    return;
                }

                // The micro chart symbol is looked up separately, so the feed that serves it can
                // differ from the one used above.
                IDF = AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol);
                if (IDF == null)
                {
                    return;
                }

                IDF.UnSubscribe(MicroChartSymbol);
                IDF.OnNewQuote -= ApplyTickUpdate;
            }
            finally
            {
                this.Connected = false;
            }
        }


        /// <summary>
        /// Returns false when TryConnect applied a pending state or when the control is not
        /// connected. Otherwise it returns true, even after an exception that was caught and
        /// logged.
        /// </summary>
        public override bool OnUpdate ()
        {
            try
            {
                TickBuffer info = new TickBuffer ();

                // When TryConnect applies a new symbol, this call does no refresh and only the
                // next call refreshes the views.
                if (this.TryConnect ())
                {
                    return false;
                }

                if (!Connected)
                {
                    return false;
                }

                RefreshTotalValue();

                info.collectedTicks = new List<Tick>();
                // CollectTick is passed with the IsTickPriced predicate, and the ticks it collects
                // in info.collectedTicks go to RefreshTicks.
                LastTick.TestAndSet(LambdaCache.Instance.IsTickPriced, info.CollectTick);
                RefreshTicks(info.collectedTicks);

                // With new ticks, listeners are notified and the position view refreshed. Without
                // them, the position view and button styles are refreshed only when TestAndSetFlag
                // on IsRunning returns true.
                if (info.collectedTicks.Count > 0)
                {
                    NotifyTicks(info.collectedTicks);
                    RefreshPositionView();
                }
                else if (LoginPanel.TestAndSetFlag<ThreadSafeBool>(IsRunning, false, true, 732, 669))
                {
                    RefreshPositionView();
                    UpdateButtonStyles2();
                }

                UpdatePriceChart();
            }
            catch (Exception tingeling)
            {
                ControlHelper.SelectLogger(46, '\u0002').Error(tingeling);
            }

            return true;
        }

        #endregion ===== GEN ================================================================

        #region ===== SET =================================================================

        /// <summary>
        /// The selection is applied later rather than here: TryConnect assigns MicroChartSymbol
        /// from the selection of the state it takes.
        /// </summary>
        public override void SetMicroChartSymbol(SymbolSelection v)
        {
            SelectionWrapper wrapper = new SelectionWrapper ();
            wrapper.selection = v;

            CaptureState.TestAndSet(LambdaCache.Instance.IsSelectionActive, wrapper.WrapSelection);
        }


        /// <summary>
        /// Math.Abs makes the displayed quantity non-negative, so -5 shows as 5. The display format
        /// is applied after the value is set.
        /// </summary>
        public override void SetOrderQuantity (Double v)
        {
            ((DoubleInput)this.OrderQuantityInput).Value = Math.Abs(v);

            this.OrderQuantityInput.SetDisplayFormat();
        }


        /// <summary>
        /// Uses the same deferred pattern as SetMicroChartSymbol, with the IsStateReady predicate.
        /// </summary>
        public override void SetSelectionList(List<SymbolSelection> v)
        {
            SelectionListCopier copier = new SelectionListCopier ();
            copier.selections = v;

            CaptureState.TestAndSet(LambdaCache.Instance.IsStateReady, copier.CopySelections);
        }


        public override void SetTargetQuantity (Double v)
        {
            captionLabel2.Text = global::Fendetix.Resources.beeBook.GetFendetixTimeResponseText();
            this.LastPrice2 = v;

            ControlHelper.SelectLogger(905, 'Υ').Debug(ControlHelper.DecodeText(2, 'Y', 544008797) + v.ToString());

            // The highlight status comes from GetDecimalPrecision(v, …) cast to
            // BookHighlightStatus and sets the style of AmountLabel.
            BookHighlightStatus status = (BookHighlightStatus)OrderAmountRequest.GetDecimalPrecision(v, 280, 381);
            ApplyLabelStyle(this.AmountLabel, v, false, status, false, false);

            this.ContentPanel2.Visible = true;
            captionLabel2.Visible = true;
        }


        public override void SetWarningVisibility (bool v)
        {
            bannerPanel.Visible = v;
        }

        #endregion ===== SET ================================================================

        #region ===== MISC =================================================================

        /// <summary>
        /// Returns quietly for a null selection, a selection that is not a SymbolOrder, a disposed
        /// control, or a true CheckControlState result.
        /// </summary>
        private void SelectSymbol(SymbolSelection v)
        {
            SelectionRefresher refresher = new SelectionRefresher ();
            refresher.owner = this;
            refresher.selection = v;

            if (refresher.selection == null)
            {
                return;
            }

            SymbolOrder order = refresher.selection as SymbolOrder;
            if (order == null)
            {
                return;
            }

            if (IsDisposed)
            {
                return;
            }

            if (ControlHelper.CheckControlState<Control>(this, 984, 'Ϊ'))
            {
                return;
            }

            // Off the UI thread, the work is passed through Invoke to refresher.Refresh, which
            // carries the owner and the selection, and this call does nothing more.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(refresher.Refresh));
                return;
            }

            // The old symbol is kept in CurrentSymbol before SelectedSymbol is overwritten.
            CurrentSymbol = SelectedSymbol.Value;
            SelectedSymbol.Value = refresher.selection;

            SetRowCount(Precision);
            SessionId = Guid.Empty;

            // Every price label is reset to 0 with the default highlight status, so no price from
            // the previous symbol stays on screen.
            ApplyLabelStyle(BidLabel, 0d, true, default(BookHighlightStatus), false, false);
            ApplyLabelStyle(this.BidLabel2, 0d, false, default(BookHighlightStatus), false, false);
            FormatHeader(this.TitleLabel2, 0d, false, default(BookHighlightStatus), false, true);
            ApplyLabelStyle(this.AskLabel, 0d, false, default(BookHighlightStatus), false, false);

            if (OrderQuantityInput.Enabled)
            {
                KeyValueGridControl.SetCurrentPrice<TextBoxPriceControl>(PriceInput, 0d, 'ț', 546);
            }

            ConfirmPending = true;
            IsActive = false;

            // Both cached ticks are cleared in place when present, so stale values are not shown
            // against the new symbol.
            Tick lastTick = LastTick.Value;
            if (lastTick != null)
            {
                TradingSessionSelection.ClearTick<Tick>(lastTick, false, 995, 934);
            }

            Tick latestTick = this.LatestTick.Value;
            if (latestTick != null)
            {
                TradingSessionSelection.ClearTick<Tick>(latestTick, false, 343, 274);
            }

            Depth = null;

            LastTradePrice.Value = 0d;
            BidPrice.Value = 0d;
            AskPrice.Value = 0d;

            ChartPrice = 0d;

            if (OrderQuantityInput.Enabled)
            {
                ((DoubleInput)OrderQuantityInput).Value = 0d;
            }

            // The currency captions change only when Details and Instrument exist; otherwise the
            // previous text stays. Trim plus ToUpper turns " eur " into "EUR".
            if (order.Details != null && order.Details.Instrument != null)
            {
                optionCheck.Text = order.Details.Instrument.BaseCurrency.Trim().ToUpper();
                AutoScrollCheck.Text = order.Details.Instrument.QuoteCurrency.Trim().ToUpper();
            }

            AutoScrollCheck.Checked = true;
        }


        /// <summary>
        /// Returns false when no pending state, or no symbol in it, was taken. Once the switch is
        /// tried it returns true, even if a step throws and the exception is logged.
        /// </summary>
        protected bool TryConnect()
        {
            StateResetter resetter = new StateResetter ();
            resetter.state = null;

            CaptureState.TestAndSet(LambdaCache.Instance.IsStateLinked, resetter.ResetState);

            if (resetter.state == null || resetter.state.symbol == null)
            {
                return false;
            }

            try
            {
                // The status is saved because Disconnect clears Connected, and the reconnect
                // decision below needs the earlier value.
                bool tmpConnected = Connected;

                Disconnect();
                Invalidate();
                Refresh();

                SelectSymbol(resetter.state.symbol);
                MicroChartSymbol = resetter.state.selection;
                KeyValueGridControl.SetupPriceSymbol<TextBoxPriceControl, SymbolSelection>(PriceInput, resetter.state.symbol, resetter.state.limitPrice, 'ʞ', 'ˁ');

                Invalidate();
                Refresh();

                // Reconnects if the control was connected before, or if the new state asks for it
                // through isEnabled.
                if (tmpConnected || resetter.state.isEnabled)
                {
                    Connect();
                    Invalidate();
                    Update();
                }

                // Set last because SelectSymbol resets LastTradePrice to 0.
                LastTradePrice.Value = resetter.state.limitPrice;
            }
            catch (Exception tingeling)
            {
                Logger.DFFendetix.Error(tingeling);
            }

            return true;
        }


        /// <summary>
        /// Items that are not ComboItem, or whose Value is not a SymbolSelection, are skipped. An
        /// empty combo gives an empty list.
        /// </summary>
        public override List<SymbolSelection> GetSelectionList()
        {
            List<SymbolSelection> result = new List<SymbolSelection>();

            foreach (object item in this.SymbolCombo.Items)
            {
                beeUI.ComboItem comboItem = item as beeUI.ComboItem;
                if (comboItem == null)
                {
                    continue;
                }

                SymbolSelection selection = comboItem.Value as SymbolSelection;
                if (selection != null)
                {
                    result.Add(selection);
                }
            }

            return result;
        }

        #endregion ===== MISC ===============================================================
    }
}
