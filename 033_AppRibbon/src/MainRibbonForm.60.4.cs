/*
 * Rebuilds a main window's docked content from a saved workspace object. It walks each section of
 * the workspace in a fixed order (two kinds of chart, watchlists, scanners, price distribution
 * charts, tools, order managers, portfolios, scanner monitors, options content, then the welcome
 * page), turns usable entries into controls, wires them to form handlers and mostly docks them
 * through CreateDockItem under their saved Guid key. A shared counter numbers the progress
 * messages sent to StatusReporter. Several sections are restored only when HasPermission allows.
 * All work sits in one try block, so the first exception ends the restore.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		/// <summary>
		/// Restores every section of workspace p into this form; str replaces p.UserDirectory in
		/// saved file paths, and existingWorkspaceTime is the reference time a file on disk must
		/// beat to be used instead of the copy stored in the workspace. A null p restores nothing,
		/// and the welcome page is skipped as well.
		/// </summary>
		private void RestoreWorkspaceContent(brameDor.MainWindowWorkspace p, string str, DateTime existingWorkspaceTime)
		{
			try
			{
				if (p == null)
				{
					return;
				}
				// Running item count, pre-incremented before each ReportText call, so the first
				// restored item is reported as 1, the second as 2, and so on across all sections.
				int num = 0;

				if (p.Charts != null)
				{
					foreach (KeyValuePair<Guid, beeChart.ChartTemplate> pair in p.Charts)
					{
						beeChart.ChartTemplate chartTemplate = pair.Value as beeChart.ChartTemplate;
						// Entries whose value is not a usable template or has no Source are
						// skipped without creating a control or advancing the counter.
						if (chartTemplate == null || chartTemplate.Source == null)
						{
							continue;
						}
						beeChart.ctlChart2 chart = new beeChart.ctlChart2(chartTemplate.Source);
						chart.Dock = DockStyle.Fill;
						LanguageSelectorControl.SetChartId(chart, pair.Key, 778, 843);
						AttachChartHandlers(chart);
						AutoSaveSettingsControl.SetChartTemplate(chart, pair.Value, '\u0351', 887);
						ChartGroup group;
						// A saved group is only re-requested if the same object is still present
						// in ChartGroup.Groups (compared with ==). A group that no longer exists
						// leaves the chart ungrouped.
						if (p.ChartGroupAssociations.TryGetValue(pair.Key, out group) && group != null)
						{
							ChartGroup[] groups = ChartGroup.Groups;
							for (int i = 0; i < groups.Length; i++)
							{
								if (groups[i] == group)
								{
									chart.RequestGroup(group);
									break;
								}
							}
						}
						// The title is computed once and used both for the progress message and
						// for the dock item.
						string title = CommissionCalculatorForm.GetChartTitle(chart, 236, '\u00F9');
						StatusReporter.ReportText(title, ++num);
						CreateDockItem(chart, title, (DockSide)4, pair.Key);
					}
				}

				if (p.ChartsDX != null)
				{
					foreach (KeyValuePair<Guid, miraFen.ChartTemplate> pair in p.ChartsDX)
					{
						miraFen.ChartTemplate chartTemplate = pair.Value as miraFen.ChartTemplate;
						if (chartTemplate == null || chartTemplate.Source == null)
						{
							continue;
						}
						miraFen.ctlChart chart = new miraFen.ctlChart(chartTemplate.Source, default(Guid?));
						chart.Dock = DockStyle.Fill;
						brameDor.Resources.Forms.FrmSettings.SetChartId(chart, pair.Key, 658, 722);
						SubscribeChartEvents(chart);
						DataFeed.SymbolSelection ordersSelection = brameDor.Resources.Forms.Ribbon.RibbonBroker.GetOrdersSymbolSelection(chartTemplate, '\u0159', '\u0175');
						// The orders symbol selection is only applied when one exists and differs
						// from the template's own source selection. When the two are the same
						// object, the chart keeps its default.
						if (ordersSelection != null && ordersSelection != chartTemplate.Source.SymbolSelection)
						{
							ProgressStatusPanel.SetOrdersSymbolSelection(chart, ordersSelection, 14, 18);
						}
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.SetChartTemplate(chart, pair.Value, 705, 687);
						ChartGroup group;
						if (p.ChartGroupAssociations.TryGetValue(pair.Key, out group) && group != null)
						{
							ChartGroup[] groups = ChartGroup.Groups;
							for (int i = 0; i < groups.Length; i++)
							{
								if (groups[i] == group)
								{
									chart.RequestGroup(group);
									break;
								}
							}
						}
						string title = brameDor.frmAccountsDetails.GetChartTitle(chart, 456, 457);
						StatusReporter.ReportText(title, ++num);
						CreateDockItem(chart, title, (DockSide)4, pair.Key);
					}
				}

				if (p.Watchlists != null)
				{
					foreach (KeyValuePair<Guid, lorreRia.DataManagerUIData> workspaceElement in p.Watchlists)
					{
						// The binder carries the workspace entry and the new control to
						// BindDataManagerUI, which runs later on its own thread. Because of that,
						// both fields are set before the thread starts. No dock item is created
						// for watchlists in this method.
						DataManagerUIBinder binder = new DataManagerUIBinder();
						binder.entry = workspaceElement;
						if (binder.entry.Value == null)
						{
							continue;
						}
						dalmeRel.DataManagerUI2 manager = new dalmeRel.DataManagerUI2();
						manager.Dock = DockStyle.Fill;
						brameDor.frmCalcoliRapidi.SetWatchlistId(manager, binder.entry.Key, '\u0291', 703);
						binder.manager = manager;
						StatusReporter.ReportText(brameDor.Properties.Resources.GetWatchlistTitle(binder.manager, '\u0275', 623), ++num);
						// Configuration is applied on the UI thread before the binding thread is
						// started for this control.
						ConfigureWatchlist(binder.manager, false);
						brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.StartThread(new Thread(new ThreadStart(binder.BindDataManagerUI)), 813, 794);
					}
				}

				if (p.WatchlistsVirtual != null)
				{
					foreach (KeyValuePair<Guid, lorreRia.DataManagerVirtualData> workspaceElement in p.WatchlistsVirtual)
					{
						// Same pattern as the watchlists above, using the virtual data type and
						// BindDataManagerVirtual as the thread entry.
						DataManagerVirtualBinder binder = new DataManagerVirtualBinder();
						binder.entry = workspaceElement;
						if (binder.entry.Value == null)
						{
							continue;
						}
						dalmeRel.DataManagerUIVirtual manager = new dalmeRel.DataManagerUIVirtual();
						manager.Dock = DockStyle.Fill;
						brameDor.frmCalcoliRapidi.SetWatchlistId(manager, binder.entry.Key, '\u0119', 311);
						binder.manager = manager;
						StatusReporter.ReportText(brameDor.Properties.Resources.GetWatchlistTitle(binder.manager, '\u0179', 355), ++num);
						ConfigureWatchlist(binder.manager, false);
						brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.StartThread(new Thread(new ThreadStart(binder.BindDataManagerVirtual)), 920, 943);
					}
				}

				if (p.Scanners != null)
				{
					foreach (KeyValuePair<Guid, garraTra.StockScannerData> pair in p.Scanners)
					{
						// The handler object is created before the null check, so a skipped entry
						// simply discards it. It holds the form and the scanner for
						// ApplyScannerLayout.
						CommandIconResources handler = new CommandIconResources();
						handler.owner = this;
						if (pair.Value == null)
						{
							continue;
						}
						garraTra.ctlScanner scanner = new garraTra.ctlScanner();
						scanner.Dock = DockStyle.Fill;
						handler.scanner = scanner;
						// The title-changed handler is attached before SetWorkspaceData, so any
						// title change raised while the saved data is applied already reaches
						// ApplyScannerLayout.
						handler.scanner.OnDocumentTitleChanged += new EventHandler<string>(handler.ApplyScannerLayout);
						handler.scanner.SetWorkspaceData(pair.Value);
						StatusReporter.ReportText(brameDor.Resources.Forms.frmMain.GetScannerTitle(), ++num);
						CreateDockItem(handler.scanner, brameDor.Resources.Forms.frmMain.GetScannerTitle(), (DockSide)6, pair.Key);
						// After docking, the scanner's document title is set again from the value
						// read back from the scanner itself.
						brameDor.Resources.Forms.Ribbon.RibbonTPOImages.SetDocumentTitle(handler.scanner, brameDor.Resources.Forms.Ribbon.RibbonNew.GetDocumentTitle(handler.scanner, 'h', ')'), 487, 433);
					}
				}

				// Price distribution charts are restored only when this permission check passes;
				// otherwise the whole section is ignored.
				if (brameDor.frmAccountsDetails.HasPermission((UserPermissions)69, '\u00C3', 210))
				{
					if (p.PriceDistributionCharts != null)
					{
						foreach (KeyValuePair<Guid, velroLio.TPOChartWorkspaceData> pair in p.PriceDistributionCharts)
						{
							// CreateIfSupport may return null or another type; in either case the
							// entry is skipped.
							velroLio.TPOChart tpoChart = pair.Value.CreateIfSupport() as velroLio.TPOChart;
							if (tpoChart == null)
							{
								continue;
							}
							string title = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetChartTitle(tpoChart, '\u0245', 577);
							StatusReporter.ReportText(title, ++num);
							CreateDockItem(tpoChart, title, (DockSide)13, pair.Key);
						}
					}
				}

				// The tool sections below each accept either of two permissions; the value 67 also
				// gates the options content further down.
				if (brameDor.frmAccountsDetails.HasPermission((UserPermissions)64, '\u00FD', 236) || brameDor.frmAccountsDetails.HasPermission((UserPermissions)67, '\u00BA', 171))
				{
					if (p.DPDs != null)
					{
						foreach (KeyValuePair<Guid, IxroLio.Tools.DpdWorkspaceData> pair in p.DPDs)
						{
							IxroLio.Tools.ctlDPD dpd = pair.Value.GetWorkspaceUIControl(brameDorFolders.imageFolder) as IxroLio.Tools.ctlDPD;
							if (dpd == null)
							{
								continue;
							}
							DataFeed.SymbolSelection selection = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetSymbolSelection(pair.Value, 851, 827);
							string title;
							// The symbol name becomes the title only when a selection exists and
							// its name is non-empty; otherwise a fixed fallback string is used.
							// For example, a tool saved without a symbol gets the fallback title.
							if (selection != null && !string.IsNullOrEmpty(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetSymbolName(selection, 'm', '%')))
							{
								title = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetSymbolName(selection, '\u008E', '\u00C6');
							}
							else
							{
								title = brameDor.Resources.Forms.Ribbon.RibbonOpen.GetString(5, 1269776963, null);
							}
							StatusReporter.ReportText(title, ++num);
							CreateDockItem(dpd, title, (DockSide)11, pair.Key);
						}
					}
				}

				if (brameDor.frmAccountsDetails.HasPermission((UserPermissions)65, '\u00CB', 218) || brameDor.frmAccountsDetails.HasPermission((UserPermissions)67, '\u038C', 925))
				{
					if (p.MarketStrategyTools != null)
					{
						foreach (KeyValuePair<Guid, IxroLio.Tools.DpdWorkspaceData> pair in p.MarketStrategyTools)
						{
							IxroLio.Tools.ctlMarketStrategy marketStrategy = pair.Value.GetWorkspaceUIControl(brameDorFolders.imageFolder) as IxroLio.Tools.ctlMarketStrategy;
							if (marketStrategy == null)
							{
								continue;
							}
							DataFeed.SymbolSelection selection = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetSymbolSelection(pair.Value, 838, 814);
							string title;
							if (selection != null && !string.IsNullOrEmpty(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetSymbolName(selection, ']', '\u0015')))
							{
								title = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetSymbolName(selection, '\u034B', '\u0303');
							}
							else
							{
								title = brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetString(7, null, 352862209, null);
							}
							StatusReporter.ReportText(title, ++num);
							CreateDockItem(marketStrategy, title, (DockSide)12, pair.Key);
						}
					}
				}

				if (p.OrderManagers != null)
				{
					foreach (KeyValuePair<Guid, Tuple<string, List<byte>>> pair in p.OrderManagers)
					{
						// Item1 names the type to instantiate and Item2 holds its saved bytes. An
						// unknown type, or one that is not an order manager, yields null and the
						// entry is skipped.
						DataFeed.ctlBaseOrderManager orderManager = CreateTypeInstance(pair.Value.Item1) as DataFeed.ctlBaseOrderManager;
						if (orderManager == null)
						{
							continue;
						}
						orderManager.SetWorkspaceData(pair.Value.Item2);
						string title = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.GetOrderManagerTitle(orderManager, 360, 261);
						StatusReporter.ReportText(title, ++num);
						CreateDockItem(orderManager, title, (DockSide)3, pair.Key);
						// The event handlers are attached only after the control is docked. They
						// connect the order manager to this form's edit commands, order menu
						// state, container titles and order book opening.
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.AddContentSwitchHandler(orderManager, new EventHandler(RefreshEditCommands), 687, 651);
						brameDor.Resources.Forms.Ribbon.RibbonTPOImages.AddOrderMenuHandler(orderManager, new EventHandler(RefreshOrderMenuState), 321, 256);
						brameDor.Resources.UserControls.DataManager.AddTitleChangedHandler(orderManager, new EventHandler(UpdateDockContainerTitles), 960, 900);
						brameDor.MainWindowWorkspace.AddOpenDomHandler(orderManager, new DataFeed.ctlBaseOrderManager.OnOpenDOMDelegate(OpenOrderBook), 904, 1004);
					}
				}

				if (p.Portfolios != null)
				{
					foreach (KeyValuePair<Guid, Tuple<string, List<byte>>> pair in p.Portfolios)
					{
						// The holder keeps both the portfolio and the dock item returned by
						// CreateDockItem. item is assigned before UpdatePortfolioText is
						// subscribed, so the handler can reach it when the portfolio changes.
						PortfolioEntryHolder holder = new PortfolioEntryHolder();
						holder.portfolio = CreateTypeInstance(pair.Value.Item1) as DataFeed.ctlBasePortfolio;
						if (holder.portfolio == null)
						{
							continue;
						}
						holder.portfolio.SetWorkspaceData(pair.Value.Item2);
						string title = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.GetPortfolioTitle(holder.portfolio, 688, 660);
						StatusReporter.ReportText(title, ++num);
						holder.item = CreateDockItem(holder.portfolio, title, (DockSide)14, pair.Key);
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.AddPortfolioChangedHandler(holder.portfolio, new EventHandler(holder.UpdatePortfolioText), 172, 149);
						brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.AddOpenDomHandler(holder.portfolio, new DataFeed.ctlBasePortfolio.OnOpenDOMDelegate(OpenOrderBookIfVisible), '\u02E8', 691);
					}
				}

				if (brameDor.frmAccountsDetails.HasPermission((UserPermissions)54, '\u0091', 128))
				{
					// The monitors are handled in two passes. The first creates a result control
					// for every entry; the second runs only after all of them exist and feeds each
					// entry into the matching control.
					if (p.OverSpreadScannersMonitors != null)
					{
						foreach (KeyValuePair<Guid, lorriTix.OverspreadScannerData> pair in p.OverSpreadScannersMonitors)
						{
							if (pair.Value == null)
							{
								continue;
							}
							StatusReporter.ReportText(pair.Value.Title, ++num);
							CreateResultControl(pair.Value);
						}

						foreach (KeyValuePair<Guid, lorriTix.OverspreadScannerData> pair in p.OverSpreadScannersMonitors)
						{
							if (pair.Value == null)
							{
								continue;
							}
							// Searches the dock containers of every form in FormRefCounts for a
							// ctlCointegrationResult whose ID matches the entry. Calculate runs
							// only on the first match, and the loaded flag then stops the search
							// across the remaining forms.
							foreach (MainRibbonForm form in FormRefCounts.Keys)
							{
								List<DockContainerItem> containers = form.LoadDockContainers() as List<DockContainerItem>;
								if (containers == null || containers.Count < 1)
								{
									continue;
								}
								bool loaded = false;
								foreach (DockContainerItem dockContainerItem in containers)
								{
									if (dockContainerItem == null)
									{
										continue;
									}
									lorriTix.ctlCointegrationResult result = GetDockedControl(dockContainerItem) as lorriTix.ctlCointegrationResult;
									if (result == null)
									{
										continue;
									}
									if (brameDor.Forms.FrmNotifyFeatureTriggerLevels.IdsMatch(result.ID, pair.Value.ID, 886, 871))
									{
										result.Calculate(result.symbols, pair.Value, false);
										loaded = true;
										break;
									}
								}
								if (loaded)
								{
									break;
								}
							}
						}
					}
				}

				if (brameDor.frmAccountsDetails.HasPermission((UserPermissions)67, '\u02A6', 695))
				{
					if (p.OptionsPortfolios != null)
					{
						foreach (KeyValuePair<Guid, List<byte>> pair in p.OptionsPortfolios)
						{
							if (pair.Value == null)
							{
								continue;
							}
							// The embedded bytes are parsed first; this copy is used unless a
							// newer file on disk replaces it below.
							galdaLio.PortfolioData portfolioData = galdaLio.PortfolioData.LoadFromStream(pair.Value, false, existingWorkspaceTime);
							if (portfolioData == null)
							{
								continue;
							}
							string path = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetPortfolioFileName(portfolioData, 924, 1003);
							if (!string.IsNullOrEmpty(path))
							{
								bool checkFile = true;
								// Remaps a path saved under the old user directory onto str. For
								// example, with UserDirectory "C:\Old" and str "D:\New",
								// "C:\Old\a.pf" becomes "D:\New\a.pf". Replace swaps every
								// occurrence, not only the leading one. An empty result disables
								// the file check.
								if (!string.IsNullOrEmpty(p.UserDirectory) && path.StartsWith(p.UserDirectory))
								{
									path = path.Replace(p.UserDirectory, str);
									checkFile = !string.IsNullOrEmpty(path);
								}
								// The file on disk is only used when it exists and is newer than
								// the workspace. The embedded copy is released only once the file
								// has been loaded.
								if (checkFile && LanguageSelectorControl.PathExists(path, 598, 578) && File.GetLastWriteTime(path) > existingWorkspaceTime)
								{
									galdaLio.PortfolioData filePortfolio = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.LoadPortfolioFromFile(path, 890, '\u0316');
									if (filePortfolio != null)
									{
										BacktestGridView.ReleasePortfolio(portfolioData, '\u0341', 888);
										portfolioData = filePortfolio;
									}
								}
							}
							IxroLio.Portfolio.ctlIxroLioPortfolio portfolioControl = new IxroLio.Portfolio.ctlIxroLioPortfolio(portfolioData);
							portfolioControl.Dock = DockStyle.Fill;
							LanguageSelectorControl.AddActivatedHandler(portfolioControl, new EventHandler(OnPortfolioActivated), 750, 721);
							// Falls back to the default portfolio title when the portfolio has no
							// name.
							string title = PowerSavingsSidebar.GetPortfolioName(portfolioData, 205, 185);
							if (string.IsNullOrEmpty(title))
							{
								title = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetDefaultTitle();
							}
							StatusReporter.ReportText(title, ++num);
							CreateDockItem(portfolioControl, title, (DockSide)14, pair.Key);
						}
					}

					if (p.OptionsStrategies != null)
					{
						foreach (KeyValuePair<Guid, List<byte>> pair in p.OptionsStrategies)
						{
							if (pair.Value == null)
							{
								continue;
							}
							bool useWorkspaceCopy = true;
							string path = string.Empty;
							// When OptionsStrategiesFileNames is null, path stays empty; when the
							// key is missing, TryGetValue sets path to null and it is reset to
							// empty. In both cases the workspace copy is used.
							if (p.OptionsStrategiesFileNames != null && !p.OptionsStrategiesFileNames.TryGetValue(pair.Key, out path))
							{
								path = string.Empty;
							}
							if (!string.IsNullOrEmpty(path))
							{
								if (!string.IsNullOrEmpty(p.UserDirectory) && path.StartsWith(p.UserDirectory))
								{
									path = path.Replace(p.UserDirectory, str);
								}
								if (File.Exists(path))
								{
									DateTime lastWriteTime = File.GetLastWriteTime(path);
									TimeSpan timeSpan = lastWriteTime - existingWorkspaceTime;
									// The file copy wins only when it is more than 60 seconds
									// newer than the workspace. For example, with a workspace time
									// of 10:00:00, a file written at 10:00:45 (45 s) keeps the
									// workspace copy, while one written at 10:02:00 (120 s) is
									// loaded from disk.
									if (Math.Abs(timeSpan.TotalSeconds) > 60d && lastWriteTime > existingWorkspaceTime)
									{
										useWorkspaceCopy = false;
									}
								}
							}
							IxroLio.UI.AbstractPartControl strategy = null;
							if (useWorkspaceCopy)
							{
								strategy = CreateStrategyControl(pair.Value, false);
							}
							else
							{
								strategy = ResolveStrategyControl(this, path, false);
							}
							IxroLio.Strategy.Controls.ctlStrategy strategyControl = strategy as IxroLio.Strategy.Controls.ctlStrategy;
							// Results that are not a ctlStrategy, or that have no Strategy, are
							// neither reported nor docked, and the counter does not advance.
							if (strategyControl != null && strategyControl.Strategy != null)
							{
								StatusReporter.ReportText(strategyControl.Strategy?.Name, ++num);
								CreateDockItem(strategyControl, strategyControl.Strategy?.Name, (DockSide)16, pair.Key);
								// The strategy is named from the file path only when a path
								// exists, a saved user directory is known and the file is present
								// on disk.
								if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(p.UserDirectory) && File.Exists(path))
								{
									galdaLio.StrategiesManagement.SetStrategyName(strategyControl.Strategy, path);
								}
							}
							// Pumps pending window messages between strategies, so the UI keeps
							// responding while a long list is restored.
							Application.DoEvents();
						}
					}

					if (p.IVComparisons != null)
					{
						foreach (KeyValuePair<Guid, IxroLio.Volatility.Controls.Charts.IVCompareData> pair in p.IVComparisons)
						{
							if (pair.Value == null)
							{
								continue;
							}
							IxroLio.Volatility.Controls.Charts.ctlImpliedCompare impliedCompare = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.CreateFromIVData(pair.Value) as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare;
							if (impliedCompare == null)
							{
								continue;
							}
							impliedCompare.Dock = DockStyle.Fill;
							StatusReporter.ReportText(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetTitle(), ++num);
							CreateDockItem(impliedCompare, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetTitle(), (DockSide)17, pair.Key);
							Application.DoEvents();
						}
					}

					if (p.VolatilityFinders != null)
					{
						foreach (KeyValuePair<Guid, List<byte>> pair in p.VolatilityFinders)
						{
							// Empty byte lists are skipped as well as null ones.
							if (pair.Value == null || pair.Value.Count < 1)
							{
								continue;
							}
							IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison comparison = new IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison();
							comparison.Dock = DockStyle.Fill;
							// Both handlers are attached before SetWorkspaceData, so events raised
							// while the saved data is applied reach this form.
							comparison.OnOpenChart += new EventHandler<DataFeed.SymbolSelection>(OpenChartFromSelection);
							comparison.OnCreateStrategy += new EventHandler<DataFeed.SymbolSelection>(CreateStrategyFromSelection);
							StatusReporter.ReportText(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetTitle(), ++num);
							comparison.SetWorkspaceData(pair.Value);
							// comparison.Title is read after SetWorkspaceData, so the dock item's
							// title reflects the loaded data.
							CreateDockItem(comparison, comparison.Title, (DockSide)21, pair.Key);
						}
						// Called once after all volatility finders are restored, not once per
						// item.
						Application.DoEvents();
					}
				}

				// The progress message is reported only for a non-empty WelcomeID, but the welcome
				// control is always created and docked below, under p.WelcomeID even when that is
				// Guid.Empty.
				if (p.WelcomeID != Guid.Empty)
				{
					StatusReporter.ReportText(brameDor.Resources.Forms.frmMain.GetWelcomeTitle(), ++num);
				}
				CreateDockItem(new WelcomeControl(this)
				{
					Dock = DockStyle.Fill
				}, brameDor.Resources.Forms.frmMain.GetWelcomeTitle(), (DockSide)1, p.WelcomeID);
			}
			catch (Exception ex)
			{
				// The exception is only logged, not rethrown. The caller gets no error, and items
				// docked before the failure stay in place.
				zalneBex.Logger.Main.Error(ex);
			}
		}
	}
}
