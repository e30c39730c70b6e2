/*
 * Wires an order-book form to its data feed and reacts to chart selection changes.
 * ChangeChartSelection passes a price and active flag to the order state holder, but only for a
 * TradingSessionSelection. Connect runs only on an unconnected book. It resolves the IDataFeed,
 * rebuilds or reselects the symbol combo, sets up the quantity input and its caption from the
 * symbol selection, and clears the shown prices. It then hooks feed events and subscribes to
 * quotes, depth and the open position. Both methods hand a small state object to
 * OrderStateHolder.TestAndSet, whose callback reads or fills that object's fields.
 */
using zalneBex;
using beeUI;
using DataFeed;
using Fendetix;
using System;

namespace App.Trading
{
    internal sealed partial class ApiExplorerForm : CtlBaseBook
    {
        #region Methods

        /// <summary>
        /// The arguments are copied into an OrderUpdateState so that its Build method, passed to
        /// TestAndSet as a callback, can read them. The holder is never touched when v is null or
        /// is not a TradingSessionSelection.
        /// </summary>
        public override void ChangeChartSelection(DataFeed.SymbolSelection v, double @as, bool by)
        {
            OrderUpdateState state = new OrderUpdateState();
            state.Selection = v;
            state.Price     = @as;
            state.IsActive  = by;

            if (state.Selection == null) return;
            if (!(state.Selection is TradingSessionSelection)) return;

            this.OrderStateHolder.TestAndSet(DelegateCache.Instance.MatchAllStates, state.Build);
        }

