/*
 * Ties a multi-leg symbol to its data feed and shows it in a grouped grid, keeping grid and feed
 * work on the control's window thread through custom window messages. Connect and Disconnect post
 * WmConnect or WmDisconnect to the control's own handle when called from another thread, and
 * WndProc then runs the same method on the UI thread. Connect rebuilds the grid with a buy group
 * and a sell group holding one row per leg. It works out the caption's decimal places and the
 * quantity increment from the legs, then hooks quote and portfolio events, subscribes and asks for
 * the open position. Disconnect undoes the subscription and the handlers, and Dispose calls it
 * before releasing child objects and clearing shared state.
 */
using System;
using System.Windows.Forms;

using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using zalneBex;

using ButtonStyle = beeBook.ButtonStyle;
using BookResources = beeBook.Resources.beeBook;

namespace App.Book
{
    internal sealed partial class MultiLegBookControl : CtlBaseBook
    {
        #region Messages

        /// <summary>
        /// Custom message ids count up by one from 1025, just above the Win32 WM_USER base of 1024.
        /// WndProc handles each id, and any other message falls through to the base handler.
        /// </summary>
        private const int WmUpdateControls = 1025;
        private const int WmQuoteRequest = 1026;
        private const int WmConnect = 1027;
        private const int WmDisconnect = 1028;
        private const int WmRefreshOrders = 1029;
        private const int WmHideContent = 1030;
        private const int WmResetGrid = 1031;
        private const int WmBuyMouseEnter = 1032;
        private const int WmBuyMouseLeave = 1033;
        private const int WmSellMouseEnter = 1034;
        private const int WmSellMouseLeave = 1035;
        private const int WmRefreshPosition = 1036;
        private const int WmUpdateButtonStyles = 1037;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs first so the feed subscription and event handlers are removed while the
                // feed lookup still works. It returns at once if the control is not connected.
                Disconnect();
                if (settingsControl != null)
                {
                    settingsControl.Dispose();
                    settingsControl = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                // Drops the references the state holds to the symbol, orders and position, so
                // disposed controls do not keep them alive.
                state.Symbol = null;
                state.SafeSymbol.Value = null;
                marketOrders.Value = null;
                state.SafePosition.Value = null;
            }

            base.Dispose(disposing);
        }

        #region Misc methods

