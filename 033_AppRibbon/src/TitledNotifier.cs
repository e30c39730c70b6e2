/*
 * Keeps a title, an owner filter and a change event, storing the title and handler list in a
 * private state field. Subscribing and unsubscribing use a lock-free compare-and-swap loop, and
 * RaiseChanged reads the handler list once before invoking it. Static generic helpers each forward
 * to one property or call on a combo box, list item, settings object, strategy control, portfolio
 * or watchlist. A nested struct groups a data feed with a chart's layout panel, caption label and
 * panel.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Plugins;
using IxroLio.Strategy.Controls;
using galdaLio;
using static brameDor.Resources.Forms.Common;
using beeUI;
using dalmeRel;
using DataFeed;
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed class TitledNotifier
	{
		public ItemFilter Owner { get; set; }

		public string Title
		{
			get
			{
				return this.state.Title;
			}
			set
			{
				this.state.Title = value;
			}
		}

		public event EventHandler Changed
		{
			add
			{
				// Combine with a snapshot and publish only if the field still holds it; when
				// another thread got there first, CompareExchange returns the newer list and the
				// loop retries with it.
				EventHandler current = this.state.Changed;
				EventHandler original;
				do
				{
					original = current;
					EventHandler combined = (EventHandler)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.state.Changed, combined, original);
				}
				while (current != original);
			}
			remove
			{
				EventHandler current = this.state.Changed;
				EventHandler original;
				do
				{
					original = current;
					// Removing a handler that was never added leaves the list as it was, and the
					// swap succeeds on the first pass.
					EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.state.Changed, reduced, original);
				}
				while (current != original);
			}
		}

		public TitledNotifier(ItemFilter owner, string title, EventHandler changed)
		{
			this.Owner = owner;
			this.Title = title;
			// A null handler is skipped, so a notifier can start with no subscribers.
			if (changed != null)
			{
				this.Changed += changed;
			}
		}

		internal void RaiseChanged()
		{
			// The local copy keeps a concurrent unsubscribe from emptying the list between the
			// null check and the call.
			EventHandler handler = this.state.Changed;
			if (handler == null)
			{
				return;
			}
			handler(this, EventArgs.Empty);
		}

		internal static void ApplyStyle<TCombo>(TCombo comboBox, eDotNetBarStyle style, char keyA, char keyB) where TCombo : ComboBoxEx
		{
			comboBox.Style = style;
		}

		internal static object GetItemTag<TItem>(TItem item, int keyA, int keyB) where TItem : ListViewItem
		{
			return item.Tag;
		}

		internal static object GetSetting<TKey, TSettings>(TSettings settings, TKey key, int keyA, int keyB) where TKey : class where TSettings : SettingsBase
		{
			// Settings are looked up by name, so a key that is not a string throws
			// InvalidCastException here.
			return settings[(string)(object)key];
		}

		internal static galdaLio.Analysis.OptionEvaluatorInput GetStrategyOptionInput<TStrategy>(TStrategy strategy, char keyA, char keyB) where TStrategy : ctlStrategy
		{
			return strategy.StrategyAnalysis_XInput;
		}

		internal static int GetComparisonIndex<TStrategy>(TStrategy strategy, char keyA, int keyB) where TStrategy : ctlStrategy
		{
			return strategy.ComparisonStrategyIndex;
		}

		internal static PeriodicityPair GetPeriodicity<TStrategy>(TStrategy strategy, short keyA, char keyB) where TStrategy : ctlStrategy
		{
			return strategy.VegaInOutTimeFrame;
		}

		internal static void ClosePortfolio<TPortfolio>(TPortfolio portfolio, char keyA, int keyB) where TPortfolio : PortfolioData
		{
			frmPortfolioAvailablePlugins.CloseByPortfolio(portfolio);
		}

		internal static string GetWatchlistTitle<TWatchlist>(TWatchlist watchlist, short keyA, char keyB) where TWatchlist : ctlWatchlist
		{
			return watchlist.Title;
		}

		/// <summary>
		/// The event accessors swap the Changed list in place on this field by reference.
		/// </summary>
		private ItemState state;

		[StructLayout(LayoutKind.Auto)]
		internal struct ChartControls
		{
			internal IDataFeed Feed;

			internal beeTableLayoutPanel Layout;

			internal System.Windows.Forms.Label Caption;

			internal PanelEx Panel;
		}
	}
}
