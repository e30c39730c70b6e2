/*
 * Nested handler classes for the ribbon form, each holding ribbon items plus a back-reference to
 * the form (or to a period entry) in public fields, with instance methods used as event handlers.
 * When an event fires, each handler asks the form for its current target panel, casts it, and
 * returns early if the target is missing or of another type. It then pushes the ribbon item's
 * state into that panel or runs a command on it. Most fields are dereferenced without null checks,
 * so they must be assigned before any handler runs.
 */
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using IxroLio.Volatility.Controls.Comparison;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Pairs a periodicity with a period entry; the strategy is reached through Owner.Owner, so
		/// Owner and its own Owner must both be set.
		/// </summary>
		private sealed class ChartTabMarker
		{
			public PeriodicityPair Periodicity;

			public MainRibbonForm.PeriodEntry Owner;

			/// <summary>
			/// The strategy is looked up when the event fires, so this applies to whichever
			/// strategy is current then. If GetStrategy returns no ctlStrategy, nothing happens.
			/// </summary>
			internal void ShowStrategyAnalysis(object p, EventArgs @as)
			{
				ctlStrategy strategy = this.Owner.Owner.GetStrategy() as ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				RibbonIcebergStrategyGridAnalysis.SetPeriodicity(strategy, this.Periodicity, 491, 'Ƈ');
			}
		}

		/// <summary>
		/// Three combo boxes map to skew slots 1, 2 and 3 in the same order. Because of the "as"
		/// cast, a selected item that is not an OptionChainTradingClassExpirySelection is passed to
		/// the setter as null.
		/// </summary>
		private sealed class RibbonComboContext
		{
			public ComboBoxItem FirstSkewItem;

			public ComboBoxItem SecondSkewItem;

			public ComboBoxItem ThirdSkewItem;

			public MainRibbonForm Form;

			internal void ApplyFirstSkewSelection(object p, EventArgs @as)
			{
				ctlStrategy strategy = this.Form.GetStrategy() as ctlStrategy;
				// The || short-circuits, so GetStrategyContext is never called with a null
				// strategy. The handler also stops when that context is null.
				if (strategy == null || WelcomePanel.GetStrategyContext(strategy, 752, 669) == null)
				{
					return;
				}
				OptionChainTradingClassExpirySelection selection = ctlWelcome.GetSelectedItem(this.FirstSkewItem, 148, 155) as OptionChainTradingClassExpirySelection;
				strategy.VolatilityViewSetSkewSelection1(selection);
			}

			internal void ApplySecondSkewSelection(object p, EventArgs @as)
			{
				ctlStrategy strategy = this.Form.GetStrategy() as ctlStrategy;
				if (strategy == null || WelcomePanel.GetStrategyContext(strategy, 558, 579) == null)
				{
					return;
				}
				OptionChainTradingClassExpirySelection selection = ctlWelcome.GetSelectedItem(this.SecondSkewItem, 186, 181) as OptionChainTradingClassExpirySelection;
				strategy.VolatilityViewSetSkewSelection2(selection);
			}

			internal void ApplyThirdSkewSelection(object p, EventArgs @as)
			{
				ctlStrategy strategy = this.Form.GetStrategy() as ctlStrategy;
				if (strategy == null || WelcomePanel.GetStrategyContext(strategy, 797, 880) == null)
				{
					return;
				}
				OptionChainTradingClassExpirySelection selection = ctlWelcome.GetSelectedItem(this.ThirdSkewItem, 894, 881) as OptionChainTradingClassExpirySelection;
				strategy.VolatilityViewSetSkewSelection3(selection);
			}
		}

		private sealed class BarTitleKeys
		{
			public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDate;

			public MainRibbonForm Form;

			/// <summary>
			/// Return is marked handled and then treated like a filter change, with StartDate as
			/// the sender. Any other key is forwarded unchanged to StartPollingTimer.
			/// </summary>
			internal void HandleEnterKey(object p, KeyEventArgs @as)
			{
				if (RibbonIcebergStrategyCharts.GetKeyCode(@as, 873, 860) == Keys.Return)
				{
					AlertSettingsPanel.SetKeyEventHandled(@as, true, 973, 'Ͼ');
					this.Form.OnSignalShown(this.StartDate, EventArgs.Empty);
					return;
				}
				this.Form.StartPollingTimer(p, @as);
			}

			/// <summary>
			/// Ignores the incoming sender and args and always reports StartDate with
			/// EventArgs.Empty, so both triggers look the same to OnSignalShown.
			/// </summary>
			internal void RaiseFilterChanged(object p, EventArgs @as)
			{
				this.Form.OnSignalShown(this.StartDate, EventArgs.Empty);
			}
		}

		private sealed class IgnoreSessionsHandler
		{
			public ButtonItem IgnoreSessionsItem;

			public MainRibbonForm Form;

			/// <summary>
			/// Copies the ignore-sessions button's checked state onto the comparison panel. It does
			/// nothing when the form returns no CtlHistoricalImpliedComparison.
			/// </summary>
			internal void ApplyIgnoreMarketSessions(object p, EventArgs @as)
			{
				CtlHistoricalImpliedComparison comparison = this.Form.GetHistoricalImpliedComparison() as CtlHistoricalImpliedComparison;
				if (comparison == null)
				{
					return;
				}
				comparison.IgnoreMarketSessions = MethodExtensions.GetChecked(this.IgnoreSessionsItem, 128, 'ò');
			}
		}

		private sealed class PortfolioState
		{
			public beeUI.beeDockContainerItem DockItem;

			public garraTra.ctlPortfolio PortfolioControl;

			/// <summary>
			/// A null DockItem makes this a no-op. PortfolioControl is not checked here and is
			/// passed straight to the title lookup.
			/// </summary>
			internal void UpdateDockTitle(object p, EventArgs @as)
			{
				if (this.DockItem == null)
				{
					return;
				}
				this.DockItem.Text = ThemeSettingsControl.GetPortfolioTitle(this.PortfolioControl, 'ζ', 923);
			}
		}

		/// <summary>
		/// All five handlers use the same steps. The buttons map to filters as: Zero to All, One to
		/// Unread, Two to Read, Three to Important, Four to Archived.
		/// </summary>
		private sealed class NewsFilterHandler
		{
			public ButtonItem FilterButtonThree;

			public ButtonItem FilterButtonZero;

			public ButtonItem FilterButtonOne;

			public ButtonItem FilterButtonTwo;

			public ButtonItem FilterButtonFour;

			public MainRibbonForm Form;

			internal void ApplyFilterThree(object p, EventArgs @as)
			{
				// The chart state and the checkmark are applied before the reader check, so the
				// button becomes checked even when no news reader exists. Only the clicked button
				// is set here; no other button is unchecked in these handlers.
				this.Form.AlertsTab.ApplyChartState();
				RibbonOrderManager.SetChecked(this.FilterButtonThree, true, 178, 222);
				garraTra.NewsReader reader = this.Form.GetNewsReader();
				if (reader == null)
				{
					return;
				}
				reader.ApplyFilter(garraTra.NewsReader.FilterType.Important);
			}

			internal void ApplyFilterZero(object p, EventArgs @as)
			{
				this.Form.AlertsTab.ApplyChartState();
				RibbonOrderManager.SetChecked(this.FilterButtonZero, true, 519, 619);
				garraTra.NewsReader reader = this.Form.GetNewsReader();
				if (reader == null)
				{
					return;
				}
				reader.ApplyFilter(garraTra.NewsReader.FilterType.All);
			}

			internal void ApplyFilterOne(object p, EventArgs @as)
			{
				this.Form.AlertsTab.ApplyChartState();
				RibbonOrderManager.SetChecked(this.FilterButtonOne, true, 299, 327);
				garraTra.NewsReader reader = this.Form.GetNewsReader();
				if (reader == null)
				{
					return;
				}
				reader.ApplyFilter(garraTra.NewsReader.FilterType.Unread);
			}

			internal void ApplyFilterTwo(object p, EventArgs @as)
			{
				this.Form.AlertsTab.ApplyChartState();
				RibbonOrderManager.SetChecked(this.FilterButtonTwo, true, 57, 85);
				garraTra.NewsReader reader = this.Form.GetNewsReader();
				if (reader == null)
				{
					return;
				}
				reader.ApplyFilter(garraTra.NewsReader.FilterType.Read);
			}

			internal void ApplyFilterFour(object p, EventArgs @as)
			{
				this.Form.AlertsTab.ApplyChartState();
				RibbonOrderManager.SetChecked(this.FilterButtonFour, true, 462, 418);
				garraTra.NewsReader reader = this.Form.GetNewsReader();
				if (reader == null)
				{
					return;
				}
				reader.ApplyFilter(garraTra.NewsReader.FilterType.Archived);
			}
		}

		private sealed class SearchBoxHandler
		{
			public DevComponents.DotNetBar.TextBoxItem SearchBox;

			public MainRibbonForm Form;

			internal void RunSearch(object p, EventArgs @as)
			{
				// The null-conditional call skips the search when there is no news reader. The
				// text is read through chartBacktest.GetText, whereas the key handler reads
				// SearchBox.Text directly.
				this.Form.GetNewsReader()?.CommandSearch(chartBacktest.GetText(this.SearchBox, 113, 116));
			}

			internal void HandleSearchKeyDown(object p, KeyEventArgs @as)
			{
				// Only Return runs a search, and unlike BarTitleKeys the key is not marked
				// handled.
				if (RibbonIcebergStrategyCharts.GetKeyCode(@as, 916, 929) == Keys.Return)
				{
					garraTra.NewsReader reader = this.Form.GetNewsReader();
					if (reader == null)
					{
						return;
					}
					reader.CommandSearch(this.SearchBox.Text);
				}
			}
		}

		private sealed class DeferredRefresh
		{
			public MainRibbonForm Form;

			public MethodInvoker RefreshInvoker;

			/// <summary>
			/// Checks for disposal first, then posts RefreshAllPanels to the form's thread with
			/// BeginInvoke, which returns without waiting. The delegate is created on the first
			/// call and reused afterwards.
			/// </summary>
			internal void QueueRefresh()
			{
				if (frmMainImages.IsControlDisposed(this.Form, 763, 'ˌ'))
				{
					return;
				}
				this.Form.BeginInvoke(this.RefreshInvoker ?? (this.RefreshInvoker = new MethodInvoker(this.RefreshAllPanels)));
			}

			internal void RefreshAllPanels()
			{
				// Checked again because the form can be disposed between queuing and the deferred
				// run.
				if (frmMainImages.IsControlDisposed(this.Form, 619, 'ɜ'))
				{
					return;
				}
				// Walks the shared static instance lists and skips null entries and panels without
				// a context.
				foreach (ctlStrategy strategy in ctlStrategy.instances)
				{
					if (strategy != null && WelcomePanel.GetStrategyContext(strategy, 251, 150) != null)
					{
						WelcomeForm.InvokeStrategyCommand(strategy, 621, 631);
					}
				}
				foreach (ctlIxroLioPortfolio portfolio in ctlIxroLioPortfolio.instances)
				{
					if (portfolio != null && WelcomePanel.GetStrategyContext(portfolio, 123, 22) != null)
					{
						portfolio.ReloadEmptyChains();
					}
				}
			}
		}

		private sealed partial class OrderFilterHandler
		{
			public ButtonItem WaitingItem;

			public ButtonItem PartialItem;

			public ButtonItem ExtraItemOne;

			public ButtonItem CancelledButton;

			public ButtonItem ExtraItemThree;

			public ButtonItem ExtraItemFour;

			public MainRibbonForm Form;

			internal void ToggleWaitingFilter(object p, EventArgs @as)
			{
				ctlBaseOrderManager orderManager = this.Form.GetOrderManager() as ctlBaseOrderManager;
				if (orderManager == null)
				{
					return;
				}
				// Flips the current check state, then mirrors it into the filter. For example,
				// unchecked becomes checked, so StatusFilterWaiting becomes true. When there is no
				// order manager, the button is left unchanged.
				RibbonOrderManager.SetChecked(this.WaitingItem, !MethodExtensions.GetChecked(this.WaitingItem, 203, '¹'), 969, 933);
				orderManager.StatusFilterWaiting = this.WaitingItem.Checked;
			}

			internal void TogglePartialFilter(object p, EventArgs @as)
			{
				ctlBaseOrderManager orderManager = this.Form.GetOrderManager() as ctlBaseOrderManager;
				if (orderManager == null)
				{
					return;
				}
				// Same toggle as the waiting filter, applied to the partially-filled status
				// filter.
				RibbonOrderManager.SetChecked(this.PartialItem, !MethodExtensions.GetChecked(this.PartialItem, 163, 'Ñ'), 867, 783);
				orderManager.StatusFilterPartiallyFilled = this.PartialItem.Checked;
			}
		}
	}
}