        /// <summary>
        /// Posted messages come back here on the UI thread, which lets worker threads trigger grid
        /// and control updates without touching them directly.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WmUpdateControls:
                    UpdateControls();
                    break;
                case WmQuoteRequest:
                    IDataFeed dataFeed = ButtonStyle.AssemblyResolver.GetDataFeed(this, 298, 374);
                    // With no feed available, the quote request is simply skipped.
                    if (( dataFeed ) != null)
                        dataFeed.QuoteRequest(ButtonStyle.AssemblyResolver.GetMultiLegSymbol(this, '\u008D', '\u00CF'));
                    break;
                case WmConnect:
                    Connect();
                    break;
                case WmDisconnect:
                    Disconnect();
                    break;
                case WmRefreshOrders:
                    RefreshOrders(pendingOrderIds.Set(null));
                    break;
                case WmHideContent:
                    contentPanel2.Visible = false;
                    break;
                case WmResetGrid:
                    // Connect posts this after rebuilding the grid, so it runs only once
                    // EndDataUpdate has finished. It also leaves keyboard focus on the increment
                    // input.
                    BookResources.ExpandGridRows(state.Grid.PrimaryGrid, 20, 106, 49);
                    BookResources.BeginPanelUpdate(state.Grid.PrimaryGrid, 108, 68);
                    BookResources.ControlAccessors.ResetGridPanel(state.Grid.PrimaryGrid, 389, 508);
                    state.Grid.PrimaryGrid.ClearSelectedColumns();
                    IncrementInput.Focus();
                    break;
                case WmBuyMouseEnter:
                    // Replays the button hover handlers with the control as sender and empty event
                    // args.
                    OnBuyButtonMouseEnter(this, EventArgs.Empty);
                    break;
                case WmBuyMouseLeave:
                    OnBuyButtonMouseLeave(this, EventArgs.Empty);
                    break;
                case WmSellMouseEnter:
                    OnSellButtonMouseEnter(this, EventArgs.Empty);
                    break;
                case WmSellMouseLeave:
                    OnSellButtonMouseLeave(this, EventArgs.Empty);
                    break;
                case WmRefreshPosition:
                    RefreshPositionValues();
                    break;
                case WmUpdateButtonStyles:
                    UpdateButtonStyles();
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        public override void Connect()
        {
            // Created before the early returns, so a connect attempt that stops early just
            // discards it.
            var positionUpdater = new PositionUpdater() { Owner = this };

            #region Preconditions

            if ( ButtonStyle.ControlHelpers.ReadControlFlag(this, 548, '\u022B') )
                return;

            if ( ButtonStyle.ControlHelpers.ReadControlFlag(this, 631, '\u0267') )
                return;

            // Off the UI thread, Connect posts WmConnect and returns. WndProc calls Connect again
            // on the UI thread, where this branch is not taken.
            if ( InvokeRequired )
            {
                UIExtensions.PostMessage( HWND, WmConnect, IntPtr.Zero, IntPtr.Zero );

                return;
            }

            // Repeated connect requests end here, so event handlers are never attached twice.
            if ( Connected )
                return;
            #endregion

            #region Do attach

            // The finally block also runs on the early return for a missing feed, so Connected
            // becomes true even when nothing was attached.
            try
            {
                IDataFeed dataFeed = ButtonStyle.AssemblyResolver.GetDataFeed(this, 490, 438);
                if ( dataFeed == null )
                    return;

                MultiLegSymbol currentSymbol = state.Symbol;
                string currentId = (currentSymbol == null) ? null : ButtonStyle.AssemblyResolver.GetLegIdentifier(currentSymbol, 273, 376);

                MultiLegSymbol safeSymbol = state.SafeSymbol.Value;
                string safeId = (safeSymbol == null) ? null : ButtonStyle.AssemblyResolver.GetLegIdentifier(safeSymbol, 343, 318);

                // String inequality compares by value: two null identifiers count as equal, while
                // a null and a non-null identifier count as different.
                if ( currentId != safeId )
                    isSubscribed = true;

                // Default caption, which is replaced below once any leg yields a positive decimal
                // count.
                state.Caption = BookResources.ControlAccessors.DecodeStringResource(null, 709095596, 2, '\u0082') as string;

                // Starting values used when the symbol has no legs: no decimals and an increment
                // of 1.
                int decimals = 0;
                double increment = 1d;

                MultiLegSymbol mle = ButtonStyle.AssemblyResolver.GetMultiLegSymbol(this, 'r', '0');

                if ( mle != null )
                {
                    // Paired with EndDataUpdate in the finally block, so the grid leaves update
                    // mode even if building the rows throws.
                    BookResources.BeginPanelUpdate(state.Grid.PrimaryGrid, 196, 237);
                    ButtonStyle.ClearGridRows(state.Grid.PrimaryGrid, 814, '\u036E');

                    var buyGroup = new GridRow(new object[] { BookResources.BuyGroupCaption(), null });
                    BookResources.ControlAccessors.SetGridElementState(buyGroup, false, 597, 561);

                    var sellGroup = new GridRow(new object[] { BookResources.SellGroupCaption(), null });
                    BookResources.ControlAccessors.SetGridElementState(sellGroup, false, 101, 1);

                    state.Grid.PrimaryGrid.Rows.Add( buyGroup );
                    state.Grid.PrimaryGrid.Rows.Add( sellGroup );

                    try
                    {
                        try
                        {
                            // Each entry pairs a leg (Key) with its quantity (Value). Entries with
                            // a null leg add no rows.
                            foreach ( var kvp in mle )
                            {
                                if ( kvp.Key == null ) continue;

                                // The increment is folded across the legs through
                                // GetRoundedMinimum, starting from 1, with each leg's
                                // OrdersQuantityBlockSize.
                                increment = ButtonStyle.AssemblyResolver.GetRoundedMinimum(increment, kvp.Key.OrdersQuantityBlockSize, 783, 793);
                                // Without a cached tick, a price of 1 is what GetMinTick below
                                // receives.
                                double price = 1d;

                                Tick lastTick = ButtonStyle.ControlHelpers.FindCachedTick(ButtonStyle.AssemblyResolver.GetSymbolLabel(kvp.Key, '\u0331', 774), 105, 124);

                                if ( lastTick != null )
                                {
                                    double tickSize = BookResources.ControlAccessors.ResolveMinTick(kvp.Key, BookResources.GetTickPrice(lastTick, 619, '\u0240'), 115, '%');

                                    // Bid/ask legs use half the tick for the decimal count: 0.01
                                    // becomes 0.005, which needs one more decimal place.
                                    if ( kvp.Key.UseBidAskForRealtime )
                                        tickSize *= 0.5;

                                    // The running decimal count is passed through SelectBound with
                                    // each tick-size result, both here and for the feed's min tick
                                    // below.
                                    decimals = ButtonStyle.SelectBound(decimals, BookResources.GetDecimalSign(tickSize, '\u0278', '\u0209'), 687, 726);
                                    price = BookResources.GetTickPrice(lastTick, 449, '\u01EA');
                                }

                                double minTick = dataFeed.GetMinTick( kvp.Key, price );
                                decimals = ButtonStyle.SelectBound(decimals, BookResources.GetDecimalSign(minTick, 'K', ':'), 687, 726);

                                var values = new object[]
                                                 {
                                                     ButtonStyle.AssemblyResolver.GetSymbolLabel(kvp.Key, '\u03A9', 927),
                                                     kvp.Value,
                                                     0,
                                                     0
                                                 };

                                // The sell row mirrors the buy row with the quantity negated: a
                                // leg quantity of 2 shows as 2 under buy and -2 under sell.
                                var negatedValues = new object[]
                                                 {
                                                     ButtonStyle.AssemblyResolver.GetSymbolLabel(kvp.Key, '\u02D3', 741),
                                                     -kvp.Value,
                                                     0,
                                                     0
                                                 };

                                var buyRow = new GridRow( values );
                                // Both rows carry the same leg/quantity pair as their Tag, so
                                // either row leads back to its leg.
                                buyRow.Tag = kvp;
                                BookResources.ControlAccessors.SetGridElementState(buyRow, false, 712, 684);

                                var sellRow = new GridRow( negatedValues );
                                sellRow.Tag = kvp;
                                BookResources.ControlAccessors.SetGridElementState(sellRow, false, 419, 455);

                                buyGroup.Rows.Add( buyRow );
                                sellGroup.Rows.Add( sellRow );
                            }
                        }
                        catch ( Exception ex )
                        {
                            // An error stops the remaining legs but is only logged. The grid still
                            // ends its update, and Connect goes on to subscribe.
                            Logger.Main.Error( ex );
                        }
                    }
                    finally
                    {
                        state.Grid.PrimaryGrid.EndDataUpdate();
                    }
                }

                if ( decimals > 0 )
                    state.Caption = BookResources.ControlAccessors.DecodeStringResource(null, 709095570, 0, '\u008A') + new string('0', decimals);

                IncrementInput.Increment = increment;
                ValueLabel.Text = BookResources.ValueCaption();

                // Posted rather than called, so the grid reset runs after Connect has returned.
                UIExtensions.PostMessage(HWND, WmResetGrid, IntPtr.Zero, IntPtr.Zero);

                isBusy.Value = false;
                // NaN marks the total and the average as unknown until quote data fills them in.
                state.SafeTotal.Value = double.NaN;
                state.SafeAverage.Value = double.NaN;

                // Disconnect detaches exactly these two handlers.
                dataFeed.OnMultiLegNewQuote += UpdateFromTick;
                dataFeed.OnPortfolioChanged += ProcessSymbolOrders;

                if ( mle != null )
                {
                    dataFeed.Subscribe(mle, true, true, HandleSubscriptionResult);
                }

                positionUpdater.OrderId = Guid.Empty;

                // The position result comes back through positionUpdater.UpdatePosition. OrderId
                // is first set to Guid.Empty and then to the value the async call returns.
                var action = new OnGetOpenPositionBySymbolAsyncCompletedDelegate( positionUpdater.UpdatePosition );
                positionUpdater.OrderId = dataFeed.GetOpenPositionByMultiLegSymbolAsync( mle, action );

                UIExtensions.PostMessage(HWND, WmQuoteRequest, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            finally
            {
                Connected = true;
            }
            #endregion
        }

        public override void Disconnect()
        {
            #region Preconditions

            // Uses the same guard pattern as Connect: flag checks, a posted WmDisconnect when off
            // the UI thread, and an early return if not connected.
            if ( ButtonStyle.ControlHelpers.ReadControlFlag(this, 706, '\u02CD') )
                return;

            if ( ButtonStyle.ControlHelpers.ReadControlFlag(this, 990, '\u03CE') )
                return;

            if ( InvokeRequired )
            {
                UIExtensions.PostMessage( HWND, WmDisconnect, IntPtr.Zero, IntPtr.Zero );

                return;
            }

            if ( Connected == false )
                return;
            #endregion

            #region Do detach

            try
            {
                // Cleared before the feed lookup, so the position is dropped even when no feed is
                // found.
                state.SafePosition.Value = null;

                var dataFeed = ButtonStyle.AssemblyResolver.GetDataFeed(this, 204, 144);

                // Returning here still runs the finally block, so the control is marked
                // disconnected without any unsubscribe.
                if ( dataFeed == null )
                    return;

                // Unsubscribes the symbol held at this moment, which is expected to be the one
                // Connect subscribed.
                dataFeed.UnSubscribe(ButtonStyle.AssemblyResolver.GetMultiLegSymbol(this, '\u013B', '\u0179'));

                dataFeed.OnMultiLegNewQuote -= UpdateFromTick;
                dataFeed.OnPortfolioChanged -= ProcessSymbolOrders;
            }
            finally
            {
                Connected = false;
            }
            #endregion
        }
        #endregion
    }
}
