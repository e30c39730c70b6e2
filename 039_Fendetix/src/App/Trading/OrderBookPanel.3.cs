/*
 * Connects an order-book panel to its data feed and retargets it when the chart selection changes.
 * ChangeChartSelection only reacts to contract selections and hands LevelSource a filter plus a
 * factory that builds the new book state. Connect fills the symbol combo, sizes the amount input
 * and its caption from the symbol's block size and hints, and attaches quote, depth, portfolio and
 * order-status handlers before subscribing. It also requests the open position and starts the
 * micro-chart feed. Connected is set in a finally block, so any call after the first returns at
 * once, whether or not the earlier call succeeded.
 */
#define TRACE

using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using DataFeed;
using beeUI;
using calneVo;
using zalneBex;
using Fendetix.Properties;
using Timer = System.Threading.Timer;
using beeSettings;
using DevComponents.DotNetBar.Controls;
using Fendetix;


namespace App.Trading
{
    internal sealed partial class OrderBookPanel : CtlBaseBook
    {
        public override void ChangeChartSelection(SymbolSelection value, double priceOffset, bool updatePrice)
        {
            // The factory is filled before the null checks, but it is only used once value is
            // known to be a ContractSelection.
            OrderContextFactory factory = new OrderContextFactory();
            factory.Selection = value;
            factory.Price = priceOffset;
            factory.IsActive = updatePrice;

            if (value == null) return;
            if (value as ContractSelection == null)
                return;

            // The filter delegate is created on first use and stored in a static Handlers field,
            // so later calls reuse the same instance.
            LevelSource.TestAndSet(
                Handlers.MatchingContextFilter ?? (Handlers.MatchingContextFilter = new Func<BookState, bool>(Handlers.Instance.IsMatchingContext)),
                new Func<BookState, BookState>(factory.CreateContext));
        }

