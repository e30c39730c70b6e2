/*
 * Helper classes hold the state that the main ribbon form's event handlers need: each one stores
 * the owning form plus the ribbon items, controls or data its callback method reads. Most ribbon
 * handlers fetch the implied-compare control from the owner, stop if it is missing or being
 * disposed, and then push a ribbon choice into it (a symbol, time frame, bar count or crosshair
 * state). Other helpers resolve watchlists, open DOM windows and wire their order-manager
 * callback, or build evaluator input from a portfolio and run the apply step on the form's thread
 * through BeginInvoke or Invoke. Fields must be assigned before the callback method runs, because
 * the methods read them directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using galdaLio;
using dalmeRel;
using IxroLio.Volatility.Controls.Charts;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class ChartSelectionState
        {
            /// <summary>
            /// Schedules nothing when the owner yields no watchlist. Otherwise the handler captures
            /// this state and the watchlist, so DelayedExecutor.Run can call LoadChartSelections
            /// later, after this method has returned.
            /// </summary>
            internal void BindWatchlistSelection()
            {
                WatchlistHandler handler = new WatchlistHandler();
                handler.Loader = this;
                handler.Watchlist = Owner.CreateDataManagerWatchlist();
                if (handler.Watchlist == null)
                    return;
                DelayedExecutor.Run(200, new Action(handler.LoadChartSelections));
            }
        }

        /// <summary>
        /// Carries the watchlist and the selection state across the deferred call made in
        /// BindWatchlistSelection.
        /// </summary>
        private sealed class WatchlistHandler
        {
            public ctlWatchlist Watchlist;
            public ChartSelectionState Loader;

            internal void LoadChartSelections()
            {
                // Reads Loader.Selection when the deferred call runs, not when it was scheduled,
                // so changes made in between are picked up.
                Watchlist.LoadChartSelectionList(Loader.Selection, true);
            }
        }

        private sealed class RibbonTabContext
        {
            public ButtonItem PrimarySymbolItem;
            public ButtonItem SecondarySymbolItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Lets the user pick a chain symbol from Symbol1's data feed, starting from the
            /// current Symbol1. Only a non-empty list whose first entry is not null changes
            /// anything: that entry becomes Symbol1 and its Name is shown on PrimarySymbolItem.
            /// </summary>
            internal void SetPrimarySymbol(object sender, EventArgs e)
            {
                ctlImpliedCompare compare = Owner.GetImpliedCompareControl() as ctlImpliedCompare;
                if (compare == null || compare.IsDisposed || compare.Disposing)
                    return;

                IDataFeed feed = compare.Symbol1.DataFeed as IDataFeed;
                if (feed == null)
                    return;
                object symbol = feed.SelectSymbols(SymbolSelectionFlags.ChainSymbol, compare.Symbol1, null);

                // SelectSymbols returns object, so a null result or a result of any other type
                // ends the method here, with the control and the button left unchanged.
                if (!(symbol is List<SymbolSelection>))
                    return;
                if (((List<SymbolSelection>)symbol).Count < 1)
                    return;

                // For a list with three entries, only entry 0 is used and the rest are ignored.
                if (((List<SymbolSelection>)symbol)[0] != null)
                {
                    compare.Symbol1 = ((List<SymbolSelection>)symbol)[0];
                    PrimarySymbolItem.Text = ((List<SymbolSelection>)symbol)[0].Name;
                    PrimarySymbolItem.Refresh();
                }
            }

            /// <summary>
            /// Same flow as SetPrimarySymbol, but it uses Symbol2's feed and updates
            /// SecondarySymbolItem.
            /// </summary>
            internal void SetSecondarySymbol(object sender, EventArgs e)
            {
                ctlImpliedCompare compare = Owner.GetImpliedCompareControl() as ctlImpliedCompare;
                if (compare == null || compare.IsDisposed || compare.Disposing)
                    return;

                IDataFeed feed = compare.Symbol2.DataFeed as IDataFeed;
                if (feed == null)
                    return;
                object symbol = feed.SelectSymbols(SymbolSelectionFlags.ChainSymbol, compare.Symbol2, null);

                if (!(symbol is List<SymbolSelection>))
                    return;
                if (((List<SymbolSelection>)symbol).Count < 1)
                    return;

                if (((List<SymbolSelection>)symbol)[0] != null)
                {
                    compare.Symbol2 = ((List<SymbolSelection>)symbol)[0];
                    SecondarySymbolItem.Text = ((List<SymbolSelection>)symbol)[0].Name;
                    SecondarySymbolItem.Refresh();
                }
            }
        }

        private sealed class PeriodicityItemsContext
        {
            public ComboBoxItem TimeFrameItem;
            public ComboBoxItem BarCountItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Applies the selected combo entry only when it is a PeriodicityPair; anything else,
            /// including no selection, leaves TimeFrame as it was.
            /// </summary>
            internal void SetTimeFrame(object sender, EventArgs e)
            {
                ctlImpliedCompare compare = Owner.GetImpliedCompareControl() as ctlImpliedCompare;
                if (compare == null || compare.IsDisposed || compare.Disposing)
                    return;

                PeriodicityPair pair = TimeFrameItem.SelectedItem as PeriodicityPair;
                if (pair == null)
                    return;
                compare.TimeFrame = pair;
            }

            internal void SetBarCount(object sender, EventArgs e)
            {
                ctlImpliedCompare compare = Owner.GetImpliedCompareControl() as ctlImpliedCompare;
                if (compare == null || compare.IsDisposed || compare.Disposing)
                    return;

                // The unboxing cast throws for a null selection or a non-int item, and the catch
                // turns that into -1. Only positive counts reach NumBars, so 0 and -1 are both
                // ignored.
                int num;
                try
                {
                    num = (int)BarCountItem.SelectedItem;
                }
                catch { num = -1; }
                if (num > 0)
                    compare.NumBars = num;
            }
        }

        private sealed class CrosshairMenuHandler
        {
            public ButtonItem CrosshairItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Flips the ribbon item's check state first, then copies it to HasCrosshair, so the
            /// control follows the button and the two stay in step.
            /// </summary>
            internal void ToggleCrosshair(object sender, EventArgs e)
            {
                ctlImpliedCompare compare = Owner.GetImpliedCompareControl() as ctlImpliedCompare;
                if (compare == null || compare.IsDisposed || compare.Disposing)
                    return;

                CrosshairItem.Checked = !CrosshairItem.Checked;
                compare.HasCrosshair = CrosshairItem.Checked;
            }
        }

        private sealed class ControlBinder
        {
            public Control Target;
            public MainRibbonForm Owner;

            internal void BindControl()
            {
                // Replaces any Owner that was already assigned with the form found for Target.
                Owner = MainRibbonForm.FindOwnerForm(Target);
            }
        }

        private sealed class HoverIconResources
        {
            public MainRibbonForm Owner;
            public ctlWatchlist Watchlist;

            internal void ResolveWatchlist()
            {
                // Stores the owner's data-manager watchlist, which may be null, for later use by
                // whatever reads Watchlist.
                Watchlist = Owner.CreateDataManagerWatchlist();
            }
        }

        private sealed class ChartBinding
        {
            public MainRibbonForm Owner;
            public ctlWatchlist Watchlist;

            internal void ResolveSidebarWatchlist()
            {
                Watchlist = Owner.CreateVirtualWatchlist();
            }
        }

        private sealed class DomOpenHandler
        {
            public MainRibbonForm Owner;
            public IDataFeed Feed;
            public bool ShowWindow;
            public Action<object> OpenOrderManagerHandler;
            public ctlBaseOrderManager.OnOpenDOMDelegate OpenDomCallback;

            internal void ApplyDomSettings()
            {
                // Forwards the captured feed and window flag to the owner's order-manager loader.
                Owner.LoadOrderManagers(Feed, ShowWindow);
            }

            internal void OpenDomWindow(object sender, SymbolSelection selection)
            {
                bool alreadyOpen = false;
                // OpenDOM reports through alreadyOpen whether a window already existed. In that
                // case, or when the result is not an FrmBaseDOM, no callback is wired and nothing
                // is shown.
                FrmBaseDOM dom = selection.OpenDOM(0d, ref alreadyOpen) as FrmBaseDOM;
                if (dom == null || alreadyOpen)
                    return;

                // The callback is created once and reused for every DOM this handler opens later.
                if (OpenOrderManagerHandler == null)
                    OpenOrderManagerHandler = OnDomOrderManagerOpened;
                dom.OnOpenOrderManager = OpenOrderManagerHandler;
                dom.StartPosition = FormStartPosition.WindowsDefaultLocation;
                dom.Show();
            }

            internal void OnDomOrderManagerOpened(object sender)
            {
                // Reloads order managers with no feed and true, whenever a DOM window asks to open
                // one.
                Owner.LoadOrderManagers(null, true);
            }
        }

        private sealed class AsyncMenuHandler
        {
            public ComboBoxItem FirstItem;
            public ComboBoxItem SecondItem;
            public MainRibbonForm Owner;

            internal void DispatchAboutUpdate(object sender, EventArgs e)
            {
                OptionInputBinder binder = new OptionInputBinder();
                binder.Owner = this;
                // A null input means the portfolio gave nothing to evaluate, so nothing is queued.
                binder.Input = SettingsPanel2.BuildEvaluatorInputFromPortfolio(FirstItem.SelectedIndex, Owner.GetPortfolioControl());
                if (binder.Input == null)
                    return;
                // BeginInvoke queues BindInputs on the form's thread and returns without waiting
                // for it to finish.
                Owner.BeginInvoke(new MethodInvoker(binder.BindInputs));
            }

            internal void InvokeAboutUpdate(object sender, EventArgs e)
            {
                OptionInputRefresher refresher = new OptionInputRefresher();
                refresher.Owner = this;
                refresher.Input = SettingsPanel2.BuildEvaluatorInputFromPortfolio(SecondItem.SelectedIndex, Owner.GetPortfolioControl());
                if (refresher.Input == null)
                    return;
                // Unlike DispatchAboutUpdate, Invoke blocks until ApplyInputs has run on the
                // form's thread.
                Owner.Invoke(new MethodInvoker(refresher.ApplyInputs));
            }
        }

        private sealed partial class OptionInputBinder
        {
            /// <summary>
            /// Assigned before BindInputs is queued, so the queued call sees the input built from
            /// the portfolio.
            /// </summary>
            public OptionEvaluatorInput Input;
            public AsyncMenuHandler Owner;
        }
    }
}
