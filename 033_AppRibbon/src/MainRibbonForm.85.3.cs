/*
 * Nested helpers of the main ribbon form each hold a few captured values in public fields and
 * expose one method that is passed on as an event handler or delegate. The docking helper formats
 * a saved layout with the status bar's name, applies it to the bar manager and the workspace on
 * the form's thread, and then lays out and shows the status bar. The bar clearing helper counts
 * the items on every bar and removes the bars that have none, except the status bar. The ribbon
 * state helper reads a combo box selection, builds an input from the current strategy control and
 * hands it to a second helper that writes its minimum and maximum into the accounts panel's
 * inputs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using lorreRia;
using zalneBex;
using galdaLio;
using brameDor;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	private sealed partial class DockItemHolder
	{
		internal bool MatchesDockItem(Guid id)
		{
			return id == DockItem.Id;
		}
	}

	private sealed class HoverIconAnchor
	{
		public MainRibbonForm Form;

		public MainWindowWorkspace Workspace;

		public MethodInvoker Invoker;

		/// <summary>
		/// Returns early while the form is disposed or disposing. Otherwise it creates the delegate
		/// once, caches it in Invoker and runs it synchronously on the form's thread.
		/// </summary>
		internal void RefreshDockingLayout()
		{
			if (Form.IsDisposed || Form.Disposing)
			{
				return;
			}
			MethodInvoker methodInvoker;
			if ((methodInvoker = Invoker) == null)
			{
				methodInvoker = (Invoker = ApplyDockingLayout);
			}
			Form.Invoke(methodInvoker);
		}

		internal void ApplyDockingLayout()
		{
			try
			{
				if (Workspace.DockingLayout != null)
				{
					// The stored layout is used as a format string with the status bar name as
					// argument {0}. The result overwrites DockingLayout, so a second call formats
					// the already formatted text. Unbalanced braces make string.Format throw, and
					// the catch below logs that.
					Workspace.DockingLayout = string.Format(Workspace.DockingLayout, Form.statusBar.Name);
				}
				Logger.Main.Info($"LAYOUT SAVED: {Workspace.DockingLayout}");
				if (!string.IsNullOrEmpty(Workspace.DockingLayout))
				{
					Form.ribbonControl.BarManager.LayoutDefinition = Workspace.DockingLayout;
				}
				Form.ApplyWorkspace(Workspace);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			finally
			{
				// These steps sit in finally, so the status bar is laid out and made visible even
				// when applying the layout throws.
				Form.statusBar.ResumeLayout(performLayout: true);
				Form.statusBar.RecalcLayout();
				Form.statusBar.Visible = true;
			}
		}
	}

	private sealed class DataManagerUIBinder
	{
		public KeyValuePair<Guid, DataManagerUIData> DataEntry;

		public DataManagerUI2 DataManager;

		internal void BindDataManager()
		{
			DataManager.LoadData(DataEntry.Value);
		}
	}

	private sealed class VirtualDataBinder
	{
		public KeyValuePair<Guid, DataManagerVirtualData> DataEntry;

		public DataManagerUIVirtual VirtualManager;

		internal void BindVirtualData()
		{
			VirtualManager.LoadData(DataEntry.Value);
		}
	}

	private sealed class ScanResultHandler
	{
		public garraTra.ctlScanner Scanner;

		public MainRibbonForm Form;

		internal void HandleScanRequest(object sender, string e)
		{
			Form.SetItemTextOnUi(Scanner, e);
		}
	}

	private sealed class PortfolioEntryHolder
	{
		public ctlBasePortfolio Portfolio;

		public beeUI.beeDockContainerItem Item;

		internal void UpdatePortfolioText(object sender, EventArgs e)
		{
			if (Item != null)
			{
				((BaseItem)Item).Text = Portfolio.Title;
			}
		}
	}

	private sealed class ClearBarsRunner
	{
		public MainRibbonForm Form;

		public int BarTotal;

		internal void ClearBars()
		{
			// Reset so that BarTotal counts only the items seen in this pass.
			BarTotal = 0;
			List<Bar> list = new List<Bar>();
			IEnumerator enumerator = Form.ribbonControl.BarManager.Bars.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Bar item = enumerator.Current as Bar;
					if (item == null)
					{
						continue;
					}
					// A bar whose Items is null counts as zero items and is queued for removal.
					// For example, bars with 3 items, 0 items and null Items give a BarTotal of 3,
					// and the last two are removed unless one of them is the status bar.
					if (item.Items != null)
					{
						int count = item.Items.Count;
						BarTotal += count;
						if (count != 0)
						{
							continue;
						}
					}
					if (item != Form.statusBar)
					{
						list.Add(item);
					}
				}
			}
			finally
			{
				if (enumerator is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
			// Bars are removed in a second loop, so the Bars collection is not changed while it is
			// being enumerated.
			List<Bar>.Enumerator enumerator2 = list.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					Bar current = enumerator2.Current;
					Form.ribbonControl.BarManager.RemoveBar(current);
				}
			}
			finally
			{
				enumerator2.Dispose();
			}
		}
	}

	private sealed class RibbonState
	{
		public ComboBoxItem FirstItem;

		public ComboBoxItem SecondItem;

		public MainRibbonForm Host;

		/// <summary>
		/// Does nothing unless the resolved content is a ctlStrategy and the built input is not
		/// null. BeginInvoke queues the update and returns without waiting.
		/// </summary>
		internal void ApplyInputValuesAsync(object sender, EventArgs e)
		{
			MainRibbonForm.BacktestImageResource backtestImageResource = new MainRibbonForm.BacktestImageResource();
			backtestImageResource.Parent = this;
			AbstractPartControl abstractPartControl = Host.ResolveContent() as ctlStrategy;
			if (!(abstractPartControl is ctlStrategy))
			{
				return;
			}
			backtestImageResource.Input = StatusPanel.BuildStrategyExpiryInput(FirstItem.SelectedIndex, abstractPartControl as ctlStrategy);
			if (backtestImageResource.Input != null)
			{
				(Host as Control).BeginInvoke(new MethodInvoker(backtestImageResource.ApplyInputValues));
			}
		}

		/// <summary>
		/// Does the same as the handler above, but uses the strategy from GetStrategy and the
		/// second combo box, and Invoke waits until the ranges have been applied.
		/// </summary>
		internal void ApplyInputRangesSync(object sender, EventArgs e)
		{
			MainRibbonForm.InputRangesApplier inputRangesApplier = new MainRibbonForm.InputRangesApplier();
			inputRangesApplier.Parent = this;
			AbstractPartControl abstractPartControl = Host.GetStrategy();
			if (!(abstractPartControl is ctlStrategy))
			{
				return;
			}
			inputRangesApplier.Input = StatusPanel.BuildStrategyExpiryInput(SecondItem.SelectedIndex, abstractPartControl as ctlStrategy);
			if (inputRangesApplier.Input != null)
			{
				(Host as Control).Invoke(new MethodInvoker(inputRangesApplier.ApplyInputRanges));
			}
		}
	}

	private sealed class BacktestImageResource
	{
		public OptionEvaluatorInput Input;

		public RibbonState Parent;

		internal void ApplyInputValues()
		{
			// ParameterInput receives Minimum and StepInput receives Maximum. The same two numbers
			// also go through DateTime.FromOADate into the date inputs, so they are read as OLE
			// Automation dates.
			Parent.Host.AccountsPanel.ParameterInput.Value = Input.Minimum;
			Parent.Host.AccountsPanel.StepInput.Value = Input.Maximum;
			Parent.Host.AccountsPanel.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
			Parent.Host.AccountsPanel.EndDateInput.Value = DateTime.FromOADate(Input.Maximum);
			Parent.Host.AccountsPanel.UpdateContainerVisibility();
		}
	}

	private sealed class InputRangesApplier
	{
		public OptionEvaluatorInput Input;

		public RibbonState Parent;

		internal void ApplyInputRanges()
		{
			// Writes the same minimum and maximum pair as ApplyInputValues, but into the minimum
			// and maximum inputs, and then updates the secondary visibility instead of the
			// container visibility.
			Parent.Host.AccountsPanel.MinimumInput.Value = Input.Minimum;
			Parent.Host.AccountsPanel.MaximumInput.Value = Input.Maximum;
			Parent.Host.AccountsPanel.MinimumDateInput.Value = DateTime.FromOADate(Input.Minimum);
			Parent.Host.AccountsPanel.MaximumDateInput.Value = DateTime.FromOADate(Input.Maximum);
			Parent.Host.AccountsPanel.UpdateSecondaryVisibility();
		}
	}

	private sealed partial class ButtonItemHost
	{
		public ButtonItem ButtonItem;

		public MainRibbonForm Form;
	}
}
