/*
 * Nested helpers for the hedge summary panel. StrategyPredicates filters entries of a
 * string-to-StrategyContext map and picks their names. ChartHolder redraws a risk-reward chart.
 * StrategyEntryState opens a maximized payoff chart window for one strategy entry and adds it to
 * the owner's riskControls. The WindowClosingHandler it wires up removes that window again when it
 * closes. Each nested class's static constructor calls SimulationOptions.RegisterResourceResolver
 * before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;

using galdaLio.Strategies;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using IxroLio.Payoff.Controls;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts;

internal sealed partial class HedgeSummaryPanel : AbstractPartControl
{
	[SecuritySafeCritical]
	internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, int key, char option) where T0 : GridPanel
	{
		int state = 5;
		while (true)
		{
			switch (state)
			{
				case 0:
				case 1:
				case 3:
				case 8:
				case 10:
					return;
				case 2:
					switch ((option ^ key) - 93)
					{
						case 0:
							state = 0; // read BloombergImportRule's state table, which is not in the source: no state, nothing set
							break;
						case 1:
							state = 0;
							break;
						default:
							state = 0;
							break;
					}
					break;
				case 4:
					panel.ShowTreeButtons = value;
					return;
				case 6:
				case 9:
					panel.EnsureVisibleAfterGrouping = value;
					return;
				case 7:
					state = 0;
					break;
				default:
					state = 0; // the state tables read here and above (RenameStrategyDialog's, PortfolioTabsControl's, BloombergImportForm's, ctlPortfolio's) are not in the source: no state, nothing set
					break;
			}
		}
	}

	[Serializable]
	internal sealed class StrategyPredicates
	{
		public static readonly StrategyPredicates Instance;

		public static Func<KeyValuePair<string, StrategyContext>, bool> VisibleFilter;

		public static Func<KeyValuePair<string, StrategyContext>, bool> HiddenFilter;

		public static Func<KeyValuePair<string, StrategyContext>, string> StrategyNameSelector;

		[SecuritySafeCritical]
		static StrategyPredicates()
		{
			SimulationOptions.RegisterResourceResolver();
			// Created only after the resolver is registered, so the instance's methods run with
			// resources already resolvable.
			Instance = new StrategyPredicates();
		}

		/// <summary>
		/// A null context is neither visible nor hidden, since both predicates return false for it;
		/// otherwise the entry is visible when HasStrategyAlerts returns false for this argument
		/// pair.
		/// </summary>
		internal bool IsVisibleStrategy(KeyValuePair<string, StrategyContext> entry)
		{
			if (entry.Value == null)
			{
				return false;
			}
			return !PortfolioHistoryControl.HasStrategyAlerts<StrategyContext>(entry.Value, 490, '\u01ff');
		}

		internal bool IsHiddenStrategy(KeyValuePair<string, StrategyContext> entry)
		{
			if (entry.Value == null)
			{
				return false;
			}
			return !PortfolioHistoryControl.HasStrategyAlerts<StrategyContext>(entry.Value, 711, '\u02d2');
		}

		/// <summary>
		/// A null context yields a null name instead of an exception, so a projection over many
		/// entries can contain nulls.
		/// </summary>
		internal string SelectStrategyName(KeyValuePair<string, StrategyContext> entry)
		{
			StrategyContext strategy = entry.Value;
			if (strategy == null)
			{
				return null;
			}
			return CorrelationPartControl.GetStrategyName<StrategyContext>(strategy, 853, '\u0320');
		}
	}

	internal sealed class ChartHolder
	{
		public ctlXHistoryRiskReward riskRewardChart;

		/// <summary>
		/// riskRewardChart must be assigned before this is called, since the field is passed
		/// straight to the redraw.
		/// </summary>
		internal void RefreshChart()
		{
			FormRenameStrategy.FastRedraw<AbstractPartControl>(riskRewardChart, 243, 193);
		}

		[SecuritySafeCritical]
		static ChartHolder()
		{
			SimulationOptions.RegisterResourceResolver();
		}
	}

	internal sealed class StrategyEntryState
	{
		public KeyValuePair<string, StrategyContext> StrategyEntry;

		public HedgeSummaryPanel Owner;

		/// <summary>
		/// Uses the standard event-handler signature so it can be attached to a UI event; Owner and
		/// StrategyEntry must be set first.
		/// </summary>
		internal void OpenStrategyWindow(object sender, EventArgs e)
		{
			var handler = new WindowClosingHandler
			{
				Opener = this,
				Window = new PayoffChartForm()
			};
			handler.Window.ActiveStrategy = StrategyEntry.Value;
			// The closing subscription is made before the window joins riskControls, so every
			// tracked window already has its removal path.
			PortfolioWorkspaceControl.AddFormClosing<FormClosingEventHandler, Form>(handler.Window, new FormClosingEventHandler(handler.OnWindowClosing), '\u02c8', 684);
			Owner.riskControls.Add(handler.Window);
			// The template comes from the chart view settings of the owner's Portfolio2, so each
			// new window follows the portfolio's current chart settings.
			handler.Window.SetTemplate(PortfolioChartControl3.GetPayoffTemplate(PortfolioSettingsForm.GetChartsViewSettings(Owner.Portfolio2, 753, 648), 723, 691));
			ChartPointRangeForm.SetWindowState<RibbonForm>(handler.Window, FormWindowState.Maximized, '\u0294', '\u02a5');
			// The window is shown modelessly, then raised and focused so it appears above the
			// panel.
			handler.Window.Show();
			handler.Window.BringToFront();
			handler.Window.Focus();
		}

		[SecuritySafeCritical]
		static StrategyEntryState()
		{
			SimulationOptions.RegisterResourceResolver();
		}
	}

	internal sealed class WindowClosingHandler
	{
		public PayoffChartForm Window;

		public StrategyEntryState Opener;

		internal void OnWindowClosing(object sender, FormClosingEventArgs e)
		{
			// If the owner's riskControls has been set to null by closing time, removal is skipped
			// instead of throwing.
			if (Opener.Owner.riskControls != null)
			{
				Opener.Owner.riskControls.Remove(Window);
			}
		}

		[SecuritySafeCritical]
		static WindowClosingHandler()
		{
			SimulationOptions.RegisterResourceResolver();
		}
	}
}
