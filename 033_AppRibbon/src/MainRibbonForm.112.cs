/*
 * Small holder classes each carry the form, a dock item, a scanner, a workspace or a data entry,
 * and expose one or two methods used as callbacks, predicates or event handlers. Fields must be
 * assigned before the method runs, since every method reads them without a null check except
 * PortfolioHolder, which checks its dock item. Several callbacks run UI work through the form's
 * Invoke or BeginInvoke and cache the MethodInvoker they create, so repeated calls reuse one
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed class ActionContext
		{
			public beeUI.beeDockContainerItem dockItem;

			/// <summary>
			/// Predicate for matching a dock item by its Guid; dockItem must already be set.
			/// </summary>
			internal bool MatchesDockItem(Guid p)
			{
				return p == dockItem.ItemId;
			}
		}

		private sealed class ItemGroupHolder
		{
			public MainRibbonForm form;
		}

		private sealed class DockItemCloser
		{
			public DockContainerItem dockItem;

			public ItemGroupHolder context;

			internal void CloseDockItem()
			{
				context.form.RemoveDockItem(dockItem);
			}
		}

		private sealed class DockItemGuidMatcher
		{
			public beeUI.beeDockContainerItem dockItem;

			internal bool MatchesDockItemAlt(Guid p)
			{
				return p == dockItem.ItemId;
			}
		}

		private sealed class WorkspaceContext
		{
			public MainRibbonForm form;

			public brameDor.MainWindowWorkspace workspace;

			public MethodInvoker layoutInvoker;

			internal void UpdateWorkspaceLayout()
			{
				// Returns early because Invoke on a disposed or disposing form throws instead of
				// running the delegate.
				if (form.IsDisposed || form.Disposing)
				{
					return;
				}
				Control control = form;
				MethodInvoker methodInvoker;
				// Creates the delegate once and stores it in layoutInvoker. Invoke blocks until
				// ApplyLayoutOnUiThread finishes on the UI thread.
				MethodInvoker methodInvoker2 = (methodInvoker = layoutInvoker);
				if (methodInvoker == null)
				{
					methodInvoker2 = (layoutInvoker = new MethodInvoker(ApplyLayoutOnUiThread));
				}
				control.Invoke(methodInvoker2);
			}

			internal void ApplyLayoutOnUiThread()
			{
				try
				{
					if (workspace.DockingLayout != null)
					{
						// Every occurrence of the main bar's name in the layout text becomes its
						// dock side name, for example a side of Top yields "Top" in place of the
						// name.
						workspace.DockingLayout = workspace.DockingLayout.Replace(form.ribbonControl.MainBar.Name, form.ribbonControl.MainBar.DockSide.ToString());
					}
					WatchlistSettingsPanel.LogMessage(zalneBex.Logger.Main, string.Format(brameDor.Resources.Forms.frmMain_it.DecodeString(1083113326, 3, 8), workspace.DockingLayout), 217, 201);
					// The layout definition is only replaced when the text passes this check, so
					// an empty layout leaves the current bar arrangement unchanged.
					if (!LanguageSelectorControl.IsNullOrEmptyText(workspace.DockingLayout, 100, '%'))
					{
						form.ribbonControl.BarManager.LayoutDefinition = workspace.DockingLayout;
					}
					form.RestoreWorkspace(workspace);
				}
				catch (Exception value)
				{
					// Exceptions are logged and not rethrown, so a bad layout cannot abort the
					// caller's Invoke.
					zalneBex.Logger.Main.Error(value);
				}
				finally
				{
					// Runs even when restoring fails, so the main bar always resumes layout and
					// becomes visible again.
					form.ribbonControl.MainBar.ResumeLayout(performLayout: true);
					form.ribbonControl.MainBar.RecalcLayout();
					form.ribbonControl.MainBar.Visible = true;
				}
			}
		}

		private sealed class WatchlistDataUpdater
		{
			public KeyValuePair<Guid, lorreRia.DataManagerUIData> dataEntry;

			public dalmeRel.DataManagerUI2 owner;

			internal void RefreshWatchlist()
			{
				owner.LoadLayout(dataEntry.Value);
			}
		}

		private sealed class VirtualWatchlistHolder
		{
			public KeyValuePair<Guid, lorreRia.DataManagerVirtualData> dataEntry;

			public dalmeRel.DataManagerUIVirtual owner;

			internal void RefreshVirtualWatchlist()
			{
				owner.LoadLayout(dataEntry.Value);
			}
		}

		private sealed class ScannerCallback
		{
			public garraTra.ctlScanner scanner;

			public MainRibbonForm form;

			internal void HandleScan(object p, string text)
			{
				form.SetItemLabel(scanner, text);
			}
		}

		private sealed class PortfolioHolder
		{
			public DataFeed.ctlBasePortfolio portfolio;

			public beeUI.beeDockContainerItem dockItem;

			internal void UpdateItemText(object p, EventArgs e)
			{
				if (dockItem != null)
				{
					// Skipped while dockItem is null, so the handler can fire before a dock item
					// exists.
					dockItem.Text = portfolio.DataFeedNameConnectedoDisconnected;
				}
			}
		}

		private sealed class BarCollector
		{
			public MainRibbonForm form;

			public int count;

			internal void RemoveDockBars()
			{
				// Reset on each call, so count reflects only the current pass.
				count = 0;
				List<Bar> list = new List<Bar>();
				foreach (Bar item in form.ribbonControl.BarManager.Bars)
				{
					if (item == null || item.Items == null)
					{
						continue;
					}
					int itemCount = item.Items.Count;
					count += itemCount;
					// Empty bars are gathered first and removed after the loop, because removing
					// from Bars while enumerating it would change the collection mid-loop. The
					// main bar is kept even when empty. Example: bars holding 3, 0 and 2 items
					// give count 5 and remove only the empty one.
					if (itemCount == 0 && item != form.ribbonControl.MainBar)
					{
						list.Add(item);
					}
				}
				foreach (Bar item2 in list)
				{
					form.ribbonControl.BarManager.RemoveBar(item2);
				}
			}
		}

		private sealed class DataFeedReconnector
		{
			public bool reconnected;

			public MainRibbonForm form;

			public MethodInvoker statusInvoker;

			internal void ReconnectAll()
			{
				foreach (KeyValuePair<string, DataFeed.IDataFeed> connectedDataFeed in DataFeed.DataManager.ConnectedDataFeeds)
				{
					if (connectedDataFeed.Value != null)
					{
						// Each non-null feed's Reconnect result is ANDed in, so a single false
						// result leaves reconnected false.
						reconnected &= connectedDataFeed.Value.Reconnect();
					}
				}
			}

			internal void SetStatusAsync(Task task)
			{
				if (form.IsDisposed)
				{
					return;
				}
				MethodInvoker methodInvoker;
				MethodInvoker methodInvoker2 = (methodInvoker = statusInvoker);
				if (methodInvoker == null)
				{
					methodInvoker2 = (statusInvoker = new MethodInvoker(UpdateStatusText));
				}
				// The status text is set synchronously on the UI thread before the result message
				// is shown and logged.
				form.Invoke(methodInvoker2);
				LanguageSelectorControl.CreateMessageForm(brameDor.Resources.Forms.frmDataLogin.GetReconnectTitle(), string.Format(brameDor.Resources.Forms.frmDataLogin.GetReconnectResultFormat(), reconnected.ToString()), true, (IWin32Window)null, '¯', 160);
				zalneBex.Logger.Main.Info(brameDor.Resources.Forms.frmUIPreview.DecodeString(0, null, 1354106362) + reconnected.ToString());
			}

			internal void UpdateStatusText()
			{
				// Checked again because this runs later on the UI thread, after the form may have
				// closed.
				if (form.IsDisposed)
				{
					return;
				}
				form.StatusLabel.Text = brameDor.Resources.Forms.frmDataLogin.GetReconnectingText();
			}
		}

		private sealed class ScanHandlerFirst
		{
			public MainRibbonForm form;

			public garraTra.ctlScanner scanner;

			internal void HandleScan(object p, string text)
			{
				form.SetItemLabel(scanner, text);
			}
		}

		private sealed class ChartContext
		{
			public MainRibbonForm form;

			public garraTra.ctlScanner scanner;

			internal void HandleScan(object p, string text)
			{
				form.SetItemLabel(scanner, text);
			}
		}

		private sealed partial class ComboBoxHolder
		{
			public ComboBoxItem primaryItem;

			public ComboBoxItem secondaryItem;

			public MainRibbonForm form;

			internal void OnComboSelected(object p, EventArgs e)
			{
				EstimateUpdater updater = new EstimateUpdater();
				updater.Owner = this;
				// Stops when the created control is not a ctlStrategy, and applies only when
				// BuildFromStrategy returns input.
				IxroLio.Strategy.Controls.ctlStrategy strategy = form.CreateRibbonControl() as IxroLio.Strategy.Controls.ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				updater.Input = OptionsPanel2.BuildFromStrategy(primaryItem.SelectedIndex, strategy);
				if (updater.Input != null)
				{
					// BeginInvoke queues the update and returns at once. OnComboChanged instead
					// uses Invoke and waits for it to finish.
					form.BeginInvoke(new MethodInvoker(updater.ApplyEstimates));
				}
			}

			internal void OnComboChanged(object p, EventArgs e)
			{
				ExpiryUpdater updater = new ExpiryUpdater();
				updater.Owner = this;
				IxroLio.UI.AbstractPartControl control = form.GetStrategyControl();
				IxroLio.Strategy.Controls.ctlStrategy strategy = control as IxroLio.Strategy.Controls.ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				// Uses the secondary combo's index, whereas OnComboSelected uses the primary one.
				updater.Input = OptionsPanel2.BuildFromStrategy(secondaryItem.SelectedIndex, strategy);
				if (updater.Input != null)
				{
					form.Invoke(new MethodInvoker(updater.ApplyExpiry));
				}
			}
		}

		private sealed partial class EstimateUpdater
		{
			public galdaLio.OptionEvaluatorInput Input;

			public ComboBoxHolder Owner;
		}
	}
}
