/*
 * Event-handler objects for ribbon controls that push the user's choices into the active strategy
 * view: toggling the crosshair, refreshing and applying the periodicity menu, and setting
 * volatility skew selections and strike count. Each object holds references to its ribbon items
 * and the owning form, and these must be assigned before its handler is wired to an event. Every
 * handler first fetches the current part through Owner.GetStrategy and returns quietly when that
 * is not a usable strategy. The skew handlers also require a volatility view or a valid combo
 * selection, so the ribbon can fire them at any time without error.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using DataFeed;
using IxroLio.UI;
using beeUI;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using IxroLio.Volatility.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		private sealed partial class CrosshairToggleHandler
		{
			public DevComponents.DotNetBar.ButtonItem CrosshairItem;

			public CrosshairToggleHandler()
			{
			}

			/// <summary>
			/// Flips the button's checked state, then copies the new state to the strategy, so the
			/// ribbon button and the chart flag stay in step.
			/// </summary>
			internal void ApplyCrosshairState(object sender, System.EventArgs e)
			{
				IxroLio.UI.AbstractPartControl control = this.Owner.GetStrategy();
				// When the active part is not a strategy, the button is left unchanged and keeps
				// its current state.
				if (!(control is IxroLio.Strategy.Controls.ctlStrategy))
				{
					return;
				}
				RibbonIcebergStrategyGeneral.SetItemChecked<DevComponents.DotNetBar.ButtonItem>(this.CrosshairItem, !ChartCommandHelper.IsItemChecked<DevComponents.DotNetBar.ButtonItem>(this.CrosshairItem, 'Ō', 'Ė'), 21, 48);
				(control as IxroLio.Strategy.Controls.ctlStrategy).StockVolatilityHasCrosshair = this.CrosshairItem.Checked;
			}
		}

		private sealed class PeriodicityMenuBuilder
		{
			public MainRibbonForm Owner;

			public DevComponents.DotNetBar.ButtonItem PeriodicityRootItem;

			public PeriodicityMenuBuilder()
			{
			}

			/// <summary>
			/// Re-syncs the checkmarks of the periodicity submenu with the strategy's current
			/// periodicity, which lets the menu show the right item whenever it is opened.
			/// </summary>
			internal void UpdatePeriodicityItems(object sender, System.EventArgs e)
			{
				// Skips the work unless the helper reports the root item as expanded.
				if (!frmStrategySettings.IsItemExpanded<DevComponents.DotNetBar.BaseItem>(this.PeriodicityRootItem, 715, 'ː'))
				{
					return;
				}
				IxroLio.UI.AbstractPartControl control = this.Owner.GetStrategy();
				if (!(control is IxroLio.Strategy.Controls.ctlStrategy))
				{
					return;
				}
				DataFeed.PeriodicityPair current = (DataFeed.PeriodicityPair)ComboItemHelper.GetStrategyPeriodicity<IxroLio.Strategy.Controls.ctlStrategy>(control as IxroLio.Strategy.Controls.ctlStrategy, '\u0086', 147);
				// A strategy with no periodicity leaves the existing checkmarks untouched instead
				// of clearing them.
				if (current == null)
				{
					return;
				}
				// The manual MoveNext loop with a finally that disposes the enumerator when it is
				// IDisposable behaves the same as a foreach over the subitems.
				IEnumerator items = (IEnumerator)chartStrategy.GetCollectionEnumerator<CollectionBase>(RibbonIcebergStrategyComparison.GetSubItems<DevComponents.DotNetBar.BaseItem>(this.PeriodicityRootItem, 'ζ', 896), '\u0008', 'b');
				try
				{
					while (items.MoveNext())
					{
						// This direct cast requires every subitem to be a ButtonItem; a null entry
						// is skipped.
						DevComponents.DotNetBar.ButtonItem item = (DevComponents.DotNetBar.ButtonItem)items.Current;
						if (item == null)
						{
							continue;
						}
						DataFeed.PeriodicityPair periodicity = StartupForm.GetItemTag<DevComponents.DotNetBar.BaseItem>(item, '͆', '̉') as DataFeed.PeriodicityPair;
						if (periodicity != null)
						{
							// Items match on Seconds alone. For example, with a current value of
							// 60, an item tagged 60 is checked and one tagged 300 is unchecked,
							// and any two items tagged 60 would both be checked.
							item.Checked = periodicity.Seconds == current.Seconds;
						}
						else
						{
							// A subitem whose tag is not a PeriodicityPair is always unchecked, so
							// it never shows as the active periodicity.
							RibbonIcebergStrategyGeneral.SetItemChecked<DevComponents.DotNetBar.ButtonItem>(item, false, 515, 550);
						}
					}
				}
				finally
				{
					IDisposable disposable = items as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
		}

		private sealed class PeriodicityApplier
		{
			/// <summary>
			/// The periodicity this menu item applies; each submenu item gets its own applier bound
			/// to its own value.
			/// </summary>
			public DataFeed.PeriodicityPair Periodicity;

			public MainRibbonForm.PeriodicityMenuBuilder Builder;

			public PeriodicityApplier()
			{
			}

			internal void ApplyPeriodicity(object sender, System.EventArgs e)
			{
				// The direct cast expects the active part to be a ctlStrategy; a null part gets
				// past the cast and is caught by the check below.
				IxroLio.Strategy.Controls.ctlStrategy strategy = (IxroLio.Strategy.Controls.ctlStrategy)this.Builder.Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				FeedConnection.ApplyPeriodicity<IxroLio.Strategy.Controls.ctlStrategy, DataFeed.PeriodicityPair>(strategy, this.Periodicity, 304, 'Ş');
			}
		}

		private sealed class ComboContext
		{
			public DevComponents.DotNetBar.ComboBoxItem FirstSkewItem;

			public DevComponents.DotNetBar.ComboBoxItem SecondSkewItem;

			public DevComponents.DotNetBar.ComboBoxItem ThirdSkewItem;

			public MainRibbonForm Owner;

			public ComboContext()
			{
			}

			/// <summary>
			/// The three skew handlers share one pattern and differ only in the combo they read and
			/// the strategy method they call. Each one needs both a strategy and a volatility view
			/// before it applies a non-null expiry selection.
			/// </summary>
			internal void OnSkewStrikeSelection1(object sender, System.EventArgs e)
			{
				IxroLio.Strategy.Controls.ctlStrategy strategy = this.Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				if (RibbonIcebergVolatilityFinder.GetVolatilityView<IxroLio.UI.AbstractPartControl>(strategy, '\u0018', 100) == null)
				{
					return;
				}
				DataFeed.OptionChainTradingClassExpirySelection selection = RibbonTools.GetSelectedItem<DevComponents.DotNetBar.ComboBoxItem>(this.FirstSkewItem, '͠', '͊') as DataFeed.OptionChainTradingClassExpirySelection;
				if (selection == null)
				{
					return;
				}
				strategy.VolatilityViewSetSkewByStrikeSelection1(selection);
			}

			internal void OnSkewStrikeSelection2(object sender, System.EventArgs e)
			{
				IxroLio.Strategy.Controls.ctlStrategy strategy = (IxroLio.Strategy.Controls.ctlStrategy)this.Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				if (RibbonIcebergVolatilityFinder.GetVolatilityView<IxroLio.UI.AbstractPartControl>(strategy, 'Ő', 300) == null)
				{
					return;
				}
				DataFeed.OptionChainTradingClassExpirySelection selection = RibbonTools.GetSelectedItem<DevComponents.DotNetBar.ComboBoxItem>(this.SecondSkewItem, 'ɺ', 'ɐ') as DataFeed.OptionChainTradingClassExpirySelection;
				if (selection == null)
				{
					return;
				}
				strategy.VolatilityViewSetSkewByStrikeSelection2(selection);
			}

			internal void OnSkewStrikeSelection3(object sender, System.EventArgs e)
			{
				IxroLio.Strategy.Controls.ctlStrategy strategy = this.Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				if (RibbonIcebergVolatilityFinder.GetVolatilityView<IxroLio.UI.AbstractPartControl>(strategy, 'ʣ', 735) == null)
				{
					return;
				}
				DataFeed.OptionChainTradingClassExpirySelection selection = RibbonTools.GetSelectedItem<DevComponents.DotNetBar.ComboBoxItem>(this.ThirdSkewItem, 'j', '@') as DataFeed.OptionChainTradingClassExpirySelection;
				if (selection == null)
				{
					return;
				}
				strategy.VolatilityViewSetSkewByStrikeSelection3(selection);
			}
		}

		private sealed class StrategyComboContext
		{
			public DevComponents.DotNetBar.ComboBoxItem StrikeCountItem;

			public MainRibbonForm Owner;

			public StrategyComboContext()
			{
			}

			/// <summary>
			/// Reads the strike count from the combo first and only then checks for a strategy and
			/// a volatility view.
			/// </summary>
			internal void ApplySkewNumStrikes(object sender, System.EventArgs e)
			{
				beeUI.ComboItem item = RibbonTools.GetSelectedItem<DevComponents.DotNetBar.ComboBoxItem>(this.StrikeCountItem, 'ƥ', 'Ə') as beeUI.ComboItem;
				if (item == null)
				{
					return;
				}
				// A value of 17 is used when the combo value can't be unboxed as an int. A boxed
				// long or a string throws InvalidCastException, and a null Value throws
				// NullReferenceException. Both are caught and the count falls back to 17.
				int numStrikes = 17;
				try
				{
					numStrikes = (int)item.Value;
				}
				catch
				{
					numStrikes = 17;
				}
				IxroLio.Strategy.Controls.ctlStrategy strategy = (IxroLio.Strategy.Controls.ctlStrategy)this.Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				if (RibbonIcebergVolatilityFinder.GetVolatilityView<IxroLio.UI.AbstractPartControl>(strategy, 'Ɇ', 570) == null)
				{
					return;
				}
				strategy.VolatilityViewSetSkewByStrikeNumStrikes(numStrikes);
			}
		}

		private sealed partial class ChartContainer
		{
			public DevComponents.DotNetBar.ComboBoxItem SelectionItem1;

			public DevComponents.DotNetBar.ComboBoxItem SelectionItem2;

			public DevComponents.DotNetBar.ComboBoxItem ExpiryItem;

			public MainRibbonForm Owner;

			public ChartContainer()
			{
			}

			/// <summary>
			/// Applies the first skew selection from SelectionItem1, with the same guards as the
			/// strike-selection handlers: it needs a strategy, a volatility view and a non-null
			/// selection.
			/// </summary>
			internal void ApplySkewSelection(object sender, System.EventArgs e)
			{
				IxroLio.Strategy.Controls.ctlStrategy strategy = this.Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				if (RibbonIcebergVolatilityFinder.GetVolatilityView<IxroLio.UI.AbstractPartControl>(strategy, 'ʦ', 730) == null)
				{
					return;
				}
				DataFeed.OptionChainTradingClassExpirySelection selection = RibbonTools.GetSelectedItem<DevComponents.DotNetBar.ComboBoxItem>(this.SelectionItem1, 'ț', 'ȱ') as DataFeed.OptionChainTradingClassExpirySelection;
				if (selection == null)
				{
					return;
				}
				strategy.VolatilityViewSetSkewSelection1(selection);
			}
		}
	}
}
