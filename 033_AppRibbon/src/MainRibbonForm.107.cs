/*
 * Small handler objects nested in the ribbon form each hold the ribbon items and owner form they
 * need, and their instance methods serve as event handlers. A click or key press asks the owner
 * for the current strategy, chart, news reader, order manager, portfolio or comparison control.
 * The handler acts on that control and returns quietly when it is missing or of another type.
 * RefreshHandler queues a reload of empty option chains onto the form's thread through BeginInvoke
 * and reuses one cached delegate.
 */
using System;
using System.Windows.Forms;

using garraTra;

using beeUI;

using DataFeed;

using DevComponents.DotNetBar;

using DevComponents.Editors.DateTimeAdv;

using IxroLio.Portfolio;

using IxroLio.Strategy.Controls;

using IxroLio.UI;

using IxroLio.Volatility.Controls.Comparison;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class ChartContainer
		{
			internal void ApplySkew2(object sender, EventArgs e)
			{
				// The skew choice only applies to a ctlStrategy whose underlying is set; otherwise
				// the event is ignored.
				AbstractPartControl part = this.Owner.GetStrategyControl();
				if (!(part is ctlStrategy) || (part as ctlStrategy).Underlying == null)
				{
					return;
				}
				// SelectionItem2 drives the second skew; no selection, or an item of another type,
				// gives null and nothing changes.
				OptionChainTradingClassExpirySelection selection = this.SelectionItem2.SelectedItem as OptionChainTradingClassExpirySelection;
				if (selection != null)
				{
					((ctlStrategy)part).VolatilityViewSetSkewSelection2(selection);
				}
			}

			internal void ApplySkew3(object sender, EventArgs e)
			{
				AbstractPartControl part = this.Owner.GetStrategyControl();
				if (!(part is ctlStrategy) || (part as ctlStrategy).Underlying == null)
				{
					return;
				}
				// The third skew reads ExpiryItem rather than SelectionItem2.
				OptionChainTradingClassExpirySelection selection = this.ExpiryItem.SelectedItem as OptionChainTradingClassExpirySelection;
				if (selection != null)
				{
					((ctlStrategy)part).VolatilityViewSetSkewSelection3(selection);
				}
			}
		}

		private sealed class DateTimeKeyHandler
		{
			public DateTimeInput DateInput;

			public MainRibbonForm Owner;

			internal void OnEnterKeyDown(object sender, KeyEventArgs e)
			{
				// Enter refreshes at once, and SuppressKeyPress keeps the key from reaching the
				// input. Any other key goes to StartRefreshTimer, so the owner's timer does the
				// refresh later.
				if (e.KeyCode == Keys.Return)
				{
					e.SuppressKeyPress = true;
					// DateInput is passed as sender in place of the control that raised the event.
					this.Owner.OnPlanningRefresh(this.DateInput, EventArgs.Empty);
					return;
				}
				this.Owner.StartRefreshTimer(sender, e);
			}

			internal void OnDateClick(object sender, EventArgs e)
			{
				this.Owner.OnPlanningRefresh(this.DateInput, EventArgs.Empty);
			}
		}

		private sealed class IgnoreSessionsHandler
		{
			public ButtonItem IgnoreSessionsItem;

			public MainRibbonForm Owner;

			internal void OnIgnoreSessionsClick(object sender, EventArgs e)
			{
				UserControl userControl = this.Owner.GetHistoricalImpliedComparison();
				// A null or differently typed control fails the type test, so the checkbox state
				// is not pushed anywhere.
				if (!(userControl is CtlHistoricalImpliedComparison))
				{
					return;
				}
				((CtlHistoricalImpliedComparison)userControl).IgnoreMarketSessions = this.IgnoreSessionsItem.Checked;
			}
		}

		private sealed class PortfolioContext
		{
			public beeDockContainerItem ContainerItem;

			public garraTra.ctlPortfolio Portfolio;

			internal void ApplyPortfolioLabel(object sender, EventArgs e)
			{
				if (this.ContainerItem != null)
				{
					// Portfolio is cast to ctlBasePortfolio to read Title; the label is skipped
					// when ContainerItem is null.
					this.ContainerItem.Text = ((ctlBasePortfolio)this.Portfolio).Title;
				}
			}
		}

		private sealed class MenuHandlers2
		{
			public ButtonItem FilterAllItem;

			public ButtonItem FilterTodayItem;

			public ButtonItem FilterUnreadItem;

			public ButtonItem FilterStarredItem;

			public ButtonItem FilterArchivedItem;

			public MainRibbonForm Owner;

			/// <summary>
			/// Every filter handler follows the same order: reset CurrentState, check its own
			/// button, then filter the news reader. The button is checked even when no reader
			/// exists. The mapping is All→ShowAll, Today→ShowCurrent, Unread→ShowCommunication,
			/// Starred→ShowSuperVolume, Archived→ShowPersonal.
			/// </summary>
			internal void OnFilterThreeClick(object sender, EventArgs e)
			{
				this.Owner.CurrentState.Reset();
				this.FilterAllItem.Checked = true;
				NewsReader newsReader = this.Owner.GetNewsReader();
				if (newsReader == null)
				{
					return;
				}
				newsReader.ApplyFilter(NewsReader.FilterType.ShowAll);
			}

			internal void OnFilterZeroClick(object sender, EventArgs e)
			{
				this.Owner.CurrentState.Reset();
				this.FilterTodayItem.Checked = true;
				NewsReader newsReader = this.Owner.GetNewsReader();
				if (newsReader == null)
				{
					return;
				}
				newsReader.ApplyFilter(NewsReader.FilterType.ShowCurrent);
			}

			internal void OnFilterOneClick(object sender, EventArgs e)
			{
				this.Owner.CurrentState.Reset();
				this.FilterUnreadItem.Checked = true;
				NewsReader newsReader = this.Owner.GetNewsReader();
				if (newsReader == null)
				{
					return;
				}
				newsReader.ApplyFilter(NewsReader.FilterType.ShowCommunication);
			}

			internal void OnFilterTwoClick(object sender, EventArgs e)
			{
				this.Owner.CurrentState.Reset();
				this.FilterStarredItem.Checked = true;
				NewsReader newsReader = this.Owner.GetNewsReader();
				if (newsReader == null)
				{
					return;
				}
				newsReader.ApplyFilter(NewsReader.FilterType.ShowSuperVolume);
			}

			internal void OnFilterFourClick(object sender, EventArgs e)
			{
				this.Owner.CurrentState.Reset();
				this.FilterArchivedItem.Checked = true;
				NewsReader newsReader = this.Owner.GetNewsReader();
				if (newsReader == null)
				{
					return;
				}
				newsReader.ApplyFilter(NewsReader.FilterType.ShowPersonal);
			}
		}

		private sealed class SearchHandlers
		{
			public TextBoxItem SearchItem;

			public MainRibbonForm Owner;

			internal void OnSearchClick(object sender, EventArgs e)
			{
				// With no news reader, the null-conditional call drops the search.
				this.Owner.GetNewsReader()?.CommandSearch(this.SearchItem.Text);
			}

			internal void OnSearchKeyDown(object sender, KeyEventArgs e)
			{
				// Only Enter runs the search; other keys pass through untouched.
				if (e.KeyCode == Keys.Return)
				{
					NewsReader newsReader = this.Owner.GetNewsReader();
					if (newsReader == null)
					{
						return;
					}
					newsReader.CommandSearch(this.SearchItem.Text);
				}
			}
		}

		private sealed class ChartTitleHandler
		{
			public PeriodicityPair Periodicity;

			public MainRibbonForm Owner;

			internal void OnChartSelectionChanged(object sender, EventArgs e)
			{
				// A null control passes the cast and returns below; a control that is not
				// ctlChart2 makes the cast throw.
				beeChart.ctlChart2 chart = (beeChart.ctlChart2)this.Owner.GetChartControl();
				if (chart == null)
				{
					return;
				}
				// The label is only refreshed when SetPeriodicity reports true.
				if (chart.SetPeriodicity(this.Periodicity.Periodicity, this.Periodicity.Interval))
				{
					this.Owner.SetItemLabel(chart, chart.Title);
				}
			}
		}

		private sealed class ContainerItemState
		{
			public ButtonItem CrosshairItem;

			internal void OnCrosshairClick(object sender, EventArgs e)
			{
				// The button toggles its own state and passes it to a static method, so the
				// setting is not tied to one chart instance.
				this.CrosshairItem.Checked = !this.CrosshairItem.Checked;
				beeChart.ctlChart2.RibbonSetCrosshairStatus(this.CrosshairItem.Checked);
			}
		}

		private sealed class RefreshHandler
		{
			public MainRibbonForm Owner;

			public MethodInvoker InvokeDelegate;

			internal void ScheduleRefresh()
			{
				// Once the form is disposed, nothing is queued.
				if (this.Owner.IsDisposed)
				{
					return;
				}
				if (this.InvokeDelegate == null)
				{
					this.InvokeDelegate = new MethodInvoker(this.RefreshAll);
				}
				// BeginInvoke returns at once; RefreshAll runs later on the form's thread.
				this.Owner.BeginInvoke(this.InvokeDelegate);
			}

			internal void RefreshAll()
			{
				// The form may have been disposed between queueing and running, so this is checked
				// again.
				if (this.Owner.IsDisposed)
				{
					return;
				}
				// The static instance list may hold nulls, and strategies without an underlying
				// are skipped.
				foreach (ctlStrategy strategy in ctlStrategy.instances)
				{
					if (strategy != null && strategy.Underlying != null)
					{
						strategy.ReloadEmptyChains();
					}
				}
				foreach (AbstractPartControl part in ctlIxroLioPortfolio.instances)
				{
					// This list is typed as AbstractPartControl, so each entry is type-tested
					// before the cast.
					if (part is ctlIxroLioPortfolio && (part as ctlIxroLioPortfolio).Underlying != null)
					{
						((ctlIxroLioPortfolio)part).ReloadEmptyChains();
					}
				}
			}
		}

		private sealed partial class OrderStatusHandler
		{
			public ButtonItem WaitingItem;

			public ButtonItem ActiveItem;

			public ButtonItem ClosedItem;

			public ButtonItem CancelledItem2;

			public ButtonItem CancelledItem;

			public ButtonItem LegendItem;

			public MainRibbonForm Owner;

			internal void OnOrderStatusClick(object sender, EventArgs e)
			{
				UserControl orderManager = this.Owner.GetOrderManager();
				if (!(orderManager is ctlBaseOrderManager))
				{
					return;
				}
				// The manager is checked first, so with no manager the button does not toggle. The
				// new checked state then becomes StatusFilterWaiting.
				this.WaitingItem.Checked = !this.WaitingItem.Checked;
				((ctlBaseOrderManager)orderManager).StatusFilterWaiting = this.WaitingItem.Checked;
			}
		}
	}
}
