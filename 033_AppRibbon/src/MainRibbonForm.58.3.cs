/*
 * Handles the main form's ribbon buttons. Each handler opens a dialog or tool window, or acts on
 * whatever content the dock currently shows. Loaded charts are wired up and docked, the export
 * handler dispatches on the concrete type of the active content, and the detach handler moves
 * content into a new MainRibbonForm. Failures while loading charts, starting the analyzer and
 * reading an optimization result are logged and not rethrown. Data-feed reconnection runs on a
 * task, and a continuation handles the login step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Windows.Forms;
using garraTra;
using beeAnalyzer;
using calneVo;
using miraFen;
using zalneBex;
using beeOptimizer;
using lorriTix;
using beeUI;
using dalmeRel;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using IxroLio.Volatility.Controls.Comparison;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void OnCloseFormClick(object sender, EventArgs e)
		{
			WelcomePanel.CloseForm<Form>(this, 686, 681);
		}

		/// <summary>
		/// Returns at once on a null or empty list. Each ctlChart has its events wired before its
		/// dock container is created, so it is connected by the time it is shown; entries that are
		/// not ctlChart are skipped. An exception is logged and swallowed, so charts docked before
		/// the failure stay open.
		/// </summary>
		internal void OnLoadChartClick(object sender, EventArgs e)
		{
			try
			{
				List<ctlChart> charts = ctlChart.RibbonLoadChart();
				if (charts == null || charts.Count < 1)
				{
					return;
				}
				foreach (UserControl control in charts)
				{
					ctlChart chart = control as ctlChart;
					if (chart == null)
					{
						continue;
					}
					WireChartEvents(chart);
					CreateDockContainer(chart, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴀ<ctlChart>(chart, 'ƿ', 480), (ChartDisplayMode)4, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႣ<ctlChart>(chart, '̸', 'Ϳ'));
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void OnOpenChartClick(object sender, EventArgs e)
		{
			OpenChartDialog(null);
		}

		private void OnAnalyzerClick(object sender, EventArgs e)
		{
			ResourceLookup.ႥႨ<Cursor, Control>(this, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႤႤ('ʌ', 'ʙ'), 856, 771);
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴅ<Control>(this, 184, 224);
			brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴍ<Control>(this, 918, 897);
			try
			{
				// The report folder fills the three report paths and the template folder fills the
				// five template paths.
				beeAnalyzerUI analyzer = new beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, (beeAnalyzer.GeneralReportTemplateApplicationMode_Enum)1);
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.ႭႠ<beeAnalyzerUI>(analyzer, (beeAnalyzer.Lingua)0, 334, 340);
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႥႨ<beeAnalyzer.IDialogManager, beeAnalyzerUI>(analyzer, SpeechStartup.ChartAnalyzerDialogs, 347, 'ů');
				brameDor.Resources.UserControls.Sidebar.chartBacktest.Ⴀ<Control>(analyzer, 'ʜ', 742);
				analyzer.myUiController.LoadProgettoDaFileSuDisco(false);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				// After logging, the user sees an error dialog built from the exception's extended
				// message.
				beeDialogs.ShowTaskError(string.Empty, ex.ExtendedMessage(-1), true, (IWin32Window)null);
			}
			// This runs after both a successful start and a handled failure, so the cursor goes
			// back to the default either way.
			this.Cursor = Cursors.Default;
		}

		private void OnReconnectDataFeedsClick(object sender, EventArgs e)
		{
			DataFeedHandler handler = new DataFeedHandler();
			handler.MainForm = this;
			WelcomePanel.LogInfo<object, Logger>(ThemeSettingsControl.GetLogger(860, '͎'), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844016567, null, 7, 8), 384, 491);
			// ReconnectResult is set before the task starts, so it already holds true when
			// ReconnectDataFeeds runs.
			handler.ReconnectResult = true;
			// ContinueWith with no options runs HandleDataLogin whether the reconnect completed or
			// faulted. Nothing waits on the task, so the click returns immediately.
			brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴃ(159, 185).StartNew(new Action(handler.ReconnectDataFeeds)).ContinueWith(new Action<Task>(handler.HandleDataLogin));
		}

		private void OnOpenOptimizationResultClick(object sender, EventArgs e)
		{
			string fileName = WatchlistSettingsPanel.ShowOpenDialog<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.Ⴅ<object, string>(brameDor.Resources.Forms.frmMainImages.ႰႰ(3, 1137879749, null), brameDor.Resources.Forms.frmMain.ႳႰႭ(), 'ί', 928), brameDorFolders.optimizationsFolder, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014587, null, 0, 3), 262, 'Ĕ') as string;
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(fileName, 'Y', '\u000F'))
			{
				return;
			}
			OptimizationResult result = null;
			// FileShare.ReadWrite lets the file open even while another handle has it open for
			// reading or writing.
			FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			try
			{
				// The binder is given OptimizationResult, BackTestResultsOptimizzer and Param, and
				// controls how type names in the stream are resolved during deserialization.
				result = (OptimizationResult)brameDor.Resources.Forms.frmMain.ႨႤ<BinaryFormatter, Stream>(new BinaryFormatter { Binder = new LoadSave.SavedTypesBinder(typeof(OptimizationResult), typeof(fenviLin.BackTestResultsOptimizzer), typeof(beeScripts.Param)) }, stream, 'ħ', 'ċ');
			}
			catch (Exception ex)
			{
				// A failed read is only logged; result stays null and the check below ends the
				// handler without telling the user.
				ThemeSettingsControl.GetLogger(931, 'α').Error(brameDor.Resources.Forms.frmMainImages.Ⴍ(4, 15, 323201423, 28), ex);
			}
			finally
			{
				// The stream is closed on both the success path and the failure path.
				stream.Close();
			}
			if (result == null)
			{
				return;
			}
			// Show opens the analyzer modeless, so this handler returns while the window stays
			// open.
			new ResultAnalyzer(result, brameDorFolders.optimizationsFolder, brameDorFolders.layoutFolder, Optimizer_Chart_Settings.Default_Single_Chart_Settings, brameDorFolders.imageFolder)
			{
				myIDialogManager = SpeechStartup.ChartOptimizationDialogs
			}.Show();
		}

		private void OnConnectDataFeedClick(object sender, EventArgs e)
		{
			// The using block disposes the connect form once the call that shows it returns.
			using (brameDor.frmConnectDataFeed form = new brameDor.frmConnectDataFeed())
			{
				brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴈ<Form>(form, 'Ś', 288);
			}
		}

		/// <summary>
		/// Checks run in a fixed order, and the first matching type handles the content and
		/// returns. Content that matches none of the types falls through to a message naming the
		/// content.
		/// </summary>
		private void OnExportClick(object sender, EventArgs e)
		{
			Control content = ResolveContent() as Control;
			if (content == null)
			{
				return;
			}
			ctlChart chart = content as ctlChart;
			if (chart != null)
			{
				MainWindow.ExportChart<ctlChart, string>(chart, string.Empty, 268, 275);
				return;
			}
			ctlWatchlist watchlist = content as ctlWatchlist;
			if (watchlist != null)
			{
				brameDor.Resources.Forms.frmOldFileFormatNotification.ႤႼ<ctlWatchlist>(watchlist, '̰', 841);
				return;
			}
			ctlScanner scanner = content as ctlScanner;
			if (scanner != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonChart_it.ႷႼ<ctlScanner>(scanner, 'å', 218);
				return;
			}
			ctlCointegrationMonitor monitor = content as ctlCointegrationMonitor;
			if (monitor != null)
			{
				RestoreMonitorState(monitor);
				return;
			}
			ctlStrategy strategy = content as ctlStrategy;
			if (strategy != null)
			{
				HandleStrategyCommand(strategy);
				return;
			}
			ctlIxroLioPortfolio portfolio = content as ctlIxroLioPortfolio;
			if (portfolio != null)
			{
				ApplyPortfolioActions(portfolio);
				return;
			}
			if (content is CtlHistoricalImpliedComparison)
			{
				RefreshComparisonTitle();
				return;
			}
			string title = brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844016531, null, 7, 14);
			// The title defaults to a fixed text and is replaced by text taken from the dock item
			// that holds the content, when one is found.
			DockContainerItem dockItem = FindDockItemForControl(content) as DockContainerItem;
			if (dockItem != null)
			{
				title = brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႥ<BaseItem>(dockItem, 945, 948);
			}
			// If the check on the title holds, a second fixed text is used instead.
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(title, 'Ϧ', 'ΰ'))
			{
				title = brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844016534, null, 2, 3);
			}
			beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.frmMain.ႼႰ(), string.Format(brameDor.Resources.Forms.frmMain.ႨႼ(), title), true, (IWin32Window)null);
		}

		private void OnOptionsClick(object sender, EventArgs e)
		{
			using (MainTabbedForm form = new MainTabbedForm())
			{
				// Settings are reapplied only when the options dialog returns OK and a MainForm
				// instance exists; otherwise nothing changes.
				if (brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴈ<Form>(form, 'η', 973) != DialogResult.OK)
				{
					return;
				}
				MainForm mainForm = MainForm.GetInstance(null);
				if (mainForm == null)
				{
					return;
				}
				mainForm.ApplyStatusBarSettings();
			}
		}

		private void OnDetachWindowClick(object sender, EventArgs e)
		{
			Control content = ResolveContent() as Control;
			if (content == null)
			{
				return;
			}
			// The new form's dock containers are rebuilt while IsLoaded is true, and IsLoaded is
			// reset before the content is moved.
			MainRibbonForm form = new MainRibbonForm();
			form.IsLoaded = true;
			form.ReloadDockContainers();
			form.IsLoaded = false;
			// The content is taken from this form's dock and placed in the new form.
			RemoveChartFromDock(content, this, form);
			brameDor.Resources.UserControls.Sidebar.chartBacktest.Ⴀ<Control>(form, 'Ǽ', 390);
			brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴍ<Control>(form, 550, 560);
			// The detached form is kept in Instance2.
			Instance2 = form;
		}

		public void OnAddIndicatorClick(object sender, EventArgs e)
		{
			// When an active chart exists, the picked indicator is added to it. A cancelled dialog
			// or an indicator name that fails the check ends the whole handler.
			if (GetActiveChart() != null)
			{
				using (brameDor.frmIndicatorSearch form = new brameDor.frmIndicatorSearch(false))
				{
					if (brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴈ<Form>(form, 'Ƹ', 450) != DialogResult.OK)
					{
						return;
					}
					string indicatorName = brameDor.DataManagerExt.ႭႠ<brameDor.frmIndicatorSearch>(form, 638, 559) as string;
					if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(indicatorName, 'Ț', 'Ɍ'))
					{
						return;
					}
					// The -1 is passed through together with the chosen indicator name.
					MainTabbedForm.AddChartIndicator<ctlChart, string>(GetActiveChart(), indicatorName, -1, '͜', 771);
				}
			}
			// This block runs only if ChartControl is set. It shows its own search dialog and adds
			// the indicator through ChartControl.AddIndicator.
			if (ChartControl == null)
			{
				return;
			}
			using (brameDor.frmIndicatorSearch form = new brameDor.frmIndicatorSearch(false))
			{
				if (brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴈ<Form>(form, '·', 1021) != DialogResult.OK)
				{
					return;
				}
				string indicatorName = brameDor.DataManagerExt.ႭႠ<brameDor.frmIndicatorSearch>(form, 191, 238) as string;
				// A null or empty name adds nothing.
				if (string.IsNullOrEmpty(indicatorName))
				{
					return;
				}
				ChartControl.AddIndicator(indicatorName);
			}
		}
	}
}
