/*
 * Opens, docks and looks up chart controls inside the ribbon form. ShowChartSelector takes a chart
 * and symbol choice from a dialog and passes it to CreateChart, which builds a ctlChart, attaches
 * its event handlers through SubscribeChartEvents and places it in a dock item. Called off the UI
 * thread, both methods hand the work to a method on a per-call state object through InvokeControl
 * and return whatever Chart that object holds afterwards. OnRibbonLoad docks the charts that
 * ctlChart.RibbonLoadChart returns in the same way. FindOpenChart searches every form registered
 * in the static FormRefCounts dictionary for a docked chart that has no strategy link.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using miraFen;
using zalneBex;
using brameDor;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		[SpecialName]
		internal ctlChart GetActiveChart()
		{
			// The as-cast gives null whenever the active control is not a ctlChart, so callers
			// must check for null.
			object obj = this.ResolveActiveControl();
			return obj as ctlChart;
		}

		public ctlChart ShowChartSelector(SymbolSelection symbol = null)
		{
			MainRibbonForm.ChartDialogState2 state = new MainRibbonForm.ChartDialogState2();
			state.MainForm = this;
			state.Selection = symbol;
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				// Chart is cleared before marshalling, so the value read back is null unless the
				// delegated method assigns a chart.
				state.Chart = null;
				WatchlistSettingsPanel.InvokeControl<Control, Delegate>(this, new MethodInvoker(state.ResolveChart));
				return state.Chart;
			}
			using (FrmSelectChart frmSelectChart = new FrmSelectChart(state.Selection, null))
			{
				// A cancelled dialog, or an exception from CreateChart, which is logged, makes the
				// method return null.
				DialogResult dialogResult = frmSelectChart.ShowDialog();
				bool flag = dialogResult == DialogResult.OK;
				if (flag)
				{
					try
					{
						// Guid.Empty means the chart has no strategy link. FindOpenChart returns
						// only charts with this value.
						return this.CreateChart(frmSelectChart.ChartSelection, frmSelectChart.SymbolSelection, Guid.Empty);
					}
					catch (Exception ex)
					{
						Logger.Main.Error(ex);
					}
				}
			}
			return null;
		}

		public ctlChart CreateChart(ChartSelection selection, SymbolSelection symbol, Guid strategyLinkId)
		{
			MainRibbonForm.ChartCreationState state = new MainRibbonForm.ChartCreationState();
			state.StrategyForm = this;
			state.Selection = selection;
			state.Symbol = symbol;
			state.ChartId = strategyLinkId;
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				state.Chart = null;
				WatchlistSettingsPanel.InvokeControl<Control, Delegate>(this, new MethodInvoker(state.LoadChart));
				return state.Chart;
			}
			// userControl is set only after the chart is built. An exception before that point
			// gives null. An exception in event wiring or docking still returns the chart, even
			// though it may not be docked.
			UserControl userControl = null;
			try
			{
				// A null Selection or SymbolSelection throws here. The exception is caught below
				// and null is returned.
				string description = ChartSelection.GetDescription(state.Selection.SymbolSelection.Symbol, state.Selection.Periodicity, state.Selection.Interval);
				Logger.Main.Info(brameDor.Resources.Forms.frmMain.ChartOpenedMessage + description);
				ctlChart ctlChart = new ctlChart(state.Selection, null);
				ctlChart.Dock = DockStyle.Fill;
				ProgressStatusPanel.SetOrdersSymbolSelection<ctlChart, SymbolSelection>(ctlChart, state.Symbol);
				ctlChart.OptionsStrategyLinkID = state.ChartId;
				userControl = ctlChart;
				MainRibbonForm.SubscribeChartEvents(ctlChart);
				this.CreateDockItem(ctlChart, ctlChart.Title, MainRibbonForm.DockSide.Chart, ctlChart.ID);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			return userControl as ctlChart;
		}

		private static void SubscribeChartEvents(ctlChart chart)
		{
			// A new handler object is created for each chart and holds that chart, so its handlers
			// work only on their own chart.
			MainRibbonForm.ChartEventHandlers handlers = new MainRibbonForm.ChartEventHandlers();
			handlers.Chart = chart;
			bool flag = handlers.Chart != null;
			if (flag)
			{
				handlers.Chart.Resize += new EventHandler(handlers.OnChartResized);
				// VisibleChanged gets two handlers. The refresh handler runs before the hidden
				// handler because they are subscribed in that order.
				handlers.Chart.VisibleChanged += new EventHandler(handlers.OnChartRefresh);
				handlers.Chart.VisibleChanged += new EventHandler(handlers.OnChartHidden);
				handlers.Chart.OnAfterHistoryDownload += handlers.OnChartShown;
				handlers.Chart.OnRequestAddIndicator += handlers.OnChartIndexChanged;
			}
		}

		internal void OnRibbonLoad(object sender, EventArgs e)
		{
			try
			{
				// The result is typed as object. Only a non-empty List<ctlChart> is docked, and
				// any other result is ignored without an error.
				object obj = ctlChart.RibbonLoadChart();
				bool flag = obj is List<ctlChart>;
				if (flag)
				{
					bool flag2 = (obj as List<ctlChart>).Count < 1;
					if (!flag2)
					{
						foreach (Control control in (obj as List<ctlChart>))
						{
							bool flag3 = control is ctlChart;
							if (flag3)
							{
								MainRibbonForm.SubscribeChartEvents(control as ctlChart);
								// Restored charts are titled with DetachedTitle, while new charts
								// in CreateChart use Title.
								this.CreateDockItem(control as ctlChart, (control as ctlChart).DetachedTitle, MainRibbonForm.DockSide.Chart, (control as ctlChart).ID);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void OnSelectChartClicked(object sender, EventArgs e)
		{
			bool flag = this.GetActiveChart() != null;
			if (flag)
			{
				this.GetActiveChart().ShowAverage(string.Empty);
			}
		}

		/// <summary>
		/// The default index of -1 is passed unchanged to AddIndicator. Nothing is added if there
		/// is no active chart, if the dialog is not confirmed with OK, or if no indicator name is
		/// returned.
		/// </summary>
		public void AddIndicatorFromSearch(object sender, int index = -1)
		{
			bool flag = this.GetActiveChart() == null;
			if (!flag)
			{
				using (frmIndicatorSearch frmIndicatorSearch = new frmIndicatorSearch(false))
				{
					bool flag2 = frmIndicatorSearch.ShowDialog() != DialogResult.OK;
					if (!flag2)
					{
						string text = frmIndicatorSearch.SelectedIndicator;
						bool flag3 = string.IsNullOrEmpty(text);
						if (!flag3)
						{
							this.GetActiveChart().AddIndicator(text, index);
						}
					}
				}
			}
		}

		internal static ctlChart FindOpenChart()
		{
			try
			{
				// The dictionary's enumeration order is not defined. When more than one form holds
				// an unlinked chart, which one is returned is not fixed. Disposed forms and forms
				// being disposed are skipped.
				foreach (MainRibbonForm form in MainRibbonForm.FormRefCounts.Keys)
				{
					bool flag = form is MainRibbonForm;
					if (flag)
					{
						bool flag2 = form.IsDisposed;
						if (!flag2)
						{
							bool flag3 = form.Disposing;
							if (!flag3)
							{
								List<DockContainerItem> dockContainers = form.LoadDockContainers();
								bool flag4 = dockContainers != null;
								if (flag4)
								{
									foreach (DockContainerItem item in dockContainers)
									{
										// Null dock items are skipped, and so are items whose
										// docked control is not a ctlChart.
										if (item == null)
										{
											continue;
										}
										ctlChart ctlChart = MainRibbonForm.GetDockedControl(item) as ctlChart;
										if (ctlChart != null)
										{
											bool flag5 = ctlChart.OptionsStrategyLinkID == Guid.Empty;
											if (flag5)
											{
												return ctlChart;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			// Null is returned when no unlinked chart exists or when the search throws. The
			// exception is logged first.
			return null;
		}

		internal MainRibbonForm.ChartPanel5 chartPanel;

		internal MainRibbonForm.OrderPanel TabHolder;

		internal MainRibbonForm.ChartPanel6 ChartPanel;

		internal MainRibbonForm.ToolbarPanel ToolbarView;

		internal MainRibbonForm.AlertMenuState AlertButton;

		internal MainRibbonForm.SidePanel AlertPanel;

		internal MainRibbonForm.SettingsPanel2 gridPanel;

		internal MainRibbonForm.SettingsPanel StrategyPanel;

		internal MainRibbonForm.ChartPanel3 AccountPage;

		internal MainRibbonForm.RibbonHelpPanel AccountPanel;

		internal MainRibbonForm.TradesPanel StrategyRibbon;

		private static string lastStatusText;

		internal MainRibbonForm.AlertsPanel ChartPanel2;

		internal MainRibbonForm.AlertPanel3 AlertView;

		internal MainRibbonForm.DockState AlertCenterControl;

		internal MainRibbonForm.CommandState ViewSwitcherHost;

		private System.Threading.Timer refreshTimer2;

		internal MainRibbonForm.ThemeState GridHost;

		/// <summary>
		/// Keys are the forms that FindOpenChart searches. The int values are not read in this
		/// code.
		/// </summary>
		internal static readonly ConcurrentDictionary<MainRibbonForm, int> FormRefCounts;

		internal int ActiveTabIndex;

		private MainRibbonForm.ProfileBook sessionState;

		private IcebergExtensionsManager extensionsManager;

		private string statusText;

		public Nevron.UI.WinForm.Controls.NComboBoxCommand SymbolCommand;

		public LabelItem StatusLabel;

		private ImageList iconList;
	}
}
