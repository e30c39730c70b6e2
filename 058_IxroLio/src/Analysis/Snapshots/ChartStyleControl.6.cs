/*
 * Declares nested helpers for the chart style control: four small classes that each hold one
 * date-keyed snapshot entry and return its snapshot, and a holder that keeps a docked bar's
 * controls, dock sites and load flag together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.StrategyEvolution;
using IxroLio.UI;

namespace Analysis.Snapshots
{
	internal sealed partial class ChartStyleControl : AbstractPartControl
	{
		/// <summary>
		/// Select ignores both arguments and returns the stored snapshot, so Entry must be set
		/// before it is called.
		/// </summary>
		private sealed class FallbackPeriodState
		{
			public KeyValuePair<DateTime, StrategyContextSnapshot> Entry;

			internal StrategyContextSnapshot Select(DateTime date, StrategyContextSnapshot snapshot)
			{
				return Entry.Value;
			}
		}

		/// <summary>
		/// Like FallbackPeriodState, Resolve returns Entry.Value whatever is passed.
		/// </summary>
		private sealed class PeriodicityTwoState
		{
			public KeyValuePair<DateTime, StrategyContextSnapshot> Entry;

			internal StrategyContextSnapshot Resolve(DateTime date, StrategyContextSnapshot snapshot)
			{
				return Entry.Value;
			}
		}

		/// <summary>
		/// Restore likewise returns Entry.Value and ignores its arguments.
		/// </summary>
		private sealed class PeriodicityThreeState
		{
			public KeyValuePair<DateTime, StrategyContextSnapshot> Entry;

			internal StrategyContextSnapshot Restore(DateTime date, StrategyContextSnapshot snapshot)
			{
				return Entry.Value;
			}
		}

		/// <summary>
		/// Pick likewise returns only Entry.Value.
		/// </summary>
		private sealed class PeriodicityFourState
		{
			public KeyValuePair<DateTime, StrategyContextSnapshot> Entry;

			internal StrategyContextSnapshot Pick(DateTime date, StrategyContextSnapshot snapshot)
			{
				return Entry.Value;
			}
		}

		/// <summary>
		/// Groups one docked bar's toolbar, panels and six dock sites with its periodicity.
		/// </summary>
		internal sealed class BarHost
		{
			/// <summary>
			/// Defaults to false until set.
			/// </summary>
			internal bool IsLoaded;

			internal PeriodicityPair Periodicity;

			internal DockContainerItem DockItem;

			internal IContainer Components;

			internal Label StatusLabel;

			internal PanelEx ContentPanel;

			internal DockSite LeftDockSite;

			internal Bar ToolBar;

			internal DockSite TopDockSite;

			internal DockSite RightDockSite;

			internal DockSite BottomDockSite;

			internal DockSite FrameDockSite;

			internal DockSite ContainerDockSite;

			internal BarHost()
			{
			}
		}
	}
}
