/*
 * Builds the indicator menus from a folder tree of indicator DLLs and keeps a "Most Common"
 * submenu in step with them. It also finds the form that owns a control and shows the welcome
 * document panel. Menu building runs on the main thread, and InitializeIndicators moves the call
 * there when needed. PopulateMenuItems walks the folder and collects the names that IsMostUsed
 * flags, and BuildIndicatorMenu then rebuilds the "Most Common" submenu from those names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private static void PopulateMenuItems(ButtonItem mostCommonItem, ButtonItem parent, EventHandler clickHandler, bool includeTemplates, string folder, bool beginGroup, ref List<string> mostUsed)
		{
			if (parent == null)
			{
				return;
			}
			// Subdirectories become submenus filled by recursion, and .dll files become clickable
			// leaf items. Both lists are sorted by full path before they are added.
			string[] directories = Directory.GetDirectories(folder);
			string[] files = Directory.GetFiles(folder, "*.dll");
			Array.Sort(directories);
			Array.Sort(files);
			string[] entries = directories;
			for (int i = 0; i < entries.Length; i++)
			{
				string directory = entries[i];
				string name = Path.GetFileNameWithoutExtension(directory);
				// The match ignores case and spacing at the ends and looks for the text anywhere
				// in the name, so a folder named "My Chart Templates" is also skipped.
				if (!includeTemplates && name.Trim().ToLower().Contains("chart templates"))
				{
					continue;
				}
				ButtonItem buttonItem = new ButtonItem();
				buttonItem.Text = name;
				// Only the first directory added gets the separator. The flag is cleared before
				// the recursive call, so neither that directory's children nor its later siblings
				// get one.
				if (beginGroup)
				{
					buttonItem.BeginGroup = beginGroup;
					beginGroup = false;
				}
				parent.SubItems.Add(buttonItem);
				PopulateMenuItems(mostCommonItem, buttonItem, clickHandler, includeTemplates, directory, beginGroup, ref mostUsed);
			}
			entries = files;
			for (int i = 0; i < entries.Length; i++)
			{
				string name = Path.GetFileNameWithoutExtension(entries[i]);
				ButtonItem buttonItem2 = new ButtonItem();
				buttonItem2.Text = name;
				buttonItem2.Click += clickHandler;
				parent.SubItems.Add(buttonItem2);
				// The name is added only when the list is not null.
				if (jallaLix.IndicatorsGroups.IsMostUsed(name))
				{
					mostUsed?.Add(name);
				}
			}
		}

		public static void BuildIndicatorMenu(ButtonItem menu, EventHandler clickHandler, bool includeTemplates)
		{
			ButtonItem buttonItem = null;
			for (int i = 0; i < menu.SubItems.Count; i++)
			{
				BaseItem subItem = menu.SubItems[i];
				// Untagged items are removed, and setting i to -1 restarts the scan at 0 after the
				// increment. For example, with [A(tagged), B(untagged)], B is removed and A is
				// checked again.
				if (subItem.Tag == null || string.IsNullOrEmpty(Convert.ToString(subItem.Tag)))
				{
					menu.SubItems.Remove(subItem);
					i = -1;
				}
				else if (Convert.ToString(subItem.Tag).Contains("Most Common"))
				{
					buttonItem = subItem as ButtonItem;
				}
			}
			List<string> list = new List<string>();
			PopulateMenuItems(buttonItem, menu, clickHandler, includeTemplates, calneVo.brameDorFolders.indicatorFolder, true, ref list);
			// The submenu is cleared and refilled with the sorted collected names.
			if (buttonItem != null)
			{
				buttonItem.SubItems.Clear();
				list.Sort();
				foreach (string item in list)
				{
					ButtonItem menuItem = new ButtonItem();
					menuItem.Text = item;
					menuItem.Click += clickHandler;
					buttonItem.SubItems.Add(menuItem);
				}
			}
		}

		public void InitializeIndicators()
		{
			// The call is queued on the main thread with BeginInvoke, so the menus are not built
			// yet when this call returns.
			if (Thread.CurrentThread != _AppMain.MainThread)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				BeginInvoke(new MethodInvoker(this.InitializeIndicators));
				return;
			}
			BuildIndicatorMenu(this.ChartPanel.IndicatorsButton, miraFen.ctlChart.BtnIndicator_Click, false);
			BuildIndicatorMenu(this.ToolbarView.IndicatorsButton, beeChart.ctlChart2.BtnIndicator_Click, false);
			// This is the only menu that includes chart template folders.
			BuildIndicatorMenu(this.AccessControlHost.ShowButton, this.HandleDatafeedLost, true);
		}

		private void HandleDatafeedLost(object sender, EventArgs e)
		{
			if (this.GetWatchlistControl() == null)
			{
				return;
			}
			dalmeRel.ctlWatchlist.BtnIndicator_Click(sender, e);
		}

		internal static MainRibbonForm FindOwnerForm(Control control)
		{
			ControlBinder binder = new ControlBinder();
			binder.Target = control;
			if (binder.Target == null)
			{
				return null;
			}
			Control mainForm = Form.ActiveForm;
			if (mainForm == null || mainForm.IsDisposed || mainForm.Disposing)
			{
				return null;
			}
			// Owner is reset to null first, so the result of the synchronous Invoke is never left
			// over from an earlier call.
			if (mainForm.InvokeRequired)
			{
				binder.Owner = null;
				mainForm.Invoke(new MethodInvoker(binder.BindControl));
				return binder.Owner;
			}
			// Each form in FormRefCounts is searched for a dock item that holds the control.
			foreach (MainRibbonForm form in FormRefCounts.Keys)
			{
				if (form.FindDockItem(binder.Target) != null)
				{
					return form;
				}
			}
			return null;
		}

		private void RefreshStatusLabel(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(StatusLabel.Text))
			{
				return;
			}
			ToggleTradingRoom(null, null);
		}

		public void ShowDockPanel()
		{
			// The first welcome panel found ends the search. It gets focus if it sits in a
			// PanelDockContainer, and a second panel is never created.
			foreach (object dockItem in LoadDockContainers())
			{
				if (dockItem is DockContainerItem)
				{
					if (!(GetDockedControl((DockContainerItem)dockItem) is WelcomeControl))
					{
						continue;
					}
					PanelDockContainer panelDockContainer = ((DockContainerItem)dockItem).Control as PanelDockContainer;
					if (panelDockContainer == null)
					{
						return;
					}
					panelDockContainer.Focus();
					return;
				}
			}
			CreateDockItem(new WelcomeControl(this), global::brameDor.Resources.Forms.frmMain.GetWelcomeTitle(), DockSide.Document, Guid.Empty);
		}
	}
}
