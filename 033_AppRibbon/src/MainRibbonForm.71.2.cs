/*
 * Restores the main window's docking layout from a saved workspace, working in passes over the
 * form's dock items. It first drops items picked out by a Guid.Empty check and, when the workspace
 * names a selected document, detaches the one matching item from the bars. Next it drops items
 * with no docked content and gives captionless items a caption chosen by the type of their
 * content. A workspace converted from old file formats then has every docked item's ID removed
 * from its per-kind collections. Last, a BarCollector bound to this form runs RemoveDockBars, with
 * one retry on another bar, and any exception is logged and swallowed.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void RestoreWorkspace(brameDor.MainWindowWorkspace p)
		{
			// The collector is built and bound to this form before the try, so it exists even when
			// the method returns early or throws.
			BarCollector barCollector = new BarCollector();
			barCollector.form = this;
			try
			{
				// A null workspace leaves the layout unchanged.
				if (p == null)
				{
					return;
				}
				// Matches are gathered into a list and removed afterwards, so the collection is
				// not changed while it is being enumerated.
				List<beeUI.beeDockContainerItem> list = new List<beeUI.beeDockContainerItem>();
				// The foreach casts each element to beeDockContainerItem, so an element of another
				// type throws InvalidCastException and ends the restore through the catch below.
				foreach (beeUI.beeDockContainerItem dockItem in this.GetDockItems())
				{
					if (dockItem != null && SoundSettingsControl.ႣႷ(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႥႷ<beeUI.beeDockContainerItem>(dockItem, 1003, 960), Guid.Empty, 637, 595))
					{
						list.Add(dockItem);
					}
				}
				foreach (beeUI.beeDockContainerItem dockItem in list)
				{
					ribbonControl.ႰႷ.Items.Remove(dockItem);
				}
				// With an empty SelectedDocumentID this search is skipped.
				if (p.SelectedDocumentID != Guid.Empty)
				{
					foreach (Bar bar in ribbonControl.ႰႼ.Bars)
					{
						if (bar == null || bar.Items == null)
						{
							continue;
						}
						bool flag = false;
						// This loop changes bar.Items inside its own foreach, which is allowed
						// only because the break right after the change stops the enumeration.
						foreach (beeUI.beeDockContainerItem dockItem in bar.Items)
						{
							if (dockItem == null)
							{
								continue;
							}
							if (SoundSettingsControl.ႣႷ(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႥႷ<beeUI.beeDockContainerItem>(dockItem, 239, 196), p.SelectedDocumentID, 611, 589))
							{
								bar.Items.Remove(dockItem);
								brameDor.Forms.FrmNotifyFeatureTriggerLevels.ႷႥ<DockContainerItem>(dockItem, true, 475, 'Ǣ');
								flag = true;
								break;
							}
						}
						// The flag carries the inner break out to the bar loop, so at most one
						// item is detached across all bars.
						if (flag)
						{
							break;
						}
					}
				}
				// A second pass drops every item whose GetDockedContent is null, again collecting
				// first and removing afterwards.
				List<DockContainerItem> list2 = new List<DockContainerItem>();
				foreach (DockContainerItem dockContainerItem in this.GetDockItems())
				{
					if (GetDockedContent(dockContainerItem) == null)
					{
						list2.Add(dockContainerItem);
					}
				}
				foreach (DockContainerItem dockContainerItem2 in list2)
				{
					ribbonControl.ႰႷ.Items.Remove(dockContainerItem2);
				}
				brameDor.MainWindowWorkspace.Ⴅ(779, 789);
				// Items are skipped unless IsNullOrEmptyText returns true for the value ႥႣ reads
				// from them, so only those items get a text assigned below.
				foreach (DockContainerItem item in this.GetDockItems())
				{
					int number = 0;
					if (!LanguageSelectorControl.IsNullOrEmptyText<string>(SoundSettingsControl.ႥႣ<BaseItem>(item, 848, 867), 568, 'ɹ'))
					{
						continue;
					}
					number++;
					object content = GetDockedContent(item);
					// Null content takes its own branch. Every other item is matched by the first
					// `is` test that fits its runtime type, so a derived type must be tested
					// before its base type or it lands in the base branch.
					if (content == null)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(7, 0, 2046526201, 4), number, 364, 'ĉ'), 15, 'K');
					}
					else if (content is dalmeRel.ctlWatchlist)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.frmMain.ႭႣႷ(), number, 553, 'Ɍ'), 1008, 'δ');
					}
					else if (content is IxroLio.Strategy.Controls.ctlStrategy)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826343046, 12L), number, 183, 'Ò'), 362, 'Į');
					}
					else if (content is IxroLio.Portfolio.ctlIxroLioPortfolio)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(19, 8, 182109320, null), number, 538, 'ɿ'), 265, 'ō');
					}
					else if (content is WelcomeView)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, SoundSettingsControl.ႷႣ<object, string, object>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826342528, 10L), brameDor.Resources.Forms.frmMain.ႭႣႨ(), number, 'Ʀ', 456), 288, 'Ť');
					}
					else if (content is miraFen.ctlChart)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(4, 6, 2046526153, 12), number, 20, 'q'), 658, '˖');
					}
					else if (content is beeChart.ctlChart2)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(7, 5, 2046526154, 7), number, 977, 'δ'), 796, '͘');
					}
					else if (content is garraTra.ctlScanner)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, SoundSettingsControl.ႷႣ<object, string, object>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826342532, 4L), brameDor.Resources.Forms.frmMain.ႭႣႠ(), number, '¬', 194), 538, 'ɞ');
					}
					else if (content is DataFeed.ctlBaseOrderManager)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, SoundSettingsControl.ႷႣ<object, string, object>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826342529, 11L), brameDor.Resources.Forms.frmMain.ႭႣႭ(), number, '˼', 658), 858, '̞');
					}
					else if (content is garraTra.NewsReader)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, SoundSettingsControl.ႷႣ<object, string, object>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826342528, 7L), brameDor.Resources.Forms.frmMain.ႭႣႥ(), number, '˞', 688), 996, 'Π');
					}
					else if (content is TradingRoom.ctlTradingRoom)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, SoundSettingsControl.ႷႣ<object, string, object>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826342535, 12L), brameDor.Resources.Forms.frmMain.ႭႣႣ(), number, '˰', 670), 15, 'K');
					}
					else if (content is IxroLio.Tools.ctlDPD)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.frmMain.ႭႠႰ(), number, 846, '̫'), 670, '˚');
					}
					else if (content is IxroLio.Tools.ctlMarketStrategy)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.frmMain.ႭႠႼ(), number, 842, '̯'), 995, 'Χ');
					}
					else if (content is velroLio.TPOChart)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.frmUIPreview.Ⴍ(5, null, 1354107171), number, 626, 'ȗ'), 612, 'Ƞ');
					}
					else if (content is lorriTix.ctlCointegrationResult)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(0, 1596271532, 11), number, 337, 'Ĵ'), 161, 'å');
					}
					else if (content is lorriTix.ctlCointegrationMonitor)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826343095, 9L), number, 161, 'Ä'), 81, '\u0015');
					}
					else if (content is lorriTix.ctlSpreadViewControl)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(25, 0, 182109328, null), number, 191, 'Ú'), 434, 'Ƕ');
					}
					else if (content is IxroLio.Volatility.Controls.Charts.ctlImpliedCompare)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.frmMain_it.DecodeString(1083110167, 8, 4), number, 822, '͓'), 885, '̱');
					}
					else if (content is IxroLio.Tools.ctlOptionEvaluator)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(OrderConfirmationPanel.DecodeString(1955393197, 1, 10L, 18), number, 138, 'ï'), 212, '\u0090');
					}
					else
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(item, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(4, 3, 2046526202, 12), number, 428, 'ǉ'), 29, 'Y');
					}
				}
				// Only workspaces flagged as converted from old file formats get this cleanup,
				// which also resets WelcomeID to Guid.Empty.
				if (p.ConvertedFromOldFileFormats)
				{
					p.WelcomeID = Guid.Empty;
					List<Guid> list3 = new List<Guid>();
					// The `as` cast skips dock items that are not beeDockContainerItem, so only
					// their IDs are collected.
					foreach (DockContainerItem obj6 in this.GetDockItems())
					{
						beeUI.beeDockContainerItem dockItem = obj6 as beeUI.beeDockContainerItem;
						if (dockItem != null)
						{
							list3.Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႥႷ<beeUI.beeDockContainerItem>(dockItem, 166, 141));
						}
					}
					// Each collected ID is removed from every per-kind collection in the
					// workspace, from charts through IV comparisons. No collection then keeps an
					// entry for an ID that already has a dock item.
					foreach (Guid id in list3)
					{
						p.Charts.Remove(id);
						p.ChartGroupAssociations.Remove(id);
						p.Watchlists.Remove(id);
						p.WatchlistsVirtual.Remove(id);
						p.Scanners.Remove(id);
						p.PriceDistributionCharts.Remove(id);
						p.DPDs.Remove(id);
						p.MarketStrategyTools.Remove(id);
						p.OrderManagers.Remove(id);
						p.Portfolios.Remove(id);
						p.OverSpreadScannersMonitors.Remove(id);
						p.OptionsPortfolios.Remove(id);
						p.OptionsStrategies.Remove(id);
						p.OptionsStrategiesFileNames.Remove(id);
						p.IVComparisons.Remove(id);
					}
				}
				// count is zeroed just before the call, so a nonzero value afterwards can only
				// have been set during RemoveDockBars.
				barCollector.count = 0;
				Action removeDockBars = barCollector.RemoveDockBars;
				removeDockBars();
				// The retry runs only when ႰႷ has no items left and the first run counted
				// something. For example, a count of 2 with an empty ႰႷ triggers it, but a count
				// of 0 does not.
				if (ribbonControl.ႰႷ.Items.Count == 0 && barCollector.count > 0)
				{
					foreach (Bar bar in ribbonControl.ႰႼ.Bars)
					{
						// The replacement must be a non-null bar with a non-null Items collection,
						// and it must differ from the current ႰႷ. The first bar that qualifies is
						// used.
						if (bar == null || bar.Items == null || (object)bar == (object)ribbonControl.ႰႷ)
						{
							continue;
						}
						ribbonControl.ႰႷ = bar;
						break;
					}
					// The delegate is reused, so the second run uses the same collector, and the
					// same count field, as the first.
					removeDockBars();
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so any passes that finished before the
				// failure stay applied to the layout.
				zalneBex.Logger.Main.Error(ex);
			}
		}
	}
}
