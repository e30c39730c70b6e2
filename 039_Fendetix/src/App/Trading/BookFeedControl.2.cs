/*
 * Manages the book control's data-feed link and symbol switching. Setters queue a selection
 * snapshot in CellCache, and OnUpdate calls TrySubscribe to look for it. If one is found, it
 * disconnects, re-initialises the control through ApplySymbol, and reconnects when the control was
 * connected before or the snapshot is enabled. Otherwise OnUpdate collects ticks from LastTick2
 * and refreshes the grid, labels and chart. SharedSelection, Connected and the tick holders are
 * the state these methods share, and Disconnect must read SharedSelection before ApplySymbol
 * replaces it.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using zalneBex;
using beeUI;
using beeSettings;
using beeBook;
using calneVo;
using DataFeed;
using DataFeedUI;
using DevComponents;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Fendetix.Properties;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        /// <summary>
        /// Does nothing unless Connected; the finally clears Connected even when an unsubscribe
        /// throws, although that exception still reaches the caller.
        /// </summary>
        public override void Disconnect()
        {
            if (Connected)
            {
                try
                {
                    Logger.DFFendetix.Info(string.Format("Disconnect {0}", AveragePrice.ToString(CultureInfo.InvariantCulture)));

                    SharedPosition.Value = null;

                    IDataFeed dataFeed = EmbeddedAssemblyResolver.GetDatafeed(this, 992, 905) as IDataFeed;

                    // unsubscribe from current data feed
                    if (dataFeed != null)
                    {
                        // Unsubscribes by SharedSelection.Value, so this must run while it still
                        // holds the old symbol, which is why TrySubscribe disconnects before
                        // ApplySymbol.
                        dataFeed.UnSubscribe(SharedSelection.Value);
                        dataFeed.UnSubscribeMarketDepth(SharedSelection.Value);
                        dataFeed.OnNewQuote -= ProcessTick;
                        dataFeed.OnUpdateMarketDepth -= ProcessDepth;
	                    dataFeed.OnPortfolioChanged -= ConfigureAccount;
	                    dataFeed.OnOrderStatusNotification -= HandleOrder;
                    }

                    // unsubscribe from micro chart data feed
                    if (MicroChartSymbol != null)
                    {
                        // The micro chart is looked up by its own symbol, so its feed is released
                        // separately from the main one and handled only when a micro chart symbol
                        // is set.
                        var dataFeedMicroChart = AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol);

                        if (dataFeedMicroChart != null)
                        {
                            dataFeedMicroChart.UnSubscribe(MicroChartSymbol);
                            dataFeedMicroChart.OnNewQuote -= ApplyTick;
                        }
                    }
                }
                finally
                {
                    Connected = false;
                }
            }
        }

        /// <summary>
        /// Returns false after a symbol switch or while disconnected, and true otherwise, including
        /// when an exception was caught and logged.
        /// </summary>
        public override bool OnUpdate()
        {
            try
            {
                var collector = new TickCollector();

                // A true result means a pending snapshot was switched to, so this pass ends
                // there; with none pending the periodic refresh below runs.
                if (TrySubscribe())
                    return false;

                if (!Connected)
                    return false;

                UpdateOrderPreview();

                // The list is created before the collection call, so RequestGridRepaint always
                // receives a list, possibly empty.
                collector.Ticks = new List<Tick>();
                LastTick2.TestAndSet(PredicateCache.Instance.IsTickValid, collector.CollectTick);
                RequestGridRepaint(collector.Ticks);

                // Position labels and tick post-processing run only when at least one tick was
                // gathered in this pass.
                if (collector.Ticks.Count > 0)
                {
                    PostTickUpdate(collector.Ticks);
                    RefreshPositionLabels();
                }

	            if (IsUpdating.TestAndSet(false, true))
	            {
		            RefreshPositionLabels();
		            UpdateButtonStyles();
	            }

	            UpdatePriceChart();
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }

            return true;
        }

        /// <summary>
        /// Does not subscribe anything itself; it passes a snapshot factory for the symbol to
        /// CellCache, where a later TrySubscribe can pick it up.
        /// </summary>
        public override void SetMicroChartSymbol(SymbolSelection symbolSelection)
        {
            var state = new SelectionStateFactory();
            state.Symbol = symbolSelection;
            CellCache.TestAndSet(PredicateCache.Instance.IsSnapshotAccepted, state.CreateSnapshot);
        }

        /// <summary>
        /// The sign is dropped, so -5 is shown as 5, and the display format is reapplied after the
        /// new value.
        /// </summary>
        public override void SetOrderQuantity(double quantity)
        {
            PriceInput.Value = Math.Abs(quantity);
            PriceInput.SetDisplayFormat();
        }

        public override void SetSelectionList(List<SymbolSelection> list)
        {
            var factory = new SelectionListFactory();
            factory.Symbols = list;
            CellCache.TestAndSet(PredicateCache.Instance.IsSnapshotOpen, factory.CreateSymbolSnapshot);
        }

        public override void SetTargetQuantity(double quantity)
        {
            AskLabel.Text = "Target";
            LastPrice3 = quantity;

            Logger.DFFendetix.Debug(string.Format("DoubleInputLimitPrice_ValueChanged: {0} - declaring update", quantity.ToString()));
            // Math.Sign maps the quantity to -1, 0 or 1 before the cast, so 2.5 and 900 give the
            // same highlight status.
            var highlightStatus = (CtlBaseBook.BookHighlightStatus) Math.Sign(quantity);
            ApplyLabelStyle(CountBytes, quantity, false, highlightStatus, false, false);

            ChangePanel.Visible = true;
            AskLabel.Visible = true;
        }

        public override void SetWarningVisibility(bool visible)
        {
	        ContextPanel.Visible = visible;
        }

        /// <summary>
        /// Returns early on a null symbol, on a symbol that is not an EmbeddedAssemblyResolver, or
        /// on a disposed control. Calls from other threads are handed to refresher.RefreshSymbol
        /// through Invoke, so the reset below runs only on the control's thread.
        /// </summary>
        private void ApplySymbol(SymbolSelection symbolSelection)
        {
            var refresher = new SelectionRefresher();
            refresher.Owner = this;
            refresher.Symbol = symbolSelection;

            if (refresher.Symbol == null)
                return;

            var fendetixSymbol = refresher.Symbol as EmbeddedAssemblyResolver;
            if (fendetixSymbol == null)
                return;

            if (IsDisposed || Disposing)
                return;

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(refresher.RefreshSymbol));
                return;
            }

            // The outgoing selection is kept in CurrentSymbol before the new one replaces it.
            CurrentSymbol = SharedSelection.Value;
            SharedSelection.Value = refresher.Symbol;

            ResizeGrid(DecimalPlaces);
            InstanceId = Guid.Empty;
            ApplyLabelStyle(TimeLabel, 0d, true, CtlBaseBook.BookHighlightStatus.None, false, false);
            ApplyLabelStyle(CellFormatter, 0d, false, CtlBaseBook.BookHighlightStatus.None, false, false);
            StyleLevelLabel(TitleLabel, 0d, false, CtlBaseBook.BookHighlightStatus.None, false, true);
            ApplyLabelStyle(AmountLabel, 0d, false, CtlBaseBook.BookHighlightStatus.None, false, false);

            if (PriceInput.Enabled)
                PriceBox.Value = 0d;

            IsActive2 = true;
            IsConnected = false;

            // Cached bid and ask ticks are cleared only when present, so a fresh control with no
            // ticks skips these calls.
            Tick bidTick = LastTick2.Value;
            if (bidTick != null)
                ProgressForm.ClearTickData(bidTick, false, 970, 913);

            Tick askTick = LastTick.Value;
            if (askTick != null)
                ProgressForm.ClearTickData(askTick, false, 563, 616);

            // Depth and every price holder are reset to zero so that no figures from the previous
            // symbol remain visible.
            Depth = null;
            LastPrice.Value = 0d;
            BestBid.Value = 0d;
            AskPrice.Value = 0d;

            MinPriceStep = 0d;
            if (PriceInput.Enabled)
                PriceInput.Value = 0d;

            if (fendetixSymbol.Tables == null)
            {
                OptionsPanel.enableCheckBox.Text = "Currency";
            }
            else
            {
                // With tables present but no instrument, the method returns here and
                // AutoRefreshCheck is left unchecked.
                if (fendetixSymbol.Tables.Instrument == null)
                    return;

                // The base currency is trimmed and upper-cased, so " usd " is shown as "USD".
                AutoRefreshCheck.Text = fendetixSymbol.Tables.Instrument.BaseCurrency.Trim().ToUpper();
            }

            AutoRefreshCheck.Checked = true;
        }

        /// <summary>
        /// Returns true whenever a snapshot with a parent symbol was found, even if the switch then
        /// threw, so OnUpdate skips its refresh for that pass.
        /// </summary>
        protected bool TrySubscribe()
        {
            var update = new PositionUpdate();
            update.Snapshot = null;
            CellCache.TestAndSet(PredicateCache.Instance.IsSnapshotDisplayed, update.CloneSnapshot);

            // update.Snapshot stays null unless the CellCache call filled it through
            // CloneSnapshot; a snapshot without a parent symbol is treated as nothing pending.
            if (update.Snapshot == null || update.Snapshot.ParentSymbol == null)
                return false;

            try
            {
                // Connected is read before Disconnect because Disconnect clears it.
                bool wasConnected = Connected;
                Disconnect();
                Invalidate();
                Refresh();
                ApplySymbol(update.Snapshot.ParentSymbol);
                MicroChartSymbol = update.Snapshot.Symbol;
                ProgressForm.SetupTextBoxSymbol(PriceBox, update.Snapshot.ParentSymbol, update.Snapshot.Price, 'Ď', 352);
                Invalidate();
                Refresh();

                // The control reconnects if it was connected before the switch or if the snapshot
                // asks for it; otherwise it stays disconnected on the new symbol.
                if (wasConnected || update.Snapshot.IsEnabled)
                {
                    Connect();
                    Invalidate();
                    Update();
                }

                // The snapshot price is set last because ApplySymbol zeroed LastPrice.
                LastPrice.Value = update.Snapshot.Price;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }

            return true;
        }

        /// <summary>
        /// Builds the list from the combo's items in display order, keeping only ComboItems whose
        /// value is a SymbolSelection.
        /// </summary>
        public override List<SymbolSelection> GetSelectionList()
        {
            List<SymbolSelection> symbolList = new List<SymbolSelection>();

            foreach (var item in SymbolCombo.Items)
            {
                if (item is ComboItem comboItem)
                {
                    if (comboItem.Value is SymbolSelection symbolSelection)
                    {
                        if (symbolSelection != null)
                            symbolList.Add(symbolSelection);
                    }
                }
            }

            return symbolList;
        }
    }
}
