/*
 * Tidies the dock layout after a workspace is applied to the main ribbon form. One method walks
 * the dock items several times in a fixed order: it closes tabs with an empty GUID, selects the
 * workspace's active document, closes items with no hosted control, titles untitled items by
 * control type, and, for workspaces converted from old file formats, drops the GUIDs of still-open
 * items from the workspace's collections. It then runs a bar cleanup through a BarRemovalContext.
 * If the main ribbon bar ends up empty, it moves ribbonBar to another bar and runs the cleanup
 * again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using zalneBex;
using brameDor;
using beeUI;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void ClearWorkspaceItems(MainWindowWorkspace p)
		{
			// The context is built before the try, so Owner is set even when p is null; only the
			// bar cleanup at the end uses it.
			var context = new BarRemovalContext();
			context.Owner = this;

			try
			{
				// A null workspace returns inside the try, so nothing is changed and nothing is
				// logged.
				if (p == null)
					return;

				// Container senza GUID
				var emptyGuidItems = new List<beeDockContainerItem>();
				// Matches are gathered first and closed in a second loop so CloseDockTab does not
				// run while GetDockItems is still being enumerated; items that are not
				// beeDockContainerItem have no GUID here and are kept.
				foreach (DockContainerItem item in GetDockItems())
				{
					var dockItem = item as beeDockContainerItem;
					if (dockItem == null)
						continue;

					if (dockItem.GUID == Guid.Empty)
						emptyGuidItems.Add(dockItem);
				}

				foreach (beeDockContainerItem dockItem in emptyGuidItems)
					ribbonBar.CloseDockTab(dockItem);

				// Seleziona il documento attivo
				if (p.SelectedDocumentID != Guid.Empty)
				{
					// Only the first bar holding an item with the selected GUID is changed; the
					// found flag carries the inner break out to stop the outer loop, and with no
					// match nothing is selected.
					foreach (Bar bar in barManager.Bars)
					{
						if (bar == null || bar.Items == null)
							continue;

						bool found = false;
						foreach (BaseItem baseItem in bar.Items)
						{
							var dockItem = baseItem as beeDockContainerItem;
							if (dockItem == null || dockItem.GUID != p.SelectedDocumentID)
								continue;

							bar.SelectedDockContainerItem = dockItem;
							dockItem.Selected = true;
							found = true;
							break;
						}

						if (found)
							break;
					}
				}

				// Container senza controllo
				var orphanItems = new List<DockContainerItem>();
				// This runs after the selection step, so a selected item with no hosted control is
				// still closed here.
				foreach (DockContainerItem item in GetDockItems())
				{
					if (FindDockContainerControl(item) == null)
						orphanItems.Add(item);
				}

				foreach (DockContainerItem item in orphanItems)
					ribbonBar.CloseDockTab(item);

				ThemeSelectorControl.ExecuteCommand('Ć', 353);

				// Titoli dei container senza testo
				foreach (DockContainerItem item in GetDockItems())
				{
					int index = 0;
					// Items that already have text keep their title.
					if (!string.IsNullOrEmpty(item.Text))
						continue;

					index++;
					var control = FindDockContainerControl(item);
					string text;

					// The first matching type wins, so the order matters if one control type
					// derives from another; a null control and any unlisted type each get their
					// own fallback format.
					if (control == null)
						text = string.Format(brameDor.Resources.Forms.frmUIPreview.DecodeString(31, 7, 5, 1081815750), index);
					else if (control is dalmeRel.ctlWatchlist)
						text = string.Format(brameDor.Resources.Forms.frmMain.LocalizedText57(), index);
					else if (control is IxroLio.Strategy.Controls.ctlStrategy)
						text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(3, null, 7, 1391150073), index);
					else if (control is IxroLio.Portfolio.ctlIxroLioPortfolio)
						text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96011198, 8, null), index);
					else if (control is WelcomePanel)
						text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014054, 2, null), brameDor.Resources.Forms.frmMain.LocalizedText58(), index);
					else if (control is miraFen.ctlChart)
						text = string.Format(brameDor.Resources.Forms.frmUIPreview.DecodeString(26, 12, 4, 1081815760), index);
					else if (control is beeChart.ctlChart2)
						text = string.Format(brameDor.Resources.Forms.frmUIPreview.DecodeString(12, 9, 6, 1081815762), index);
					else if (control is garraTra.ctlScanner)
						text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014054, 2, null), brameDor.Resources.Forms.frmMain.LocalizedText53(), index);
					else if (control is DataFeed.ctlBaseOrderManager)
						text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014053, 1, null), brameDor.Resources.Forms.frmMain.LocalizedText52(), index);
					else if (control is garraTra.NewsReader)
						text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014054, 2, null), brameDor.Resources.Forms.frmMain.LocalizedText51(), index);
					else if (control is TradingRoom.ctlTradingRoom)
						text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96014049, 5, null), brameDor.Resources.Forms.frmMain.LocalizedText54(), index);
					else if (control is IxroLio.Tools.DpdChartControl)
						text = string.Format(brameDor.Resources.Forms.frmMain.LocalizedText49(), index);
					else if (control is IxroLio.Tools.ctlMarketStrategy)
						text = string.Format(brameDor.Resources.Forms.frmMain.LocalizedText50(), index);
					else if (control is velroLio.TPOChart)
						text = string.Format(brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961953, null, '¤', 5), index);
					else if (control is lorriTix.ctlCointegrationResult)
						text = string.Format(brameDor.frmCalcoliRapidi.ႣႰ(8, 1569608623, 2), index);
					else if (control is lorriTix.ctlCointegrationMonitor)
						text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(14, null, 8, 1391150055), index);
					else if (control is lorriTix.ctlSpreadViewControl)
						text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96011200, 6, null), index);
					else if (control is IxroLio.Volatility.Controls.Charts.ctlImpliedCompare)
						text = string.Format(SplashForm.DecodeString(11L, '\u007F', 7, 727893355), index);
					else if (control is IxroLio.Tools.ctlOptionEvaluator)
						text = string.Format(ThemeSelectorControl.ResolveText('\u009F', 17, 387663547, 1), index);
					else
						text = string.Format(brameDor.Resources.Forms.frmUIPreview.DecodeString(31, 4, 5, 1081815750), index);

					item.Text = text;
				}

				// Se converto da vecchie versioni
				if (p.ConvertedFromOldFileFormats)
				{
					// WelcomeID is cleared, and the GUID of every open beeDockContainerItem is
					// removed from each per-type collection of the workspace, whichever one it was
					// stored in; the GUIDs are collected first so the dock items are read only
					// once.
					p.WelcomeID = Guid.Empty;

					var guids = new List<Guid>();
					foreach (DockContainerItem item in GetDockItems())
					{
						var dockItem = item as beeDockContainerItem;
						if (dockItem != null)
							guids.Add(dockItem.GUID);
					}

					foreach (Guid guid in guids)
					{
						p.Charts.Remove(guid);
						p.ChartGroupAssociations.Remove(guid);

						p.Watchlists.Remove(guid);
						p.WatchlistsVirtual.Remove(guid);

						p.Scanners.Remove(guid);
						p.PriceDistributionCharts.Remove(guid);

						p.DPDs.Remove(guid);
						p.MarketStrategyTools.Remove(guid);

						p.OrderManagers.Remove(guid);
						p.Portfolios.Remove(guid);

						p.OverSpreadScannersMonitors.Remove(guid);
						p.OptionsPortfolios.Remove(guid);

						p.OptionsStrategies.Remove(guid);
						p.OptionsStrategiesFileNames.Remove(guid);

						p.IVComparisons.Remove(guid);
					}
				}

				// Index is reset before the first pass and read after it to decide whether a
				// second pass is needed.
				context.Index = 0;
				// Bound once to a delegate so the same cleanup can run again after ribbonBar is
				// reassigned.
				Action removeBars = context.CollectAndRemoveBars;
				removeBars();

				// Se il container principale è vuoto ne scelgo un altro
				if (ribbonBar.Items.Count == 0 && context.Index > 0)
				{
					foreach (Bar bar in barManager.Bars)
					{
						// The first non-null bar with items that is not the current ribbonBar
						// becomes the main bar; if none qualifies, ribbonBar stays as it was and
						// the cleanup still runs again.
						if (bar == null || bar.Items == null || bar == ribbonBar)
							continue;

						ribbonBar = bar;
						break;
					}

					removeBars();
				}
			}
			catch (Exception ex)
			{
				// Errors are only logged, so the caller is not told and the steps after the
				// failing one are skipped.
				Logger.Main.Error(ex);
			}
		}
	}
}