        public override void Connect()
        {
            // ConnectState carries the form as Owner, and during the call it also collects the
            // open selections and the position request id.
            ConnectState state = new ConnectState();
            state.Owner = this;

            // The whole body is skipped when the book already counts as connected, so repeated
            // calls on a connected book do nothing.
            if (ChartOrderPanel.IsBookConnected(this, '\u03E5', '\u03A2') == false)
            {
                try
                {
                    object instance = ControlHelper.GetDataFeed(this, '\u02DF', 654);
                    // Returning here still runs the finally block, so Connected becomes true even
                    // though nothing was subscribed.
                    if (!(instance is IDataFeed))
                        return;

                    IDataFeed dataFeed = instance as IDataFeed;

                    IsActive2 = true;

                    // Selections is cleared before TestAndSet so that a null afterwards means the
                    // TakeSelections callback supplied nothing.
                    state.Selections = null;
                    OrderStateHolder.TestAndSet(DelegateCache.Instance.MatchOpenStates, state.TakeSelections);

                    // With more than one selection the combo is rebuilt from them. With zero or
                    // one, the existing items are kept and only the matching one is selected.
                    if (state.Selections != null && state.Selections.Count > 1)
                    {
                        SymbolCombo.Items.Clear();
                        ComboItem selected = null;

                        foreach (var s in state.Selections)
                        {
                            ComboItem item = new ComboItem(HistoryParametersControl.GetSymbolName(s, 513, '\u026C'), s);
                            // A result of 0 from CompareRealtimeSymbols marks a match. This loop
                            // has no break, so if several selections match, the last one is
                            // selected.
                            if (dataFeed.CompareRealtimeSymbols(SelectedSymbol.Value, s) == 0)
                                selected = item;

                            SymbolCombo.Items.Add(item);
                        }

                        // If the current symbol is not among the items, it is appended as an extra
                        // item so the combo can always show it. Its label is null when
                        // SelectedSymbol.Value is null.
                        if (selected == null)
                        {
                            DataFeed.SymbolSelection current = SelectedSymbol.Value;
                            selected = new ComboItem(current == null ? null : ScopeMarkerAttribute.GetSymbolLabel(current, '\u03F4', '\u0393'), SelectedSymbol.Value);
                            SymbolCombo.Items.Add(selected);
                        }

                        SymbolCombo.SelectedItem = selected;
                    }
                    else
                    {
                        ComboItem selected = null;

                        foreach (object entry in SymbolCombo.Items)
                        {
                            // A null entry stays null through the cast, and the null-conditional
                            // access then yields a null symbol to compare.
                            ComboItem item = (ComboItem)entry;
                            DataFeed.SymbolSelection symbol = item?.Value as DataFeed.SymbolSelection;
                            if (dataFeed.CompareRealtimeSymbols(symbol, SelectedSymbol.Value) == 0)
                            {
                                selected = item;
                                break;
                            }
                        }

                        if (selected == null)
                        {
                            DataFeed.SymbolSelection current = SelectedSymbol.Value;
                            selected = new ComboItem(current == null ? null : ScopeMarkerAttribute.GetSymbolLabel(current, 'O', '('), SelectedSymbol.Value);
                            SymbolCombo.Items.Add(selected);
                        }

                        SymbolCombo.SelectedItem = selected;
                    }

                    // A valid block size becomes the value, minimum and step of the quantity
                    // input, with automatic increment and format turned off. Otherwise the input
                    // starts at 0 with step 1 and the automatic settings on.
                    if (SymbolSelection != null && PortfolioBook.IsValidPriceValue(SymbolSelection.OrdersQuantityBlockSize, 684, 752))
                    {
                        QuantityInput3.Value     = SymbolSelection.OrdersQuantityBlockSize;
                        QuantityInput3.MinValue  = SymbolSelection.OrdersQuantityBlockSize;
                        QuantityInput3.Increment = SymbolSelection.OrdersQuantityBlockSize;
                        TradingSessionSelection.SetAutoIncrement(QuantityInput3, false, 731, 732);
                        TradingSessionSelection.SetAutoDisplayFormat(QuantityInput3, false, 866, 885);

                        // One '0' is appended per decimal place of the block size. For example, a
                        // precision of 3 adds "000" after the decoded prefix, and a precision of 0
                        // uses the other resource string alone.
                        int decimals = OrderAmountRequest.GetDecimalPrecision(SymbolSelection.OrdersQuantityBlockSize, 739, 647);
                        QuantityInput3.DisplayFormat = decimals > 0
                            ? LoginPanel.DecodeResourceStringWithForm(788258986, null, null, 4) + new string('0', decimals)
                            : LoginPanel.DecodeResourceStringWithForm(788258986, null, null, 0);
                    }
                    else
                    {
                        QuantityInput3.Value     = 0d;
                        QuantityInput3.MinValue  = 0d;
                        QuantityInput3.Increment = 1d;
                        TradingSessionSelection.SetAutoIncrement(QuantityInput3, true, 461, 458);
                        TradingSessionSelection.SetAutoDisplayFormat(QuantityInput3, true, 741, 754);
                        PortfolioBook.ApplyDisplayFormat(QuantityInput3, 393, 421);
                    }

                    if (SymbolSelection != null)
                    {
                        // Caption precedence is a non-empty quantity hint first, then the
                        // sub-account text when amounts are not used as quantity, then a
                        // block-size text with the symbol label, then a plain text with the symbol
                        // label.
                        if (!KeyValueGridControl.IsEmptyText(SymbolSelection.QuantityFieldHint, 965, 943))
                        {
                            TitleLabel2.Text = SymbolSelection.QuantityFieldHint;
                        }
                        else if (!SymbolSelection.UseAmountAsQuantity)
                        {
                            TitleLabel2.Text = global::Fendetix.Resources.beeBook.GetSubAccountPortfolioItemText();
                        }
                        else if (PortfolioBook.IsValidPriceValue(SymbolSelection.OrdersQuantityBlockSize, 679, 763))
                        {
                            TitleLabel2.Text = string.Format(
                                global::Fendetix.Resources.beeBook.GetTextM(),
                                SymbolSelection.OrdersQuantityBlockSize.ToString(LoginPanel.DecodeResourceStringWithForm(788259081, null, null, 1), KeyValueGridControl.GetCulture(473, 444)),
                                ScopeMarkerAttribute.GetSymbolLabel(SymbolSelection, '!', 'I'));
                        }
                        else
                        {
                            TitleLabel2.Text = string.Format(
                                global::Fendetix.Resources.beeBook.GetTextL(),
                                ScopeMarkerAttribute.GetSymbolLabel(SymbolSelection, '\u03BF', '\u03D7'));
                        }
                    }

                    // Bid, ask, displayed quantity and last price are reset to NaN before the feed
                    // handlers are attached, so the first values shown come from the newly
                    // subscribed symbol.
                    OrderAmountRequest.SetThreadSafeBool(IsActive, false, 837, '\u0334');
                    StringResolver.SetValue(BidPrice, double.NaN, '\u01E3', 470);
                    StringResolver.SetValue(AskPrice, double.NaN, '\u00B7', 946);
                    StringResolver.SetValue(DisplayedQuantity, double.NaN, '\u0304', 817);
                    LastPrice = double.NaN;

                    // Each successful Connect adds these handlers with +=, and nothing in this
                    // method removes them.
                    dataFeed.OnNewQuote                += ApplyTick;
                    dataFeed.OnUpdateMarketDepth       += ApplyMarketDepth;
                    dataFeed.OnPortfolioChanged        += ApplySymbolSelection;
                    dataFeed.OnOrderStatusNotification += ApplyMarketOrder;

                    // The account string is filled only when a symbol selection with broker
                    // parameters is present.
                    if (SymbolSelection != null && SymbolSelection.BrokerOrderParameters != null && string.IsNullOrEmpty(SymbolSelection.BrokerOrderParameters.AccountString))
                        SymbolSelection.BrokerOrderParameters.AccountString = dataFeed.GetAccountString(SymbolSelection.BrokerOrderParameters);

                    dataFeed.Subscribe(SelectedSymbol.Value, true, true, null);
                    dataFeed.SubscribeMarketDepth(SelectedSymbol.Value, 5, null);

                    state.RequestId = Guid.Empty;
                    // The id returned by the asynchronous position request is kept on the state
                    // object, whose ApplyPosition method receives the result.
                    state.RequestId = dataFeed.GetOpenPositionBySymbolAsync(SelectedSymbol.Value, state.ApplyPosition);

                    // The micro chart falls back to the form's symbol selection and may use a
                    // different feed, looked up through AvailableDataFeeds. Its quotes go to
                    // ApplyLatestTick rather than ApplyTick.
                    if (MicroChartSymbol == null)
                        MicroChartSymbol = SymbolSelection;

                    if (MicroChartSymbol != null)
                    {
                        object chartFeed = AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol);
                        if (chartFeed is IDataFeed)
                        {
                            ((IDataFeed)chartFeed).OnNewQuote += ApplyLatestTick;
                            ((IDataFeed)chartFeed).Subscribe(MicroChartSymbol, true, true, null);
                        }

                        // The depth chart points are cleared whenever a micro chart symbol exists,
                        // even when no matching feed was found.
                        DepthChart.DataPoints.Clear();
                    }

                    // Only a trading session selection whose parent context has an instrument
                    // updates the amount options. The right check is unchecked and the
                    // base-currency check is checked, between setting IsPlaceholderVisible true
                    // and then false.
                    FendetixInstrument instrument = (SelectedSymbol.Value as TradingSessionSelection)?.ParentContext?.Instrument;
                    if (instrument != null)
                    {
                        IsPlaceholderVisible = true;
                        AmountOptions.rightCheck.Text    = KeyValueGridControl.ResolveString(8, 77298577, typeof(FendetixSocketClient.TradesState));
                        AmountCheck.Text                    = instrument.BaseCurrency;
                        AmountOptions.rightCheck.Checked = false;
                        AmountCheck.Checked                 = true;
                        IsPlaceholderVisible = false;
                    }

                    // PostMessage queues the message rather than sending it, so its handling runs
                    // later from the window's message loop, after Connect has returned.
                    UIExtensions.PostMessage(WindowHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
                }
                catch (System.Exception ex)
                {
                    // Any exception is logged and swallowed, which leaves the remaining steps
                    // undone. The finally block still marks the book connected.
                    Logger.DFFendetix.Error(ex);
                }
                finally
                {
                    Connected = true;
                }
            }
        }

        #endregion Methods
    }
}
