/*
 * Moves alert settings between the form's controls and the workflow objects behind it.
 * LoadSoundExecutorSettings fills the controls from a text-and-sound executor, and
 * SaveExecutorSettings writes the same controls back to one. SaveOperand2 rebuilds a condition's
 * operands and operator from the source, item, property and operator combos. Load and save share
 * one rule: a RepeatCount of int.MaxValue stands for a checked SendEmailCheckBox, so a round trip
 * keeps that state.
 */
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using IxroLio.UI;
using IxroLio.Workflow.Executors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxroLio.Workflow.Designer
{
	public partial class frmEditStrategyAlert : MetroForm
	{
		/// <summary>
		/// Loads the form from Executor2 only when it is an ExecWorkflowTextAndSound. It fills the
		/// text, name and email controls and then sets up the repeat controls from the executor's
		/// RepeatCount.
		/// </summary>
		private void LoadSoundExecutorSettings()
		{
			ExecWorkflowTextAndSound executor = Executor2 as ExecWorkflowTextAndSound;
			// Any other executor type returns at once, so every control keeps its previous value
			// and isEnabled is not cleared.
			if (executor == null)
			{
				return;
			}

			StrategyAlertEditors.StrategyAlertEditor.ApplyControlText<Control, string>(alertOptions.textBox,
				IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.GetExecText<ExecWorkflowTextAndSound>(executor, 'Ƥ', 511), 854, 'ϖ');
			StrategyAlertEditors.StrategyAlertEditor.ApplyControlText<Control, string>(NameTextBox,
				StrategyAlertEditors.StrategyAlertPanel.GetSound<ExecWorkflowTextAndSound>(executor, 'ȿ', 563), 272, 'Ɛ');
			StrategyAlertEditors.StrategyAlertEditor.ApplyControlText<Control, string>(alertOptions.enabledCheckBox,
				StrategyAlertEditors.StrategyAlertPanel.FormatString<string, object>(IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.AlertHint(),
					StrategyAlertEditors.StrategyAlertEditor.GetUserEmail(290, 'ŧ'), 427, 427), 369, 'Ǳ');
			StrategyAlertEditors.StrategyAlertEditor.SetCheckedState<CheckBoxX>(alertOptions.enabledCheckBox,
				IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetSendEmail<ExecWorkflowTextAndSound>(executor, 574, 534), 435, 398);

			// int.MaxValue is the marker SaveExecutorSettings stores when SendEmailCheckBox is
			// checked. Here it is read back as checked, and the repeat input is disabled.
			if (IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetRepeatCount<WorkflowExecutor>(executor, 'ω', 935)
				== int.MaxValue)
			{
				StrategyAlertEditors.StrategyAlertEditor.SetCheckedState<CheckBoxX>(SendEmailCheckBox, true, 389, 440);
				IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetControlEnabled<Control>(repeatCountInput, false, 918, 921);
				// The input's value is not used while SendEmailCheckBox is checked, because saving
				// writes int.MaxValue instead, so it is parked at MinValue.
				repeatCountInput.Value = repeatCountInput.MinValue;
			}
			else
			{
				SendEmailCheckBox.Checked = false;
				repeatCountInput.Enabled = true;
				// A stored count below 1 is shown as 1. For example, 0 or -3 appears as 1, and 5
				// stays 5.
				repeatCountInput.Value = executor.RepeatCount < 1
					? 1
					: executor.RepeatCount;
			}

			// This is reached only after every control has been filled, so the flag is cleared
			// last.
			alertOptions.isEnabled = false;
		}

		/// <summary>
		/// Writes both operands and the operator of the condition from the form. The first operand
		/// goes through the helper calls and the selection in SourceCombo. Operand2 is set directly
		/// from SourceTypeCombo. A null condition is ignored.
		/// </summary>
		private void SaveOperand2(WorkflowCondition condition)
		{
			if (condition == null)
			{
				return;
			}

			object selectedItem = null;
			// Unboxing the selection to the enum means SourceCombo must have an item selected, or
			// the cast throws.
			WorkflowItemSource source = (WorkflowItemSource)StrategyAlertEditors.StrategyAlertEditor.GetSelectedItem<ComboBox>(SourceCombo, 85, 35);
			IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.SetSourceType<WorkflowOperand>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner
					.GetConditionOperand<WorkflowCondition>(condition, 983, 'ϖ'), source, 615, 'ɀ');
			// There is no default case, so an unlisted source only has its source type set and
			// keeps its other operand values.
			switch (source)
			{
			case WorkflowItemSource.AssetsProperties:
			{
				// When no Security is selected, the source id is written as Guid.Empty.
				Guid securityId = Guid.Empty;
				Security security = StrategyAlertEditors.StrategyAlertEditor.GetSelectedItem<ComboBox>(SecurityCombo, 351, 297) as Security;
				if (security != null)
				{
					securityId = StrategyAlertEditors.StrategyAlertEditor.GetSecurityId<Security>(security, 517, 'ɸ');
				}

				IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(IxroLio.Workflow.Designer.Resources
					.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 787, '̒'), securityId, 262, 340);
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.SetSourceWorkflowId<WorkflowOperand>(IxroLio.Workflow.Designer.Resources
					.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 197, 'Ä'), Guid.Empty, 290, 380);

				// The "as" followed by "is" amounts to a null check. If no ComboItem is selected,
				// the operand property keeps its old value.
				selectedItem = StrategyAlertEditors.StrategyAlertEditor.GetSelectedItem<ComboBox>(PrimaryMarketCombo, 126, 8) as ComboItem;
				if (selectedItem is ComboItem)
				{
					AssignOperandProperty<WorkflowOperand, object>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 859, '͚')
						, ((ComboItem)selectedItem).Value, 473, 413);
				}

				break;
			}
			// A custom value has neither a security nor a workflow source, so both ids are cleared
			// and the number from minValueInput becomes the property.
			case WorkflowItemSource.CustomValue:
				IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(IxroLio.Workflow.Designer.Resources
					.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 620, 'ɭ'), Guid.Empty, 531, 577);
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.SetSourceWorkflowId<WorkflowOperand>(IxroLio.Workflow.Designer.Resources
					.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 894, 'Ϳ'), Guid.Empty, 389, 475);
				AssignOperandProperty<WorkflowOperand, object>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 911, 'Ύ')
					, IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetDoubleValue<DevComponents.Editors.DoubleInput>(alertOptions.minValueInput, 'ˡ', 660), 826,
					894);
				break;
			case WorkflowItemSource.StrategyProperties:
				IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(IxroLio.Workflow.Designer.Resources
					.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 154, '\u009B'), Guid.Empty, 945, 995);
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.SetSourceWorkflowId<WorkflowOperand>(IxroLio.Workflow.Designer.Resources
					.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 911, 'Ύ'), Guid.Empty, 937, 1015);

				selectedItem = StrategyAlertEditors.StrategyAlertEditor.GetSelectedItem<ComboBox>(PrimaryMarketCombo, 500, 386) as ComboItem;
				if (selectedItem != null)
				{
					AssignOperandProperty<WorkflowOperand, object>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 173, '¬')
						, ((ComboItem)selectedItem).Value, 877, 809);
				}

				break;
			case WorkflowItemSource.WorkflowsProperties:
			{
				// When no WorkflowItem is selected, the workflow id stays Guid.Empty.
				Guid workflowId = Guid.Empty;
				WorkflowItem workflowItem = StrategyAlertEditors.StrategyAlertEditor.GetSelectedItem<ComboBox>(SecurityCombo, 766, 648) as WorkflowItem;
				if (workflowItem != null)
				{
					workflowId = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.GetItemId<WorkflowItem>(workflowItem, 'Æ', 174);
				}

				// A workflow source clears the security id and carries only the workflow id.
				IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(IxroLio.Workflow.Designer.Resources
					.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 60, '='), Guid.Empty, 665, 715);
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.SetSourceWorkflowId<WorkflowOperand>(IxroLio.Workflow.Designer.Resources
					.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 537, 'Ș'), workflowId, 733, 643);
				// Unlike the other cases, the property is the raw selected item rather than a
				// ComboItem's Value.
				AssignOperandProperty<WorkflowOperand, object>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 540, 'ȝ')
					, StrategyAlertEditors.StrategyAlertEditor.GetSelectedItem<ComboBox>(PrimaryMarketCombo, 583, 561), 445, 505);
				break;
			}
			}

			// The operator is replaced only when a WorkflowOperatorClass is selected. Otherwise
			// the condition keeps its current operator.
			WorkflowOperatorClass operatorItem = StrategyAlertEditors.StrategyAlertEditor.GetSelectedItem<ComboBox>(alertOptions.comboBox, 798, 872) as WorkflowOperatorClass;
			if (operatorItem != null)
			{
				IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.SetConditionOperator<WorkflowCondition>(condition, IxroLio.Workflow.Designer.Controls
					.ctlStrategyQuickAlerts.GetOperator<WorkflowOperatorClass>(operatorItem, 6, 33), 'ɕ', 'ȼ');
			}

			// Operand2 follows the same source rules as the first operand, but it reads
			// SourceTypeCombo, OptionCombo and ExpiryCombo directly. SourceTypeCombo needs a
			// selection, or the unboxing cast throws.
			source = (WorkflowItemSource)SourceTypeCombo.SelectedItem;
			condition.Operand2.SourceType = source;
			switch (source)
			{
			case WorkflowItemSource.AssetsProperties:
			{
				Guid securityId = Guid.Empty;
				Security security = OptionCombo.SelectedItem as Security;
				if (security != null)
				{
					securityId = security.ID;
				}

				condition.Operand2.SourceSecurityID = securityId;
				condition.Operand2.SourceWorkflowID = Guid.Empty;
				selectedItem = ExpiryCombo.SelectedItem as ComboItem;
				if (selectedItem != null)
				{
					condition.Operand2.Property = ((ComboItem)selectedItem).Value;
				}

				break;
			}
			case WorkflowItemSource.CustomValue:
				condition.Operand2.SourceSecurityID = Guid.Empty;
				condition.Operand2.SourceWorkflowID = Guid.Empty;
				// alertOptions.ResourceTools must be a DoubleInput here, or the cast throws
				// InvalidCastException.
				condition.Operand2.Property = ((DevComponents.Editors.DoubleInput)alertOptions.ResourceTools).Value;
				break;
			case WorkflowItemSource.StrategyProperties:
				condition.Operand2.SourceSecurityID = Guid.Empty;
				condition.Operand2.SourceWorkflowID = Guid.Empty;
				selectedItem = ExpiryCombo.SelectedItem as ComboItem;
				if (selectedItem is ComboItem)
				{
					condition.Operand2.Property = ((ComboItem)selectedItem).Value;
				}

				break;
			case WorkflowItemSource.WorkflowsProperties:
			{
				Guid workflowId = Guid.Empty;
				WorkflowItem workflowItem = OptionCombo.SelectedItem as WorkflowItem;
				if (workflowItem != null)
				{
					workflowId = workflowItem.ID;
				}

				condition.Operand2.SourceSecurityID = Guid.Empty;
				condition.Operand2.SourceWorkflowID = workflowId;
				// As with the first operand, a workflow source stores the selected item itself as
				// the property.
				condition.Operand2.Property = ExpiryCombo.SelectedItem;
				break;
			}
			// An unknown source returns early, so ClearEvaluated is skipped even though the first
			// operand and operator were already written.
			default:
				return;
			}

			// This is reached only after Operand2 has been set for one of the four known sources.
			condition.ClearEvaluated();
		}

		/// <summary>
		/// Saves the form into the given executor, or into Executor2 when none is passed. It does
		/// so only if the target is an ExecWorkflowTextAndSound. A non-null executor of another
		/// type makes the method return, with no fallback to Executor2.
		/// </summary>
		private void SaveExecutorSettings(WorkflowExecutor executor = null)
		{
			ExecWorkflowTextAndSound workflowExecutor = null;
			if (executor != null)
			{
				workflowExecutor = executor as ExecWorkflowTextAndSound;
			}
			else
			{
				workflowExecutor = Executor2 as ExecWorkflowTextAndSound;
			}

			if (workflowExecutor == null)
			{
				return;
			}

			SetTextAndSound<ExecWorkflowTextAndSound, string>(workflowExecutor, StrategyAlertEditors.StrategyAlertEditor.GetControlText<Control>(alertOptions.textBox, 873, 790), '̫', 883);
			SetTextAndSound<ExecWorkflowTextAndSound, string>(workflowExecutor, StrategyAlertEditors.StrategyAlertEditor.GetControlText<Control>(NameTextBox, 58, 69), 'ɋ', 530);
			workflowExecutor.SendEmail = GetCheckedState<CheckBoxX>(alertOptions.enabledCheckBox, 'ˣ', '˶');
			// When SendEmailCheckBox is checked, RepeatCount becomes int.MaxValue and
			// repeatCountInput is ignored. For example, a checked box with the input at 3 saves
			// int.MaxValue, and an unchecked one saves 3.
			if (SendEmailCheckBox.Checked)
			{
				workflowExecutor.RepeatCount = int.MaxValue;
				return;
			}

			workflowExecutor.RepeatCount = repeatCountInput.Value;
		}
	}
}
