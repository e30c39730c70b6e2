/*
 * Closes a docked tab. It first waits up to about ten seconds for the shared pending-operations
 * counter to reach zero, pumping messages while it waits. It then picks a cleanup path by the type
 * of the docked control: some types may cancel the close through a check or a choice dialog, and
 * others are disposed, unregistered or hidden. In every case that reaches the try block, the
 * finally block removes the closed item from the shared dock history and activates the most recent
 * remaining entry.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using lorriTix;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void OnDockTabClosing(object sender, DockTabClosingEventArgs e)
		{
			// This return comes before the try block, so a null event or item skips both the wait
			// and the history update in the finally block.
			if (e == null || e.DockContainerItem == null)
			{
				return;
			}
			Control dockedControl = FindDockedControl(e.DockContainerItem) as Control;
			if (dockedControl == null)
			{
				return;
			}
			try
			{
				// The counter is polled every 10 ms, with DoEvents so queued UI work can run. Once
				// more than 10000 ms have passed since waitStart, a warning is logged and the loop
				// stops, but the close still goes ahead.
				int waitStart = Environment.TickCount;
				bool timedOut = false;
				while (Interlocked.Read(ref RibbonHost.PendingOperations) > 0L)
				{
					if (Environment.TickCount - waitStart > 10000)
					{
						RibbonTPOImages.LogWarning(ThemeSettingsControl.GetLogger(366, 'ż'), frmMainImages.GetText(5, 6, 323202854, 25), e.DockContainerItem.Text, 109, 106);
						timedOut = true;
						break;
					}
					Thread.Sleep(10);
					Application.DoEvents();
				}
				// The info entry is logged only when the wait ended because the counter reached
				// zero, not after a timeout.
				if (!timedOut)
				{
					frmOldFileFormatNotification.LogInfo(ThemeSettingsControl.GetLogger(821, '̧'), PowerSavingsPanel.DecodeString(25443701, 8, 15, 1), e.DockContainerItem.Text, 'Ŋ', 349);
				}

				miraFen.ctlChart chart = dockedControl as miraFen.ctlChart;
				if (chart != null)
				{
					// When the isLoaded field is set, the chart is neither checked nor disposed
					// here. When IsLoaded is true, the chart is disposed without calling
					// CanCloseChart.
					if (!isLoaded)
					{
						if (!IsLoaded && !RibbonIcebergVolatilityFinder_it.CanCloseChart(chart, 95, 9))
						{
							e.Cancel = true;
							return;
						}
						chart.Dispose();
					}
					// A ctlChart is fully handled here, so it returns before the ctlChart2 test
					// and the UserControl branch below.
					isLoaded = false;
					return;
				}

				// This follows the same check-then-dispose pattern as ctlChart. No return is
				// needed because every later type test sits in the else branch.
				beeChart.ctlChart2 chart2 = dockedControl as beeChart.ctlChart2;
				if (chart2 != null)
				{
					if (!isLoaded)
					{
						if (!IsLoaded && !FormGlobalLayout.CanCloseChart(chart2, 251, 145))
						{
							e.Cancel = true;
							return;
						}
						chart2.Dispose();
					}
					isLoaded = false;
				}
				else
				{
					dalmeRel.ctlWatchlist watchlist = dockedControl as dalmeRel.ctlWatchlist;
					if (watchlist != null)
					{
						if (!isLoaded)
						{
							if (!IsLoaded && !RibbonIcebergStrategySimpleGridAnalysis.CanCloseWatchlist(watchlist, 'Ġ', 'ň'))
							{
								e.Cancel = true;
								return;
							}
							// The watchlist is released before it is disposed, so ReleaseWatchlist
							// still gets a live control.
							frmUIPreview.ReleaseWatchlist(watchlist, 280, 'Ū');
							watchlist.Dispose();
						}
						isLoaded = false;
					}
					else
					{
						// News readers, scanners and the trading room are not disposed on this
						// path. A scanner is only taken out of the static instances list, and the
						// trading room has its button unchecked and is hidden.
						garraTra.NewsReader newsReader = dockedControl as garraTra.NewsReader;
						if (newsReader != null)
						{
							frmOldFileFormatNotification.CloseNewsReader(newsReader, 405, 427);
						}
						else if (dockedControl is garraTra.ctlScanner)
						{
							garraTra.ctlScanner.instances.Remove(dockedControl as garraTra.ctlScanner);
						}
						else if (dockedControl is TradingRoom.ctlTradingRoom)
						{
							RibbonOrderManager.SetChecked(ChartHost.TradingRoomButton, false, 984, 948);
							LanguageSelectorControl.SetVisibility(TradingRoom.TradingRoom.tradingRoom, false, 144, 237);
						}
						else
						{
							ctlStrategy strategy = dockedControl as ctlStrategy;
							if (strategy != null)
							{
								if (!IsLoaded)
								{
									int choice;
									// With two or more open trades, a two-option dialog is shown,
									// and any result other than 100 cancels the close.
									if (frmCalcoliRapidiCommissioni.GetOpenTradeCount(WelcomePanel.GetStrategyContext(strategy, 701, 720), 92, 83) >= 2)
									{
										choice = RibbonIcebergStrategyPlanning.ShowChoiceDialog<string, string, IWin32Window, string, string, string>(RibbonIcebergStrategyGeneral.CloseStrategyTitle(), string.Format(RibbonIcebergStrategyGeneral.CloseActiveStrategyPrompt(), e.DockContainerItem.Text), new string[]
										{
											RibbonIcebergStrategyGeneral.ConfirmCloseText(),
											RibbonIcebergStrategyGeneral.KeepOpenText()
										}, null, ctlWelcome.GetText(844014589, null, 6, 14), ctlWelcome.GetText(844014584, null, 3, 9), false, ctlWelcome.GetText(844014584, null, 3, 10), 585, 581);
										if (choice != 100)
										{
											e.Cancel = true;
											return;
										}
									}
									else
									{
										// In the three-option dialog, 100 runs
										// HandleStrategyCommand and then closes, 101 closes at
										// once, and any other result cancels.
										choice = RibbonIcebergStrategyPlanning.ShowChoiceDialog<string, string, IWin32Window, string, string, string>(RibbonIcebergStrategyGeneral.CloseStrategyTitle(), string.Format(RibbonIcebergStrategyGeneral.CloseStrategyPrompt(), e.DockContainerItem.Text), new string[]
										{
											RibbonIcebergStrategyGeneral.SaveAndCloseText(),
											RibbonIcebergStrategyGeneral.CloseText(),
											RibbonIcebergStrategyGeneral.CancelText()
										}, null, ctlWelcome.GetText(844014584, null, 3, 4), ctlWelcome.GetText(844014590, null, 5, 0), false, ctlWelcome.GetText(844014586, null, 1, 1), 755, 767);
										if (choice == 100)
										{
											HandleStrategyCommand(strategy);
										}
										else if (choice != 101)
										{
											e.Cancel = true;
											return;
										}
									}
								}
								// This cleanup runs every time the strategy close isn't cancelled,
								// including when IsLoaded skips the dialogs. The context is
								// fetched again for each call.
								chartStrategy.DetachContext(WelcomePanel.GetStrategyContext(strategy, 238, 131), 802, 812);
								MainTabbedForm.DisposeStrategy(WelcomePanel.GetStrategyContext(strategy, 914, 1023), '<', '\u0014');
								ControlLookup.RemoveContext(WelcomePanel.GetStrategyContext(strategy, 588, 545), 125, 69);
								UnsubscribeStrategyEvents(strategy);
								ScanStatusControl.RunStrategyAction(strategy, '\u0019', 61);
							}
							else
							{
								ctlIxroLioPortfolio portfolio = dockedControl as ctlIxroLioPortfolio;
								if (portfolio != null)
								{
									if (!IsLoaded)
									{
										// The same 100/101 rule applies as for strategies: 100
										// runs ApplyPortfolioActions first, 101 closes directly,
										// and anything else cancels.
										int choice = RibbonIcebergStrategyPlanning.ShowChoiceDialog<string, string, IWin32Window, string, string, string>(RibbonIcebergPortfolio.ClosePortfolioTitle(), string.Format(RibbonIcebergPortfolio.ClosePortfolioPrompt(), e.DockContainerItem.Text), new string[]
										{
											RibbonIcebergPortfolio.SaveAndCloseText(),
											RibbonIcebergPortfolio.CloseText(),
											RibbonIcebergPortfolio.CancelText()
										}, null, ctlWelcome.GetText(844014589, null, 6, 0), ctlWelcome.GetText(844014585, null, 2, 5), false, ctlWelcome.GetText(844014585, null, 2, 8), 69, 73);
										if (choice == 100)
										{
											ApplyPortfolioActions(portfolio);
										}
										else if (choice != 101)
										{
											e.Cancel = true;
											return;
										}
									}
									TitledNotifier.ClosePortfolio(RibbonNewsReader.GetPortfolioData(portfolio, 'ƙ', 'Ǭ'), 'Ȝ', 516);
									// A new delegate over HandlePortfolioSelectionChanged is
									// passed to detach the handler before the portfolio is
									// disposed.
									frmOptimizeParameter.RemoveSelectionChangedHandler(portfolio, new EventHandler(HandlePortfolioSelectionChanged), 'ƃ', 460);
									portfolio.Dispose();
									UpdatePortfolioRibbon();
								}
								else
								{
									ctlCointegrationResult cointegration = dockedControl as ctlCointegrationResult;
									if (cointegration != null)
									{
										// For each open form, the dock items whose spread view has
										// a ParentID equal to this result's ID are collected
										// first. Each is then queued for removal through
										// BeginInvoke on its owner form, so the removal runs later
										// on that form's message loop and not inside this closing
										// event.
										foreach (MainRibbonForm form in OpenForms.Keys)
										{
											DockLayoutHost layoutHost = new DockLayoutHost();
											layoutHost.OwnerForm = form;
											List<DockContainerItem> linkedItems = new List<DockContainerItem>();
											foreach (DockContainerItem dockItem in layoutHost.OwnerForm.LoadDockContainers())
											{
												ctlSpreadViewControl spreadView = FindDockedControl(dockItem) as ctlSpreadViewControl;
												if (spreadView != null && spreadView.ParentID == cointegration.ID)
												{
													linkedItems.Add(dockItem);
												}
											}
											foreach (DockContainerItem linkedItem in linkedItems)
											{
												ButtonImageKey removal = new ButtonImageKey();
												removal.Host = layoutHost;
												removal.DockItem = linkedItem;
												removal.Host.OwnerForm.BeginInvoke(new MethodInvoker(removal.RemoveDockItem));
											}
										}
										cointegration.Dispose();
									}
									else
									{
										// This is the fallback for any other UserControl. Controls
										// that aren't UserControls are left undisposed.
										UserControl userControl = dockedControl as UserControl;
										if (userControl != null)
										{
											userControl.Dispose();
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
				// Errors are logged and swallowed, so the close is not cancelled because of an
				// exception.
				Logger.Main.Error(ex);
			}
			finally
			{
				try
				{
					// This block also runs after the returns inside try, including those that set
					// e.Cancel, so the history is pruned even when the tab stays open.
					DockItemHolder closedItem = new DockItemHolder();
					closedItem.DockItem = e.DockContainerItem as beeDockContainerItem;
					if (closedItem.DockItem != null)
					{
						// Every history entry that matches the closed item is removed, but only
						// when the item is a beeDockContainerItem.
						RibbonHost.DockHistory.RemoveAll(closedItem.MatchesDockItem);
					}
					if (RibbonHost.DockHistory.Count > 0)
					{
						// The last entry is the most recently recorded dock id. It becomes the
						// active id, and message 1028 is posted to this form's window.
						Guid lastDockId = RibbonHost.DockHistory[RibbonHost.DockHistory.Count - 1];
						RibbonHost.ActiveDockId.Set(lastDockId);
						UIExtensions.PostMessage(WindowHandle, 1028u, IntPtr.Zero, IntPtr.Zero);
					}
				}
				catch (Exception ex)
				{
					// Errors during the history update are logged here, so they don't escape from
					// the event handler.
					Logger.Main.Error(ex);
				}
			}
		}
	}
}
