/*
 * Adds scripted indicators to the chart control, refreshes their plotted values and removes them
 * again. AddIndicator calculates a script against the current bar series, picks or creates a
 * panel, registers a group with one line per output that has data, and stores the result in
 * Indicators keyed by script ID. The SeriesNames map from output index to line name is what
 * ApplyIndicatorSeries later uses to push new values into the same lines, so RefreshIndicator runs
 * CalculateIndicator first. DetachIndicator and RemoveAllIndicators take entries out of Indicators
 * and off the chart, and most paths log errors instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using miraFen.Forms;
using miraFen.Forms.SubViews;
using miraFen.Resources;
using brameDor;
using beeOptimizer;
using beeScripts;
using DataFeed;
using MetaStockDataFeed;
using PrinoTec.EasyScript;

using StockChartDX;
using System.Collections.Concurrent;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using renlaVel;
using App.Charting;

namespace miraFen
{
	public partial class ctlChart : UserControl
	{
		/// <summary>
		/// When this method is invoked, the items are added to the chart
		/// </summary>
		/// <param name="indicator"></param>
		/// <param name="preferredPanel"></param>
		/// <param name="update"></param>
		/// <param name="previousPanelCount"></param>
		/// <param name="preferredGroupName"></param>
		/// <param name="preferredLinesNames"></param>
		/// <returns></returns>
		public TChartIndicator AddIndicator(brameDor.ScriptedIndicator indicator, int preferredPanel = -1, bool update = true, int previousPanelCount = -1, string preferredGroupName = null, Dictionary<int, string> preferredLinesNames = null)
		{
			try
			{
				if (indicator == null)
					return null;

				// calculate
				var indicatorResults = indicator.Calculate(objectProperties.BarSeries, false, true);

				// Only a ConcurrentDictionary result is checked for emptiness; an empty one ends
				// the call with null, after the chart update call when update is set, so nothing
				// is stored in Indicators.
				if (indicatorResults is ConcurrentDictionary<String, TaSdkField>)
				{
					if (indicatorResults.Count < 1)
					{
						if (update)
							LineOnCloseSettingsForm.UpdateChart(StockChartX1, 'ψ', 971);

						return null;
					}
				}

				// With update set, this call is matched by the Freeze(false) and Update() at the
				// end of the method, so the chart is redrawn once after all lines are added.
				if (update)
					TradeState.ApplyChartOptions(StockChartX1, true, 838, 'Ϳ');

				// Panel 0 is the default, kept for overlay scripts when no panel is preferred.
				var panel = 0;

				// Adds panels until the count reaches previousPanelCount, so a preferredPanel
				// index from an earlier layout can exist; e.g. with 1 panel and previousPanelCount
				// 3, the loop adds panels until GetPanelCount returns 3.
				if (previousPanelCount > 0)
				{
					while (BacktestController2.GetPanelCount(StockChartX1, 292, 'Ĉ') < previousPanelCount)
						miraFen.Resources.ctlChart.AddChartPanel2(StockChartX1, 656, 673);
				}

				// user assign preffered panel
				if (preferredPanel >= 0)
				{
					// A preferred index at or beyond the current count gets a fresh panel whose
					// index comes from the add call; e.g. with 2 panels, preferredPanel 5 does not
					// become panel 5.
					var count = BacktestController2.GetPanelCount(StockChartX1, 628, 'ɘ');

					// if user choose panel with is higher than we have, we create new one
					if (preferredPanel >= count)
						panel = miraFen.Resources.ctlChart.AddChartPanel2(StockChartX1, 839, 886);
					else
						panel = preferredPanel;
				}
				// overlays stay on the price panel, others get a new one
				else if (!miraFen.Resources.beeAnalyzerDialogManager.IsOverlayScript(indicator.script, '\u001E', 3))
				{
					panel = miraFen.Resources.ctlChart.AddChartPanel2(StockChartX1, 764, 717);
				}

				string groupName;

				// Without a preferred group name, a new GUID, formatted and lowercased, becomes
				// the group name, so two instances of the same script get separate groups.
				if (ImbalanceStyleEditor.IsNullOrEmptyText(preferredGroupName, 384, 497))
				{
					var groupId = ChartSettingsPanel3.CreateGuid(245, 247);
					groupName = FormOpenPositionSettings.ToLowerText(FormOpenPositionSettings.FormatGuid(ref groupId, "Default", 662, 726), 'ȸ', 'ɑ');
				}
				else
					groupName = preferredGroupName;

				var shortName = miraFen.Resources.ctlChartRibbon.GetShortName(indicator, 470, 388);

				var chartIndicator = new TChartIndicator
				{
					Script = indicator,
					GroupName = groupName,
					PanelIndex = panel
				};

				// paramNames stays null for a script with no parameters.
				List<string> paramNames = null;

				if (indicator.script.Params.Count > 0)
					paramNames = indicator.script.Params.Select(OrderKeySelectors.Instance.GetParamLabel).ToList();

				StockChartX1.AddIndicatorGroup(groupName, shortName, miraFen.Resources.frmObjectProperties.GetIndicatorName(indicator, 933, 910), paramNames, panel);

				// Output index i ties together script outputs, ResultsIndexed,
				// CustomColorsIndexed, preferredLinesNames and SeriesNames; outputs that are null
				// or have no result data get no line and no SeriesNames entry.
				for (var i = 0; i < indicator.script.Outputs.Count; i++)
				{
					var output = indicator.script.Outputs[i];
					if (output == null) 
						continue;

					if (!indicator.ResultsIndexed.TryGetValue(i, out var opData) || opData?.Data == null)
						continue;

					string sReferenceName = null;
					
					// Is there any custom name for this line?
					if (preferredLinesNames != null)
					{
						// A missing key leaves sReferenceName null, so a generated GUID name is
						// used below.
						preferredLinesNames.TryGetValue(i, out sReferenceName);
					}

					if (ImbalanceStyleEditor.IsNullOrEmptyText(sReferenceName, 277, 356))
					{
						var lineId = ChartSettingsPanel3.CreateGuid(810, 808);
						sReferenceName = FormOpenPositionSettings.ToLowerText(FormOpenPositionSettings.FormatGuid(ref lineId, "Output #0", 974, 910), 'ʻ', '˒');
					}

					var outputName = IntrabarsVolumeEditor.GetOutputName(output, '\'', 71);
					ChartSelectionDialog.AddIndicatorLine2(StockChartX1, groupName, sReferenceName, outputName as string, miraFen.Resources.chartStrategy.ConvertToD2DColor(miraFen.Resources.frmOrderCancelOrder.GetDefaultColor(output, 'ό', 927), 'ƪ', 495), BacktestController2.GetOutputWidth(output, 941, 938), (StockChartDX.LineStyle)miraFen.Resources.ctlSidebarAlerts.GetLineStyle(output, 'Õ', 174), 46, '\u001A');

					// Recording the line name under its output index lets ApplyIndicatorSeries
					// find this line on later refreshes.
					chartIndicator.SeriesNames.Add(i, sReferenceName);

					object data = null, colorData = null;

					data = opData.Data;

					// Color data is optional and stays null when the output has no custom color
					// entry.
					if (indicator.CustomColorsIndexed.ContainsKey(i))
						colorData = indicator.CustomColorsIndexed[i]?.Data;

					StockChartX1.SetIndicatorValues(groupName, sReferenceName, data as IList<double>, colorData as IList<double>);
				}

				if (update)
				{
					StockChartX1.Freeze(false);
					StockChartX1.Update();
				}

				// Adding a script whose ID is already present replaces the stored entry with this
				// one.
				Indicators.AddOrUpdate(chartIndicator.Script.ID, chartIndicator, (id, existing) => chartIndicator);
				
				return chartIndicator;
			}
			catch (Exception ex)
			{
				// Any failure is logged and reported as null, the same as an empty result.
				Logger.Main.Error(ex);

				return null;
			}
		}

		/// <summary>
		/// Recalculates the script in place on the current bar series; with no series or fewer than
		/// 3 bars the previous results are kept.
		/// </summary>
		private void CalculateIndicator(TChartIndicator indicator)
		{
			try
			{
				if (indicator == null)
					return;

				var barCount = objectProperties.BarSeries != null ? ctlObjectPropertiesAlert.GetBarCount(objectProperties.BarSeries, 'â', 133) : 0;

				if (barCount < 3)
					return;

				indicator.Script.Calculate(objectProperties.BarSeries, true, true);
			}
			catch (Exception exception)
			{
				ChartSettingsForm.GetLogger(327, 'Ĵ').Error(exception);
			}
		}

		/// <summary>
		/// Rewrites existing lines from the script's latest results, skipping outputs with no
		/// recorded line name or no data; a pass below 1 does nothing.
		/// </summary>
		private void ApplyIndicatorSeries(TChartIndicator indicator, int pass, bool update)
		{
			try
			{
				if (indicator == null || pass < 1)
					return;

				var groupName = indicator.GroupName;

				for (var i = 0; i < indicator.Script.script.Outputs.Count; i++) 
				{
					if (indicator.Script.script.Outputs[i] == null)
						continue;

					if (!indicator.SeriesNames.TryGetValue(i, out var name) || ImbalanceStyleEditor.IsNullOrEmptyText(name, 1007, 926))
						continue; 

					if (!indicator.Script.ResultsIndexed.TryGetValue(i, out var field) || field?.Data == null)
						continue;

					var data = field.Data;
					object colorData = null;

					// If there are any colors, add
					if (indicator.Script.CustomColorsIndexed.ContainsKey(i))
						colorData = indicator.Script.CustomColorsIndexed[i]?.Data;

					StockChartX1.SetIndicatorValues(groupName, name, data, colorData as IList<double>);
				}

				if (update)
					LineOnCloseSettingsForm.UpdateChart(StockChartX1, 'ˇ', 708);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void RefreshIndicator(TChartIndicator indicator, bool recalculate, double value, bool update)
		{
			// Calculation has to run before applying, since ApplyIndicatorSeries only reads
			// ResultsIndexed.
			CalculateIndicator(indicator);
			this.ApplyIndicatorSeries(indicator, 1, update);
		}

		/// <summary>
		/// Remove indicator
		/// </summary>
		/// <param name="indicator"></param>
		/// <param name="useFreeze"></param>
		private void DetachIndicator(TChartIndicator indicator, bool useFreeze = true)
		{
			// With useFreeze set, the removal from Indicators and the chart call for the group sit
			// between the true and false ApplyChartOptions calls; RemoveIndicatorFromCharts runs
			// afterward. A null indicator throws here and is only logged.
			try
			{
				if (useFreeze) 
					TradeState.ApplyChartOptions(StockChartX1, true, 498, 'ǋ');

				Indicators.TryRemove(indicator.Script.ID, out _);
				AreaStyleEditor.SetDisplaySymbol(StockChartX1, indicator.GroupName, 832, 808);

				if (useFreeze)
					TradeState.ApplyChartOptions(StockChartX1, false, 234, 'Ó');

				RemoveIndicatorFromCharts(indicator);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		// Remove all items from chart
		public void RemoveAllIndicators(bool useFreeze = true)
		{
			// Each detach gets false so the chart is not toggled once per indicator; the single
			// outer ApplyChartOptions(true) is ended with Freeze(false).
			if (useFreeze)
				TradeState.ApplyChartOptions(StockChartX1, true, 707, '˺');

			foreach (var indicator in Indicators)
				DetachIndicator(indicator.Value, false);

			if (useFreeze)
				StockChartX1.Freeze(false);
		}

		/// <summary>
		///  Add indicator to chart
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void BtnIndicator_Click(object sender, EventArgs e)
		{
			// Adds an indicator to whichever chart activeChartGetter returns; nothing happens if
			// the sender is not a ButtonItem or no chart is active.
			var btn = sender as ButtonItem;

			if (btn == null)
				return;

			var ctl = activeChartGetter?.Invoke();
			ctl?.AddIndicator(BinaryExtensions.GetItemText<BaseItem>(btn, '͗', 864));
		}
    }
}
