/*
 * Rebuilds a saved workspace in the main ribbon form by turning each stored entry into a docked
 * window. It first checks that the workspace is non-null, that ctlSidebarStrategy.Ⴍ returns true
 * and that every listed data feed is connected; otherwise it stops. Once a form instance is found,
 * strategies, portfolios, DPDs, SDMs and IV comparisons are docked in that order, each keyed by
 * its saved Guid, and then underlying data downloads start. A DeferredRefresh carries the form
 * into a refresh that is always queued once loading begins.
 */
namespace App.Ribbon
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using calneVo;
	using zalneBex;
	using galdaLio;
	using brameDor;
	using brameDor.Resources.Forms.Ribbon;
	using brameDor.Resources.UserControls.Sidebar;
	using DataFeed;
	using DevComponents.DotNetBar;
	using IxroLio.Classes;
	using IxroLio.Portfolio;
	using IxroLio.Strategy.Controls;
	using IxroLio.Tools;
	using IxroLio.UI;
	using IxroLio.Volatility.Controls.Charts;

	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal static void LoadWorkspace(WorkspaceData workspace, DateTime workspaceTime)
		{
			// Created before the early returns, but its refresh is only queued from the finally
			// block, so a load that stops before the try block queues nothing.
			var refresh = new DeferredRefresh();
			if (workspace == null)
			{
				return;
			}
			if (!ctlSidebarStrategy.Ⴍ((UserPermissions)67, 252, 'ã'))
			{
				return;
			}
			// A null DataFeeds list skips this check entirely.
			if (workspace.DataFeeds != null && !DataFeed.DataManager.CheckAllDataFeedsConnected(workspace.DataFeeds))
			{
				// The list is sorted in place, so the message names the feeds in sorted order.
				workspace.DataFeeds.Sort();
				object message = RibbonIcebergStrategyHedgingSettings.Ⴍ<string, object, object>(brameDor.Resources.Forms.Common.ႷႣ(), calneVo.Extensions.StringListJoin(workspace.DataFeeds, PowerSavingsPanel.DecodeString(25442663, 6, 15, 0)), RibbonIcebergStrategy3DAnalysis.ႭႰ('ȴ', 'Ȧ'), 'Ę', 365);
				StreamExtensions.ShowTaskDialog<string, IWin32Window, string>(brameDor.Resources.Forms.Common.ႷႷ(), message as string, true, null, 'ů', 'ū');
				return;
			}
			// Used below, as a string, when a strategy file name is rebuilt.
			object profileKey = SettingsView.BuildProfileKey('ǽ', 402);
			ResetOpenForms();
			// The form is stored on refresh before the try block, so the refresh queued in finally
			// can use it.
			refresh.Form = FindInstance();
			if (refresh.Form == null)
			{
				return;
			}
			try
			{
				foreach (KeyValuePair<Guid, List<byte>> entry in workspace.Strategies)
				{
					if (entry.Value == null)
					{
						continue;
					}
					bool useStoredData = true;
					string fileName = string.Empty;
					if (workspace.StrategiesFileNames == null || !workspace.StrategiesFileNames.TryGetValue(entry.Key, out fileName))
					{
						// TryGetValue sets the out value to null when the key is missing, so it is
						// reset to empty.
						fileName = string.Empty;
					}
					if (!RibbonIcebergStrategyPlanning.Ⴀ<string>(fileName, '˶', 'ʠ'))
					{
						if (!RibbonIcebergStrategyPlanning.Ⴀ<string>(RibbonIcebergStrategyFinder.ႤႭ<WorkspaceData>(workspace, '˖', 714), '˹', 'ʯ')
							&& OrderConfirmationOptions.StartsWithText<string, string>(fileName, RibbonIcebergStrategyFinder.ႤႭ<WorkspaceData>(workspace, 'm', 113), 'ȼ', 543))
						{
							// When the name starts with the workspace text from
							// RibbonIcebergStrategyFinder.ႤႭ, the name, that text and profileKey
							// go to RibbonIcebergStrategy3DAnalysis.Ⴓ, and its result replaces
							// fileName.
							fileName = RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(fileName, RibbonIcebergStrategyFinder.ႤႭ<WorkspaceData>(workspace, 'Ι', 901), profileKey as string, 273, 'ı');
						}
						if (!RibbonIcebergStrategyPlanning.Ⴀ<string>(fileName, 'Ĕ', 'Ł'))
						{
							DateTime fileTime = brameDor.Resources.Forms.frmUIPreview.ႭႷ<string>(fileName, 'ʏ', 694);
							TimeSpan age = frmConnectDataFeed.ႥႭ(fileTime, workspaceTime, 'Ώ', 'φ');
							// A value of 60 or less keeps the stored bytes. For example, 90 lets
							// RibbonWindow.ႰႠ decide: if it returns true, the file is opened
							// instead.
							if (RibbonIcebergStrategyVolatilityCone.ႣႠ(RibbonIcebergStrategySimpleGridAnalysis.Ⴜ(ref age, 'Ͳ', '̿'), 319, 264) > 60d)
							{
								useStoredData = !brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႠ(fileTime, workspaceTime, 925, 'Ο');
							}
						}
					}

					AbstractPartControl control;
					if (useStoredData)
					{
						// Stored bytes are used unless the file-time check above turned
						// useStoredData off.
						control = refresh.Form.CreateStrategyControl(entry.Value, false);
					}
					else
					{
						control = refresh.Form.OpenStrategyControl(refresh.Form, fileName, false);
					}

					// Controls that are not ctlStrategy, or that have no strategy context, are
					// dropped without docking.
					var strategyControl = control as ctlStrategy;
					if (strategyControl == null)
					{
						continue;
					}
					if (WelcomePanel.GetStrategyContext<AbstractPartControl>(strategyControl, 292, 329) == null)
					{
						continue;
					}
					refresh.Form.CreateDockContainer(strategyControl, RibbonStockScanner.ႠႰ<StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(strategyControl, 275, 382), 652, 662), ChartDisplayMode.Strategy, entry.Key);
					// The name is set only after the control is docked.
					if (!RibbonIcebergStrategyPlanning.Ⴀ<string>(fileName, 'ɋ', 'ȝ')
						&& !RibbonIcebergStrategyPlanning.Ⴀ<string>(RibbonIcebergStrategyFinder.ႤႭ<WorkspaceData>(workspace, 'ˋ', 727), 'ţ', 'ĵ')
						&& !RibbonIcebergStrategyPlanning.Ⴀ<string>(fileName, '\u001B', 'N'))
					{
						PowerSavingsPanel.TrySetStrategyName<string, StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(strategyControl, 897, 1004), fileName, 474, 412);
					}
				}

				foreach (KeyValuePair<Guid, List<byte>> entry in workspace.Portfolios)
				{
					if (entry.Value == null)
					{
						continue;
					}
					// Entries whose bytes yield no PortfolioData are skipped.
					var portfolio = PortfolioData.LoadFromStream(entry.Value, false, workspaceTime) as PortfolioData;
					if (portfolio == null)
					{
						continue;
					}
					var portfolioControl = new ctlIxroLioPortfolio(portfolio);
					RibbonIcebergStrategyComparison.Ⴄ<Control>(portfolioControl, DockStyle.Fill, 'ˌ', 662);
					refresh.Form.CreateDockContainer(portfolioControl, frmConnectDataFeed.ႥႼ<PortfolioData>(portfolio, '̯', 845), ChartDisplayMode.Portfolio, entry.Key);
				}

				// DPDs load only when one of the two Ⴍ calls returns true. SDMs below use the same
				// kind of gate.
				if (ctlSidebarStrategy.Ⴍ((UserPermissions)64, 653, 'ʒ') || ctlSidebarStrategy.Ⴍ((UserPermissions)67, 194, 'Ý'))
				{
					foreach (KeyValuePair<Guid, SymbolSelection> entry in workspace.DPDs)
					{
						// Entries for which RibbonOrderManager.ႳႥ returns true when compared with
						// null are skipped.
						if (RibbonOrderManager.ႳႥ<SymbolSelection, SymbolSelection>(entry.Value, null, 141, 242))
						{
							continue;
						}
						var dpd = new ctlDPD(ctlSidebarStrategy.ႷႳ<SymbolSelection>(entry.Value, 780, 841), entry.Value, brameDorFolders.imageFolder);
						string name = RibbonIcebergStrategyPlanning.Ⴀ<string>(ScanStatusControl.GetSymbolName<SymbolSelection>(entry.Value, 792, '͂'), 'Ŋ', 'Ĝ')
							? brameDor.Resources.Forms.frmMain.ႳႷႰ()
							: ScanStatusControl.GetSymbolName<SymbolSelection>(entry.Value, 377, 'ģ');
						refresh.Form.CreateDockContainer(dpd, name, ChartDisplayMode.Dpd, entry.Key);
					}
				}

				if (ctlSidebarStrategy.Ⴍ((UserPermissions)65, 70, 'Y') || ctlSidebarStrategy.Ⴍ((UserPermissions)67, 707, '˜'))
				{
					foreach (KeyValuePair<Guid, SymbolSelection> entry in workspace.SDMs)
					{
						if (RibbonOrderManager.ႳႥ<SymbolSelection, SymbolSelection>(entry.Value, null, 294, 345))
						{
							continue;
						}
						var marketStrategy = new ctlMarketStrategy(AvailableDataFeeds.GetBySymbolSelection(entry.Value), entry.Value, brameDorFolders.imageFolder);
						// A null or empty Name falls back to a resource title.
						string name = string.IsNullOrEmpty(entry.Value.Name)
							? brameDor.Resources.Forms.frmMain.ႳႷႷ()
							: entry.Value.Name;
						refresh.Form.CreateDockContainer(marketStrategy, name, ChartDisplayMode.MarketStrategy, entry.Key);
					}
				}

				foreach (KeyValuePair<Guid, IVCompareData> entry in workspace.IVComparisons)
				{
					if (entry.Value == null)
					{
						continue;
					}
					var impliedCompare = ctlImpliedCompare.CreateFromIVData(entry.Value) as ctlImpliedCompare;
					if (impliedCompare == null)
					{
						continue;
					}
					impliedCompare.Dock = DockStyle.Fill;
					// Every IV comparison window gets the same fixed title.
					refresh.Form.CreateDockContainer(impliedCompare, RibbonIcebergIVCompare.ႨႣ(), ChartDisplayMode.ImpliedCompare, entry.Key);
				}

				// Runs after all containers exist. It covers every entry in the static
				// ctlStrategy.instances list that has a non-null Strategy.
				foreach (AbstractPartControl part in ctlStrategy.instances)
				{
					if (part != null && part.Strategy != null)
					{
						part.Strategy.StartDownloadUnderlyingData();
					}
				}
			}
			catch (Exception ex)
			{
				// An exception stops the remaining entries and is logged, not rethrown, so the
				// caller gets a normal return with a partial workspace.
				Logger.Main.Error(ex);
			}
			finally
			{
				// Runs on success and on failure. The refresh is queued with a delay of 2500.
				DelayedActions.AddAction(2500, new Action(refresh.QueueRefresh));
			}
		}
	}
}