        public override void Connect()
        {
            ConnectClosure closure = new ConnectClosure();
            closure.Owner = this;

            // Because the finally block sets Connected even when the try returns early or throws,
            // a failed attempt still blocks later calls.
            if (Connected)
                return;

            try
            {
                if (!(DataFeed is IDataFeed df))
                    return;

                ClearBook(null, null);
                // IsConnected is set only when the comparison is nonzero. Equal symbols leave it
                // unchanged.
                if (df.CompareRealtimeSymbols(CurrentSelection, SelectionLock.Value) != 0)
                    IsConnected = true;

                // Selections is cleared first, so a value present after TestAndSet can only come
                // from ReadSelections in this call.
                closure.Selections = null;
                LevelSource.TestAndSet(
                    Handlers.ContextFilterAll ?? (Handlers.ContextFilterAll = new Func<BookState, bool>(Handlers.Instance.AcceptAllContexts)),
                    new Func<BookState, BookState>(closure.ReadSelections));

                // With more than one selection, the combo is rebuilt from them. Otherwise the
                // existing items are kept and only searched.
                if (closure.Selections != null && closure.Selections.Count > 1)
                {
                    SymbolCombo.Items.Clear();
                    ComboItem dbuiMain = null;
                    foreach (SymbolSelection symbol in closure.Selections)
                    {
                        ComboItem ci = new ComboItem(symbol.Symbol, symbol);
                        SymbolCombo.Items.Add(ci);
                        // The loop does not break, so when several symbols compare equal to the
                        // locked value, the last one is selected.
                        if (df.CompareRealtimeSymbols(SelectionLock.Value, symbol) == 0)
                            dbuiMain = ci;
                    }

                    // If no listed symbol matches the locked value, an item for it is appended so
                    // that the combo can always show the current symbol.
                    if (dbuiMain == null)
                    {
                        string selsym = SelectionLock.Value?.Symbol;
                        ComboItem ciss = new ComboItem(selsym, SelectionLock.Value);
                        SymbolCombo.Items.Add(ciss);
                        dbuiMain = ciss;
                    }

                    SymbolCombo.SelectedItem = dbuiMain;
                }
                else
                {
                    beeUI.ComboItem dbuiOut = null;

                    foreach (beeUI.ComboItem ci in SymbolCombo.Items)
                    {
                        // An item whose Value is not a SymbolSelection passes null into the
                        // comparison.
                        SymbolSelection foo = ci?.Value as SymbolSelection;
                        if (df.CompareRealtimeSymbols(foo, SelectionLock.Value) == 0)
                            dbuiOut = ci;
                    }

                    if (dbuiOut == null)
                    {
                        dbuiOut = new beeUI.ComboItem(SelectionLock.Value?.Symbol, SelectionLock.Value);
                        SymbolCombo.Items.Add(dbuiOut);
                    }

                    SymbolCombo.SelectedItem = dbuiOut;
                }

                // When the block size passes the check, value, minimum and step all equal it. For
                // example, a block size of 0.25 makes 0.25, 0.5 and so on the reachable amounts.
                if (SymbolSelection != null &&
                    EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(SymbolSelection.OrdersQuantityBlockSize, 1001, 1001))
                {
                    AmountInput.Value = SymbolSelection.OrdersQuantityBlockSize;
                    AmountInput.MinValue = SymbolSelection.OrdersQuantityBlockSize;
                    AmountInput.Increment = SymbolSelection.OrdersQuantityBlockSize;
                    AmountInput.AutoIncrement = false;
                    AmountInput.AutoDisplayFormat = false;
                    int decimalPlaces = Fendetix.Resources.Fendetix.GetDecimalPlaces(SymbolSelection.OrdersQuantityBlockSize, 153, 210);
                    // The format gets one '0' for each decimal place. Three places append "000" to
                    // the prefix string.
                    AmountInput.DisplayFormat = decimalPlaces > 0
                        ? Fendetix.Resources.Fendetix.DecryptString(0, 1023189353, 6L) + new string('0', decimalPlaces)
                        : Fendetix.Resources.Fendetix.DecryptString(2, 1023189367, 11L);
                }
                else
                {
                    // In the fallback, the amount starts at zero, steps by one and lets the
                    // control pick its own format.
                    AmountInput.Value = 0d;
                    AmountInput.MinValue = 0d;
                    AmountInput.Increment = 1d;
                    AmountInput.AutoIncrement = true;
                    AmountInput.AutoDisplayFormat = true;
                    FendetixOrderRequest.ApplyDisplayFormat(AmountInput, 636, 'ɳ');
                }

                if (SymbolSelection != null)
                {
                    // The caption is chosen in order: an explicit hint first, then an amount
                    // caption for amount-as-quantity symbols, then the plain quantity caption.
                    if (!string.IsNullOrEmpty(SymbolSelection.QuantityFieldHint))
                    {
                        LowerBoundLabel.Text = SymbolSelection.QuantityFieldHint;
                    }
                    else if (SymbolSelection.UseAmountAsQuantity)
                    {
                        if (EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(SymbolSelection.OrdersQuantityBlockSize, 897, 897))
                        {
                            LowerBoundLabel.Text = string.Format(Fendetix.Resources.beeBook.AmountInBlocksFormat(),
                                SymbolSelection.OrdersQuantityBlockSize.ToString(Converter.DecryptString(15L, 'æ', 551953598, 8), CultureInfo.InvariantCulture),
                                SymbolSelection.Currency);
                        }
                        else
                        {
                            LowerBoundLabel.Text = string.Format(Fendetix.Resources.beeBook.AmountFormat(), SymbolSelection.Currency);
                        }
                    }
                    else
                    {
                        LowerBoundLabel.Text = Fendetix.Resources.beeBook.QuantityCaption();
                    }
                }

                // Price fields are set to NaN before the handlers are attached, so any number
                // shown afterwards comes from this connection's events.
                IsBusy.Value = false;
                BidValue.Value = double.NaN;
                PriceSlot.Value = double.NaN;
                LastPriceValue.Value = double.NaN;
                AskPrice = double.NaN;
                // The handlers are attached before Subscribe and SubscribeMarketDepth, so updates
                // raised by those calls reach them.
                df.OnNewQuote += ApplyTick;
                df.OnUpdateMarketDepth += ApplyDepth;
                df.OnPortfolioChanged += ApplyAccount;
                df.OnOrderStatusNotification += HandleMarketOrder;

                // SymbolSelection may be null here, as in the blocks above.
                if (SymbolSelection?.BrokerOrderParameters != null)
                    if (string.IsNullOrEmpty(SymbolSelection.BrokerOrderParameters.AccountString))
                        SymbolSelection.BrokerOrderParameters.AccountString =
                            df.GetAccountString(SymbolSelection.BrokerOrderParameters);
                df.Subscribe(SelectionLock.Value, true, true, null);
                df.SubscribeMarketDepth(SelectionLock.Value, 5, null);

                closure.RequestId = Guid.Empty;
                // The callback is a method on the same closure, which keeps Owner and the
                // RequestId returned by the request.
                OnGetOpenPositionBySymbolAsyncCompletedDelegate positionsCallback = closure.BindPositionValue;
                closure.RequestId = df.GetOpenPositionBySymbolAsync(SelectionLock.Value, positionsCallback);

                // The micro chart falls back to the panel's own symbol, but it may be served by a
                // different feed found through AvailableDataFeeds.
                if (MicroChartSymbol == null)
                    MicroChartSymbol = SymbolSelection;

                if (MicroChartSymbol != null)
                {
                    // This is a direct cast, so a feed object that is not an IDataFeed throws
                    // InvalidCastException, which the catch below logs.
                    IDataFeed chartFeed = (IDataFeed)AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol);
                    if (chartFeed != null)
                    {
                        chartFeed.OnNewQuote += ApplyLatestTick;
                        chartFeed.Subscribe(MicroChartSymbol, true, true, null);
                    }
                    // The depth chart is cleared whenever a micro-chart symbol exists, even if no
                    // feed was found for it.
                    DepthChart.DataPoints.Clear();
                }

                FendetixInstrument instrument = (SelectionLock.Value as ContractSelection)?.Details?.Instrument;
                if (instrument != null)
                {
                    // IsUpdating is set to true for the checkbox changes below and set back to
                    // false after them.
                    BookData.IsUpdating = true;
                    BookData.QuoteCheckBox.Text = instrument.QuoteCurrency;
                    BookData.ConfirmCheckBox.Text = instrument.BaseCurrency;
                    BookData.QuoteCheckBox.Checked = true;
                    BookData.ConfirmCheckBox.Checked = false;
                    BookData.IsUpdating = false;
                }

                UIExtensions.PostMessage(WindowHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so callers cannot tell whether the
                // connection succeeded.
                Logger.DFFendetix.Error(ex);
            }
            finally
            {
                Connected = true;
            }
        }
    }
}
