/*
 * Rebuilds this form's docked panels from a saved workspace. For each kind of stored panel data,
 * it builds the matching control, restores its state and wires its events. It then reports
 * progress to Tally with a running count and docks the control through CreateDockContainer under
 * the saved Guid key. Sections run in a fixed order: charts, DX charts, watchlists, scanners,
 * price distribution, DPD, market strategy, order managers, portfolios, OverSpread monitors, the
 * IxroLio option tools and finally the welcome page. Several sections are gated on user
 * permissions, and Application.DoEvents runs between panels so the window keeps painting during a
 * long load.
 */
using calneVo;
using beeChart;
using miraFen;
using beeUI;
using beeUI.Perspectives;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using velroLio;
using garraTra;
using System.Threading;
using dalmeRel;
using galdaLio.Strategy;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using lorreRia;
using lorriTix;
using DataFeed;
using IxroLio.Volatility.Controls.Charts;
using System.IO;
using DevComponents.DotNetBar;
using IxroLio.Volatility.Controls.Comparison;
using IxroLio.Portfolio;
using galdaLio.Portfolio;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.UI;
using galdaLio;
using IxroLio;
using brameDor;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Load the saved workspace content.
		/// </summary>
		/// <param name="ws">Workspace to load.</param>
		/// <param name="workspacePath">Directory that replaces the user directory stored in the workspace.</param>
		/// <param name="workspaceFileModificationDate">Workspace file timestamp</param>
		private void loadWorkspace(MainWindowWorkspace ws, string workspacePath, DateTime workspaceFileModificationDate)
		{
			// Pre-incremented at each Tally.Report, so the count runs across all sections. The
			// first panel reports 1 and the fifth reports 5, whatever section it comes from.
			int controlsLoaded = 0;

			// A single try covers the whole load, so an exception in any panel stops every later
			// section. Panels already docked stay open, and the error is only logged at the catch.
			try
			{
				if (ws != null)
				{

					// Charts data
					if (ws.Charts != null)
					{
						foreach (KeyValuePair<Guid, beeChart.ChartTemplate> cItem in ws.Charts)
						{
							// The type test is also false for a null value, so null templates are
							// skipped without further checks.
							if (cItem.Value is beeChart.ChartTemplate)
							{

								// A template without a Source creates no chart, but the DoEvents
								// below still runs for it.
								if (cItem.Value.Source != null)
								{
									// ID takes the saved key, so the group lookup below and the
									// dock container share the same Guid.
									ctlChart2 chart = new ctlChart2(cItem.Value.Source) { Dock = DockStyle.Fill, ID = cItem.Key };
									// Handlers are attached before Data is assigned, so any event
									// raised by that assignment already reaches this form.
									SubscribeChartEvents(chart);
									chart.Data = cItem.Value;

									//
									// Associa il CtlChart al gruppo
									//
									if (ws.ChartGroupAssociations.TryGetValue(cItem.Key, out ChartGroup chartGroupAssociated))
									{
										if (chartGroupAssociated != null)
										{
											// The cast to object forces a reference comparison. A
											// group is set only when the saved association is the
											// very instance held in ChartGroup.Groups; otherwise
											// the chart stays ungrouped.
											foreach (ChartGroup group in ChartGroup.Groups)
											{
												if ((object)group == chartGroupAssociated)
												{
													chart.Group = group;
													break;
												}
											}
										}
									}

									// Title is read after Data is assigned, so it reflects the
									// restored template.
									Tally.Report(chart.Title, ++controlsLoaded);
									CreateDockContainer(chart, chart.Title, PanelKind.Chart, cItem.Key);
								}

								Application.DoEvents();
							}
						}
					}

					// DX Charts data
					if (ws.ChartsDX != null)
					{
						foreach (KeyValuePair<Guid, miraFen.ChartTemplate> cItem in ws.ChartsDX)
						{
							miraFen.ChartTemplate template = cItem.Value;
							if (template != null)
							{
								if (template.ChartSelection != null)
								{
									// The DX chart is built from the template's ChartSelection,
									// with null as the second constructor argument.
									ctlChart chart = new ctlChart(template.ChartSelection, null) { Dock = DockStyle.Fill, ID = cItem.Key };
									WireChartEvents(chart);

									if (template.SymbolSelection != null)
									{
										// The template's symbol overrides the chart's only when
										// CompareTo reports it differs from the one in
										// ChartSelection.
										if (template.SymbolSelection.CompareTo(template.ChartSelection.SymbolSelection) != 0)
										{
											chart.SymbolSelection = template.SymbolSelection;
										}
									}

									chart.Data = template;

									//
									// Associa il CtlChart al gruppo
									//
									if (ws.ChartGroupAssociations.TryGetValue(cItem.Key, out ChartGroup chartGroupAssociated))
									{
										if (chartGroupAssociated != null)
										{
											foreach (ChartGroup group in ChartGroup.Groups)
											{
												if ((object)group == chartGroupAssociated)
												{
													chart.Group = group;
													break;
												}
											}
										}
									}

									Tally.Report(chart.Title, ++controlsLoaded);
									CreateDockContainer(chart, chart.Title, PanelKind.Chart, cItem.Key);
								}

								Application.DoEvents();
							}
						}
					}

					// Watchlist data

					if (ws.Watchlists != null)
					{
						foreach (KeyValuePair<Guid, DataManagerUIData> cItem in ws.Watchlists)
							if (cItem.Value != null)
							{
								DataManagerUI2 watchlist = new DataManagerUI2() { Dock = DockStyle.Fill, ID = cItem.Key };
								Tally.Report(watchlist.Title, ++controlsLoaded);
								ConfigureWatchlist(watchlist, false);
								// RefreshFromContent runs on its own new thread for each
								// watchlist, so loading goes on without waiting. The lambda
								// captures the loop-local variable, so each thread gets its own
								// watchlist.
								new Thread(() => RefreshFromContent(watchlist)).Start();
								Application.DoEvents();
							}
					}

					if (ws.WatchlistsVirtual != null)
					{
						foreach (KeyValuePair<Guid, DataManagerVirtualData> cItem in ws.WatchlistsVirtual)
							if (cItem.Value != null)
							{
								DataManagerUIVirtual watchlist = new DataManagerUIVirtual() { Dock = DockStyle.Fill, ID = cItem.Key };
								Tally.Report(watchlist.Title, ++controlsLoaded);
								ConfigureWatchlist(watchlist, false);
								// Same per-item thread as the regular watchlists; the captured
								// variable is again declared inside the loop.
								new Thread(() => RefreshFromContent(watchlist)).Start();
								Application.DoEvents();
							}
					}

					// Scanners data
					if (ws.Scanners != null)
					{
						foreach (KeyValuePair<Guid, StockScannerData> item in ws.Scanners)
						{
							if (item.Value != null)
							{
								// No ID is set on the scanner; its saved key reaches the dock only
								// through CreateDockContainer.
								garraTra.ctlScanner scanner = new garraTra.ctlScanner() { Dock = DockStyle.Fill };

								scanner.OnDocumentTitleChanged += ctlScanner_OnDocumentTitleChanged;
								scanner.SetWorkspaceData(item.Value);
								// Title comes from TemplateName after SetWorkspaceData, so it
								// names the restored template.
								scanner.Title = scanner.TemplateName;

								// Progress and dock text use a localized resource string rather
								// than the scanner's title.
								Tally.Report(brameDor.Resources.Forms.frmMain.LocalizedText53(), ++controlsLoaded);
								CreateDockContainer(scanner, brameDor.Resources.Forms.frmMain.LocalizedText53(), PanelKind.Scanner, item.Key);
								Application.DoEvents();
							}
						}
					}

					// PriceDistribution data
					if ((calneVo.UserInfo.HasPermission(UserPermissions.IcebergTools)) && (ws.PriceDistributionCharts != null))
					{
						foreach (KeyValuePair<Guid, TPOChartWorkspaceData> item in ws.PriceDistributionCharts)
						{
							// The loaded object is cast to TPOChart; a null result creates no
							// panel.
							TPOChart tpoChart = (TPOChart)item.Value.LoadFromWorkspaceData();

							if (tpoChart != null)
							{
								Tally.Report(tpoChart.Title, ++controlsLoaded);
								CreateDockContainer(tpoChart, tpoChart.Title, PanelKind.PriceDistribution, item.Key);
								Application.DoEvents();
							}
						}
					}

					// DPD data
					if ((calneVo.UserInfo.HasPermission(UserPermissions.IcebergCharts) || calneVo.UserInfo.HasPermission(UserPermissions.IxroLio)) && (ws.DPDs != null))
					{
						foreach (KeyValuePair<Guid, DpdWorkspaceData> item in ws.DPDs)
						{
							// The DPD control is rebuilt by LoadFromBase64 from the saved data,
							// using the image folder.
							ctlDPD dpd = (ctlDPD)StrategyImageManagement.LoadFromBase64(item.Value, calneVo.brameDorFolders.imageFolder);

							if (dpd != null)
							{
								// The title is the symbol name when one is present, otherwise an
								// empty string.
								string title;
								if (item.Value.SymbolSelection != null && !String.IsNullOrEmpty(item.Value.SymbolSelection.Name))
									title = item.Value.SymbolSelection.Name;
								else
									title = "";

								Tally.Report(title, ++controlsLoaded);
								CreateDockContainer(dpd, title, PanelKind.Dpd, item.Key);
								Application.DoEvents();
							}
						}
					}

					if ((calneVo.UserInfo.HasPermission(UserPermissions.IcebergStrategies) || calneVo.UserInfo.HasPermission(UserPermissions.IxroLio)) && (ws.MarketStrategyTools != null))
					{
						foreach (KeyValuePair<Guid, DpdWorkspaceData> item in ws.MarketStrategyTools)
						{
							// Market strategy entries share the DpdWorkspaceData type.
							// ID2Control's result is type-tested, so anything that is not a
							// ctlMarketStrategy is dropped, while DoEvents still runs.
							object control = brameDor.frmBeeDrive.ID2Control(item.Value, calneVo.brameDorFolders.imageFolder);

							if (control is ctlMarketStrategy)
							{
								string title;
								if (item.Value.SymbolSelection != null && !String.IsNullOrEmpty(item.Value.SymbolSelection.Name))
									title = item.Value.SymbolSelection.Name;
								else
									title = "";

								Tally.Report(title, ++controlsLoaded);
								CreateDockContainer((control as ctlMarketStrategy), title, PanelKind.MarketStrategy, item.Key);
							}

							Application.DoEvents();
						}
					}

					// OrderManger data
					if (ws.OrderManagers != null)
					{
						foreach (KeyValuePair<Guid, Tuple<string, List<byte>>> item in ws.OrderManagers)
						{
							// Item1 holds the control's type name and Item2 its serialized state.
							string dockText = item.Value.Item1;

							// An order manager is created only when the name yields a
							// ctlBaseOrderManager; otherwise the entry is skipped.
							ctlBaseOrderManager orderManager = CreateInstanceFromName(dockText) as ctlBaseOrderManager;

							if (orderManager != null)
							{
								// State is restored before Title is read, so the progress text and
								// the dock show the saved title.
								orderManager.SetWorkspaceData(item.Value.Item2);
								Tally.Report(orderManager.Title, ++controlsLoaded);
								CreateDockContainer(orderManager, orderManager.Title, PanelKind.OrderManager, item.Key);

								// Handlers are attached after docking, so status, title and DOM
								// requests from the restored panel reach this form.
								orderManager.OnStatusChanged += UpdateItemsEnabled;
								orderManager.OnStatusChanged += UpdateOrderMenuChecks;
								orderManager.OnTitleChanged += RefreshDockItemTitles;
								orderManager.OnOpenDOM += OpenDomForSymbol;
							}

							Application.DoEvents();
						}
					}


					// Portfolios data
					if (ws.Portfolios != null)
					{
						foreach (KeyValuePair<Guid, Tuple<string, List<byte>>> item in ws.Portfolios)
						{
							var dockText = item.Value.Item1;

							ctlBasePortfolio createdControl;
							createdControl = CreateInstanceFromName(dockText) as ctlBasePortfolio;

							if (createdControl != null)
							{
								createdControl.SetWorkspaceData(item.Value.Item2);
								Tally.Report(createdControl.Title, ++controlsLoaded);
								// The dock item is kept so the lambda below can copy the control's
								// Title into the dock text whenever the title changes.
								DockContainerItem dockItem = CreateDockContainer(createdControl, createdControl.Title, PanelKind.Portfolio, item.Key);

								createdControl.OnTitleChanged += (sender, e) => dockItem.Text = createdControl.Title;
								createdControl.OnOpenDOM += OpenDomWindow;
							}

							Application.DoEvents();
						}
					}

					// OverSpread scanners monitors data
					if (calneVo.UserInfo.HasPermission(UserPermissions.OverSpread) && (ws.OverSpreadScannersMonitors != null))
					{
						// First pass: creates one result control for each non-null monitor and
						// counts it.
						foreach (KeyValuePair<Guid, OverspreadScannerData> item in ws.OverSpreadScannersMonitors)
						{
							if (item.Value != null)
							{
								Tally.Report(item.Value.Title, ++controlsLoaded);
								CreateResultControl(item.Value);
								Application.DoEvents();
							}
						}

						// Recalculates the result views already open for each monitor
						foreach (KeyValuePair<Guid, OverspreadScannerData> item in ws.OverSpreadScannersMonitors)
						{
							if (item.Value == null)
								continue;

							// Second pass: searches the dock items of every form in
							// InstanceCounts, not only this one, for an open result view with the
							// monitor's ID.
							foreach (MainRibbonForm form in InstanceCounts.Keys)
							{
								// Forms whose GetDockItems result is not a non-empty List are
								// skipped.
								if (!(form.GetDockItems() is List<DockContainerItem> dockItems) || dockItems.Count < 1)
									continue;

								bool calculated = false;
								foreach (DockContainerItem dockItem in dockItems)
								{
									if (dockItem == null)
										continue;

									// The first view whose ID matches is recalculated from its own
									// symbols and the saved monitor data. The flag then ends both
									// loops, so each monitor recalculates at most one view.
									ctlCointegrationResult result = FindDockContainerControl(dockItem) as ctlCointegrationResult;
									if (result != null && result.ID == item.Value.ID)
									{
										result.Calculate(result.symbols, item.Value, false);
										calculated = true;
										break;
									}
								}

								if (calculated)
									break;
							}
						}
					}

					// Every option portfolio, strategy and volatility panel below needs the
					// IxroLio permission; premium intelligence panels also need their own
					// permission.
					if (calneVo.UserInfo.HasPermission(UserPermissions.IxroLio))
					{
						// OptionsPortfolio data
						if (ws.OptionsPortfolios != null)
						{
							foreach (KeyValuePair<Guid, List<byte>> item in ws.OptionsPortfolios)
							{
								if (item.Value != null)
								{
									// The portfolio is rebuilt from the workspace bytes, and the
									// workspace file timestamp is passed along.
									PortfolioData data = PortfolioData.LoadFromStream(item.Value, false, workspaceFileModificationDate);

									if (data is PortfolioData)
									{
										string controlName = data.FileName;
										if (!String.IsNullOrEmpty(controlName))
										{
											// Moves a saved path under the new workspace
											// directory. With UserDirectory U\ and workspacePath
											// W\, the file U\p becomes W\p; paths outside U\ are
											// left unchanged.
											if (!String.IsNullOrEmpty(ws.UserDirectory))
											{
												if (controlName.StartsWith(ws.UserDirectory))
													controlName = controlName.Replace(ws.UserDirectory, workspacePath);
											}

											// The portfolio file saved after the workspace wins over the workspace copy
											if (!String.IsNullOrEmpty(controlName) && File.Exists(controlName) && File.GetLastWriteTime(controlName) > workspaceFileModificationDate)
											{
												// The standalone file is loaded only when it exists
												// and is strictly newer than the workspace file. Its
												// result replaces the workspace copy only if it is a
												// PortfolioData.
												var sControl = galdaLio.Strategies.StrategiesManagement.LoadFromFile(controlName);

												if (sControl is PortfolioData)
												{
													// The workspace copy is disposed before it is
													// replaced, since nothing else keeps a reference to
													// it.
													data.Dispose();
													data = (PortfolioData)sControl;
												}
											}
										}

										IxroLio.Portfolio.ctlIxroLioPortfolio portfolio = new IxroLio.Portfolio.ctlIxroLioPortfolio(data) { Dock = DockStyle.Fill };

										portfolio.OnPortfolioActivated += RefreshActivePortfolio;
										portfolio.OnOpenPortfolioFile += SetStatusText;
										portfolio.OnOpenPortfolioObject += new EventHandler<PortfolioData>(OnPortfolioChanged);

										// An empty portfolio name falls back to the localized
										// default title.
										string title = data.Name;
										if (String.IsNullOrEmpty(title))
											title = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetDefaultTitle();

										Tally.Report(title, ++controlsLoaded);
										CreateDockContainer(portfolio, title, PanelKind.Portfolio, item.Key);
										Application.DoEvents();
									}
								}
							}

						}

						// Strategies data
						if (ws.OptionsStrategies != null)
						{
							foreach (KeyValuePair<Guid, List<byte>> item in ws.OptionsStrategies)
							{
								if (item.Value != null)
								{
									// True means the workspace bytes are used; only a standalone
									// strategy file proven newer turns it false.
									bool fileIsOldest = true;
									string newFilename = String.Empty;

									// A missing file-name map or key leaves the name empty, so the
									// workspace copy is loaded.
									if (ws.OptionsStrategiesFileNames != null)
									{
										if (!ws.OptionsStrategiesFileNames.TryGetValue(item.Key, out newFilename))
											newFilename = String.Empty;
									}

									string file = newFilename;


									if (!String.IsNullOrEmpty(file))
									{
										if (!String.IsNullOrEmpty(ws.UserDirectory))
										{
											if (file.StartsWith(ws.UserDirectory))
											{
												file = file.Replace(ws.UserDirectory, workspacePath);
											}
										}

										if (File.Exists(file))
										{
											DateTime actualFileTime = File.GetLastWriteTime(file);
											TimeSpan diffFileTime = actualFileTime - workspaceFileModificationDate;

											// Differences of 60 seconds or less count as the same
											// save. A file 90 s newer gives 90 > 60, and it is
											// newer, so the file is opened. A file 30 s newer, or
											// 90 s older, keeps the workspace copy.
											if (Math.Abs(diffFileTime.TotalSeconds) > 60)
											{
												fileIsOldest = !(actualFileTime > workspaceFileModificationDate);
											}
										}
									}


									AbstractPartControl strategy = null;
									if (fileIsOldest)
									{
										strategy = LoadStrategyControl(item.Value, false);
									}
									else
									{
										strategy = OpenStrategyView(this, file, false);
									}

									// A direct cast: a non-null control that is not a ctlStrategy
									// throws here and ends the load through the outer catch.
									ctlStrategy strategyControl = (ctlStrategy)strategy;

									if (strategyControl != null && strategyControl.Strategy != null)
									{
										Tally.Report(strategyControl.Strategy?.Name, ++controlsLoaded);
										CreateDockContainer(strategyControl, strategyControl.Strategy?.Name, PanelKind.Strategy, item.Key);

										// The strategy is named after the file whenever a user
										// directory was stored and the mapped file exists,
										// whichever copy was actually loaded.
										if (!String.IsNullOrEmpty(file) && !String.IsNullOrEmpty(ws.UserDirectory) && File.Exists(file))
										{
											galdaLio.Strategies.StrategiesManagement.SetStrategyName(strategyControl.Strategy, file);
										}
									}

									System.Windows.Forms.Application.DoEvents();
								}
							}

						}

						// Implied volatility comparisons
						if (ws.IVComparisons != null)
						{
							foreach (KeyValuePair<Guid, IVCompareData> item in ws.IVComparisons)
							{
								if (item.Value != null)
								{
									// CreateFromIVData's result is type-tested, so a null or other
									// control creates no panel.
									if (ctlImpliedCompare.CreateFromIVData(item.Value) is ctlImpliedCompare compare)
									{
										compare.Dock = DockStyle.Fill;
										Tally.Report(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetStringFifth(), ++controlsLoaded);
										CreateDockContainer(compare, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetStringFifth(), PanelKind.IVComparison, item.Key);
										System.Windows.Forms.Application.DoEvents();
									}
								}
							}
						}

						// VolatilityMonitor VolatilityFialyzer
						if (ws.VolatilityFinders != null)
						{
							foreach (KeyValuePair<Guid, List<byte>> item in ws.VolatilityFinders)
							{
								// Entries need at least one byte of saved state.
								if (item.Value != null && item.Value.Count >= 1)
								{
									CtlHistoricalImpliedComparison comparison = new CtlHistoricalImpliedComparison() { Dock = DockStyle.Fill };

									comparison.OnOpenChart += new EventHandler<SymbolSelection>(ctlHistoricalImpliedComparison_OnOpenChart);
									comparison.OnCreateStrategy += new EventHandler<SymbolSelection>(ctlHistoricalImpliedComparison_OnCreateStrategy);

									// Progress uses a resource string, but the dock uses
									// comparison.Title, which is read after SetWorkspaceData.
									Tally.Report(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetResourceStringL(), ++controlsLoaded);

									comparison.SetWorkspaceData(item.Value);
									CreateDockContainer(comparison, comparison.Title, PanelKind.VolatilityFinder, item.Key);
								}
							}

							// DoEvents runs once after the whole loop here, not once per panel.
							System.Windows.Forms.Application.DoEvents();
						}


						// Premium intelligence needs its own permission on top of the IxroLio
						// check above.
						if (ws.PremiumIntelligence != null && calneVo.UserInfo.HasPermission(UserPermissions.PremiumIntelligence))
						{
							foreach (KeyValuePair<Guid, PremiumIntelligenceData> item in ws.PremiumIntelligence)
							{
								// Each entry, including a null value, is passed to
								// LoadPremiumIntelligencePanel. These panels do not advance
								// controlsLoaded.
								LoadPremiumIntelligencePanel(item.Value, item.Key);
							}

							System.Windows.Forms.Application.DoEvents();
						}
					}

					// Welcome page
					if (ws.WelcomeID != Guid.Empty)
					{
						// The welcome page is restored only when the workspace stored a non-empty
						// WelcomeID, and it is docked under that ID.
						string controlName = brameDor.Resources.Forms.frmMain.LocalizedText58();
						Tally.Report(controlName, ++controlsLoaded);
						CreateDockContainer(new WelcomePanel(this) { Dock = DockStyle.Fill }, controlName, PanelKind.Welcome, ws.WelcomeID);
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is only logged, so the method returns normally and the caller
				// cannot tell that the load stopped partway.
				zalneBex.Logger.Main.Error(ex);
			}
		}
	}
}
