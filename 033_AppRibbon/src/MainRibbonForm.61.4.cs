/*
 * Handles the main form's ribbon commands. Each handler opens a dialog, a document or a window.
 * Loaded charts have their events subscribed and are docked as documents. Optimization files are
 * read with a binary formatter and shown in a result analyzer, and projects open through a newly
 * configured analyzer UI. Commands that act on the active control branch on its runtime type and
 * otherwise show a message naming its dock item. Data feed reconnection runs on a background task,
 * and a continuation calls back into a connector that this form owns.
 */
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
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void OnLoadSetSize(object p, EventArgs @as)
		{
			SoundSettingsPanel.CloseForm<Form>(this, 1000, 963);
		}

		/// <summary>
		/// Gets charts from ctlChart.RibbonLoadChart and docks each non-null one as a document. A
		/// null or empty list ends quietly. An exception is logged, not rethrown, so charts docked
		/// before the failure stay open.
		/// </summary>
		internal void LoadChartsFromRibbon(object p, EventArgs @as)
		{
			try
			{
				List<ctlChart> list = ctlChart.RibbonLoadChart();
				if (list == null || list.Count < 1)
				{
					return;
				}
				foreach (ctlChart current in list)
				{
					if (current == null)
					{
						continue;
					}
					// Subscribing first means the chart is already wired when CreateDockItem adds
					// it to the dock.
					SubscribeChartEvents(current);
					this.CreateDockItem(current, brameDor.frmAccountsDetails.GetControlText<ctlChart>(current, 85, 84), DockSide.Document, WelcomeControl.GetChartId<ctlChart>(current, 412, 472));
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void OnOpenResultsClick(object p, EventArgs @as)
		{
			ShowChartSelectionDialog(null);
		}

		private void OnOpenProjectClick(object p, EventArgs @as)
		{
			// A wait cursor is shown before the load, which may be slow. The cursor is reset to
			// default after the try block, whether or not loading failed.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.SetCursor<Cursor, Control>(this, brameDor.Resources.Forms.frmDataLogin.GetWaitCursor(819, 855), 'ȋ', 551);
			StrategyChartPanel.InvalidateControl<Control>(this, 746, 'ʤ');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 240, '®');
			try
			{
				// The report folder fills all three report paths and the template folder fills all
				// five template paths, with the mode value 1.
				beeAnalyzerUI analyzer = new beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, (GeneralReportTemplateApplicationMode_Enum)1);
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.SetLanguage<beeAnalyzerUI>(analyzer, (Lingua)0, 141, '°');
				brameDor.Resources.UserControls.Sidebar.chartStrategy.SetDialogManager<beeAnalyzerUI, IDialogManager>(analyzer, AppStartup.AnalyzerDialogManager, 430, 499);
				brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ShowControl<Control>(analyzer, 'Ȏ', 635);
				// The project is read from disk only after the language, the dialog manager and
				// the display have been set on the analyzer.
				analyzer.myUiController.LoadProgettoDaFileSuDisco(false);
			}
			catch (Exception ex)
			{
				// A failure is logged and also shown to the user with the extended exception
				// message, so the handler never throws.
				Logger.Main.Error(ex);
				beeDialogs.ShowTaskError(string.Empty, Extensions.ExtendedMessage(ex, -1), true, null);
			}
			this.Cursor = Cursors.Default;
		}

		private void OnRunBackgroundTask(object p, EventArgs @as)
		{
			// The connector is owned by this form. AllReconnected is set to true before the task
			// starts, so both the background work and the continuation see that starting value.
			MainRibbonForm.DataFeedConnector connector = new MainRibbonForm.DataFeedConnector();
			connector.Owner = this;
			brameDor.Resources.Forms.Ribbon.RibbonHelp.Trace<Logger, object>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetLogger(513, 'ȹ'), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetString(7, 655004191, null, null), 390, 496);
			connector.AllReconnected = true;
			// ConnectDataFeeds runs on a task from the factory. ContinueWith without options runs
			// OnConnectCompleted however that task ends. The handler returns at once and does not
			// wait.
			CommissionCalculatorForm.GetTaskFactory(618, 606).StartNew(new Action(connector.ConnectDataFeeds)).ContinueWith(new Action<Task>(connector.OnConnectCompleted));
		}

		private void OnOpenOptimizationFile(object p, EventArgs @as)
		{
			// Asks for a file in the optimizations folder. A blank choice or a path that does not
			// exist ends the handler with no message.
			string path = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SelectFile<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonNewsReader.FormatText<object, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetString(5, 13L, 1538809742, 21), brameDor.Resources.Forms.frmMain.OptimizationDialogTitle(), 665, 762), brameDorFolders.optimizationsFolder, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288551, 6, null), 25, 10);
			if (brameDor.Properties.Resources.IsBlank<string>(path, 'Ώ', 914))
			{
				return;
			}
			if (!LanguageSelectorControl.PathExists<string>(path, 643, 663))
			{
				return;
			}
			OptimizationResult result = null;
			// The file is opened read-only but with ReadWrite sharing, so it can be read while
			// another handle has it open for writing. The finally block closes it even when
			// deserialization throws.
			FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			try
			{
				// The formatter's Binder is a SavedTypesBinder built from three types: the
				// optimization result, the back-test results type and the script parameter type.
				result = (OptimizationResult)brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Deserialize<Stream, BinaryFormatter>(new BinaryFormatter { Binder = new LoadSave.SavedTypesBinder(typeof(OptimizationResult), typeof(fenviLin.BackTestResultsOptimizzer), typeof(beeScripts.Param)) }, fileStream, 875, '̢');
			}
			catch (Exception ex)
			{
				// A failed read is only logged. The result stays null, so the check below returns
				// silently.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetLogger(839, 'Ϳ').Error(brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetString(7, null, 352864018, null), ex);
			}
			finally
			{
				fileStream.Close();
			}
			if (result == null)
			{
				return;
			}
			// The analyzer window is shown modelessly, with the optimization dialog manager
			// attached before Show.
			ResultAnalyzer analyzer = new ResultAnalyzer(result, brameDorFolders.optimizationsFolder, brameDorFolders.layoutFolder, Optimizer_Chart_Settings.Default_Single_Chart_Settings, brameDorFolders.imageFolder);
			analyzer.myIDialogManager = AppStartup.OptimizationDialogManager;
			analyzer.Show();
		}

		private void OnConnectDataFeed(object p, EventArgs @as)
		{
			// The using block disposes the connection form as soon as the modal dialog closes.
			using (brameDor.frmConnectDataFeed frmConnectDataFeed = new brameDor.frmConnectDataFeed())
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ShowModal<Form>(frmConnectDataFeed, 730, 'ʾ');
			}
		}

		/// <summary>
		/// Branches on the active control's runtime type. The first matching type handles the
		/// control and returns. Nothing happens when no control is active.
		/// </summary>
		private void ProcessActiveControl(object p, EventArgs @as)
		{
			Control control = this.ResolveActiveControl() as Control;
			if (control == null)
			{
				return;
			}
			ctlChart chart = control as ctlChart;
			if (chart != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ProcessChart<ctlChart, string>(chart, string.Empty, 361, 367);
				return;
			}
			ctlWatchlist watchlist = control as ctlWatchlist;
			if (watchlist != null)
			{
				brameDor.Resources.UserControls.ctlWeb.ProcessWatchlist<ctlWatchlist>(watchlist, 'ω', 981);
				return;
			}
			ctlScanner scanner = control as ctlScanner;
			if (scanner != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonNew.ProcessScanner<ctlScanner>(scanner, 600, 'ȕ');
				return;
			}
			ctlCointegrationMonitor monitor = control as ctlCointegrationMonitor;
			if (monitor != null)
			{
				RefreshMonitorCharts(monitor);
				return;
			}
			ctlStrategy strategy = control as ctlStrategy;
			if (strategy != null)
			{
				ConfigureStrategyControl(strategy);
				return;
			}
			ctlIxroLioPortfolio portfolio = control as ctlIxroLioPortfolio;
			if (portfolio != null)
			{
				ApplyPortfolioSettings(portfolio);
				return;
			}
			if (control is CtlHistoricalImpliedComparison)
			{
				ApplyHistoricalComparison();
				return;
			}
			// Fallback for other controls. The caption starts as a default string and is replaced
			// by the dock item's text when the control is docked. If that is blank, it falls back
			// to a second default before being formatted into the message.
			object caption = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetString(2, 655004222, null, null);
			DockContainerItem dockItem = this.FindDockItem(control) as DockContainerItem;
			if (dockItem != null)
			{
				caption = brameDor.Resources.Forms.Ribbon.RibbonTools.GetItemText<BaseItem>(dockItem, 308, 'š');
			}
			if (brameDor.Properties.Resources.IsBlank<string>(caption as string, 'ɂ', 607))
			{
				caption = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetString(0, 655004220, null, null);
			}
			beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.frmMain.MessageTitle(), string.Format(brameDor.Resources.Forms.frmMain.MessageFormat(), (string)caption), true, null);
		}

		private void OnShowMetroDialog(object p, EventArgs @as)
		{
			// Settings are applied only when the dialog returns OK and a current ControlFactory
			// exists. Otherwise nothing changes.
			using (SymbolTable dialog = new SymbolTable())
			{
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ShowModal<Form>(dialog, 856, '̼') != DialogResult.OK)
				{
					return;
				}
				ControlFactory factory = ControlFactory.GetCurrent(null);
				if (factory == null)
				{
					return;
				}
				factory.ApplySettings();
			}
		}

		private void OnOpenNewChildForm(object p, EventArgs @as)
		{
			// Moves the active control into a new MainRibbonForm. The new form refreshes its dock
			// containers while IsLoaded is true. The flag is then cleared before the control's
			// dock items are detached from this form into the new one.
			Control control = this.ResolveActiveControl() as Control;
			if (control == null)
			{
				return;
			}
			MainRibbonForm form = new MainRibbonForm();
			form.IsLoaded = true;
			form.RefreshDockContainers();
			form.IsLoaded = false;
			DetachDockItems(control, this, form);
			brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ShowControl<Control>(form, 'V', 35);
			StrategyChartPanel.BringControlToFront<Control>(form, 414, 501);
			// Instance2 now refers to the new form, replacing any earlier one.
			Instance2 = form;
		}

		/// <summary>
		/// Offers an indicator for the active chart and then for the chart control, each through
		/// its own search dialog. A cancel or a blank choice in either dialog returns at once. So
		/// when both exist, cancelling the first skips the second.
		/// </summary>
		public void OnAddIndicator(object p, EventArgs @as)
		{
			if (this.GetActiveChart() != null)
			{
				using (brameDor.frmIndicatorSearch frmIndicatorSearch = new brameDor.frmIndicatorSearch(false))
				{
					if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ShowModal<Form>(frmIndicatorSearch, 616, 'Ȍ') != DialogResult.OK)
					{
						return;
					}
					object text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetSelectedIndicator<brameDor.frmIndicatorSearch>(frmIndicatorSearch, 637, 635);
					if (brameDor.Properties.Resources.IsBlank<string>(text as string, '»', 166))
					{
						return;
					}
					brameDor.MethodExtensions.AddIndicator<ctlChart, string>(this.GetActiveChart(), (string)text, -1, 450, 'Ǭ');
				}
			}
			if (this.GetChartControl() != null)
			{
				using (brameDor.frmIndicatorSearch frmIndicatorSearch2 = new brameDor.frmIndicatorSearch(false))
				{
					if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ShowModal<Form>(frmIndicatorSearch2, 144, 'ô') != DialogResult.OK)
					{
						return;
					}
					string text2 = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetSelectedIndicator<brameDor.frmIndicatorSearch>(frmIndicatorSearch2, 691, 693) as string;
					// An empty or non-string selection ends the handler without adding anything.
					if (string.IsNullOrEmpty(text2))
					{
						return;
					}
					// GetChartControl is called again rather than cached, so the indicator goes to
					// whatever control it returns after the dialog closes.
					this.GetChartControl().AddIndicator(text2);
				}
			}
		}
	}
}
