/*
 * Places a market order for a chart's trade signal and tracks it until it is resolved.
 * ProcessChartOrder builds a default market order for the chart's order symbol and places it. It
 * stores the returned id, the request and the trade state in PendingOrders. ModifyPendingOrder
 * later finds that entry, may update the trade's price and quantity, republishes the signal and
 * removes the entry; CancelPendingOrder only removes it. Failed orders and backtest errors are
 * logged, shown in an error dialog and stop the signal or the run.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace App.Charting
{
    using miraFen.Resources;
    using zalneBex;
    using beeUI;
    using DataFeed;
    using PrinoTec.EasyScript;

    internal sealed partial class StrategyRunner : BacktestController2
    {
        #region Members
        /// <summary>
        /// Returns silently if the chart is missing, not ready, disposing or closing, or if there
        /// is no trade. After that, each failure path turns the chart signal off, logs, shows an
        /// error form that names the chart, and raises Loaded before returning.
        /// </summary>
        void ProcessChartOrder(miraFen.ctlChart chart, TradeState state)
        {
            if (chart == null) return;

            if (!miraFen.Resources.ctlOptimizationEstimate.IsControlReady<System.Windows.Forms.Control>(chart, '̈', 894)) return;

            if (miraFen.Resources.ctlOptimizationEstimate.IsControlDisposing<System.Windows.Forms.Control>(chart, 'ċ', 341)) return;

            if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool<calneVo.ThreadSafeBool>(chart.Closing, 807, 786)) return;

            if (state is null) return;

            if (state.Trade is null) return;

            // No order is attempted when the chart has no effective order symbol.
            DataFeed.SymbolSelection symbol = chart.EffectiveOrdersSymbol != null ? OptimizationDialog.CloneSymbolSelection<DataFeed.SymbolSelection>(chart.EffectiveOrdersSymbol, 'Ζ', 'Ί') : null;
            if (symbol == null)
            {
                return;
            }
            // The order size comes from the trade held in the given state.
            object order = engine.DataFeed.GetDefaultMarketOrder(symbol, TradeState.GetTradeQuantity<PrinoTec.EasyScript.Trade>(state.Trade, 769, '͈'));

            if (order is null)
            {
                SetChartSignal(false);
                KagiStyleForm.LogMessage<object, Logger>(ChartSettingsForm.GetLogger(976, 'Σ'), chartStrategy.LocalizedText05(), 35, 7);
                ChartOptionsPanel.ShowTaskErrorForm<System.Windows.Forms.IWin32Window, string, string>(chartStrategy.LocalizedText07(), IntrabarsVolumeEditor.FormatLabel<object, string>(chartStrategy.LocalizedText06(), chart.Title, 357, 'Ŗ'), true, null, 'ƭ', 421);
                Loaded?.Invoke(this, EventArgs.Empty);
                return;
            }

            // Orders are marked confirmed only while IsEnabled is true, but IsManualOrder is
            // cleared in every case.
            if (IsEnabled)
            {
                ((DataFeed.OrderRequest)order).Confirmed = true;
            }

            ((DataFeed.OrderRequest)order).IsManualOrder = false;
            Guid orderId = chart.PlaceMarketOrder((DataFeed.OrderRequest)order, false, 0d);

            // An empty Guid from PlaceMarketOrder counts as a failed placement and is handled like
            // a missing order.
            if (miraFen.Resources.ctlChart.GuidsEqual(orderId, Guid.Empty, 'ʥ', 'ˌ'))
            {
                SetChartSignal(false);
                KagiStyleForm.LogMessage<object, Logger>(ChartSettingsForm.GetLogger(503, 'Ƅ'), chartStrategy.LocalizedText08(), 385, 421);
                ChartOptionsPanel.ShowTaskErrorForm<System.Windows.Forms.IWin32Window, string, string>(chartStrategy.LocalizedText10(), IntrabarsVolumeEditor.FormatLabel<object, string>(chartStrategy.LocalizedText09(), chart.Title, 829, '̎'), true, null, '˂', 714);
                Loaded?.Invoke(this, EventArgs.Empty);
                return;
            }

            // When the id already has an entry, AddOrUpdate calls the closure's Resolve to build
            // the stored value. The new PendingOrder links the id and request to the trade state
            // that ModifyPendingOrder edits later.
            AddOrUpdateClosure closure = new AddOrUpdateClosure();
            closure.Target = new PendingOrder()
            {
                Request = order as DataFeed.OrderRequest,
                OrderId = orderId,
                Context = state
            };

            PendingOrders.AddOrUpdate(orderId, closure.Target, new Func<Guid, PendingOrder, PendingOrder>(closure.Resolve));

            Logger.Main.Info(string.Format(chartStrategy.LocalizedText20(), orderId, state.Trade, chart.Title));
        }

        void ProcessChart(miraFen.ctlChart chart, TradeState state)
        {
            // ModifyPendingOrder calls this with the stored context, so the published signal
            // reflects any price or quantity change made there.
            PublishTradeSignal(chart, state, miraFen.Resources.ctlChartRibbon.DecodeString(7, 1405175351, typeof(ObjectSettings)));
        }

        /// <summary>
        /// Expects an id recorded by ProcessChartOrder. It returns with nothing changed if the id
        /// is unknown, the entry has no request, or no order is found for the id. Any exception is
        /// logged and not rethrown.
        /// </summary>
        public void ModifyPendingOrder(Guid orderId, double quantity, double price)
        {
            try
            {
                miraFen.Resources.frmSelectChart.LogFormatted<object, object, object, Logger, string>(PriceStyleEditor.GetDebugLogger(998, 925), ValueEventArgs.DecodeString(6, 1311280331, null, 7), orderId.ToString(), quantity.ToString(OptimizeParameterForm.DecodeText(4, 733481101, typeof(BacktestController.DelegateCache)), DoubleInputPanel.GetCulture('ϸ', 933)), price.ToString(StrategySettingsDialog.DecodeString(null, 223099304, 6), DoubleInputPanel.GetCulture('\u000F', 82)), 'ɚ', 521);

                if (!PendingOrders.TryGetValue(orderId, out PendingOrder pending))
                {
                    pending = null;
                }

                if (pending == null)
                {
                    return;
                }

                if (pending.Request is null)
                {
                    return;
                }

                object order = CandlesStyleEditor.GetOrderById(orderId, 'ƴ', 462);
                if ((DataFeed.RealMarketOrder)order is null)
                {
                    return;
                }

                // The trade is edited only if the order is still pending and the price is above
                // double.Epsilon, so a zero or negative price leaves it unchanged.
                if (CandlesFootprintEditor.IsOrderPending<DataFeed.RealMarketOrder>(order as DataFeed.RealMarketOrder, 809, '̫') && price > double.Epsilon)
                {
                    KagiStyleForm.LogMessage<object, Logger>(ChartSettingsForm.GetLogger(566, 'Ʌ'), DoubleInputPanel.ConcatStrings<string, string>(chartSignal.DecodeStringFromTable(3, 132091143, 'a'), orderId.ToString(), 'ɫ', 542), 326, 354);

                    // The trade takes the new price, and its index is reset to -1. For a long
                    // order the quantity becomes Math.Abs(quantity), so -3 is stored as 3.
                    // Otherwise the result of ComputeAbsoluteValue is negated.
                    if (pending.Context != null && pending.Context.Trade != null)
                    {
                        pending.Context.Trade.Price = price;
                        pending.Context.Trade.Quantity = OptimizationDialog.GetIsLong<DataFeed.RealMarketOrder>((DataFeed.RealMarketOrder)order, 'ĳ', 338) ? Math.Abs(quantity) : -chartSignal.ComputeAbsoluteValue(quantity, 298, 'Ŷ');
                        pending.Context.Index = -1;
                    }
                }

                // The signal is published even when the order was no longer pending. The entry is
                // then removed so the id is handled once, and the profit figures are refreshed
                // afterwards.
                ProcessChart(GetChart(), pending.Context);

                PendingOrders.TryRemove(orderId, out _);

                UpdateProfitDisplay();
                this.AssignProfitLoss();
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Only drops the tracked entry, and TryRemove just returns false for an unknown id, so
        /// cancelling twice does no harm. Exceptions are logged and not rethrown.
        /// </summary>
        public void CancelPendingOrder(Guid orderId)
        {
            try
            {
                SelectChartGroupForm2.LogDebugMessage<object, string, Logger>(PriceStyleEditor.GetDebugLogger(288, 347), VolumeOverlayPanel.DecodeString(1340936034, 'ª', 4), orderId.ToString(), 516, 575);
                PendingOrders.TryRemove(orderId, out _);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }
        #endregion

        #region Events AND Handlers
        /// <summary>
        /// Sends the error text to the chart and the log, sets StopRequested, and passes the args
        /// to the engine's error handler if one is set. The dialog is shown only when
        /// status.TestAndSet returns true; the reader supplies the error check and the message
        /// callbacks it uses.
        /// </summary>
        void OnBacktestError(object sender, BacktestErrorArgs args)
        {
            var reader = new BacktestErrorReader { Args = args };

            miraFen.ctlChart.RaiseErrorRaised(GetChart(), RenkoStyleEditor.GetErrorText<BacktestErrorArgs>(reader.Args, 1, 9));

            KagiStyleForm.LogMessage<object, Logger>(ChartSettingsForm.GetLogger(708, 'ʷ'), RenkoStyleEditor.GetErrorText<BacktestErrorArgs>(reader.Args, 800, 808), 261, 289);

            TradeState.SetFlagValue<calneVo.ThreadSafeBool>(StopRequested, true, 'ʨ', 678);

            engine.errorHandler?.Invoke(this, reader.Args);

            if (!engine.status.TestAndSet(new Func<string, bool>(reader.HasError), new Func<string, string>(reader.GetErrorMessage)))
            {
                return;
            }

            beeDialogs.ShowTaskError(chartStrategy.LocalizedText33(), string.Format(chartStrategy.LocalizedText32(), GetChart()?.Title, reader.Args.Text), true, null);
        }
        #endregion

        /// <summary>
        /// One tracked entry, keyed in PendingOrders by OrderId, from placement until it is
        /// modified or cancelled.
        /// </summary>
        public sealed class PendingOrder
        {
            public DataFeed.OrderRequest Request;

            public Guid OrderId = Guid.Empty;

            public TradeState Context;
        }

        [Serializable]
        internal sealed partial class ChartTimeHelpers
        {
            /// <summary>
            /// A single shared instance, and GetKey returns the pair's key, which matches the
            /// signature of KeyNameSelector.
            /// </summary>
            public static readonly ChartTimeHelpers Instance = new ChartTimeHelpers();

            public static Func<KeyValuePair<string, string>, string> KeyNameSelector;

            public static DownloadStringCompletedEventHandler DownloadCompleted;

            public static Func<DateTime, DateTime> DateNormalizer;

            internal string GetKey(KeyValuePair<string, string> pair)
            {
                return pair.Key;
            }
        }
    }
}
