/*
 * Builds chart windows for the main ribbon form and keeps the ribbon's order-filter checks in step
 * with the active watchlist. Each public entry point first packs its arguments into a small state
 * object. When called off the UI thread, it hands a method of that object to
 * WatchlistSettingsPanel.InvokeControl and returns whatever the object's Chart holds afterwards.
 * On the UI thread, the selection dialogs show FrmSelectChart modally and, on OK, pass the picked
 * chart and symbol to CreateStrategyChart, which builds the chart, docks it as a document and
 * subscribes to its events. CreateChartFromSource follows the same path for a chart built from an
 * IChartSource.
 */
using System;
using System.Windows.Forms;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void UpdateOrderFilterChecks(object sender, EventArgs e)
		{
			// Events from any control other than the active one are ignored, so a background
			// watchlist cannot overwrite the ribbon's check states.
			if (!ReferenceEquals(ResolveActiveControl(), sender))
			{
				return;
			}
			// Only a ctlWatchlist sender can yield an order manager; any other sender type leaves
			// this null and the method returns without touching the ribbon.
			ctlBaseOrderManager orderManager = null;
			ctlWatchlist watchlist = sender as ctlWatchlist;
			if (watchlist != null)
			{
				orderManager = SidebarPanel.GetOrderManager<ctlWatchlist>(watchlist, 891, 893) as ctlBaseOrderManager;
			}
			if (orderManager == null)
			{
				return;
			}
			// The waiting, partially filled and filled filters go through helpers, while the
			// cancelled and rejected filters and the legend below are read straight from the
			// manager's properties.
			RibbonIcebergStrategyVolatilityIndex.SetItemChecked<ButtonItem>(AccessControlHost.ExportButton2, RibbonIcebergStrategyWhatIf.GetWaitingStatusFilter<ctlBaseOrderManager>(orderManager, 998, 897), 'ǻ', 497);
			RibbonIcebergStrategyVolatilityIndex.SetItemChecked<ButtonItem>(AccessControlHost.PrintButton, PowerSavingsSidebar.GetPartiallyFilledStatusFilter<ctlBaseOrderManager>(orderManager, '̦', 827), 'Ì', 198);
			RibbonIcebergStrategyVolatilityIndex.SetItemChecked<ButtonItem>(AccessControlHost.FilterButton, chartSignal.GetFilledStatusFilter<ctlBaseOrderManager>(orderManager, 85, 106), 'Ċ', 256);
			AccessControlHost.CancelledFilterItem.Checked = orderManager.StatusFilterCancelled;
			AccessControlHost.RejectedFilterItem.Checked = orderManager.StatusFilterRejected;
			AccessControlHost.HelpButton.Checked = orderManager.LegendVisible;
		}

		public miraFen.ctlChart ShowChartSelectionDialog(SymbolSelection symbol = null)
		{
			ChartDialogState state = new ChartDialogState();
			state.Form = this;
			state.Symbol = symbol;
			// Chart is cleared before the marshalled call, so the caller gets null unless the
			// invoked method sets it.
			if (base.InvokeRequired)
			{
				state.Chart = null;
				WatchlistSettingsPanel.InvokeControl<Control, Delegate>(this, new MethodInvoker(state.LoadChart), 253, 209);
				return state.Chart;
			}
			FrmSelectChart frmSelectChart = new FrmSelectChart(state.Symbol, (SymbolSelection)null);
			// The finally disposes the dialog on every exit path, including the early return when
			// the user does not press OK.
			try
			{
				if (RibbonIcebergStrategyGeneral.ShowFormDialog<Form>(frmSelectChart, 462, 'ƪ') != DialogResult.OK)
				{
					return null;
				}
				try
				{
					// Guid.Empty is passed as the chart id, so the new chart carries no strategy
					// link.
					return CreateStrategyChart(frmAbout.GetChartSelection<FrmSelectChart>(frmSelectChart, 'ȸ', 'ȏ'), chartSignal.GetSymbolSelection<FrmSelectChart>(frmSelectChart, 'ú', '¢'), Guid.Empty);
				}
				catch (Exception ex)
				{
					// A failure while building the chart is logged and reported to the caller as
					// null rather than rethrown.
					RibbonIcebergStrategyComparison.GetLogger(362, 'Œ').Error(ex);
					return null;
				}
			}
			finally
			{
				if (frmSelectChart != null)
				{
					frmSelectChart.Dispose();
				}
			}
		}

		/// <summary>
		/// Same flow as ShowChartSelectionDialog, except that chartId is passed on and ends up in
		/// the chart's OptionsStrategyLinkID.
		/// </summary>
		public miraFen.ctlChart ShowChartSelectionForId(Guid chartId, SymbolSelection symbol = null)
		{
			ChartIdState state = new ChartIdState();
			state.Form = this;
			state.ChartId = chartId;
			state.Symbol = symbol;
			if (base.InvokeRequired)
			{
				state.Chart = null;
				WatchlistSettingsPanel.InvokeControl<Control, Delegate>(this, new MethodInvoker(state.LoadChartById), 618, 582);
				return state.Chart;
			}
			FrmSelectChart frmSelectChart = new FrmSelectChart(state.Symbol, (SymbolSelection)null);
			try
			{
				if (RibbonIcebergStrategyGeneral.ShowFormDialog<Form>(frmSelectChart, 587, 'ȯ') != DialogResult.OK)
				{
					return null;
				}
				try
				{
					return CreateStrategyChart(frmAbout.GetChartSelection<FrmSelectChart>(frmSelectChart, 'θ', 'Ώ'), chartSignal.GetSymbolSelection<FrmSelectChart>(frmSelectChart, 'Ύ', 'ϖ'), state.ChartId);
				}
				catch (Exception ex)
				{
					RibbonIcebergStrategyComparison.GetLogger(700, 'ʄ').Error(ex);
					return null;
				}
			}
			finally
			{
				if (frmSelectChart != null)
				{
					frmSelectChart.Dispose();
				}
			}
		}

		public void OpenChartSelection(ChartSelection selection)
		{
			ChartSelectionLoader state = new ChartSelectionLoader();
			state.Form = this;
			state.Selection = selection;
			// Nothing is returned here, so the marshalled call only has to apply the selection and
			// no result is read back.
			if (base.InvokeRequired)
			{
				WatchlistSettingsPanel.InvokeControl<Control, Delegate>(this, new MethodInvoker(state.ApplySelection), 593, 637);
				return;
			}
			// The dialog opens preset with the given ChartSelection, unlike the other two dialogs,
			// which receive a SymbolSelection.
			FrmSelectChart frmSelectChart = new FrmSelectChart(state.Selection, (SymbolSelection)null);
			try
			{
				if (RibbonIcebergStrategyGeneral.ShowFormDialog<Form>(frmSelectChart, 908, 'Ϩ') != DialogResult.OK)
				{
					return;
				}
				try
				{
					// The created chart is discarded; the dock item added inside
					// CreateStrategyChart is what shows it.
					CreateStrategyChart(frmAbout.GetChartSelection<FrmSelectChart>(frmSelectChart, '\u0019', '.'), chartSignal.GetSymbolSelection<FrmSelectChart>(frmSelectChart, '͆', '̞'), Guid.Empty);
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
			}
			finally
			{
				if (frmSelectChart != null)
				{
					frmSelectChart.Dispose();
				}
			}
		}

		public miraFen.ctlChart CreateStrategyChart(ChartSelection selection, SymbolSelection symbol, Guid chartId)
		{
			ChartByIdLoader state = new ChartByIdLoader();
			state.Form = this;
			state.ChartSelection = selection;
			state.Symbol = symbol;
			state.ChartId = chartId;
			if (base.InvokeRequired)
			{
				state.Chart = null;
				WatchlistSettingsPanel.InvokeControl<Control, Delegate>(this, new MethodInvoker(state.LoadChartWithId), 350, 370);
				return state.Chart;
			}
			// Stays null if construction fails; if an exception comes after the assignment below,
			// the partly set-up chart is still returned.
			miraFen.ctlChart chart = null;
			try
			{
				// The description is built from the selection's symbol text, periodicity and
				// interval and is only used for the log line that follows.
				object description = RibbonIcebergStrategyComparison.FormatChartDescription<string>(RibbonIcebergVolatilityFinder_it.GetSymbolText<SymbolSelection>(state.ChartSelection.SymbolSelection, 'ǥ', 'ƭ'), state.ChartSelection.Periodicity, state.ChartSelection.Interval, 676, 766);
				RibbonHelp.LogInfo<Logger, object>(RibbonIcebergStrategyComparison.GetLogger(860, 'ͤ'), RibbonNewsReader.ConcatText<object, string>(frmMain.GetLogPrefix(), (string)description, 387, 480), 215, 161);
				miraFen.ctlChart newChart = new miraFen.ctlChart(state.ChartSelection, default(Guid?));
				frmCalcoliRapidiCommissioni.SetDock<Control>(newChart, DockStyle.Fill, '\u0001', 51);
				ProgressStatusPanel.SetOrdersSymbolSelection<miraFen.ctlChart, SymbolSelection>(newChart, state.Symbol, 780, 784);
				// Guid.Empty here means the chart is not linked to a strategy, as used by
				// ShowChartSelectionDialog and OpenChartSelection.
				newChart.OptionsStrategyLinkID = state.ChartId;
				chart = newChart;
				// Events are subscribed before the dock item is created, so the chart is wired up
				// by the time it becomes visible.
				SubscribeChartEvents(chart);
				this.CreateDockItem(chart, chart.Title, DockSide.Document, chart.ID);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			return chart;
		}

		public beeChart.ctlChart2 CreateChartFromSource(IChartSource source)
		{
			ChartHost2 state = new ChartHost2();
			state.Owner = this;
			state.ChartSource = source;
			// A null source returns null before the thread check, so no marshalling happens for
			// it.
			if (state.ChartSource == null)
			{
				return null;
			}
			if (base.InvokeRequired)
			{
				state.Chart = null;
				WatchlistSettingsPanel.InvokeControl<Control, Delegate>(this, new MethodInvoker(state.ResolveChart), 364, 320);
				return state.Chart;
			}
			beeChart.ctlChart2 chart = null;
			try
			{
				object description = RibbonNewsReader.DescribeChartSource<IChartSource>(state.ChartSource, 312, 320);
				RibbonHelp.LogInfo<Logger, object>(RibbonIcebergStrategyComparison.GetLogger(491, 'Ǔ'), RibbonNewsReader.ConcatText<object, string>(frmMain.GetLogPrefix(), (string)description, 1012, 919), 890, 780);
				beeChart.ctlChart2 newChart = new beeChart.ctlChart2(state.ChartSource);
				frmCalcoliRapidiCommissioni.SetDock<Control>(newChart, DockStyle.Fill, '̻', 777);
				chart = newChart;
				// Unlike CreateStrategyChart, no symbol selection or strategy link is set on this
				// chart type.
				AttachChartHandlers(chart);
				this.CreateDockItem(chart, chart.Title, DockSide.Document, chart.ID);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			return chart;
		}

		/// <summary>
		/// The handlers are methods on a per-chart state object, so each registered delegate is
		/// bound to this chart.
		/// </summary>
		private static void AttachChartHandlers(beeChart.ctlChart2 chart)
		{
			ChartHandlerState state = new ChartHandlerState();
			state.Chart = chart;
			// A null chart gets no handlers, which also covers callers that pass through a chart
			// left null by a failed build.
			if (state.Chart == null)
			{
				return;
			}
			BacktestGridView.AddChartEventHandler<EventHandler, beeChart.ctlChart2>(state.Chart, new EventHandler(state.OnChartActivated), 'Ś', 'Ś');
			RibbonIcebergStrategyGridAnalysis.AddChartEventHandler<beeChart.ctlChart2, EventHandler>(state.Chart, new EventHandler(state.OnChartTitleChanged), 485, 399);
			frmCalcoliRapidiCommissioni.AddChartEventHandler<EventHandler, beeChart.ctlChart2>(state.Chart, new EventHandler(state.OnChartClosed), 'ʋ', 'ʵ');
			state.Chart.OnCreateOrderManager += new EventHandler(state.OnCreateOrderManager);
			state.Chart.OnAfterHistoryDownload += new EventHandler(state.OnAfterHistoryDownload);
		}
	}
}
