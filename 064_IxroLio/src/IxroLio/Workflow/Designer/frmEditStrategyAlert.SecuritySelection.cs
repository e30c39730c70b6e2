/*
 * Event handlers for the strategy alert editor form that steer focus between its combo boxes and
 * let the user add options or futures to the strategy behind SecondaryCondition. The validate
 * handlers test combos in a fixed order and pass only the first match to IsControlReady; otherwise
 * they move focus into alertOptions. The two source handlers, when the Assets Properties source is
 * picked and no Security is selected, show a task dialog and route its result to TryAddOptions or
 * TryAddFutures. Whenever either adds something, the form is disabled and the state object's
 * PostSourceMessage is queued as a run-once action on the strategy.
 */
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using IxroLio.UI.Forms.Securities;
using StrategyAlertEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroLio.Workflow.Designer
{
	public partial class frmEditStrategyAlert : MetroForm
	{
		/// <summary>
		/// OptionCombo is tested before ExpiryCombo, so when both pass the check only OptionCombo
		/// is handled; each early return keeps focus from also moving to ResourceTools.
		/// </summary>
		private void ValidateExpiryCombo(object m, EventArgs x)
		{
			if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<Control>(OptionCombo, 497, 'ǥ'))
			{
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(OptionCombo, 861, 788);
				return;
			}
			if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<Control>(ExpiryCombo, 757, 'ˠ'))
			{
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(ExpiryCombo, 477, 404);
				return;
			}
			alertOptions.ResourceTools.Focus();
		}

		/// <summary>
		/// Same pattern with a single candidate: PrimaryMarketCombo is handled if its check passes,
		/// otherwise focus goes to the minimum value input in alertOptions.
		/// </summary>
		private void ValidateOptionCombo(object m, EventArgs x)
		{
			if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<Control>(PrimaryMarketCombo, 969, 'Ϝ'))
			{
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(PrimaryMarketCombo, 16, 89);
			}
			else
			{
				alertOptions.minValueInput.Focus();
			}
		}

		/// <summary>
		/// ExpiryCombo is the only candidate here; when it fails the check, focus moves to
		/// ResourceTools as in ValidateExpiryCombo.
		/// </summary>
		private void ValidateStrategyCombo(object m, EventArgs x)
		{
			if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<Control>(ExpiryCombo, 200, 'Ý'))
			{
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(ExpiryCombo, 294, 367);
			}
			else
			{
				alertOptions.ResourceTools.Focus();
			}
		}

		/// <summary>
		/// Each of the three change handlers below only forwards to IsControlReady on another
		/// control: comboBox in alertOptions here, then SourceCombo and SourceTypeCombo.
		/// </summary>
		private void OnQuantityChanged(object m, EventArgs x)
		{
			IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(alertOptions.comboBox, 119, 62);
		}

		private void OnStrategyChanged(object m, EventArgs x)
		{
			IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(SourceCombo, 978, 923);
		}

		private void OnExpiryChanged(object m, EventArgs x)
		{
			IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(SourceTypeCombo, 644, 717);
		}

		/// <summary>
		/// The state object is built before any check so it can carry this form and the chosen
		/// source into the queued PostSourceMessage call.
		/// </summary>
		private void OnUnderlyingChanged(object m, EventArgs x)
		{
			FuturesActionState state = new FuturesActionState();
			state.Owner = this;
			// With nothing selected in SourceCombo the handler does nothing, and alertOptions
			// stays unflagged.
			if (StrategyAlertEditor.GetSelectedItem<ComboBox>(SourceCombo, 333, 315) == null)
			{
				return;
			}
			// alertOptions is flagged for any non-null selection, even when a later check stops
			// the handler.
			alertOptions.isEnabled = true;
			state.Source = (WorkflowItemSource)StrategyAlertEditor.GetSelectedItem<ComboBox>(SourceCombo, 153, 239);
			if (state.Source != WorkflowItemSource.AssetsProperties)
			{
				return;
			}
			// Each guard below needs the condition, its owner item and that item's strategy
			// context to exist; a null at any step ends the handler with no dialog.
			if (SecondaryCondition == null)
			{
				return;
			}
			if (IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 223, 197) == null)
			{
				return;
			}
			if (IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 1002, 1008), 375, 321) == null)
			{
				return;
			}
			// When SecurityCombo already holds a Security the prompt is skipped.
			if (StrategyAlertEditor.GetSelectedItem<ComboBox>(SecurityCombo, 221, 171) is Security)
			{
				return;
			}
			// The dialog result picks the branch: 100 runs the options picker and 101 the futures
			// picker; any other value leaves the strategy unchanged.
			int result = IxroLio.Workflow.Designer.Properties.Resources.PromptTaskDialog<string, string, IWin32Window, string, string, string>(IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.AlertNoteText(), IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.AlertMessage(), new string[] { IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.AlertButtonText(), IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.AlertTitle() }, null, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 0, 1340963039), IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 7, 1340963032), false, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 2, 1340963037), 1008, '϶');
			// TryAddOptions runs only for result 100, and the queued action only when at least one
			// option was added. Because 100 is not 101, the next check then returns.
			if (result == 100 && TryAddOptions())
			{
				IxroLio.Workflow.Designer.Properties.Resources.SetControlState<Control>(this, false, 'Æ', '½');
				SecondaryCondition.Owner.Strategy.AddRunOnceAction(new Action(state.PostSourceMessage));
			}
			if (result != 101)
			{
				return;
			}
			if (!TryAddFutures())
			{
				return;
			}
			// The form is disabled before the action is queued, so it stays disabled until that
			// action or other code enables it again.
			base.Enabled = false;
			SecondaryCondition.Owner.Strategy.AddRunOnceAction(new Action(state.PostSourceMessage));
		}

		/// <summary>
		/// Mirrors OnUnderlyingChanged, but reads the source from SourceTypeCombo and checks
		/// OptionCombo for an existing Security.
		/// </summary>
		private void OnSecuritySelected(object m, EventArgs x)
		{
			ItemSourceSenderB state = new ItemSourceSenderB();
			state.Owner = this;
			if (StrategyAlertEditor.GetSelectedItem<ComboBox>(SourceTypeCombo, 58, 76) == null)
			{
				return;
			}
			alertOptions.isEnabled = true;
			state.Source = (WorkflowItemSource)StrategyAlertEditor.GetSelectedItem<ComboBox>(SourceTypeCombo, 794, 876);
			if (state.Source != WorkflowItemSource.AssetsProperties)
			{
				return;
			}
			if (SecondaryCondition == null)
			{
				return;
			}
			if (IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 645, 671) == null)
			{
				return;
			}
			if (IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 77, 87), 107, 93) == null)
			{
				return;
			}
			if (StrategyAlertEditor.GetSelectedItem<ComboBox>(OptionCombo, 189, 203) is Security)
			{
				return;
			}
			// Uses the same dialog text and button labels as the handler above. Only the 100 and
			// 101 results lead to any change.
			int result = IxroLio.Workflow.Designer.Properties.Resources.PromptTaskDialog<string, string, IWin32Window, string, string, string>(IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.AlertNoteText(), IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.AlertMessage(), new string[] { IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.AlertButtonText(), IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.AlertTitle() }, null, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 8, 1340963031), IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 0, 1340963039), false, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 8, 1340963031), 27, '\u001D');
			if (result == 100 && TryAddOptions())
			{
				IxroLio.Workflow.Designer.Properties.Resources.SetControlState<Control>(this, false, '˶', 'ʍ');
				SecondaryCondition.Owner.Strategy.AddRunOnceAction(new Action(state.PostSourceMessage));
			}
			if (result != 101)
			{
				return;
			}
			if (!TryAddFutures())
			{
				return;
			}
			base.Enabled = false;
			SecondaryCondition.Owner.Strategy.AddRunOnceAction(new Action(state.PostSourceMessage));
		}

		/// <summary>
		/// Returns true only if at least one future was added to the strategy. A missing condition,
		/// owner item, strategy context or main underlying, a cancelled dialog or a null selection
		/// list all give false.
		/// </summary>
		private bool TryAddFutures()
		{
			bool flag = false;
			if (SecondaryCondition == null)
			{
				return flag;
			}
			if (IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 514, 536) == null)
			{
				return flag;
			}
			if (IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 863, 837), 540, 554) == null)
			{
				return flag;
			}
			if (GetMainUnderlying<StrategyContext>(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 834, 856), 412, 426), 'µ', 143) == null)
			{
				return flag;
			}
			// The futures picker opens on the symbol selection of the strategy context's main
			// underlying; the using block disposes the dialog on every exit, including the early
			// returns.
			using (frmSelectFutures val = new frmSelectFutures(GetSymbolSelection<Security>(GetMainUnderlying<StrategyContext>(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 774, 796), 569, 527), '°', 138), 837, 768), null, true, true))
			{
				if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.ShowFormDialog<Form>(val, 'ͱ', '͘') != DialogResult.OK)
				{
					return flag;
				}
				List<SymbolSelection> selectedFutures = val.GetSelectedFutures();
				if (selectedFutures != null)
				{
					// The value returned here is discarded; only the call itself is made before
					// the selections are processed.
					IxroLio.Workflow.Designer.Resources.ctlConditionEditor.GetDataFeed<Security>(GetMainUnderlying<StrategyContext>(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 17, 11), 703, 649), 'ɩ', 595), 521, 'ȟ');
					foreach (SymbolSelection selection in selectedFutures)
					{
						// Selections whose created underlying is not an UnderlyingFuture are
						// skipped without changing the result.
						Underlying future = UnderlyingFuture.CreateFuture(selection);
						if (future is UnderlyingFuture)
						{
							UnderlyingFuture underlyingFuture = (UnderlyingFuture)future;
							// Each future is linked to the strategy's main underlying and given
							// the picked expiry, and its real-time updates start before it is
							// added to the strategy.
							underlyingFuture.Underlying = SecondaryCondition.Owner.Strategy.MainUnderlying;
							underlyingFuture.ExpiryDate = selection.Expiry;
							underlyingFuture.StartRealTime(true);
							SecondaryCondition.Owner.Strategy.AddSecurity(underlyingFuture);
							flag = true;
						}
					}
				}
			}
			return flag;
		}

		/// <summary>
		/// Returns true only if at least one option chain element was added. It uses the same guard
		/// chain as TryAddFutures, and a cancelled dialog or a null or empty result list also gives
		/// false.
		/// </summary>
		private bool TryAddOptions()
		{
			bool flag = false;
			if (SecondaryCondition == null)
			{
				return flag;
			}
			if (IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 481, 507) == null)
			{
				return flag;
			}
			if (IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 861, 839), 25, 47) == null)
			{
				return flag;
			}
			if (GetMainUnderlying<StrategyContext>(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 1004, 1014), 927, 937), '[', 97) == null)
			{
				return flag;
			}
			// Unlike the futures picker, the options picker receives the strategy context itself.
			using (frmSelectOptions val = new frmSelectOptions(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 469, 463), 907, 957), null))
			{
				if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.ShowFormDialog<Form>(val, 'Ʃ', 'ƀ') != DialogResult.OK)
				{
					return flag;
				}
				if (val.Results == null)
				{
					return flag;
				}
				if (val.Results.Count < 1)
				{
					return flag;
				}
				// Results that are not OptionChainElement are ignored. For example, two elements
				// where AddOption returns null for one still yield true.
				foreach (object current in val.Results)
				{
					if (!(current is OptionChainElement))
					{
						continue;
					}
					// AddOption is called with the strategy's main underlying and two fixed flags;
					// a non-null return counts as a successful add.
					if (IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(SecondaryCondition, 34, 56), 932, 914).AddOption(SecondaryCondition.Owner.Strategy.MainUnderlying, (OptionChainElement)current, true, false) != null)
					{
						flag = true;
					}
				}
			}
			return flag;
		}

		private void OnNameChanged(object m, EventArgs x)
		{
			StrategyAlertEditor.ApplyControlText<Control, string>(NameTextBox, string.Empty, 263, 'Ƈ');
			// Each name edit flags alertOptions as enabled, as the source handlers do once a
			// selection exists.
			alertOptions.isEnabled = true;
		}
	}
}
