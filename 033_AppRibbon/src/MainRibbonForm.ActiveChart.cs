/*
 * Manages chart panels on the ribbon form: resolving the active chart, choosing a chart through a
 * dialog, building and docking a new ctlChart, re-docking charts returned by
 * ctlChart.RibbonLoadChart, adding a searched indicator to the active chart, and finding an open
 * chart by strategy link id. SelectChart and CreateChart check InvokeRequired. Off the UI thread
 * they pass the work to a helper object invoked on the form, then return that object's Chart
 * field. Newly created and reloaded charts follow the same path: WireChartEvents first, then
 * CreateDockContainer with the chart's Title and ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using miraFen;
using DataFeed;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal ctlChart GetActiveChart()
		{
			// The as-cast yields null when the resolved active control is not a chart, so every
			// caller null-checks the result.
			return this.ResolveActiveControl() as ctlChart;
		}

		public ctlChart SelectChart(SymbolSelection symbol = null)
		{
			MainRibbonForm.ChartLoader2 loader = new MainRibbonForm.ChartLoader2();
			loader.Owner = this;
			loader.Symbol = symbol;
			// Off the UI thread, loader.LoadChart runs through InvokeOnControl, and the method
			// returns whatever the loader left in its Chart field.
			if (base.InvokeRequired)
			{
				loader.Chart = null;
				RibbonNewsReader.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(loader.LoadChart), 'ϼ', 917);
				return loader.Chart;
			}
			using (FrmSelectChart frmSelectChart = new FrmSelectChart(loader.Symbol, null))
			{
				// Only an OK result creates a chart. A cancelled dialog, or an exception while
				// reading the selection, ends in a null return, and the exception is logged.
				if (WelcomePanel.ShowDialogForm<Form>(frmSelectChart, 746, 'ʕ') == DialogResult.OK)
				{
					try
					{
						// Guid.Empty here becomes the new chart's OptionsStrategyLinkID through
						// CreateChart.
						return this.CreateChart(brameDor.frmAccountsDetails.GetChartSelection<FrmSelectChart>(frmSelectChart, 341, 291), RibbonIcebergStrategyVegaInOut.GetOrdersSymbol<FrmSelectChart>(frmSelectChart, 'ϛ', 991), Guid.Empty);
					}
					catch (Exception ex)
					{
						chartBacktest.GetLogger(209, 157).Error(ex);
					}
				}
			}
			return null;
		}

		public ctlChart CreateChart(ChartSelection selection, SymbolSelection symbol, Guid chartId)
		{
			MainRibbonForm.ChartSelectionHandler2 handler = new MainRibbonForm.ChartSelectionHandler2();
			handler.Owner = this;
			handler.Selection = selection;
			handler.Symbols = symbol;
			handler.ChartId = chartId;
			// Uses the same marshalling pattern as SelectChart, with LoadChartIntoView as the
			// invoked method.
			if (base.InvokeRequired)
			{
				handler.Chart = null;
				RibbonNewsReader.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(handler.LoadChartIntoView), 'Ĝ', 373);
				return handler.Chart;
			}
			// obj stays null until the chart is constructed. If an earlier step throws, the method
			// returns null. If wiring or docking throws after obj is set, the undocked chart is
			// still returned.
			object obj = null;
			try
			{
				string text = RibbonIcebergStrategy3DAnalysis.GetSymbolName<SymbolSelection>(handler.Selection.SymbolSelection, 'ƪ', 485);
				// The composed title is only used in the log line. The dock container takes
				// ctlChart.Title instead.
				var title = SplashForm.ResolveChartTitle<string>(text, handler.Selection.Periodicity, handler.Selection.Interval, 406, 'ǧ');
				frmDatafeedConnectionLost.LogInfo<object, zalneBex.Logger>(chartBacktest.GetLogger(354, 302), RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(frmMain.LocalizedText13(), title, 859, '͐'), 263, 'ſ');
				ctlChart ctlChart = new ctlChart(handler.Selection, null);
				ThemeSelectorControl.SetDock<Control>(ctlChart, DockStyle.Fill, 673, '˚');
				RibbonStockScanner.SetOrdersSymbolSelection<SymbolSelection, ctlChart>(ctlChart, handler.Symbols, 352, 325);
				ctlChart.OptionsStrategyLinkID = handler.ChartId;
				obj = ctlChart;
				// Events are wired before the chart is placed in its dock container.
				MainRibbonForm.WireChartEvents(obj as ctlChart);
				this.CreateDockContainer(obj as ctlChart, (obj as ctlChart).Title, MainRibbonForm.PanelKind.Chart, (obj as ctlChart).ID);
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
			}
			return obj as ctlChart;
		}

		private static void WireChartEvents(ctlChart chart)
		{
			// Each call creates a new handler that holds the chart and subscribes it to five chart
			// events. Calling this twice for one chart adds a second set of subscriptions. A null
			// chart is ignored.
			MainRibbonForm.ChartEventHandler handler = new MainRibbonForm.ChartEventHandler();
			handler.Chart = chart;
			if (handler.Chart == null)
			{
				return;
			}
			handler.Chart.OnChangeChartTitle += handler.OnChartClick;
			handler.Chart.OnShowRibbonItems += handler.OnChartActivated;
			handler.Chart.OnCreateOrderManager += handler.OnChartClosed;
			handler.Chart.OnAfterHistoryDownload += handler.OnChartVisibleUpdate;
			handler.Chart.OnRequestAddIndicator += handler.OnChartIndexChanged;
		}

		internal void RefreshCharts(object sender, EventArgs e)
		{
			try
			{
				List<ctlChart> list;
				// A null or empty list means there is nothing to dock.
				if (((list = ctlChart.RibbonLoadChart()) == null) || list.Count <= 0)
				{
					return;
				}
				using (List<ctlChart>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ctlChart chart;
						// Null entries are skipped. Each remaining chart is wired and docked
						// exactly as CreateChart does for a new one.
						if ((chart = enumerator.Current) != null)
						{
							MainRibbonForm.WireChartEvents(chart);
							this.CreateDockContainer(chart, chart.Title, MainRibbonForm.PanelKind.Chart, chart.ID);
						}
					}
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
			}
		}

		private void ClearActiveChartAlerts(object sender, EventArgs e)
		{
			// GetActiveChart is resolved again for the call, not cached.
			if (this.GetActiveChart() != null)
			{
				ctlSidebarAlerts.SaveChartImage<ctlChart, string>(this.GetActiveChart(), string.Empty, '\u0013', 106);
			}
		}

		public void AddIndicatorFromSearch(object sender, int index = -1)
		{
			// Returns silently when there is no active chart, the dialog is not confirmed with OK,
			// or the chosen indicator name is empty. The index, -1 by default, is passed unchanged
			// to AddIndicator.
			if (this.GetActiveChart() == null)
			{
				return;
			}
			using (brameDor.frmIndicatorSearch frmIndicatorSearch = new brameDor.frmIndicatorSearch(false))
			{
				if (WelcomePanel.ShowDialogForm<Form>(frmIndicatorSearch, 481, 'ƞ') != DialogResult.OK)
				{
					return;
				}
				string indicator = CtlSettingsSpeech.GetSelectedIndicator<brameDor.frmIndicatorSearch>(frmIndicatorSearch, 762, 737) as string;
				if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(indicator, 36, 103))
				{
					return;
				}
				this.GetActiveChart().AddIndicator(indicator, index);
			}
		}

		internal static ctlChart FindOpenChart()
		{
			try
			{
				// Scans each form in InstanceCounts, skipping null forms and forms where either
				// IsControlReady check is true. It returns the first docked chart whose strategy
				// link id AreGuidsDifferent reports as differing from Guid.Empty.
				using (IEnumerator<MainRibbonForm> enumerator = MainRibbonForm.InstanceCounts.Keys.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						MainRibbonForm form = enumerator.Current;
						if (form == null)
						{
							continue;
						}
						if (TradingSettingsPanel.IsControlReady<Control>(form, 380, 353) || TradingSettingsPanel.IsControlReady<Control>(form, 964, 984))
						{
							continue;
						}
						List<DockContainerItem> items = form.GetDockItems();
						if (items == null)
						{
							continue;
						}
						using (List<DockContainerItem>.Enumerator enumerator2 = items.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								DockContainerItem item;
								if ((item = enumerator2.Current) == null)
								{
									continue;
								}
								ctlChart chart = MainRibbonForm.FindDockContainerControl(item) as ctlChart;
								if (chart == null)
								{
									continue;
								}
								if (RibbonIcebergStrategyFinderResults.AreGuidsDifferent(RibbonIcebergVolatilityFinder.GetStrategyLinkId<ctlChart>(chart, '\u009F', 138), Guid.Empty, 994, 909))
								{
									return chart;
								}
							}
						}
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				// Any exception during the scan is logged, and the method returns null.
				zalneBex.Logger.Main.Error(ex);
			}
			return null;
		}
	}
}
