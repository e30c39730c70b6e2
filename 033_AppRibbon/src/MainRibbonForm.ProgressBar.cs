/*
 * Moves a docked control out of one ribbon form's dock container into a new container on another
 * form, and shows, hides or updates the status-bar progress item. SyncDockContainers takes the
 * control's panel and dock item out of the source form's bar and reselects a neighbouring tab. It
 * removes the bar if it is left empty, unless it is the ribbon bar, then rebuilds the container on
 * the target and refreshes both forms' ribbons. The three progress methods share one pattern: they
 * return early on two guard checks, forward the call as a window message when the current thread
 * id differs from RefreshCount, and otherwise change ProgressItem and repaint the status bar at
 * once.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using zalneBex;
using beeUI;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal static void SyncDockContainers(Control control, MainRibbonForm source, MainRibbonForm target)
		{
			if (control == null || target == null || source == null)
			{
				return;
			}

			beeDockContainerItem item = source.FindDockContainerItem(control) as beeDockContainerItem;
			if (item == null)
			{
				return;
			}

			// isLoaded2 stays set for the whole move; the finally block clears it and reapplies
			// both ribbons, even after an early return or an exception.
			source.isLoaded2 = true;
			try
			{
				PanelDockContainer panel = item.Control as PanelDockContainer;
				if (panel == null || panel.Controls.Count < 1)
				{
					return;
				}

				// The title, kind and guid are read before the item is disposed, because
				// CreateDockContainer on the target needs them afterwards.
				string text = brameDor.Resources.Forms.frmAbout.GetItemText(item, 339, 'Ż');
				int kind = brameDor.Resources.Forms.Ribbon.RibbonApps.GetImageIndex(item, 387, 484);
				Guid guid = StrategyForm.GetDockGuid(item, 151, 'ò');

				// Only a panel whose first child is this control is moved; otherwise nothing
				// changes.
				if (panel.Controls[0] != control)
				{
					return;
				}

				panel.Controls.Remove(control);
				item.Control = null;
				panel.Dispose();

				Bar bar = null;
				foreach (Bar candidate in source.barManager.Bars)
				{
					if (candidate != null && candidate.Items != null && candidate.Items.Contains(item))
					{
						bar = candidate;
						break;
					}
				}

				if (bar != null)
				{
					int index = bar.Items.IndexOf(item);
					// If the removed tab is the last one, the tab before it is selected; for
					// example, removing index 2 of 3 tabs selects tab 1.
					if (index == bar.Items.Count - 1)
					{
						index--;
					}

					bar.Items.Remove(item);
					if (bar.Items.Count == 0)
					{
						// The ribbon bar is kept even when it is empty.
						if (bar != source.ribbonBar)
						{
							source.barManager.RemoveBar(bar);
						}
					}
					else if (index >= 0)
					{
						bar.SelectedDockTab = index;
					}
				}

				item.Dispose();
				target.CreateDockContainer(control, text, (PanelKind)kind, guid);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			finally
			{
				source.isLoaded2 = false;
				source.ApplyControlRibbon(source.ResolveActiveControl(), true);
				target.ApplyControlRibbon(target.ResolveActiveControl(), true);
			}
		}

		internal void ShowProgressBar()
		{
			if (global::App.Ribbon.SettingsPanel.IsControlLive(this, 'Ǟ', 503))
			{
				return;
			}
			if (TradingSettingsPanel.IsControlReady(this, 873, 883))
			{
				return;
			}

			// On any thread other than the one matching RefreshCount, the request is passed on as
			// a window message instead of touching the control.
			if (Thread.CurrentThread.ManagedThreadId != RefreshCount)
			{
				ChartSizeHelper.SendWindowMessage(WindowHandle, 1029u, IntPtr.Zero, IntPtr.Zero, 'ʞ', 'ʘ');
				return;
			}

			ProgressItem.Value = 0;
			ProgressItem.Visible = true;
			settingsPanel.statusBar.Invalidate();
			// Update forces an immediate repaint, so the change shows without waiting for a normal
			// paint.
			settingsPanel.statusBar.Update();
		}

		internal void HideProgressBar()
		{
			if (global::App.Ribbon.SettingsPanel.IsControlLive(this, 'Ɩ', 447))
			{
				return;
			}
			if (TradingSettingsPanel.IsControlReady(this, 449, 475))
			{
				return;
			}

			if (Thread.CurrentThread.ManagedThreadId != RefreshCount)
			{
				ChartSizeHelper.SendWindowMessage(WindowHandle, 1030u, IntPtr.Zero, IntPtr.Zero, 'ɥ', 'ɣ');
				return;
			}

			// Value is left as it is; ShowProgressBar resets it to zero on the next show.
			ProgressItem.Visible = false;
			settingsPanel.statusBar.Invalidate();
			settingsPanel.statusBar.Update();
		}

		internal void SetProgress(int value, int maximum)
		{
			if (global::App.Ribbon.SettingsPanel.IsControlLive(this, 'Ȏ', 551))
			{
				return;
			}
			if (TradingSettingsPanel.IsControlReady(this, 22, 12))
			{
				return;
			}

			if (Thread.CurrentThread.ManagedThreadId != RefreshCount)
			{
				// Value and maximum travel as the message's two parameters.
				ChartSizeHelper.SendWindowMessage(WindowHandle, 1031u, new IntPtr(value), new IntPtr(maximum), 'ɘ', 'ɞ');
				return;
			}

			ProgressItem.Maximum = maximum;
			ProgressItem.Value = value;
			settingsPanel.statusBar.Invalidate();
			settingsPanel.statusBar.Update();
		}
	}
}
