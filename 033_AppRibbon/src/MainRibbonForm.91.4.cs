/*
 * Nested helper classes of the main ribbon form, each holding a few captured values (the owner
 * form, a control, an evaluator input or a dock item) and exposing one method that runs later as a
 * callback, predicate or event handler. Some copy evaluator input values into the strategy panel's
 * numeric and date inputs. Others match dock items by Guid, restore a docking layout on the UI
 * thread, or prune dock bars that hold no items. The last group builds an evaluator input from the
 * active strategy and hands it back to the UI thread, either queued or waited on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using lorreRia;
using galdaLio;
using brameDor;
using beeUI;
using dalmeRel;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : global::DevComponents.DotNetBar.RibbonForm
	{
		private sealed partial class ComboSelection
		{
			/// <summary>
			/// Fills the start, strike-range and expiry inputs from Input, then refreshes the
			/// alternate panels last so they see every new value.
			/// </summary>
			internal void BindOptionInputs()
			{
				BinaryStreamExtensions.SetDoubleInputValue<DoubleInput>(Parent.Form.StrategyPanel.PrimaryStartInput, brameDor.Resources.Forms.Ribbon.RibbonHelp.GetEvaluatorMinimum<OptionEvaluatorInput>(Input, 782, 870), 77, 123);
				BinaryStreamExtensions.SetDoubleInputValue<DoubleInput>(Parent.Form.StrategyPanel.MinStrikeInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.GetEvaluatorValue<OptionEvaluatorInput>(Input, 644, 650), 341, 355);
				BinaryStreamExtensions.SetDoubleInputValue<DoubleInput>(Parent.Form.StrategyPanel.MaxStrikeInput, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.GetEvaluatorStep<OptionEvaluatorInput>(Input, 181, '\u008E'), 413, 427);
				// DateTime.FromOADate reads the value as an OLE Automation date, whose whole part
				// counts days and whose fraction is the time of day (0.5 is noon); values outside
				// its range throw ArgumentException.
				Parent.Form.StrategyPanel.ExpiryInput.Value = DateTime.FromOADate(brameDor.Resources.Forms.Ribbon.RibbonHelp.GetEvaluatorMinimum<OptionEvaluatorInput>(Input, 687, 711));
				Parent.Form.StrategyPanel.EndDateInput.Value = DateTime.FromOADate(Input.Maximum);
				Parent.Form.StrategyPanel.UpdateAlternatePanels();
			}
		}

		private sealed class ResourceTypeTwo
		{
			public OptionEvaluatorInput input;

			public ComboBoxHandlers context;

			/// <summary>
			/// Mirrors BindOptionInputs, but targets the primary minimum, price, increment and
			/// date-range inputs and then refreshes the secondary panels.
			/// </summary>
			internal void BindSpreadInputs()
			{
				BinaryStreamExtensions.SetDoubleInputValue<DoubleInput>(context.Form.StrategyPanel.PrimaryMinimumInput, brameDor.Resources.Forms.Ribbon.RibbonHelp.GetEvaluatorMinimum<OptionEvaluatorInput>(input, 554, 578), 276, 290);
				BinaryStreamExtensions.SetDoubleInputValue<DoubleInput>(context.Form.StrategyPanel.PriceInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.GetEvaluatorValue<OptionEvaluatorInput>(input, 508, 498), 450, 500);
				BinaryStreamExtensions.SetDoubleInputValue<DoubleInput>(context.Form.StrategyPanel.PrimaryIncrementInput, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.GetEvaluatorStep<OptionEvaluatorInput>(input, 679, 'ʜ'), 27, 45);
				context.Form.StrategyPanel.PrimaryMinimumDateInput.Value = DateTime.FromOADate(brameDor.Resources.Forms.Ribbon.RibbonHelp.GetEvaluatorMinimum<OptionEvaluatorInput>(input, 375, 287));
				// input.Maximum is also read as an OLE Automation date and becomes the end of the
				// primary date range.
				context.Form.StrategyPanel.PrimaryMaximumDateInput.Value = DateTime.FromOADate(input.Maximum);
				context.Form.StrategyPanel.UpdateSecondaryPanels();
			}
		}

		/// <summary>
		/// Captures a control and its text so ApplyItemText can run later through a parameterless
		/// method.
		/// </summary>
		private sealed class ControlLayoutApplier
		{
			public MainRibbonForm owner;

			public Control control;

			public string layout;

			internal void ApplyControlLayout()
			{
				owner.ApplyItemText(control, layout);
			}
		}

		private sealed class ActiveControlCapture
		{
			public MainRibbonForm owner;

			public Control activeControl;

			/// <summary>
			/// Stores the result in activeControl so the caller can read it after this method has
			/// run, for example through an Invoke.
			/// </summary>
			internal void CaptureActiveControl()
			{
				activeControl = owner.ResolveActiveControl();
			}
		}

		private sealed class ChartImageHolderTwo
		{
			public beeUI.beeDockContainerItem item;

			/// <summary>
			/// Predicate that is true only when the given Guid equals the Guid read from item.
			/// </summary>
			internal bool MatchDockItemGuid(Guid p)
			{
				return p == brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetItemGuid<beeUI.beeDockContainerItem>(item, 297, 343);
			}
		}

		private sealed class DockOwnerHolder
		{
			public MainRibbonForm owner;
		}

		private sealed class DockItemRemover
		{
			/// <summary>
			/// Several removers can share one DockOwnerHolder, so they all detach from the same
			/// form.
			/// </summary>
			public DevComponents.DotNetBar.DockContainerItem item;

			public MainRibbonForm.DockOwnerHolder context;

			internal void RemoveDockItem()
			{
				context.owner.DetachDockItem(item);
			}
		}

		private sealed class DockItemIdMatcher
		{
			public beeUI.beeDockContainerItem item;

			internal bool MatchDockItemId(Guid p)
			{
				return p == brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetItemGuid<beeUI.beeDockContainerItem>(item, 790, 872);
			}
		}

		private sealed class DockingLayoutRestorer
		{
			public MainRibbonForm owner;

			public MainWindowWorkspace workspace;

			public MethodInvoker invoker;

			/// <summary>
			/// If either guard check on owner is true, it returns before Invoke is reached.
			/// Otherwise it runs RestoreLayoutCore on the form's thread and blocks until it
			/// finishes.
			/// </summary>
			internal void RestoreLayoutOnUiThread()
			{
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(owner, 'ȅ', 'ɲ'))
				{
					return;
				}
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.IsControlDisposing<Control>(owner, 741, '˞'))
				{
					return;
				}
				// The delegate is created once and cached in invoker, so repeated calls reuse the
				// same MethodInvoker.
				MethodInvoker callback = invoker;
				if (callback == null)
				{
					callback = new MethodInvoker(RestoreLayoutCore);
					invoker = callback;
				}
				owner.Invoke(callback);
			}

			internal void RestoreLayoutCore()
			{
				try
				{
					// DockingLayout is overwritten with a path combined from its old value and the
					// dock bar's name. The new value is logged, and the layout is loaded only if
					// that path exists.
					workspace.DockingLayout = IcebergSettingsPanel.CombinePaths<string, string>(workspace.DockingLayout, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.GetBarName<Bar>(owner.ActiveGroupState.DockBar, 189, 134), 'Ƿ', 496);
					brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.WriteInfo<object, zalneBex.Logger>(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.GetLogger(816, ';'), brameDor.MethodExtensions.Append<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetText(5, 655005715, null, null), workspace.DockingLayout, '\u0018', '*'), 976, 936);
					if (brameDor.Properties.Resources.PathExists<string>(workspace.DockingLayout, '3', 46))
					{
						brameDor.Resources.Forms.Common.LoadLayout<string, DotNetBarManager>(owner.ActiveGroupState.DockManager, workspace.DockingLayout, 'ț', 513);
					}
					// The workspace is reset whether or not a layout file was found.
					owner.ResetWorkspace(workspace);
				}
				catch (Exception ex)
				{
					zalneBex.Logger.Main.Error(ex);
				}
				finally
				{
					// Resumes layout, recalculates and shows the dock bar even when loading threw.
					owner.ActiveGroupState.DockBar.ResumeLayout(true);
					owner.ActiveGroupState.DockBar.RecalcLayout();
					owner.ActiveGroupState.DockBar.Visible = true;
				}
			}
		}

		private sealed class DataManagerUIBinder
		{
			public KeyValuePair<Guid, DataManagerUIData> entry;

			public DataManagerUI2 manager;

			/// <summary>
			/// Passes the stored entry's value to the manager; the Guid key is not used here.
			/// </summary>
			internal void BindDataManagerUI()
			{
				brameDor.Resources.UserControls.Sidebar.frmStrategySettings.ApplyWatchlistData<ctlWatchlist, object>(manager, entry.Value, 504, 410);
			}
		}

		private sealed class DataManagerVirtualBinder
		{
			public KeyValuePair<Guid, DataManagerVirtualData> entry;

			public DataManagerUIVirtual manager;

			internal void BindDataManagerVirtual()
			{
				brameDor.Resources.UserControls.Sidebar.frmStrategySettings.ApplyWatchlistData<ctlWatchlist, object>(manager, entry.Value, 437, 471);
			}
		}

		private sealed class CommandIconResources
		{
			public garraTra.ctlScanner scanner;

			public MainRibbonForm owner;

			/// <summary>
			/// Event-handler shape: the sender p is ignored and only the text c is applied to the
			/// scanner.
			/// </summary>
			internal void ApplyScannerLayout(object p, string c)
			{
				owner.ApplyItemText(scanner, c);
			}
		}

		private sealed class PortfolioEntryHolder
		{
			public DataFeed.ctlBasePortfolio portfolio;

			public beeUI.beeDockContainerItem item;

			/// <summary>
			/// Sender and args are ignored. When no dock item is attached, nothing happens.
			/// </summary>
			internal void UpdatePortfolioText(object p, EventArgs e)
			{
				if (item != null)
				{
					((DevComponents.DotNetBar.BaseItem)item).Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.GetPortfolioCaption<DataFeed.ctlBasePortfolio>(portfolio, 465, 501);
				}
			}
		}

		private sealed class ExportState
		{
			public MainRibbonForm owner;

			public int count;

			/// <summary>
			/// Sums the item counts of all bars in the dock manager into count. It collects every
			/// bar that has zero items, or whose item collection is null, except the active
			/// DockBar. Example: bars A with 3 items, B with 0 and DockBar with 0 give count 3, and
			/// only B is removed.
			/// </summary>
			internal void RemoveStrategyBars()
			{
				// Reset so count reflects only this pass.
				count = 0;
				List<Bar> list = new List<Bar>();
				IEnumerator enumerator = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetCollectionEnumerator<CollectionBase>(brameDor.Resources.Forms.Ribbon.RibbonTools.GetBars<DotNetBarManager>(owner.ActiveGroupState.DockManager, 'Ƒ', 'ƣ'), '˥', 673) as IEnumerator;
				try
				{
					while (enumerator.MoveNext())
					{
						Bar bar = (Bar)enumerator.Current;
						if (bar == null)
						{
							continue;
						}
						CollectionBase items = brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.GetBarItems<Bar>(bar, 645, '˟');
						if (items != null)
						{
							// A null item collection adds nothing to count and falls through to
							// the removal check.
							int itemCount = brameDor.Resources.Forms.Aphorisms.GetCollectionCount<CollectionBase>(items, 'Μ', 951);
							count += itemCount;
							if (itemCount != 0)
							{
								continue;
							}
						}
						if (bar != owner.ActiveGroupState.DockBar)
						{
							list.Add(bar);
						}
					}
				}
				finally
				{
					// Disposes the enumerator when it supports IDisposable, as a foreach would.
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				// Bars are removed only after enumeration ends, so the bar collection is not
				// changed while it is being walked.
				foreach (Bar current in list)
				{
					owner.ActiveGroupState.DockManager.RemoveBar(current);
				}
			}
		}

		private sealed class MainFormContext
		{
			public ComboBoxItem firstCombo;

			public ComboBoxItem secondCombo;

			public MainRibbonForm owner;

			/// <summary>
			/// Runs only when the active control is a ctlStrategy. It builds the input from the
			/// first combo's selected index, and if that succeeds, queues ApplyInputs with
			/// BeginInvoke and returns without waiting.
			/// </summary>
			internal void ApplyStrategyAsync(object p, EventArgs e)
			{
				MainRibbonForm.ComboHandlerState state = new MainRibbonForm.ComboHandlerState();
				state.Context = this;
				IxroLio.Strategy.Controls.ctlStrategy strategy = owner.ResolveActiveControl() as IxroLio.Strategy.Controls.ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				state.EvaluatorInput = SettingsPanel2.BuildEvaluatorInputFromStrategy(brameDor.frmAbout.GetSelectedIndex<ComboBoxItem>(firstCombo, 922, 928), strategy);
				if (state.EvaluatorInput != null)
				{
					owner.BeginInvoke(new MethodInvoker(state.ApplyInputs));
				}
			}

			/// <summary>
			/// Like ApplyStrategyAsync, but it gets the control through GetStrategyControl, reads
			/// the second combo, and uses Invoke, so the caller waits for ApplyAlerts to finish.
			/// </summary>
			internal void ApplyStrategySync(object p, EventArgs e)
			{
				MainRibbonForm.AlertsBinder binder = new MainRibbonForm.AlertsBinder();
				binder.Context = this;
				AbstractPartControl abstractPartControl = owner.GetStrategyControl();
				IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = (IxroLio.Strategy.Controls.ctlStrategy)(object)abstractPartControl;
				if (ctlStrategy == null)
				{
					return;
				}
				binder.EvaluatorInput = SettingsPanel2.BuildEvaluatorInputFromStrategy(brameDor.frmAbout.GetSelectedIndex<ComboBoxItem>(secondCombo, 728, 738), ctlStrategy);
				if (binder.EvaluatorInput != null)
				{
					owner.Invoke(new MethodInvoker(binder.ApplyAlerts));
				}
			}
		}

		private sealed partial class ComboHandlerState
		{
			/// <summary>
			/// Filled by ApplyStrategyAsync before ApplyInputs is queued. Context links back to the
			/// combos and the owner form.
			/// </summary>
			public OptionEvaluatorInput EvaluatorInput;

			public MainRibbonForm.MainFormContext Context;
		}
	}
}
