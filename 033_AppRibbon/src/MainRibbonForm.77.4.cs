/*
 * Refreshes ribbon buttons and bars from the current state of a ctlStrategy control, reading its
 * basket, chain and chart flags and its strategy settings. MonitorTab offers two refresh methods
 * for its own controls, and DockItemState holds public references to strategy-tab items with one
 * refresh method for them. Each method returns at once when the control passed in is null and
 * skips any item reference that is null. Items are only written, never read back.
 */
using System;
using System.Collections.Generic;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.Workflow;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class MonitorTab
		{
			/// <summary>
			/// The SecondActionButton check shows whether basket trades are open, and ActionBar is
			/// enabled only while the strategy control has basket trades.
			/// </summary>
			public void UpdateBasketState(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				if (SecondActionButton != null)
				{
					SecondActionButton.Checked = p.BasketTradesOpened;
				}
				if (ActionBar != null)
				{
					ActionBar.Enabled = p.HasBasketTrades;
				}
			}

			public void UpdateViewState(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				if (ActionBar != null)
				{
					ActionBar.Enabled = p.HasBasketTrades;
				}
				// OptionsItem changes only when it is visible and ActionBar was just enabled;
				// otherwise it keeps its previous Enabled state.
				if (OptionsItem != null && OptionsItem.Visible && ActionBar != null && ActionBar.Enabled)
				{
					OptionsItem.Enabled = p.HasChainOptions;
				}
				if (FourthActionButton != null)
				{
					// Null when there is no Strategy or when the list itself comes back null.
					List<Security> securities = p.Strategy?.GetOrderedSecuritiesList();
					if (securities == null)
					{
						FourthActionButton.Enabled = false;
						// The snapshot button below is still updated.
						goto UpdateSnapshots;
					}
					int optionCount = 0;
					// The button ends enabled only if every active security with a nonzero
					// quantity is an Option and at least one exists. Two options plus an inactive
					// stock enable it; one option plus an active stock of quantity 5 disables it.
					foreach (Security security in securities)
					{
						if (security == null || !security.ActiveForTrading)
						{
							continue;
						}
						if (Math.Abs(security.Quantity) < double.Epsilon)
						{
							continue;
						}
						if (!(security is Option))
						{
							FourthActionButton.Enabled = false;
							// The snapshot button below is still updated.
							goto UpdateSnapshots;
						}
						optionCount++;
					}
					FourthActionButton.Enabled = optionCount > 0;
				}
				UpdateSnapshots:
				if (FirstActionButton != null)
				{
					// Null when Strategy or Settings is missing, which GetValueOrDefault turns
					// into false, so the button is disabled and unchecked.
					bool? snapshotsEnabled = p.Strategy?.Settings?.SnapshotsEnabled;
					FirstActionButton.Enabled = snapshotsEnabled.GetValueOrDefault();
					FirstActionButton.Checked = FirstActionButton.Enabled;
				}
			}
		}

		internal sealed class DockItemState
		{
			public RibbonTabItem StrategyTab;

			public ButtonItem NewItem;

			public ButtonItem RunItem;

			public ButtonItem ShowItem;

			public ButtonItem RecalcItem;

			public ButtonItem ScanItem;

			public ButtonItem ModeItem;

			public ButtonItem ExportItem;

			public RibbonBar BasketBar;

			public RibbonBar ChainBar;

			public ButtonItem OrdersItem;

			public ButtonItem ExpiryItem;

			public ButtonItem ResetItem;

			public ButtonItem AdvancedItem;

			public void UpdateStrategyState(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				if (RunItem != null)
				{
					RunItem.Checked = p.BasketTradesOpened;
				}
				bool enabled = false;
				StrategyContext strategy = p.Strategy;
				if (strategy != null)
				{
					if (RecalcItem != null && strategy.Settings != null)
					{
						RecalcItem.Checked = strategy.Settings.AutoRecalculate;
					}
					if (ScanItem != null)
					{
						WorkflowExtension extension = strategy.GetExtension(typeof(WorkflowExtension)) as WorkflowExtension;
						// ScanItem keeps its previous check state when there is no workflow
						// extension or it has no manager.
						if (extension != null && extension.Manager != null)
						{
							ScanItem.Checked = extension.Manager.IsRunning;
						}
					}
					if (strategy.Settings != null)
					{
						// True for every chain view mode except Simple; stays false when Settings
						// is null, which disables the four items below.
						enabled = strategy.Settings.ChainViewMode != ChainViewMode.Simple;
					}
					if (OrdersItem != null)
					{
						OrdersItem.Enabled = enabled;
					}
					if (ExpiryItem != null)
					{
						ExpiryItem.Enabled = enabled;
					}
					if (ResetItem != null)
					{
						ResetItem.Enabled = enabled;
					}
					if (AdvancedItem != null)
					{
						AdvancedItem.Enabled = enabled;
					}
				}
				else
				{
					// With no strategy, only the recalc and scan checks are cleared; the orders,
					// expiry, reset and advanced items keep their state.
					if (RecalcItem != null)
					{
						RecalcItem.Checked = false;
					}
					if (ScanItem != null)
					{
						ScanItem.Checked = false;
					}
				}
				if (BasketBar != null)
				{
					BasketBar.Enabled = p.HasBasketTrades;
				}
				if (ChainBar != null)
				{
					ChainBar.Enabled = p.HasChainOptions;
				}
				if (ShowItem != null)
				{
					// ShowItem can be used only while the chart shows the Payoff view.
					ShowItem.Enabled = p.CurrentChartView == ctlChartsCompound.CurrentViewEnum.Payoff;
					ShowItem.Checked = p.TriggerLevelsOpened;
				}
			}
		}
	}
}
