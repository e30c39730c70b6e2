/*
 * Manages the dock tabs held in the form's bar manager: it gathers docked items across bars,
 * closes them all, closes a single item, creates new items that wrap a control, and swaps the
 * control an item hosts. RefreshDockItems builds on GetDockItems and on the shared AppCounters
 * state, waiting on both counters while pumping messages. RefreshAllPanels runs that refresh on
 * each known form and closes every form except the first one enumerated.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// An exception is logged and the items gathered so far are returned, so callers get a
		/// possibly partial list but never null.
		/// </summary>
		internal List<DockContainerItem> GetDockItems()
		{
			List<DockContainerItem> result = new List<DockContainerItem>();
			try
			{
				foreach (Bar bar in barManager.Bars)
				{
					if (bar == null || bar.Items == null)
					{
						continue;
					}
					foreach (DockContainerItem item in bar.Items)
					{
						result.Add(item);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			return result;
		}

		internal void RefreshDockItems()
		{
			int start = Environment.TickCount;
			// Waits at most 60000 ms; subtracting tick counts keeps the elapsed time correct even
			// when TickCount wraps past its maximum.
			while (Interlocked.Read(ref AppCounters.PendingOperations) >= 1 && Environment.TickCount - start <= 60000)
			{
				Application.DoEvents();
			}
			// The previous SuspendLayout value is saved so the finally block restores it rather
			// than forcing layout back on.
			bool suspendLayout = barManager.SuspendLayout;
			try
			{
				barManager.SuspendLayout = true;
				List<DockContainerItem> items = GetDockItems();
				if (items == null)
				{
					return;
				}
				foreach (DockContainerItem item in items)
				{
					if (item == null)
					{
						continue;
					}
					// Each item is recorded as pending before its tab is closed.
					AppCounters.PendingCloses.AddOrUpdate(item, 1, EventHandlers.Shared.UpdateStrategyFlag);
					ribbonBar.CloseDockTab(item);
				}
				// Unlike the wait above, this loop has no timeout; it ends only when PendingCloses
				// is empty.
				while (AppCounters.PendingCloses.Count > 0)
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
				barManager.SuspendLayout = suspendLayout;
			}
		}

		internal void UpdateBarsForItem(DockContainerItem dockItem)
		{
			if (dockItem == null)
			{
				return;
			}
			foreach (Bar bar in barManager.Bars)
			{
				if (bar == null || bar.Items == null || !bar.Items.Contains(dockItem))
				{
					continue;
				}
				int index = bar.Items.IndexOf(dockItem);
				// For example, closing index 2 of three tabs selects index 1; closing the only tab
				// gives -1, so nothing is selected.
				if (index == bar.Items.Count - 1)
				{
					index--;
				}
				bar.CloseDockTab(dockItem);
				// An emptied bar other than ribbonBar is removed, and the loop stops because Bars
				// has just changed.
				if (bar.Items.Count == 0 && bar != ribbonBar)
				{
					barManager.RemoveBar(bar);
					break;
				}
				if (index >= 0)
				{
					bar.SelectedDockTab = index;
				}
			}
			ApplyControlRibbon(ResolveActiveControl(), true);
		}

		internal static void RefreshAllPanels()
		{
			int num = 0;
			// Iterates over a copy of the keys, so closing forms cannot disturb the enumeration.
			foreach (MainRibbonForm form in new List<MainRibbonForm>(InstanceCounts.Keys))
			{
				form.IsBusy = true;
				form.RefreshDockItems();
				form.IsBusy = false;
				if (num != 0)
				{
					form.Close();
				}
				num++;
			}
		}

		internal beeDockContainerItem CreateDockContainer(Control control, string name, PanelKind type, Guid guid)
		{
			// The panel kind's numeric value also serves as the item's image index.
			int num = (int)type;
			PanelDockContainer panelDockContainer = new PanelDockContainer();
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				panelDockContainer.Controls.Add(control);
			}
			beeDockContainerItem beeDockContainerItem = new beeDockContainerItem(guid);
			beeDockContainerItem.Text = name;
			beeDockContainerItem.Control = panelDockContainer;
			beeDockContainerItem.ImageIndex = num;
			beeDockContainerItem.Tooltip = name;
			beeDockContainerItem.MouseUp += new MouseEventHandler(OnRibbonMouseDown);
			Bar bar = null;
			if (RibbonIcebergStrategyVolatilityCone.GetActiveDockContainer(barManager, 525, 577) != null)
			{
				bar = frmDataLogin.FindItemBar(barManager, RibbonIcebergStrategyVolatilityCone.GetActiveDockContainer(barManager, 412, 464), 695, 678) as Bar;
			}
			// Falls back to ribbonBar when no bar was found for the active dock container.
			if (bar == null)
			{
				bar = ribbonBar;
			}
			bar.Items.Add(beeDockContainerItem);
			bar.Visible = true;
			bar.ShowToolTips = true;
			bar.RecalcLayout();
			bar.SelectedDockContainerItem = beeDockContainerItem;
			panelDockContainer.Focus();
			return beeDockContainerItem;
		}

		internal static void AssignControlToDock(Control parentcontrol, beeDockContainerItem dockitem)
		{
			if (parentcontrol == null || dockitem == null)
			{
				return;
			}
			PanelDockContainer panelDockContainer = dockitem.Control as PanelDockContainer;
			if (panelDockContainer == null)
			{
				panelDockContainer = new PanelDockContainer();
				dockitem.Control = panelDockContainer;
			}
			// A control that is already hosted is left in place; otherwise any previous contents
			// are cleared and replaced.
			if (panelDockContainer.Controls.Contains(parentcontrol))
			{
				return;
			}
			panelDockContainer.Controls.Clear();
			panelDockContainer.Controls.Add(parentcontrol);
		}
	}
}
