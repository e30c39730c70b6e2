/*
 * Fills the chartLayout table with one risk-reward history chart for each strategy of Portfolio2,
 * taken in key order. Entries with a null value, or for which HasStrategyAlerts returns true, are
 * skipped. Each remaining chart is configured, placed cell by cell left to right and top to
 * bottom, wired to its handlers, and added to HistoryControls.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using galdaLio.Portfolio;
using galdaLio.Strategies;

using IxroLio.UI;
using IxroLio.Payoff.Controls;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts {
	internal sealed partial class HedgeSummaryPanel : AbstractPartControl {

		private void BuildStrategyCharts(int rows, int columns)
		{
			if ( Portfolio2 == null ) return;
			if ( Portfolio2.Strategies == null ) return;

			PortfolioWorkspace.SetTimerInterval<System.Windows.Forms.Timer>(chartBindings.refreshTimer, 100, 57, 33);

			// How many strategies we need to show...
			int index = 0;
			// This count is what marks the final chart, which then stretches over the leftover
			// cells of its row.
			int visibleCount = Portfolio2.Strategies.Count(StrategyPredicates.Instance.IsHiddenStrategy);

			var ordered = Portfolio2.Strategies.OrderBy(i => i.Key);
			foreach ( var entry in ordered ) {
				// The state keeps this entry and panel so the double-click handler can open the
				// window for this strategy.
				var state = new StrategyEntryState();
				state.Owner = this;
				state.StrategyEntry = entry;

				// Skipped entries take no cell, because index only advances in the finally block
				// below.
				if ( state.StrategyEntry.Value == null )
					continue;
				
				if ( PortfolioHistoryControl.HasStrategyAlerts<StrategyContext>(state.StrategyEntry.Value, 284, 'ĉ') )
					continue;

				try {
					// Row-major placement, for example with 3 columns index 4 gives row 1, column
					// 1.
					var row = index / columns;
					var column = index - row * columns;

					ctlXHistoryRiskReward chart = new ctlXHistoryRiskReward();
					BackgroundHelpers.SetDock<Control>(chart, DockStyle.Fill, 126, ' ');
					ImportHelper.SetChartOption<ctlXHistoryRiskReward>(chart, false, 'g', 57);
					GallalorImport.ApplyRiskRewardToggles<ctlXHistoryRiskReward>(chart, false, 'ύ', 943);
					GallalorImport.ApplyRiskRewardToggles<ctlXHistoryRiskReward>(chart, false, '͙', 826);
					ImportHelper.SetChartOption<ctlXHistoryRiskReward>(chart, true, 'ä', 187);
					MarkerAttribute.SetSettingsMenuVisible<ctlXHistoryRiskReward>(chart, false, 907, 947);
					GallalorImport.ApplyRiskRewardToggles<ctlXHistoryRiskReward>(chart, false, 'χ', 931);
					PortfolioPanel.ConfigureRiskRewardChart<ctlXHistoryRiskReward>(chart, false, '΅', 976);
					PortfolioChartPart.SetShowNoData<ctlXHistoryRiskReward>(chart, false, 91, 56);
					PortfolioPanel.ConfigureRiskRewardChart<ctlXHistoryRiskReward>(chart, false, 'ί', 1017);
					ImportHelper.SetChartOption<ctlXHistoryRiskReward>(chart, true, 'υ', 933);
					PortfolioExposureSettingsControl.SetTooltipEnabled<ctlXHistoryRiskReward>(chart, true, 'ƾ', 491);

					ctlViewHistoryMesh.AddControlToLayout<Control, TableLayoutControlCollection>(StrategyGridForm.GetTableControls<TableLayoutPanel>(chartLayout, 834, 843), chart, column, row, 896, 1010);
					PortfolioExposureSettingsControl.SetControlRowSpan<TableLayoutPanel, Control>(chartLayout, chart, 1, 276, 279);

					int columnSpan = 1;
					// With a 2 by 3 grid and a count of 4, index 3 spans 6 - 3 = 3 columns.
					if ( index == visibleCount - 1 )
						columnSpan = columns * rows - index;
					chartLayout.SetColumnSpan(chart, columnSpan);
					HistoryControls.Add(chart);

					chart.OnChartDoubleClick += new EventHandler(state.OpenStrategyWindow);
					chart.OnInfoBarChanged += new EventHandler(RefreshInfoBar);

					chart.Strategy = state.StrategyEntry.Value;
					if ( Portfolio2.ChartsViewSettings != null )
					{
						chart.ApplyTemplate(Portfolio2.ChartsViewSettings.VerticalCharts);
					}
				}
				catch ( Exception ex ) {
					// A failure is logged and the loop goes on with the next strategy.
					zalneBex.Logger.Iceberg.Error(ex);
				}
				finally {
					// Advancing here even after an exception leaves the failed chart's cell empty
					// instead of shifting later charts.
					index++;
				}
			}
		}
	}

}
