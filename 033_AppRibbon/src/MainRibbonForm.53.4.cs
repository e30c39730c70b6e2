/*
 * Manages the dock tabs held in the shared bar manager. It collects every dock item across all
 * bars and closes them in one batch with layout suspended, waiting for a shared counter dictionary
 * to empty. It can also detach one item and reselect a neighbouring tab, or create a new tab or
 * refill an existing one with a hosted control. State such as the bar manager, bottom bar,
 * dockCounts and lastTicks comes from ActiveGroupState.
 */
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		/// <summary>
		/// Flattens all bars' items into one list. Each item is cast to DockContainerItem, so any
		/// other item type throws; the exception is logged and the items gathered so far are
		/// returned.
		/// </summary>
		internal List<DockContainerItem> LoadDockContainers()
		{
			List<DockContainerItem> items = new List<DockContainerItem>();
			try
			{
				foreach (DevComponents.DotNetBar.Bar bar in ActiveGroupState.barManager.Bars)
				{
					if (bar == null || bar.Items == null)
					{
						continue;
					}
					foreach (DockContainerItem item in bar.Items)
					{
						items.Add(item);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			return items;
		}

		internal void RefreshDockContainers()
		{
			int tickCount = Environment.TickCount;
			// Pumps messages while lastTicks is 1 or more, giving up 60000 ms (one minute) after
			// tickCount was taken.
			while (Interlocked.Read(ref ActiveGroupState.lastTicks) >= 1L && Environment.TickCount - tickCount <= 60000)
			{
				Application.DoEvents();
			}
			// Saves the current SuspendLayout value so the finally block restores it even if
			// closing throws.
			bool suspendLayout = ActiveGroupState.barManager.SuspendLayout;
			try
			{
				ActiveGroupState.barManager.SuspendLayout = true;
				object obj2 = this.LoadDockContainers();
				if (!(obj2 is List<DockContainerItem>))
				{
					return;
				}
				foreach (DockContainerItem dockContainerItem in (List<DockContainerItem>)obj2)
				{
					if (dockContainerItem != null)
					{
						// A new item is stored with count 1; an item already present gets the
						// value GetDockPosition returns.
						ActiveGroupState.dockCounts.AddOrUpdate(dockContainerItem, 1, ClickHandlers.Instance.GetDockPosition);
						ActiveGroupState.bottomBar.CloseDockTab(dockContainerItem);
					}
				}
				// This loop exits only once dockCounts is emptied, and this method never removes
				// entries itself.
				while (ActiveGroupState.dockCounts.Count > 0)
				{
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			finally
			{
				ActiveGroupState.barManager.SuspendLayout = suspendLayout;
			}
		}

		internal void DetachDockItem(DockContainerItem left)
		{
			if (left == null)
			{
				return;
			}
			// Iterates over a copy, because RemoveBar below changes the bar collection.
			foreach (object obj in ActiveGroupState.barManager.Bars.Cast<object>().ToList())
			{
				DevComponents.DotNetBar.Bar bar = obj as DevComponents.DotNetBar.Bar;
				if (bar == null || bar.Items == null || !bar.Items.Contains(left))
				{
					continue;
				}
				int index = bar.Items.IndexOf(left);
				// If the closed tab was last, the previous tab gets selected. With 3 items and
				// left at index 2, index becomes 1, which is still valid once 2 items remain. A
				// lone item gives -1, and nothing is selected.
				if (index == bar.Items.Count - 1)
				{
					index--;
				}
				bar.CloseDockTab(left);
				// Empty bars are removed, except bottomBar, which stays even when empty.
				if (bar.Items.Count == 0 && bar != ActiveGroupState.bottomBar)
				{
					ActiveGroupState.barManager.RemoveBar(bar);
					continue;
				}
				if (index >= 0)
				{
					bar.SelectedDockTab = index;
				}
			}
			this.UpdateRibbonForControl(this.ResolveActiveControl(), true);
		}

		internal static void RefreshAllForms()
		{
			int num = 0;
			// Takes a snapshot of the keys, since closing forms may change FormRefCounts.
			List<MainRibbonForm> list = new List<MainRibbonForm>(MainRibbonForm.FormRefCounts.Keys);
			foreach (MainRibbonForm form in list)
			{
				form.IsLoaded = true;
				form.RefreshDockContainers();
				form.IsLoaded = false;
				// Only the first form enumerated stays open; each later one is closed after its
				// refresh.
				if (num != 0)
				{
					form.Close();
				}
				num++;
			}
		}

		internal beeDockContainerItem CreateDockItem(Control control, string text, MainRibbonForm.DockSide side, Guid id)
		{
			int dock = (int)side;
			PanelDockContainer panel = new PanelDockContainer();
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				panel.Controls.Add(control);
			}
			beeDockContainerItem beeDockContainerItem = new beeDockContainerItem(id);
			beeDockContainerItem.Text = text;
			beeDockContainerItem.Control = panel;
			// ImageIndex takes DockSide's integer value.
			beeDockContainerItem.ImageIndex = dock;
			beeDockContainerItem.Text = text;
			beeDockContainerItem.MouseDown += this.OnRibbonMouseDown;
			DevComponents.DotNetBar.Bar bar = null;
			// The new tab joins the bar that holds the focused item, falling back to bottomBar.
			BaseItem focusedItem = ActiveGroupState.barManager.GetFocusItem();
			if (focusedItem != null)
			{
				bar = focusedItem.ContainerControl as DevComponents.DotNetBar.Bar;
			}
			if (bar == null)
			{
				bar = ActiveGroupState.bottomBar;
			}
			bar.Items.Add(beeDockContainerItem);
			bar.Visible = true;
			bar.ShowToolTips = true;
			bar.RecalcLayout();
			bar.SelectedDockContainerItem = beeDockContainerItem;
			panel.Focus();
			return beeDockContainerItem;
		}

		internal static void AttachControlToItem(Control left, beeDockContainerItem right)
		{
			if (left == null || right == null)
			{
				return;
			}
			PanelDockContainer panelDockContainer = right.Control as PanelDockContainer;
			if (panelDockContainer == null)
			{
				panelDockContainer = new PanelDockContainer();
				right.Control = panelDockContainer;
			}
			// Does nothing if the control is already hosted; otherwise the panel's contents are
			// replaced by left alone.
			if (panelDockContainer.Controls.Contains(left))
			{
				return;
			}
			panelDockContainer.Controls.Clear();
			panelDockContainer.Controls.Add(left);
		}
	}
}
