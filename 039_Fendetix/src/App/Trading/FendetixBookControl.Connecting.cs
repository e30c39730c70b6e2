/*
 * Keeps the book control's shared capture state in step with chart selections, and connects the
 * control to a market data feed. ChangeChartSelection stores an order symbol, quantity and active
 * flag in CaptureState. Connect reads the symbol list back from that state and rebuilds the symbol
 * combo from it. It then sets up the quantity input and title label, resets the displayed prices,
 * hooks the feed's events and starts the quote, depth and position requests. Any exception is
 * logged, and the control is marked connected in every case that gets past the opening check.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using beeUI;
using DataFeed;
using Fendetix;

namespace App.Trading
{
    internal sealed partial class FendetixBookControl : CtlBaseBook
    {
        #region Receivers

        /// <summary>
        /// Only SymbolOrder selections are recorded; any other symbol type leaves the capture state
        /// as it was.
        /// </summary>
        public override void ChangeChartSelection(SymbolSelection symbol, double quantity, bool isActive)
        {
            if (symbol is SymbolOrder)
            {
                // The condition always passes, so the state is always replaced. The new ItemState
                // sets only symbol, limitPrice (taken from quantity) and isEnabled.
                CaptureState.TestAndSet(state => true, state =>
                    new ItemState
                    {
                        symbol = symbol,
                        limitPrice = quantity,
                        isEnabled = isActive
                    });
            }
        }
        #endregion

        #region Public methods

        public override void Connect()
        {
            // This return comes before the try block, so the finally clause does not run and
            // Connected is not set.
            if (ChartOrderPanel.IsBookConnected(this, '\u0380', 'χ'))
                return;

            try
            {
                var dataFeed = ControlHelper.GetDataFeed(this, 'Ɛ', 449);
                // This return is inside the try, so the finally clause still sets Connected to
                // true even though no feed was found.
                if (dataFeed == null)
                    return;

                StartRefreshTimer(null, null);

                List<SymbolSelection> selections = null;
                // When the current and selected symbols match, the state delegate returns the
                // state unchanged and is used only to read the selections list. Otherwise no list
                // is read and ConfirmPending is set.
                if (dataFeed.CompareRealtimeSymbols(CurrentSymbol, SelectedSymbol.Value) == 0)
                {
                    CaptureState.TestAndSet(state => state.isEnabled, state =>
                    {
                        selections = state.selections;
                        return state;
                    });
                }
                else
                {
                    ConfirmPending = true;
                }

                // The combo is rebuilt only when there are two or more selections. With one
                // selection or none, the else branch searches the existing items instead.
                if (selections != null && selections.Count > 1)
                {
                    SymbolCombo.Items.Clear();
                    ComboItem selectedItem = null;
                    foreach (SymbolSelection selection in selections)
                    {
                        var item = new ComboItem(HistoryParametersControl.GetSymbolName(selection, 424, 'ǅ'), selection);
                        if (dataFeed.CompareRealtimeSymbols(SelectedSymbol.Value, selection) == 0)
                            selectedItem = item;
                        SymbolCombo.Items.Add(item);
                    }

                    // If the selected symbol is not among the selections, an extra item is added
                    // so the combo can still show it. Its label is null when there is no selected
                    // symbol.
                    if (selectedItem == null)
                    {
                        SymbolSelection current = SelectedSymbol.Value;
                        selectedItem = new ComboItem(current == null ? null : ScopeMarkerAttribute.GetSymbolLabel(current, '?', 'X'), SelectedSymbol.Value);
                        SymbolCombo.Items.Add(selectedItem);
                    }

                    SymbolCombo.SelectedItem = selectedItem;
                }
                else
                {
                    ComboItem matchingItem = null;
                    foreach (ComboItem item in SymbolCombo.Items)
                    {
                        // Null items and values that are not a SymbolSelection yield null here,
                        // and that null is still passed to the comparison.
                        var itemSymbol = item?.Value as SymbolSelection;
                        if (dataFeed.CompareRealtimeSymbols(itemSymbol, SelectedSymbol.Value) == 0)
                        {
                            matchingItem = item;
                            break;
                        }
                    }

                    // If no existing item matches, a new item for the selected symbol is added and
                    // selected.
                    if (matchingItem == null)
                    {
                        SymbolSelection current = SelectedSymbol.Value;
                        matchingItem = new ComboItem(current == null ? null : ScopeMarkerAttribute.GetSymbolLabel(current, 'Ƽ', 'Ǜ'), SelectedSymbol.Value);
                        SymbolCombo.Items.Add(matchingItem);
                    }

                    SymbolCombo.SelectedItem = matchingItem;
                }

                // A valid block size fixes the quantity input to that step: the value, minimum and
                // increment all equal the block size, and automatic increment and formatting are
                // turned off.
                if (SymbolSelection != null && PortfolioBook.IsValidPriceValue(SymbolSelection.OrdersQuantityBlockSize, 425, 501))
                {
                    double blockSize = SymbolSelection.OrdersQuantityBlockSize;
                    PortfolioBook.SetDoubleValue(OrderQuantityInput, blockSize, 699, 681);
                    Fendetix.Resources.Fendetix.SetMinValue(OrderQuantityInput, blockSize, 21, 54);
                    OrderAmountRequest.SetIncrement(OrderQuantityInput, blockSize, 'ɮ', 523);
                    TradingSessionSelection.SetAutoIncrement(OrderQuantityInput, false, 999, 992);
                    TradingSessionSelection.SetAutoDisplayFormat(OrderQuantityInput, false, 441, 430);
                    // The display format is a decoded prefix followed by one zero per decimal
                    // place. For example, a precision of 3 appends "000"; a precision of 0 uses a
                    // different decoded string with no zeros.
                    int precision = OrderAmountRequest.GetDecimalPrecision(blockSize, 814, 842);
                    ScopeMarkerAttribute.SetDisplayFormat(OrderQuantityInput,
                        precision > 0
                            ? LoginPanel.DecodeResourceStringWithForm(788258990, null, null, 0) + new string('0', precision)
                            : LoginPanel.DecodeResourceStringWithForm(788258991, null, null, 5),
                        61, 'z');
                }
                else
                {
                    // With no usable block size, the input starts at 0 with a minimum of 0 and a
                    // step of 1, and automatic increment and formatting are left on.
                    PortfolioBook.SetDoubleValue(OrderQuantityInput, 0d, 362, 376);
                    Fendetix.Resources.Fendetix.SetMinValue(OrderQuantityInput, 0d, 219, 248);
                    OrderAmountRequest.SetIncrement(OrderQuantityInput, 1d, 'Ő', 309);
                    TradingSessionSelection.SetAutoIncrement(OrderQuantityInput, true, 708, 707);
                    TradingSessionSelection.SetAutoDisplayFormat(OrderQuantityInput, true, 897, 918);
                    PortfolioBook.ApplyDisplayFormat(OrderQuantityInput, 864, 844);
                }

                if (SymbolSelection != null)
                {
                    // The title is chosen in this order: the symbol's own quantity hint, then an
                    // amount-based text (with the block size when it is valid), then the
                    // sub-account portfolio text.
                    if (!KeyValueGridControl.IsEmptyText(SymbolSelection.QuantityFieldHint, 864, 778))
                    {
                        TitleLabel.Text = SymbolSelection.QuantityFieldHint;
                    }
                    else if (SymbolSelection.UseAmountAsQuantity)
                    {
                        if (PortfolioBook.IsValidPriceValue(SymbolSelection.OrdersQuantityBlockSize, 202, 150))
                        {
                            TitleLabel.Text = ChartOrderPanel.FormatText(
                                Fendetix.Resources.beeBook.GetTextM(),
                                SymbolSelection.OrdersQuantityBlockSize.ToString(
                                    LoginPanel.DecodeResourceStringWithForm(788259085, null, null, 5),
                                    KeyValueGridControl.GetCulture(773, 864)),
                                ScopeMarkerAttribute.GetSymbolLabel(SymbolSelection, 'ǹ', 'Ƒ'),
                                '\u000E', 106);
                        }
                        else
                        {
                            TitleLabel.Text = LoginPanel.FormatString(
                                Fendetix.Resources.beeBook.GetTextL(),
                                ScopeMarkerAttribute.GetSymbolLabel(SymbolSelection, '~', '\u0016'),
                                '÷', 151);
                        }
                    }
                    else
                    {
                        TitleLabel.Text = Fendetix.Resources.beeBook.GetSubAccountPortfolioItemText();
                    }
                }

                // The running flag and all displayed prices are cleared to NaN before subscribing,
                // so values from an earlier state stay blank until the first quote arrives.
                OrderAmountRequest.SetThreadSafeBool(IsRunning, false, 480, 'Ƒ');
                StringResolver.SetValue(BidPrice, double.NaN, '\u008F', 186);
                StringResolver.SetValue(AskPrice, double.NaN, 'Ï', 250);
                StringResolver.SetValue(LastTradePrice, double.NaN, '\u0089', 188);
                LastPrice = double.NaN;

                dataFeed.OnNewQuote += OnTickReceived;
                dataFeed.OnUpdateMarketDepth += OnMarketDepthReceived;
                dataFeed.OnPortfolioChanged += ApplySymbolOrderParameters;
                dataFeed.OnOrderStatusNotification += HandleRealMarketOrder;

                // The account string is filled from the feed only when it is empty; an existing
                // value is kept.
                if (SymbolSelection?.BrokerOrderParameters != null
                    && string.IsNullOrEmpty(SymbolSelection.BrokerOrderParameters.AccountString))
                {
                    SymbolSelection.BrokerOrderParameters.AccountString = dataFeed.GetAccountString(SymbolSelection.BrokerOrderParameters);
                }

                dataFeed.Subscribe(SelectedSymbol.Value, true, true, null);
                dataFeed.SubscribeMarketDepth(SelectedSymbol.Value, 5, null);

                // The callback captures positionId by reference and applies a position only when
                // the request id matches the id returned below. A reply for a different request,
                // or one that arrives before the assignment while positionId is still Guid.Empty,
                // is ignored unless its id is also empty.
                Guid positionId = Guid.Empty;
                OnGetOpenPositionBySymbolAsyncCompletedDelegate onPositionLoaded = (feed, requestId, position) =>
                {
                    if (requestId == positionId)
                        OpenPosition.Value = position;
                };
                positionId = dataFeed.GetOpenPositionBySymbolAsync(SelectedSymbol.Value, onPositionLoaded);

                // The micro chart falls back to the book's own symbol when none is set.
                if (MicroChartSymbol == null)
                {
                    MicroChartSymbol = SymbolSelection;
                }

                if (MicroChartSymbol != null)
                {
                    // Quotes for the micro chart are subscribed only when its feed is an
                    // IDataFeed. The depth chart points are cleared either way.
                    if (AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol) is IDataFeed chartFeed)
                    {
                        chartFeed.OnNewQuote += ApplyTickUpdate;
                        chartFeed.Subscribe(MicroChartSymbol, true, true, null);
                    }
                    DepthChart.DataPoints.Clear();
                }

                // For an order with instrument details, the two checkboxes show the quote and base
                // currencies and the quote-currency box is checked. Without details, the side
                // column is marked not loaded.
                if (SelectedSymbol.Value is SymbolOrder order)
                {
                    FendetixInstrument instrument = order.Details?.Instrument;
                    if (instrument != null)
                    {
                        SideColumn.IsLoaded = true;
                        AutoScrollCheck.Text = instrument.QuoteCurrency;
                        optionCheck.Text = instrument.BaseCurrency;
                        AutoScrollCheck.Checked = true;
                    }
                    else
                    {
                        optionCheck.Checked = false;
                        SideColumn.IsLoaded = false;
                    }
                }

                // The window message is posted only after every earlier setup step has succeeded.
                UIExtensions.PostMessage(WindowHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure part-way through leaves
                // setup incomplete while Connected is still set.
                Logger.DFFendetix.Error(ex);
            }
            finally
            {
                Connected = true;
            }
        }
        #endregion
    }
}
