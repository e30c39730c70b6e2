/*
 * Nested helper classes of the ribbon form each hold a few captured references, such as ribbon
 * items, a portfolio control or the owner form, and expose event handlers that the ribbon items
 * call. Most handlers first look up a live view from the owner form (strategy control, historical
 * implied comparison, news reader) and stop quietly when that view or a needed value is missing.
 * Otherwise they push a periodicity, skew selection, filter, search text or flag into that view.
 * Fields must be assigned before a handler runs, since none of them are checked except
 * DockContainer. BeginInvokeContext posts RefreshControls to the form's message loop through one
 * reused delegate.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class RibbonItemHolder
        {
            /// <summary>
            /// Syncs the Checked state of the periodicity buttons under Item with the strategy's
            /// current periodicity. For example, if the strategy uses 300 seconds and the buttons
            /// carry 60, 300 and 900 seconds, only the 300 button ends up checked.
            /// </summary>
            internal void OnRibbonLoad(object p, EventArgs @as)
            {
                // Returns before touching any button unless this guard call on Item yields true.
                if (!brameDor.MainWindowWorkspace.Ⴈ<BaseItem>(Item, 657, 705))
                {
                    return;
                }
                // The "as" cast means a missing strategy view, or a view of another type, leaves
                // every button as it is.
                ctlStrategy strategy = Owner.GetStrategyControl() as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }
                // Only the Seconds of this pair is used below, as the reference value for the
                // comparison.
                PeriodicityPair periodicity = GenericCaller.Ⴄ<ctlStrategy>(strategy, 467, 497) as PeriodicityPair;
                if (periodicity == null)
                {
                    return;
                }
                // The button collection is reached from Item through two chained calls and is
                // walked with an explicit enumerator rather than foreach.
                IEnumerator enumerator = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႥႥ<CollectionBase>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(Item, 382, 'ę'), 'ư', 500) as IEnumerator;
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ButtonItem button = (ButtonItem)enumerator.Current;
                        if (button == null)
                        {
                            continue;
                        }
                        // Buttons with no PeriodicityPair attached are skipped and keep their
                        // current Checked state.
                        PeriodicityPair itemPeriodicity = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.ႰႭ<BaseItem>(button, 144, 207) as PeriodicityPair;
                        if (itemPeriodicity == null)
                        {
                            continue;
                        }
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(button, false, 'Ş', 340);
                        // Matching compares Seconds alone, so every button whose pair has the same
                        // Seconds is checked, and all the others are cleared.
                        button.Checked = itemPeriodicity.Seconds == periodicity.Seconds;
                    }
                }
                finally
                {
                    // Disposes the enumerator as foreach would, and does so even when the loop
                    // throws.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Binds one PeriodicityPair to a handler and reaches the owner form through LoadContext.
        /// </summary>
        private sealed class StrategyCheckContext
        {
            public PeriodicityPair PeriodicityPair;
            public MainRibbonForm.RibbonItemHolder LoadContext;

            internal void CheckStrategy(object p, EventArgs @as)
            {
                ctlStrategy strategy = LoadContext.Owner.GetStrategyControl() as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }
                // Hands the stored pair and the current strategy view to this call, so a click
                // applies exactly the pair captured when the handler was built.
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႥႷ<PeriodicityPair, ctlStrategy>(strategy, PeriodicityPair, 219, '°');
            }
        }

        /// <summary>
        /// Maps three combo boxes to three skew slots by the code, not by the field names:
        /// ExpiryItem feeds slot 1, SkewItem slot 2 and ClassItem slot 3.
        /// </summary>
        private sealed class ComboSelectionContext
        {
            public ComboBoxItem ExpiryItem;
            public ComboBoxItem SkewItem;
            public ComboBoxItem ClassItem;
            public MainRibbonForm OwnerForm;

            /// <summary>
            /// Three checks run in order, and a null at any of them ends the handler with no
            /// change: the strategy view, the part control, then the combo's value cast to
            /// OptionChainTradingClassExpirySelection.
            /// </summary>
            internal void ApplySkewSelection1(object p, EventArgs @as)
            {
                ctlStrategy strategy = OwnerForm.GetStrategyControl() as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }
                // The skew is not applied while this lookup on the strategy returns null, even
                // when a valid selection exists.
                if (StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 187, '¾') == null)
                {
                    return;
                }
                OptionChainTradingClassExpirySelection selection = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႭႭ<ComboBoxItem>(ExpiryItem, 'ƃ', 483) as OptionChainTradingClassExpirySelection;
                if (selection == null)
                {
                    return;
                }
                strategy.VolatilityViewSetSkewSelection1(selection);
            }

            internal void ApplySkewSelection2(object p, EventArgs @as)
            {
                ctlStrategy strategy = OwnerForm.GetStrategyControl() as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }
                if (StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 862, '͛') == null)
                {
                    return;
                }
                OptionChainTradingClassExpirySelection selection = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႭႭ<ComboBoxItem>(SkewItem, 'Ú', 186) as OptionChainTradingClassExpirySelection;
                if (selection == null)
                {
                    return;
                }
                strategy.VolatilityViewSetSkewSelection2(selection);
            }

            internal void ApplySkewSelection3(object p, EventArgs @as)
            {
                ctlStrategy strategy = OwnerForm.GetStrategyControl() as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }
                if (StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 484, 'ǡ') == null)
                {
                    return;
                }
                OptionChainTradingClassExpirySelection selection = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.ႭႭ<ComboBoxItem>(ClassItem, 'Ǎ', 429) as OptionChainTradingClassExpirySelection;
                if (selection == null)
                {
                    return;
                }
                strategy.VolatilityViewSetSkewSelection3(selection);
            }
        }

        /// <summary>
        /// Ties the start date editor to the owner form's options handler, which is passed
        /// StartDateInput as sender.
        /// </summary>
        private sealed class DateFilterContext
        {
            public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;
            public MainRibbonForm OwnerForm;

            internal void OnDateKeyDown(object p, KeyEventArgs @as)
            {
                // The Return key applies the date at once; any other key takes the timer path
                // below instead.
                if (brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴃ<KeyEventArgs>(@as, 729, 752) == Keys.Return)
                {
                    // The key args pass through this call with true before the options handler
                    // runs.
                    brameDor.Resources.UserControls.ctlWeb.Ⴅ<KeyEventArgs>(@as, true, 'ĳ', 'œ');
                    OwnerForm.HandleOptionsClick(StartDateInput, EventArgs.Empty);
                    return;
                }
                // Other keys forward the original sender and args to StartRefreshTimer rather than
                // applying the date right away.
                OwnerForm.StartRefreshTimer(p, @as);
            }

            /// <summary>
            /// Any change of value applies immediately, the same way Return does.
            /// </summary>
            internal void OnDateChanged(object p, EventArgs @as)
            {
                OwnerForm.HandleOptionsClick(StartDateInput, EventArgs.Empty);
            }
        }

        private sealed class HistoricalComparisonContext
        {
            public ButtonItem ImpliedToggle;
            public MainRibbonForm OwnerForm;

            internal void ApplyIgnoreSessions(object p, EventArgs @as)
            {
                // Without a comparison view of this type the toggle has no effect.
                CtlHistoricalImpliedComparison comparison = OwnerForm.GetHistoricalImpliedComparisonControl() as CtlHistoricalImpliedComparison;
                if (comparison == null)
                {
                    return;
                }
                // The flag comes from a call on ImpliedToggle, so it follows that button's state
                // when the event fires.
                comparison.IgnoreMarketSessions = brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴓ<ButtonItem>(ImpliedToggle, 657, 'ˑ');
            }
        }

        private sealed class DockContext
        {
            public beeUI.beeDockContainerItem DockContainer;
            public garraTra.ctlPortfolio PortfolioControl;

            /// <summary>
            /// Renames the dock container from a string derived from PortfolioControl; with no
            /// container assigned it does nothing.
            /// </summary>
            internal void UpdateDockTitle(object p, EventArgs @as)
            {
                if (DockContainer == null)
                {
                    return;
                }
                ((BaseItem)DockContainer).Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႣႣ<DataFeed.ctlBasePortfolio>(PortfolioControl, 103, 67);
            }
        }

        /// <summary>
        /// Each handler uses one button and one news filter: ItemFilter3 gives All, ItemFilter0
        /// gives News, ItemFilter1 gives Signals, ItemFilter2 gives Alerts and ItemFilter4 gives
        /// Events.
        /// </summary>
        private sealed class NewsFilterContext
        {
            public ButtonItem ItemFilter3;
            public ButtonItem ItemFilter0;
            public ButtonItem ItemFilter1;
            public ButtonItem ItemFilter2;
            public ButtonItem ItemFilter4;
            public MainRibbonForm OwnerForm;

            internal void ApplyFilter3Click(object p, EventArgs @as)
            {
                // Every filter handler calls ChartRendererHost first and then its own button,
                // before it filters the news reader.
                OwnerForm.ChartRendererHost.ႤႠ();
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(ItemFilter3, true, 'Δ', 926);
                // The "?." skips filtering when no news reader is open; the other handlers do the
                // same with an explicit null check.
                OwnerForm.GetNewsReaderControl()?.ApplyFilter(garraTra.NewsReader.FilterType.All);
            }

            internal void ApplyFilter0Click(object p, EventArgs @as)
            {
                OwnerForm.ChartRendererHost.ႤႠ();
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(ItemFilter0, true, 'ɨ', 610);
                garraTra.NewsReader reader = OwnerForm.GetNewsReaderControl();
                if (reader != null)
                {
                    reader.ApplyFilter(garraTra.NewsReader.FilterType.News);
                }
            }

            internal void ApplyFilter1Click(object p, EventArgs @as)
            {
                OwnerForm.ChartRendererHost.ႤႠ();
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(ItemFilter1, true, 'ʝ', 663);
                garraTra.NewsReader reader = OwnerForm.GetNewsReaderControl();
                if (reader != null)
                {
                    reader.ApplyFilter(garraTra.NewsReader.FilterType.Signals);
                }
            }

            internal void ApplyFilter2Click(object p, EventArgs @as)
            {
                OwnerForm.ChartRendererHost.ႤႠ();
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(ItemFilter2, true, 'P', 90);
                OwnerForm.GetNewsReaderControl()?.ApplyFilter(garraTra.NewsReader.FilterType.Alerts);
            }

            internal void ApplyFilter4Click(object p, EventArgs @as)
            {
                OwnerForm.ChartRendererHost.ႤႠ();
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(ItemFilter4, true, 'Ɣ', 414);
                garraTra.NewsReader reader = OwnerForm.GetNewsReaderControl();
                if (reader != null)
                {
                    reader.ApplyFilter(garraTra.NewsReader.FilterType.Events);
                }
            }
        }

        private sealed class NewsSearchContext
        {
            public TextBoxItem SearchTextBox;
            public MainRibbonForm OwnerForm;

            internal void OnSearchClick(object p, EventArgs @as)
            {
                // A click searches with text taken from SearchTextBox through this call, while the
                // key handler below reads the Text property directly.
                OwnerForm.GetNewsReaderControl()?.CommandSearch(brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႭ<BaseItem>(SearchTextBox, 780, '͙'));
            }

            internal void OnSearchKeyDown(object p, KeyEventArgs @as)
            {
                // Only Return starts a search; every other key is ignored.
                if (brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴃ<KeyEventArgs>(@as, 856, 881) != Keys.Return)
                {
                    return;
                }
                garraTra.NewsReader reader = OwnerForm.GetNewsReaderControl();
                if (reader != null)
                {
                    reader.CommandSearch(((BaseItem)SearchTextBox).Text);
                }
            }
        }

        private sealed partial class BeginInvokeContext
        {
            public MainRibbonForm OwnerForm;
            /// <summary>
            /// Created on first use and then reused, so repeated queueing does not allocate a new
            /// delegate each time.
            /// </summary>
            public MethodInvoker CachedInvoker;

            internal void QueueRefresh()
            {
                // Returns without queueing anything when this check on OwnerForm is true.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<Control>(OwnerForm, 769, '̼'))
                {
                    return;
                }
                // BeginInvoke only posts the call, so QueueRefresh returns before RefreshControls
                // runs on the form's thread.
                OwnerForm.BeginInvoke(CachedInvoker ?? (CachedInvoker = new MethodInvoker(RefreshControls)));
            }
        }
    }
}
