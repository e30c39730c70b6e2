/*
 * Manages the tab panes held by the docking manager's bars. AddDockItem wraps a control in a panel
 * pane and adds it to the active pane's bar or to snapshotsBar. GetDockItems and ClearDockItems
 * walk every bar's items to collect or close them. For a closing tab, OnDockTabClosing can cancel
 * the close and disposes the hosted segment control, and RemoveClosingTab removes the pane, picks
 * a neighbouring tab and drops emptied extra bars.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.StrategyEvolution;
using IxroLio.StrategyEvolution.Resources;

namespace StrategyWorkspace {
	partial class StrategyWorkspaceControl {
		/// <summary>
		/// Flattens the items of every bar into one list. Any exception, including a failed cast to
		/// DockContainerItem, is logged, and the list gathered up to that point is returned, so
		/// callers may get a partial list but never an exception.
		/// </summary>
		private List<DockContainerItem> GetDockItems() {
			var items = new List<DockContainerItem>();
			try {
				IEnumerator bars = ResourceHelpers.GetItemEnumerator<CollectionBase>(ctlStrategyEvolutionSegment.GetBars<DotNetBarManager>(controlSet.Ⴈ, 742, 'ʃ'), 798, 801);
				try {
					while (bars.MoveNext()) {
						var bar = (Bar) bars.Current;
						if (bar == null) continue;
						if (ResourceHelpers.GetBarItems<Bar>(bar, 432, 'ǝ') == null) continue;

						IEnumerator subItems = ResourceHelpers.GetItemEnumerator<CollectionBase>(ResourceHelpers.GetBarItems<Bar>(bar, 557, 'ɀ'), 380, 323);
						try {
							while (subItems.MoveNext())
								items.Add((DockContainerItem) subItems.Current);
						} finally {
							if (subItems is IDisposable disposable) disposable.Dispose();
						}
					}
				} finally {
					if (bars is IDisposable disposable) disposable.Dispose();
				}
			} catch (Exception x) {
				Logger.Main.Error(x);
			}
			return items;
		}

		/// <summary>
		/// Closes every pane through snapshotsBar. The manager's SuspendLayout value is read on
		/// entry and written back in the finally block, so it is restored even when closing a tab
		/// throws.
		/// </summary>
		private void ClearDockItems() {
			bool suspended = frmStrategyEvolution.IsLayoutSuspended<DotNetBarManager>(controlSet.Ⴈ, 354, 266);
			try {
				ChartHelper.ႠႭ<DotNetBarManager>(controlSet.Ⴈ, true, 'ſ', 259);
				var items = GetDockItems();
				if (items == null) return;

				foreach (var item in items)
					if (item != null)
						ResourceHelpers.CloseBarDockTab<Bar, DockContainerItem>(snapshotsBar, item, '˖', 730);
			} catch (Exception x) {
				ctlStrategyEvolutionSegment.ChartPropertyHelper.GetLogger('Ļ', 'ļ').Error(x);
			} finally {
				controlSet.Ⴈ.SuspendLayout = suspended;
			}
		}

		/// <summary>
		/// A null control gives an empty pane. The new pane goes into the bar holding the active
		/// item, or into snapshotsBar when there is no active item or its bar is not found. It is
		/// then shown, selected and focused.
		/// </summary>
		private beeDockContainerItem AddDockItem(Control control, string text, int imageIndex, Guid id) {
			PanelDockContainer p = new PanelDockContainer();

			if(control != null) {
				ResourceHelpers.ApplyDock<Control>(control, DockStyle.Fill, 226, 212);
				ChartHelper.GetControls<Control>(p, 'υ', 1016).Add(control);
			}

			// create the dock container item pane
			var m = new beeDockContainerItem(id);
			// set properties
			ResourceHelpers.ApplyBaseItemText<string, BaseItem>(m, text, 'ȿ', 531);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetDockItemControl<DockContainerItem, Control>(m, p, 93, '-');
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetDockItemImageIndex<DockContainerItem>(m, imageIndex, 666, '˚');

			Bar strategysBar = null;
			if(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetActiveDockItem<DotNetBarManager>(controlSet.Ⴈ, 534, 605) != null) strategysBar = ResourceHelpers.FindBarForItem<DotNetBarManager, BaseItem>(controlSet.Ⴈ, ctlStrategyEvolutionSegment.ChartPropertyHelper.GetActiveDockItem<DotNetBarManager>(controlSet.Ⴈ, 89, 18), 238, 221) as Bar;
			if(strategysBar == null) strategysBar = snapshotsBar;

			// add the pane we created to the docking pane collection
			strategysBar.Items.Add(m);
			strategysBar.Visible = true;
			strategysBar.RecalcLayout();
			// select the pane so the container shows
			strategysBar.SelectedDockContainerItem = m;
			p.Focus();

			return m;
		}

		/// <summary>
		/// Recovers the control given to AddDockItem by returning the first child of the item's
		/// PanelDockContainer. It returns null when the item is null, its control is not a
		/// PanelDockContainer, or the panel has no children.
		/// </summary>
		private static Control GetItemControl(DockContainerItem item) {
			if(item == null) return null;
			PanelDockContainer panel = ctlStrategyEvolutionSegment.GetDockContainerControl<DockContainerItem>(item, 906, 'ϰ') as PanelDockContainer;
			if(panel == null) return null;
			return ChartHelper.GetCount<ArrangedElementCollection>(ChartHelper.GetControls<Control>(panel, 'û', 198), '̏', '͟') >= 1 ? panel.Controls[0] : null;
		}

		/// <summary>
		/// When an item is active, it becomes activeDockItem. Otherwise activeDockItem is cleared
		/// only when no bar holds any item, so with no active item but tabs still open, the earlier
		/// value is kept.
		/// </summary>
		private void OnActiveDockContainerChanged(object s, ActiveDockContainerChangedEventArgs e) {
			if (ctlStrategyEvolutionSegment.ChartPropertyHelper.GetActiveDockItem<DotNetBarManager>(controlSet.Ⴈ, 609, 554) != null) {
				activeDockItem = controlSet.Ⴈ.ActiveDockContainerItem;
				return;
			}

			int count = 0;

			IEnumerator bars = ResourceHelpers.GetItemEnumerator<CollectionBase>(ctlStrategyEvolutionSegment.GetBars<DotNetBarManager>(controlSet.Ⴈ, 807, '͂'), 426, 405);
			try {
				while (bars.MoveNext()) {
					var bar = (Bar) bars.Current;
					if (bar == null) continue;
					if (ResourceHelpers.GetBarItems<Bar>(bar, 216, 'µ') == null) continue;
					count += ctlStrategyEvolutionSegment.GetCollectionCount<CollectionBase>(ResourceHelpers.GetBarItems<Bar>(bar, 875, '̆'), 861, '̵');
				}
			} finally {
				if (bars is IDisposable disposable) disposable.Dispose();
			}

			if(count == 0) activeDockItem = null;
		}

		/// <summary>
		/// The close is cancelled unless closingTabs is true. When it proceeds, only a hosted
		/// ctlStrategyEvolutionSegment is disposed here; other controls are left alone.
		/// </summary>
		private void OnDockTabClosing(object s, DockTabClosingEventArgs e) {
			if(e == null) return;
			if(e.DockContainerItem == null) return;
			e.Cancel = !closingTabs;
			if(e.Cancel) return;
			var report = GetItemControl(e.DockContainerItem) as ctlStrategyEvolutionSegment;
			if(report == null) return;
			ctlStrategyEvolutionSegment.ChartPropertyHelper.DisposeComponent<Component>(report, 'ʁ', 756);
		}

		/// <summary>
		/// Only the first bar containing the pane is changed. Afterwards the pane's panel is
		/// disposed, its Control reference is cleared and the item itself is disposed.
		/// </summary>
		private void RemoveClosingTab(object s, DockTabClosingEventArgs e) {
			if(e == null) return;
			if(e.DockContainerItem == null) return;

			Bar objBar = null;
			IEnumerator iterator = ResourceHelpers.GetItemEnumerator<CollectionBase>(ctlStrategyEvolutionSegment.GetBars<DotNetBarManager>(controlSet.Ⴈ, 826, '͟'), 784, 815);
			try {
				while (iterator.MoveNext()) {
					var bar = (Bar) iterator.Current;
					if (bar == null) continue;
					if (ResourceHelpers.GetBarItems<Bar>(bar, 750, 'ʃ') == null) continue;
					if (!frmStrategyEvolution.ContainsItem<BaseItem, SubItemsCollection>(ResourceHelpers.GetBarItems<Bar>(bar, 333, 'Ġ'), e.DockContainerItem, 478, 389)) continue;

					// find the index where the pane we closed resides
					int index = ResourceHelpers.GetItemIndex<BaseItem, SubItemsCollection>(ResourceHelpers.GetBarItems<Bar>(bar, 947, 'Ϟ'), e.DockContainerItem, 'ν', '\u03A2');
					// Picks the tab to select after removal. With 3 tabs, closing index 2 selects
					// index 1, while closing index 1 keeps index 1, which now holds the former
					// third tab. Closing the only tab gives -1.
					if (index == ctlStrategyEvolutionSegment.GetCollectionCount<CollectionBase>(ResourceHelpers.GetBarItems<Bar>(bar, 199, 'ª'), 800, '͈') - 1) index--;

					// remove it
					ctlStrategyEvolutionSegment.RemoveSubItem<SubItemsCollection, BaseItem>(ResourceHelpers.GetBarItems<Bar>(bar, 634, 'ȗ'), e.DockContainerItem, 664, 'ˎ');

					// An emptied bar is removed unless it is snapshotsBar, which AddDockItem uses
					// as its fallback. An emptied snapshotsBar keeps no selection because its
					// index is -1.
					if (ctlStrategyEvolutionSegment.GetCollectionCount<CollectionBase>(ResourceHelpers.GetBarItems<Bar>(bar, 825, '͔'), 852, '̼') == 0 && bar != snapshotsBar)
						objBar = bar;
					else if (index >= 0)
						bar.SelectedDockTab = index;
					break;
				}
			} finally {
				if (iterator is IDisposable disposable) disposable.Dispose();
			}

			// RemoveBar runs after the loop so the bar collection is not changed while it is being
			// enumerated.
			if(objBar != null) controlSet.Ⴈ.RemoveBar(objBar);
			var panel = e.DockContainerItem.Control as PanelDockContainer;
			if(panel != null) panel.Dispose();
			e.DockContainerItem.Control = null;
			e.DockContainerItem.Dispose();
		}

		/// <summary>
		/// After a bar docks, every bar gets the same settings the designer gives snapshotsBar: top
		/// tabs, double-click behaviour Always, DockContainer layout, stretch, style-manager style,
		/// tab navigation, no tab stop, and it is not maximized.
		/// </summary>
		private void OnBarDock(object s, EventArgs e) {
			IEnumerator enumerator = ResourceHelpers.GetItemEnumerator<CollectionBase>(ctlStrategyEvolutionSegment.GetBars<DotNetBarManager>(controlSet.Ⴈ, 624, 'ȕ'), 395, 436);
			try {
				while (enumerator.MoveNext()) {
					Bar bar = enumerator.Current as Bar;
					if (bar == null) continue;

					ResourceHelpers.ApplyBarFlags<Bar>(bar, true, 'O', 48);
					ResourceHelpers.ApplyBarFlags<Bar>(bar, false, 'ɽ', 765);
					ResourceHelpers.ApplyBarFlags<Bar>(bar, true, 'Ȥ', 677);
					ResourceHelpers.ApplyBarFlags<Bar>(bar, false, 'Ů', 492);
					ResourceHelpers.ApplyBarFlags<Bar>(bar, true, 'ũ', 490);
					ResourceHelpers.ApplyBarFlags<Bar>(bar, true, '\u001E', 154);
					frmStrategyEvolution.SetDockTabAlignment<Bar>(bar, eTabStripAlignment.Top, 381, 'Ĕ');
					ResourceHelpers.ApplyBarFlags<Bar>(bar, true, 'ď', 394);
					ResourceHelpers.ApplyDoubleClickBehavior<Bar>(bar, eDoubleClickBarBehavior.Always, 894, 'ͫ');
					bar.IsMaximized = false;
					bar.LayoutType = eLayoutType.DockContainer;
					bar.Stretch = true;
					bar.Style = eDotNetBarStyle.StyleManagerControlled;
					bar.TabNavigation = true;
					bar.TabStop = false;
				}
			} finally {
				if (enumerator is IDisposable disposable) disposable.Dispose();
			}
		}
	}
}
