/*
 * Opens strategy files as docked strategy panels on the ribbon form. RestoreDockedPanels first
 * checks that the file is present. If it may activate an existing panel, it searches every live
 * form in InstanceCounts for a docked ctlStrategy already showing that file, then asks the user
 * whether to activate it, open it again or do nothing. Otherwise it hands the file to
 * LoadStrategyControl on FindOpenForm(). ShowStrategyPanelOnUi moves the work to the UI thread and
 * builds the panel through CreateStrategyPanel. That method waits for a fresh context update and
 * refuses to build the panel when a required data feed is disconnected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal static void RestoreDockedPanels(object p, string fileName, bool setActive)
		{
			// A file that fails the presence check is dropped silently, with no dialog and no
			// load.
			if (!PowerSavingsPanel.IsFilePresent(fileName, 914, 944))
			{
				return;
			}

			// Without setActive there is no search for duplicates, so the file always loads on the
			// open form, if one exists.
			if (!setActive)
			{
				FindOpenForm()?.LoadStrategyControl(p, fileName, true);
				return;
			}

			// Holds the first matching form and dock item. The inner break, and the outer one
			// after it, stop the search at that first match.
			Tuple<MainRibbonForm, DockContainerItem> existing = null;
			foreach (KeyValuePair<MainRibbonForm, int> entry in InstanceCounts)
			{
				MainRibbonForm form = entry.Key;
				// Skips forms that are null or being torn down, because their dock items and
				// controls cannot be touched.
				if (form == null || form.IsDisposed || form.Disposing)
				{
					continue;
				}

				// Dock items must come back as a List<DockContainerItem>; any other collection
				// type leaves that form unsearched.
				List<DockContainerItem> items = form.GetDockItems() as List<DockContainerItem>;
				if (items == null)
				{
					continue;
				}

				foreach (DockContainerItem item in items)
				{
					if (item == null || brameDor.Resources.Forms.FrmSettings.IsItemDisposed(item, 'Ó', 150))
					{
						continue;
					}

					ctlStrategy strategy = GetDockedContent(item) as ctlStrategy;
					if (strategy == null || strategy.IsDisposed || strategy.Disposing)
					{
						continue;
					}

					StrategyContext context = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext(strategy, 'Ɔ', 506);
					if (context == null || StringResources.IsStrategyDisposed(context, 186, '\u0099'))
					{
						continue;
					}

					// Two panels are treated as duplicates only when the file name stored in the
					// strategy context matches fileName.
					if (ResourceLookup.AreEqual(brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetFileName(context, 251, 223), fileName, 486, 'Ǚ'))
					{
						existing = new Tuple<MainRibbonForm, DockContainerItem>(form, item);
						break;
					}
				}

				if (existing != null)
				{
					break;
				}
			}

			// With no open duplicate there is nothing to ask about, so the file loads normally.
			if (existing == null || existing.Item1 == null || existing.Item2 == null)
			{
				FindOpenForm()?.LoadStrategyControl(p, fileName, true);
				return;
			}

			IWin32Window owner = null;
			int choice = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ShowChoiceDialog(
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.StrategyAlreadyOpenCaption(),
				string.Format(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.StrategyAlreadyOpenMessage(), (object)global::App.Ribbon.SettingsPanel.GetStrategyName(fileName, 513, 632)),
				new string[]
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ActivateOpenStrategyButton(),
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.OpenStrategyAgainButton(),
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.CancelOpenStrategyButton()
				},
				owner,
				brameDor.Resources.Forms.frmMain_it.DecodeString(1083112266, 3, 7),
				brameDor.Resources.Forms.frmMain_it.DecodeString(1083112268, 13, 1),
				false,
				brameDor.Resources.Forms.frmMain_it.DecodeString(1083112269, 3, 0),
				508,
				'ǿ');

			// Result 100 selects the existing item in whichever bar holds it and raises its form.
			// Result 101 loads a second copy. Any other result ends without action.
			if (choice == 100)
			{
				foreach (Bar bar in existing.Item1.ribbonControl.BarManager.Bars)
				{
					if (bar.Items.Contains(existing.Item2))
					{
						bar.SelectedDockContainerItem = existing.Item2;
						break;
					}
				}

				existing.Item1.BringToFront();
				existing.Item1.Show();
				return;
			}

			if (choice == 101)
			{
				FindOpenForm()?.LoadStrategyControl(p, fileName, true);
			}
		}

		private ctlStrategy CreateStrategyPanel(StrategyContext context, ChainViewMode viewMode, bool showMessage)
		{
			if (context == null)
			{
				return null;
			}

			// Snapshots the context's update ticks, requests an update, then polls in pauses of 10
			// until the ticks advance. After 5000 units of GetTickCount it stops waiting and goes
			// on building the panel regardless.
			long lastUpdate = brameDor.Resources.UserControls.Sidebar.chartSignal.GetLastUpdateTicks(context, 656, 671);
			brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetUpdateRequested(context, true, '\u0383', 916);
			int start = ChartTimers.GetTickCount('Á', 139);
			while (brameDor.Resources.UserControls.Sidebar.chartSignal.GetLastUpdateTicks(context, 128, 143) <= lastUpdate)
			{
				if (ChartTimers.GetTickCount('̭', 871) - start > 5000)
				{
					break;
				}
				ProgressHostControl.PauseThread(10, 'ǀ', 472);
			}

			// A null RequiredDataFeeds skips the connection check entirely, and null feeds are
			// left out of the name list.
			if (context.RequiredDataFeeds != null)
			{
				List<string> feedNames = new List<string>();
				foreach (IDataFeed feed in context.RequiredDataFeeds)
				{
					if (feed != null)
					{
						feedNames.Add(feed.DataFeedName);
					}
				}

				if (!DataFeed.DataManager.CheckAllDataFeedsConnected(feedNames))
				{
					// When showMessage is false the method fails quietly, so the caller sees only
					// null.
					if (!showMessage)
					{
						return null;
					}

					brameDor.Resources.Forms.frmDatafeedConnectionLost.ShowConnectionLost(false, 's', 124);
					string message = string.Format(
						brameDor.Resources.Forms.Common.DataFeedsNotConnectedMessage(),
						(object)calneVo.Extensions.StringListJoin(feedNames, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45597025, null, 6)),
						(object)DataFeed.DataManager.GetConnectedDataFeeds());
					beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.Common.DataFeedsNotConnectedCaption(), message, true, null);
					return null;
				}
			}

			// Handlers are attached before the panel is returned, so callers receive it already
			// wired.
			ctlStrategy strategy = new ctlStrategy(ref context, viewMode, true) { Dock = DockStyle.Fill };
			AttachStrategyHandlers(strategy);
			return strategy;
		}

		internal void ShowStrategyPanelOnUi(StrategyContext context, ChainViewMode viewMode)
		{
			if (IsDisposed || Disposing)
			{
				return;
			}

			// Invoke re-enters this method synchronously on the UI thread, so the dock item is
			// always created there.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => ShowStrategyPanelOnUi(context, viewMode)));
				return;
			}

			ctlStrategy strategy = CreateStrategyPanel(context, viewMode, true);
			if (strategy == null)
			{
				return;
			}

			// A new Guid on every call lets the same file be docked more than once as separate
			// items.
			CreateDockItem(strategy, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.GetDisplayName(context, '̎', 864), ViewMode.Strategy, Guid.NewGuid());
			ConfigureStrategyContext(context);
			CloseRegisteredWindows();
		}
	}
}
