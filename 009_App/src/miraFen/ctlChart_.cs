// ControllerSelectionForm stands in App.ChartSettings (ChartDialogs holds another version of it).
using ControllerSelectionForm = App.ChartSettings.ControllerSelectionForm;
using App.Charting;
using zalneBex;
using beeUI;
using DataFeed;
using StockChartDX;
using System;
using System.Windows.Forms;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// Binds the chart host's panels to this control. Each step has its own guard, so a null
        /// tradeState or orderSettings only skips that step. AssignPL runs only when neither
        /// orderChart nor priceChart reports a strategy name and at least one session exists. An
        /// exception is logged and swallowed, and any later steps do not run.
        /// </summary>
        private void BindChartHandlers(string title, TradeState tradeState, OrderSettings orderSettings)
        {
            try
            {
                if (!string.IsNullOrEmpty(title))
                {
                    chartHost.chartPanel.Attach(this, title);
                }
                // The trade state is bound only when the order chart already reports a strategy
                // name; a null or empty name skips the binding.
                if (!string.IsNullOrEmpty(chartHost.orderChart.GetStrategyName()) && tradeState != null)
                {
                    chartHost.orderChart.BindTradeState(this, tradeState);
                }
                if (orderSettings != null)
                {
                    chartHost.backtestChart.BindOrderSettings(this, orderSettings);
                }
                if (string.IsNullOrEmpty(chartHost.orderChart.GetStrategyName())
                    && string.IsNullOrEmpty(chartHost.priceChart.GetStrategyName())
                    && objectProperties.Sessions.Count > 0)
                {
                    AssignPL();
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Tears down the chart host in a fixed order: it stops the order chart, closes its editor
        /// form, cancels the price chart's cancellation source if there is one, closes the panel's
        /// tool form, then stops the backtest chart. A null chartHost makes this a no-op. If any
        /// step throws, the exception is logged and the remaining steps are not run.
        /// </summary>
        private void ShutdownChart()
        {
            try
            {
                if (chartHost == null)
                {
                    return;
                }
                chartHost.orderChart.SetRunning(false);
                HeikinAshiStyleEditor.CloseForm<Form>(chartHost.orderChart.GetEditorForm(), 'Ȓ', 524);
                // The null check means a price chart with no cancellation source skips the cancel
                // call.
                if (chartHost.priceChart.GetCancellationSource() != null)
                {
                    AlertSettingsForm.CancelSource(chartHost.priceChart.GetCancellationSource(), 178, 'à');
                }
                HeikinAshiStyleEditor.CloseForm<Form>(chartHost.chartPanel.ToolForm, 'ͨ', 886);
                chartHost.backtestChart.Stop();
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Posts message 1028 to ChartHandle when the data feed judges the given symbol to differ
        /// from EffectiveOrdersSymbol. Each guard returns silently: the control is disposed or not
        /// ready, the Closing flag is set, the symbol is null, or no feed is found.
        /// </summary>
        private void RefreshSymbolIfChanged(SymbolSelection symbol)
        {
            try
            {
                if (OptimizationProgressPanel.IsControlDisposed<Control>(this, 596, 'ɟ'))
                {
                    return;
                }
                if (!Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'Ʀ', 467))
                {
                    return;
                }
                if (Resources.beeOptimizationDialogManager.ReadThreadSafeBool(Closing, 903, 946))
                {
                    return;
                }
                if (symbol == null)
                {
                    return;
                }
                // The feed is found from EffectiveOrdersSymbol, not from the incoming symbol, so
                // the current symbol's feed does the comparison.
                IDataFeed dataFeed = StrategyOrderPanel.FindDataFeed(EffectiveOrdersSymbol, 824, 814);
                if (dataFeed == null)
                {
                    return;
                }
                // Any nonzero comparison result counts as a change.
                if (dataFeed.CompareOrderSymbols(EffectiveOrdersSymbol, symbol) != 0)
                {
                    UIExtensions.PostMessage(ChartHandle, 1028u, IntPtr.Zero, IntPtr.Zero);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Lets the user pick a trading-room controller and returns its name, or an empty string
        /// when nothing is chosen. A TradingRoomChannel of -1 means no room is attached. If a room
        /// is already attached, the method returns empty at once and shows no form. The using block
        /// disposes the form on every return path.
        /// </summary>
        public string SelectTradingRoom()
        {
            if (TradingRoomChannel != -1)
            {
                return string.Empty;
            }
            using (ControllerSelectionForm form = new ControllerSelectionForm())
            {
                // With no controllers to choose from, a message is shown and the channel stays -1.
                if (form.ItemCount < 1)
                {
                    ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(Resources.ctlChart.LocalizedText083(), Resources.ctlChart.LocalizedText082(), true, null, 'ŕ', 265);
                    return string.Empty;
                }
                if (BarGridForm.ShowDialogResult<Form>(form, 311, 291) != DialogResult.OK)
                {
                    return string.Empty;
                }
                if (form.SelectedController == null)
                {
                    return string.Empty;
                }
                // The channel is stored before the optional connect step, so it stays set even
                // when counter is zero.
                TradingRoomChannel = form.SelectedController.idcanale;
                if (form.SelectedController.counter > 0)
                {
                    ChartSelectionExtensions.ConnectItemToRoom(form.SelectedController, ChartStyleOptions.DecodeString(1035087164, 5, '\u001D'), 283, 310);
                }
                return form.SelectedController.nome;
            }
        }

        /// <summary>
        /// Setting the channel back to -1 detaches the room, and GetTradingRoomName then returns an
        /// empty string.
        /// </summary>
        public void StopTradingRoom()
        {
            if (TradingRoomChannel != -1)
            {
                TradingRoomChannel = -1;
            }
        }

        /// <summary>
        /// Does the same reset as StopTradingRoom, but without the check.
        /// </summary>
        public void StoppedTradingRoom()
        {
            TradingRoomChannel = -1;
        }

        /// <summary>
        /// Looks up the attached channel in the shared trading room's Controllers map. It returns
        /// empty for -1, for a missing key or for a null entry.
        /// </summary>
        public string GetTradingRoomName()
        {
            if (TradingRoomChannel == -1)
            {
                return string.Empty;
            }
            global::TradingRoom.ControllerItem controller = null;
            if (!global::TradingRoom.TradingRoom.tradingRoom.Controllers.TryGetValue(TradingRoomChannel, out controller))
            {
                return string.Empty;
            }
            if (controller == null)
            {
                return string.Empty;
            }
            return controller.nome;
        }

        /// <summary>
        /// Places an order and returns its id. It returns Guid.Empty when FixedSettings is set, the
        /// request is null, no symbol is found, the user declines confirmation, or placement fails.
        /// When the symbol's broker parameters set DontAskOrderConfirmation, the request is marked
        /// confirmed and no dialog is shown.
        /// </summary>
        public Guid PlaceMarketOrder(OrderRequest Request, bool IsManual, double price = 0d)
        {
            if (FixedSettings)
            {
                return Guid.Empty;
            }
            if (Request == null)
            {
                return Guid.Empty;
            }
            SymbolSelection symbol = Resources.frmOrderCancelOrder.GetSymbolSelection(Request, 542, 536);
            if (symbol == null)
            {
                return Guid.Empty;
            }
            Guid orderId = Guid.Empty;
            string errorMessage = string.Empty;
            BrokerOrderParameters brokerParameters = symbol.BrokerOrderParameters;
            if (brokerParameters != null && brokerParameters.DontAskOrderConfirmation)
            {
                Request.Confirmed = true;
            }
            else if (!Resources.FrmColoredAreas.ConfirmOrderRequest(Request, price, ref objectProperties.IsVisible, 'ʂ', 'ʑ'))
            {
                return Guid.Empty;
            }
            // Placement runs while holding the lock on the Sessions collection, so it cannot
            // overlap other code that locks the same object.
            lock (objectProperties.Sessions)
            {
                if (!Resources.Images.TryPlaceOrder(Request, ref orderId, ref errorMessage, 996, 1000))
                {
                    // The error text from TryPlaceOrder and the chart title are put into the
                    // localized message, which is both shown and logged.
                    string message = string.Format(Resources.ctlChart.LocalizedText036(), errorMessage, Title);
                    beeDialogs.ShowTaskError(Resources.ctlChart.LocalizedText037(), message, true, null);
                    Logger.Main.Error(message);
                    return Guid.Empty;
                }
                // A price below double.Epsilon, such as the default 0, counts as unset and is
                // replaced by the bar series' last price.
                if (price < double.Epsilon)
                {
                    price = Resources.FrmColoredAreas.GetBarSerieLastPrice(objectProperties.BarSeries, 'Ƴ', 399);
                }
                return orderId;
            }
        }

        /// <summary>
        /// Reads the global NeverAskConfirm setting for manual orders.
        /// </summary>
        private static bool IsConfirmationDisabled()
        {
            return beeSettings.brameDor.ManualOrders.NeverAskConfirm;
        }

        /// <summary>
        /// Returns the session stored under the id, or null when there is none.
        /// </summary>
        internal OrderChartHost GetSession(Guid sessionId)
        {
            OrderChartHost session;
            if (!objectProperties.Sessions.TryGetValue(sessionId, out session))
            {
                session = null;
            }
            return session;
        }

        /// <summary>
        /// Resolves a session from a name that must parse as a non-empty Guid. For example, "abc"
        /// fails to parse, becomes Guid.Empty, is logged together with the name, and yields null. A
        /// null or empty name is logged and returns null before any parsing.
        /// </summary>
        private OrderChartHost FindSessionByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                Resources.CtlPriceSyleTPOOther.LogError<Logger, object>(ChartSettingsForm.GetLogger(695, '˄'), ChartStyleOptions.DecodeString(1035087111, 6, 'U'), 'ɭ', 588);
                return null;
            }
            Guid sessionId;
            if (!Guid.TryParse(name, out sessionId))
            {
                sessionId = Guid.Empty;
            }
            if (sessionId == Guid.Empty)
            {
                ChartSettingsForm.GetLogger(600, 'ȫ').Error(ValueEventArgs.DecodeString(7, 1311280694, null, 8) + name);
                return null;
            }
            OrderChartHost session;
            if (!objectProperties.Sessions.TryGetValue(sessionId, out session))
            {
                session = null;
            }
            return session;
        }

        /// <summary>
        /// Runs a chart action keyed by the session id's string form and updates the chart when
        /// that action returns true. It then removes the session from Sessions and disposes it. The
        /// removal happens even when the chart action returns false, and an unknown id leaves
        /// nothing to dispose.
        /// </summary>
        private void RemoveSession(Guid sessionId)
        {
            if (IntrabarsVolumeEditor.ExecuteChartAction<string, StockChartControl>(StockChartX1, sessionId.ToString(), '¥', '¦'))
            {
                LineOnCloseSettingsForm.UpdateChart(StockChartX1, 'ɝ', 606);
            }
            OrderChartHost session;
            if (objectProperties.Sessions.TryRemove(sessionId, out session) && session != null)
            {
                session.Dispose();
            }
        }
    }
}
