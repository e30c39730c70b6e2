/*
 * Holds the handler objects that ribbon items of MainRibbonForm are wired to. Each class keeps the
 * ribbon items and owner form it needs in public fields, and these must be set before its handlers
 * run. Most handlers first ask the owner for the current target, such as a strategy, chart, news
 * reader, order manager or comparison control. When that target is null they return, and otherwise
 * they push the ribbon item's state or text into it. The refresh handler reuses one cached
 * MethodInvoker and queues a reload of every strategy and portfolio instance onto the owner's UI
 * thread.
 */
namespace App.Ribbon
{
    using garraTra;
    using beeChart;
    using brameDor;
    using brameDor.Resources.Forms;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.Editors.DateTimeAdv;
    using IxroLio.Portfolio;
    using IxroLio.Strategy.Controls;
    using IxroLio.UI;
    using IxroLio.Volatility.Controls.Comparison;
    using System;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class ComboBoxHolder
        {
            /// <summary>
            /// Does nothing unless the owner has a strategy and GetStrategyContext returns a
            /// non-null context for it. Only then is the expiry combo's selection handed to the
            /// strategy's volatility view.
            /// </summary>
            internal void OnSkewSelectionChanged(object p, EventArgs @as)
            {
                ctlStrategy strategy = this.Owner.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 892, 887) == null)
                {
                    return;
                }
                // The as cast yields null when the selected item is not an
                // OptionChainTradingClassExpirySelection, so other item types are silently
                // ignored.
                OptionChainTradingClassExpirySelection selection = frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(this.ExpiryItem, 'Ĥ', 263) as OptionChainTradingClassExpirySelection;
                if (selection != null)
                {
                    strategy.VolatilityViewSetSkewSelection3(selection);
                }
            }
        }

        /// <summary>
        /// Captures the date input and owner form so the key and validation handlers can trigger a
        /// window refresh with the date input as sender.
        /// </summary>
        private sealed class BuildContext
        {
            public DateTimeInput DateInput;
            public MainRibbonForm Owner;

            public BuildContext()
            {
            }

            /// <summary>
            /// Enter is marked as handled and refreshes at once, and the return keeps it off the
            /// timer path. Every other key goes to OnKeyDownStartTimer with the original sender and
            /// arguments.
            /// </summary>
            internal void OnDateKeyDown(object p, KeyEventArgs @as)
            {
                if (RibbonIcebergVolatilityFinder.GetPressedKey<KeyEventArgs>(@as, 734, 731) == Keys.Enter)
                {
                    ctlWelcome.SetKeyHandled<KeyEventArgs>(@as, true, 198, 'õ');
                    // DateInput, not the incoming sender, is passed on, so OnWindowRefresh always
                    // sees the date control as the source.
                    this.Owner.OnWindowRefresh(this.DateInput, EventArgs.Empty);
                    return;
                }
                this.Owner.OnKeyDownStartTimer(p, @as);
            }

            /// <summary>
            /// Validation refreshes the window as well, so committing a date by leaving the field
            /// also reaches OnWindowRefresh without Enter.
            /// </summary>
            internal void OnDateValidated(object p, EventArgs @as)
            {
                this.Owner.OnWindowRefresh(this.DateInput, EventArgs.Empty);
            }
        }

        private sealed class HistoricalImpliedHandler
        {
            public ButtonItem ImpliedButton;
            public MainRibbonForm Owner;

            public HistoricalImpliedHandler()
            {
            }

            /// <summary>
            /// Copies the button's current checked state as is into IgnoreMarketSessions, with no
            /// toggling here. When no comparison control is open, nothing changes.
            /// </summary>
            internal void OnIgnoreSessionsClicked(object p, EventArgs @as)
            {
                CtlHistoricalImpliedComparison comparison = this.Owner.GetHistoricalImpliedComparison();
                if (comparison == null)
                {
                    return;
                }
                comparison.IgnoreMarketSessions = IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.ImpliedButton, 297, 276);
            }
        }

        private sealed class DockTitleHandler
        {
            public beeDockContainerItem DockItem;
            public ctlPortfolio PortfolioControl;

            public DockTitleHandler()
            {
            }

            /// <summary>
            /// Skips the update when DockItem is null. PortfolioControl is passed on without a null
            /// check of its own.
            /// </summary>
            internal void UpdateDockTitle(object p, EventArgs @as)
            {
                if (this.DockItem != null)
                {
                    this.DockItem.Text = RibbonIcebergStrategyComparison.GetPortfolioTitle<ctlBasePortfolio>(this.PortfolioControl, '˯', 646);
                }
            }
        }

        private sealed class ChartTitleHandler
        {
            public PeriodicityPair Periodicity;
            public MainRibbonForm Owner;

            public ChartTitleHandler()
            {
            }

            /// <summary>
            /// The periodicity and interval are both taken from the same Periodicity pair. The
            /// ribbon text is rewritten from chart.Title only when ChangeTimeframe returns true, so
            /// a false result leaves the item text as it was.
            /// </summary>
            internal void ApplyChartTitle(object p, EventArgs @as)
            {
                ctlChart2 chart = this.Owner.ActiveChart;
                if (chart == null)
                {
                    return;
                }
                if (RibbonChart.ChangeTimeframe<ctlChart2>(chart, RibbonOverSpreadWatchlist.GetPeriodicity<PeriodicityPair>(this.Periodicity, '˥', '˻'), RibbonBroker.GetInterval<PeriodicityPair>(this.Periodicity, 'C', 0), 206, 198))
                {
                    this.Owner.SetItemText(chart, chart.Title);
                }
            }
        }

        private sealed class ButtonClosure
        {
            public ButtonItem CrosshairItem;

            public ButtonClosure()
            {
            }

            /// <summary>
            /// The negation of the item's current check state is applied first. Checked is then
            /// read back and sent to the static RibbonSetCrosshairStatus, so the crosshair status
            /// follows whatever state the item ended with. Swapping the two lines would send the
            /// old state.
            /// </summary>
            internal void OnCrosshairToggled(object p, EventArgs @as)
            {
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.CrosshairItem, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.CrosshairItem, 185, 132), 667, '˗');
                ctlChart2.RibbonSetCrosshairStatus(this.CrosshairItem.Checked);
            }
        }

        /// <summary>
        /// Each filter handler follows the same order: clear the owner's Backtest checks, mark its
        /// own item, then apply the matching FilterType to the news reader if one exists.
        /// </summary>
        internal sealed class NewsFilterHandler
        {
            public ButtonItem AllNewsItem;
            public ButtonItem EarningsItem;
            public ButtonItem DividendItem;
            public ButtonItem MergerItem;
            public ButtonItem OtherItem;
            public MainRibbonForm Owner;

            public NewsFilterHandler()
            {
            }

            internal void OnFilterOneClicked(object p, EventArgs @as)
            {
                // Clearing comes before marking, so the item checked next is not undone by the
                // clear.
                this.Owner.Backtest.ClearChecks();
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.AllNewsItem, true, 518, 'Ɋ');
                NewsReader reader = this.Owner.GetNewsReader();
                if (reader != null)
                {
                    reader.ApplyFilter(NewsReader.FilterType.All);
                }
            }

            internal void OnFilterZeroClicked(object p, EventArgs @as)
            {
                this.Owner.Backtest.ClearChecks();
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.EarningsItem, true, 24, 'T');
                // With no news reader the null-conditional skips the filter call, but the button
                // checks have already been changed above.
                this.Owner.GetNewsReader()?.ApplyFilter(NewsReader.FilterType.Earnings);
            }

            internal void OnFilterOneAltClicked(object p, EventArgs @as)
            {
                this.Owner.Backtest.ClearChecks();
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.DividendItem, true, 670, '˒');
                this.Owner.GetNewsReader()?.ApplyFilter(NewsReader.FilterType.Dividends);
            }

            internal void OnFilterTwoClicked(object p, EventArgs @as)
            {
                this.Owner.Backtest.ClearChecks();
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.MergerItem, true, 545, 'ɭ');
                this.Owner.GetNewsReader()?.ApplyFilter(NewsReader.FilterType.Mergers);
            }

            internal void OnFilterFourClicked(object p, EventArgs @as)
            {
                this.Owner.Backtest.ClearChecks();
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.OtherItem, true, 115, '?');
                NewsReader reader = this.Owner.GetNewsReader();
                if (reader != null)
                {
                    reader.ApplyFilter(NewsReader.FilterType.Other);
                }
            }
        }

        /// <summary>
        /// Search text reaches NewsReader.CommandSearch both from the button click and from Enter
        /// in the search box. Either path is a no-op when there is no news reader.
        /// </summary>
        internal sealed class CommandSearchHandler
        {
            public TextBoxItem SearchBox;
            public MainRibbonForm Owner;

            public CommandSearchHandler()
            {
            }

            internal void OnSearchClicked(object p, EventArgs @as)
            {
                // The click path reads the box text through GetItemText, while the key path below
                // reads SearchBox.Text directly.
                this.Owner.GetNewsReader()?.CommandSearch(brameDor.Resources.Forms.frmAbout.GetItemText<BaseItem>(this.SearchBox, 308, 'Ĝ'));
            }

            internal void OnSearchKeyDown(object p, KeyEventArgs @as)
            {
                // Keys other than Enter are ignored and left unhandled, so typing in the box is
                // not disturbed.
                if (RibbonIcebergVolatilityFinder.GetPressedKey<KeyEventArgs>(@as, 912, 917) != Keys.Enter)
                {
                    return;
                }
                NewsReader reader = this.Owner.GetNewsReader();
                if (reader == null)
                {
                    return;
                }
                reader.CommandSearch(this.SearchBox.Text);
            }
        }

        private sealed class ControlRefreshHandler
        {
            public MainRibbonForm Owner;
            public MethodInvoker CachedInvoker;

            public ControlRefreshHandler()
            {
            }

            /// <summary>
            /// Returns early when IsControlReady reports true for the owner. Otherwise it builds
            /// the invoker once and reuses it on later calls instead of allocating a delegate each
            /// time.
            /// </summary>
            internal void QueueRefresh()
            {
                if (TradingSettingsPanel.IsControlReady<Control>(this.Owner, 1009, 1004))
                {
                    return;
                }
                if (this.CachedInvoker == null)
                {
                    this.CachedInvoker = new MethodInvoker(this.ReloadInstances);
                }
                // BeginInvoke only queues ReloadInstances on the owner's UI thread and returns at
                // once. It needs the owner's window handle to exist.
                this.Owner.BeginInvoke(this.CachedInvoker);
            }

            /// <summary>
            /// Repeats the readiness check because it runs later than QueueRefresh, and the owner's
            /// state may have changed while the call was queued.
            /// </summary>
            internal void ReloadInstances()
            {
                if (TradingSettingsPanel.IsControlReady<Control>(this.Owner, 53, 40))
                {
                    return;
                }
                // Walks the static instance lists. Null entries and controls whose
                // GetStrategyContext result is null are skipped, so only controls with a context
                // are acted on.
                foreach (ctlStrategy strategy in ctlStrategy.instances)
                {
                    if (strategy != null && RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 937, 930) != null)
                    {
                        brameDor.Resources.Forms.frmAbout.RunStrategyControlActions<ctlStrategy>(strategy, 'ŧ', 356);
                    }
                }
                foreach (ctlIxroLioPortfolio portfolio in ctlIxroLioPortfolio.instances)
                {
                    if (portfolio != null && RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(portfolio, 345, 338) != null)
                    {
                        portfolio.ReloadEmptyChains();
                    }
                }
            }
        }

        private sealed partial class LegendToggleHandler
        {
            public ButtonItem WaitingItem;
            public ButtonItem PartiallyFilledItem;
            public ButtonItem FilledItem;
            public ButtonItem CancelledItem;
            public ButtonItem RejectedItem;
            public ButtonItem ExtraItem;
            public MainRibbonForm Owner;

            public LegendToggleHandler()
            {
            }

            /// <summary>
            /// Every handler in this class returns before touching its button when no order manager
            /// exists, so the button stays as it was. Otherwise it flips the item's check and
            /// copies the resulting Checked value into the matching StatusFilter property. For
            /// example, a checked Waiting item receives false, and StatusFilterWaiting becomes
            /// false.
            /// </summary>
            internal void OnWaitingChanged(object p, EventArgs @as)
            {
                ctlBaseOrderManager manager = this.Owner.GetOrderManager();
                if (manager == null)
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.WaitingItem, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.WaitingItem, 46, 19), 315, 'ŷ');
                manager.StatusFilterWaiting = this.WaitingItem.Checked;
            }

            internal void OnPartiallyFilledChanged(object p, EventArgs @as)
            {
                ctlBaseOrderManager manager = this.Owner.GetOrderManager();
                if (manager == null)
                {
                    return;
                }
                // Same flip-then-copy order as the Waiting handler. Reading Checked before the
                // flip would store the previous state.
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.PartiallyFilledItem, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.PartiallyFilledItem, 666, 679), 656, '˜');
                manager.StatusFilterPartiallyFilled = this.PartiallyFilledItem.Checked;
            }

            internal void OnFilledChanged(object p, EventArgs @as)
            {
                ctlBaseOrderManager manager = this.Owner.GetOrderManager();
                if (manager == null)
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.FilledItem, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.FilledItem, 362, 343), 298, 'Ŧ');
                manager.StatusFilterFilled = this.FilledItem.Checked;
            }

            internal void OnCancelledChanged(object p, EventArgs @as)
            {
                ctlBaseOrderManager manager = this.Owner.GetOrderManager();
                if (manager == null)
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.CancelledItem, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.CancelledItem, 101, 88), 282, 'Ŗ');
                manager.StatusFilterCancelled = this.CancelledItem.Checked;
            }

            internal void OnRejectedChanged(object p, EventArgs @as)
            {
                ctlBaseOrderManager manager = this.Owner.GetOrderManager();
                if (manager == null)
                {
                    return;
                }
                // Rejected follows the same pattern, so each of the five status filters mirrors
                // exactly one ribbon item.
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.RejectedItem, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.RejectedItem, 58, 7), 752, 'ʼ');
                manager.StatusFilterRejected = this.RejectedItem.Checked;
            }
        }
    }
}
