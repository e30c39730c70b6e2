/*
 * Builds ribbon menus from a folder tree on disk: each subfolder becomes a submenu filled
 * recursively, each matching file becomes an item wired to a caller-supplied click handler, and
 * file names that jallaLix.IndicatorsGroups.IsMostUsed accepts are gathered and re-added, sorted,
 * under a tagged item of the menu. InitializeIndicatorMenus fills three ribbon buttons this way.
 * The rest locates the MainRibbonForm that hosts a control and focuses or creates a WelcomePanel
 * dock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Returns without touching the disk when parentMenu is null; subfolders are added before
		/// files at every level.
		/// </summary>
		private static void PopulateMenuItems(ButtonItem source, ButtonItem parentMenu, EventHandler clickHandler, bool includeAllFolders, string folder, bool beginGroup, ref List<string> mostUsed)
		{
			if (parentMenu == null)
			{
				return;
			}
			string[] folders = Directory.GetDirectories(folder);
			string[] files = Directory.GetFiles(folder, frmUIPreview.DecodeString(2, 6, 8, 1081818402));
			// Sorting makes menu order alphabetical regardless of the order the file system
			// returns entries.
			Array.Sort(folders);
			Array.Sort(files);
			foreach (string subFolder in folders)
			{
				string text = FrmSettings.ResolveStringValue<string>(subFolder, 637, 'Ȥ');
				// With includeAllFolders false, a folder whose transformed name equals the decoded
				// key is skipped together with its whole subtree.
				if (!includeAllFolders && FrmSettings.ResolveStringValue<string>(RibbonIcebergOptionsEvaluator3D.TrimText<string>(text, '2', 119), 1010, 'Ω') == RibbonIcebergStrategyGeneral.DecodeResourceKey(17, 31, 1925662774, 3))
				{
					continue;
				}
				ButtonItem folderItem = new ButtonItem();
				folderItem.Text = text;
				folderItem.BeginGroup = beginGroup;
				// Only the first folder at the top call can start a group; it is cleared before
				// recursing, so nested levels never start one.
				beginGroup = false;
				parentMenu.SubItems.Add(folderItem);
				PopulateMenuItems(source, folderItem, clickHandler, includeAllFolders, subFolder, beginGroup, ref mostUsed);
			}
			foreach (string file in files)
			{
				string name = FrmSettings.ResolveStringValue<string>(file, 242, '«');
				ButtonItem fileItem = new ButtonItem();
				fileItem.Text = name;
				fileItem.Click += clickHandler;
				parentMenu.SubItems.Add(fileItem);
				// Most-used names are collected from every level of the tree into one shared list.
				if (jallaLix.IndicatorsGroups.IsMostUsed(name) && mostUsed != null)
				{
					mostUsed.Add(name);
				}
			}
		}

		public static void AddIndicatorMenu(ButtonItem menu, EventHandler clickHandler, bool includeAllFolders)
		{
			ButtonItem mostUsedItem = null;
			for (int index = 0; index < menu.SubItems.Count; index++)
			{
				BaseItem item = menu.SubItems[index];
				// Items with an empty or null Tag are treated as generated entries and removed;
				// setting index to -1 restarts the scan at 0 because removal shifts later items.
				if (item.Tag == null || string.IsNullOrEmpty(item.Tag.ToString()))
				{
					menu.SubItems.Remove(item);
					index = -1;
					continue;
				}
				if (item.Tag.ToString() == brameDor.frmCalcoliRapidi.DecodeString(1, 1569608498, 31))
				{
					// If several items match the tag, the last one wins.
					mostUsedItem = item as ButtonItem;
				}
			}
			List<string> mostUsed = new List<string>();
			PopulateMenuItems(mostUsedItem, menu, clickHandler, includeAllFolders, calneVo.brameDorFolders.indicatorFolder, true, ref mostUsed);
			// Without a most-used item the collected names are discarded.
			if (mostUsedItem == null)
			{
				return;
			}
			mostUsedItem.SubItems.Clear();
			mostUsed.Sort();
			foreach (string name in mostUsed)
			{
				ButtonItem item = new ButtonItem();
				item.Text = name;
				item.Click += clickHandler;
				mostUsedItem.SubItems.Add(item);
			}
		}

		public void InitializeIndicatorMenus()
		{
			// Off the thread whose id equals RefreshCount, no menus are built here;
			// OnSymbolsRefreshed is marshalled through Invoke only when both control checks pass.
			if (Thread.CurrentThread.ManagedThreadId != RefreshCount)
			{
				if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, 'ʙ', 688) && !TradingSettingsPanel.IsControlReady<Control>(this, 598, 588))
				{
					Invoke(new MethodInvoker(OnSymbolsRefreshed));
				}
				return;
			}
			AddIndicatorMenu(ChartGroup.ExpertButton, new EventHandler(miraFen.ctlChart.BtnIndicator_Click), false);
			AddIndicatorMenu(RiskPanel.ScanButton, new EventHandler(beeChart.ctlChart2.BtnIndicator_Click), false);
			AddIndicatorMenu(ChartHost.ReloadButton, new EventHandler(OnStateChanged), true);
		}

		private void OnStateChanged(object sender, EventArgs e)
		{
			// Clicks are forwarded only while a watchlist exists.
			if (GetWatchlist() != null)
			{
				RibbonNewsReader.RaiseIndicatorClick<object, EventArgs>(sender, e, 'Ć', 'Ĭ');
			}
		}

		internal static MainRibbonForm FindOwnerForm(Control control)
		{
			ControlContext context = new ControlContext();
			context.TargetControl = control;
			if (context.TargetControl == null)
			{
				return null;
			}
			Control mainForm = SuperGridView.FindOwnerForm(730, 719);
			if (mainForm == null || TradingSettingsPanel.IsControlReady<Control>(mainForm, 267, 279))
			{
				return null;
			}
			// In this case the owner is resolved on mainForm's thread and read back after the
			// blocking Invoke returns.
			if (brameDor.frmAbout.IsControlReady<Control>(mainForm, 656, 722))
			{
				context.Owner = null;
				mainForm.Invoke(new MethodInvoker(context.ResolveOwner));
				return context.Owner;
			}
			// Otherwise, each known form is checked for a dock container holding the control.
			foreach (MainRibbonForm form in InstanceCounts.Keys)
			{
				if (form.FindDockContainerItem(context.TargetControl) != null)
				{
					return form;
				}
			}
			return null;
		}

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(FrmSettings.GetLabelSymbol<LabelItem>(StatusLabel, 280, 'Ą')))
			{
				ShowTradingRoom(null, null);
			}
		}

		public void UpdateDockContainers()
		{
			foreach (var item in GetDockItems())
			{
				if (!(item is DockContainerItem dockItem))
				{
					continue;
				}
				if (!(FindDockContainerControl(dockItem) is WelcomePanel))
				{
					continue;
				}
				PanelDockContainer panel = dockItem.Control as PanelDockContainer;
				// Returning here even without a panel keeps a second WelcomePanel from being
				// created.
				if (panel == null)
				{
					return;
				}
				panel.Focus();
				return;
			}
			// Reached only when no dock item hosts a WelcomePanel.
			CreateDockContainer(new WelcomePanel(this), frmMain.LocalizedText58(), (PanelKind)1, Guid.Empty);
		}
	}
}
