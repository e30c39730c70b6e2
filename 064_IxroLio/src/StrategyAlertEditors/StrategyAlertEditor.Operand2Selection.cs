/*
 * Copies the editor's selections into a WorkflowCondition. For each of two operands, a selected
 * WorkflowItemSource picks which fields get written: a security id, a workflow id and a property
 * value, taken from a combo item, a selected object or a numeric input. The operator chosen in
 * ConditionComboBox is applied between the two operands. The note text then becomes the
 * abbreviation, and ClearEvaluated runs last. Any exception is logged and swallowed, so writes
 * made before it stay on the condition.
 */
using galdaLio;
using beeUI;
using IxroLio.Workflow;
using System;
using System.Windows.Forms;
using Resources = IxroLio.Workflow.Designer.Resources;

namespace StrategyAlertEditors
{
	internal sealed partial class StrategyAlertEditor : UserControl
	{
		private void ApplyOperand2Selection(WorkflowCondition condition)
		{
			// A null condition leaves nothing to apply, so the method returns without logging.
			if (condition == null)
			{
				return;
			}
			try
			{
				ComboItem comboItem = null;
				// The returned object must box a WorkflowItemSource. Otherwise this unboxing cast
				// throws, and the catch logs the error before any operand field is written.
				WorkflowItemSource source = (WorkflowItemSource)GetSelectedItem<ComboBox>(alertState.FirstCombo, 172, 218);
				// The source type is set first, whichever branch follows.
				Resources.frmEditStrategyAlert.SetSourceType<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 556, 'ȭ'), source, 450, 'ǥ');
				switch (source)
				{
				case WorkflowItemSource.AssetsProperties:
					{
						// Stays Guid.Empty when no Security is selected, so the operand's id is
						// cleared rather than kept.
						Guid id = Guid.Empty;
						Security security = GetSelectedItem<ComboBox>(OperatorComboBox, 367, 281) as Security;
						if (security != null)
						{
							id = GetSecurityId<Security>(security, 977, 'ά');
						}
						Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 441, 'Ƹ'), id, 31, 77);
						// Every branch writes both ids and sets at least one of them to
						// Guid.Empty. Here it is the workflow id.
						IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.SetSourceWorkflowId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 123, 'z'), Guid.Empty, 647, 729);
						comboItem = GetSelectedItem<ComboBox>(alertState.SecondCombo, 77, 59) as ComboItem;
						// With no ComboItem selected in SecondCombo, the property is not written
						// and keeps whatever it held.
						if (comboItem != null)
						{
							IxroLio.Workflow.Designer.frmEditStrategyAlert.AssignOperandProperty<WorkflowOperand, object>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 968, 'ω'), comboItem.Value, 303, 363);
						}
						break;
					}
				case WorkflowItemSource.CustomValue:
					{
						Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 760, '˹'), Guid.Empty, 148, 198);
						IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.SetSourceWorkflowId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 524, 'ȍ'), Guid.Empty, 799, 833);
						// A custom value clears both ids and takes its property from
						// ThresholdInput's double.
						IxroLio.Workflow.Designer.frmEditStrategyAlert.AssignOperandProperty<WorkflowOperand, object>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 576, 'Ɂ'), Resources.ctlWorkflowProperties.GetDoubleValue<DevComponents.Editors.DoubleInput>(ThresholdInput, 'ǂ', 439), 77, 9);
						break;
					}
				case WorkflowItemSource.StrategyProperties:
					{
						Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 797, '\u031C'), Guid.Empty, 860, 782);
						IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.SetSourceWorkflowId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 983, 'ϖ'), Guid.Empty, 453, 411);
						comboItem = GetSelectedItem<ComboBox>(alertState.SecondCombo, 351, 297) as ComboItem;
						if (comboItem != null)
						{
							IxroLio.Workflow.Designer.frmEditStrategyAlert.AssignOperandProperty<WorkflowOperand, object>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 1016, 'Ϲ'), comboItem.Value, 863, 795);
						}
						break;
					}
				case WorkflowItemSource.WorkflowsProperties:
					{
						Guid id = Guid.Empty;
						// In this branch the OperatorComboBox selection is read as a WorkflowItem,
						// not a Security.
						WorkflowItem item = GetSelectedItem<ComboBox>(OperatorComboBox, 1014, 896) as WorkflowItem;
						if (item != null)
						{
							id = Resources.frmEditStrategyAlert.GetItemId<WorkflowItem>(item, '\u031F', 887);
						}
						Resources.ctlStrategyQuickAlerts.SetOperandSourceId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 418, 'ƣ'), Guid.Empty, 873, 827);
						IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.SetSourceWorkflowId<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 978, 'ϓ'), id, 1008, 942);
						// The raw selected object is passed as the property, not a ComboItem's
						// Value, and it may be null.
						IxroLio.Workflow.Designer.frmEditStrategyAlert.AssignOperandProperty<WorkflowOperand, object>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 37, '$'), GetSelectedItem<ComboBox>(alertState.SecondCombo, 497, 391), 125, 57);
						break;
					}
				}

				// The operator is written only when a WorkflowOperatorClass is selected. Otherwise
				// the condition keeps its previous operator.
				WorkflowOperatorClass operatorClass = GetSelectedItem<ComboBox>(ConditionComboBox, 655, 761) as WorkflowOperatorClass;
				if (operatorClass != null)
				{
					Resources.ctlWorkflowProperties.SetConditionOperator<WorkflowCondition>(condition, IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOperator<WorkflowOperatorClass>(operatorClass, 981, 1010), 'τ', 'έ');
				}
				// The second operand follows the same scheme, reading ActionComboBox, ThirdCombo,
				// FourthCombo and LimitInput, and writes to Operand2's properties directly.
				source = (WorkflowItemSource)GetSelectedItem<ComboBox>(ActionComboBox, 540, 618);
				Resources.frmEditStrategyAlert.SetSourceType<WorkflowOperand>(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(condition, 639, 'ɽ'), source, 24, '?');
				switch (source)
				{
				case WorkflowItemSource.AssetsProperties:
					{
						Guid id = Guid.Empty;
						Security security = alertState.ThirdCombo.SelectedItem as Security;
						if (security != null)
						{
							id = security.ID;
						}
						// For example, with nothing selected in ThirdCombo, SourceSecurityID
						// becomes Guid.Empty.
						condition.Operand2.SourceSecurityID = id;
						condition.Operand2.SourceWorkflowID = Guid.Empty;
						comboItem = alertState.FourthCombo.SelectedItem as ComboItem;
						if (comboItem != null)
						{
							condition.Operand2.Property = comboItem.Value;
						}
						break;
					}
				case WorkflowItemSource.CustomValue:
					{
						condition.Operand2.SourceSecurityID = Guid.Empty;
						condition.Operand2.SourceWorkflowID = Guid.Empty;
						// LimitInput supplies the value, and both ids are cleared.
						condition.Operand2.Property = LimitInput.Value;
						break;
					}
				case WorkflowItemSource.StrategyProperties:
					{
						condition.Operand2.SourceSecurityID = Guid.Empty;
						condition.Operand2.SourceWorkflowID = Guid.Empty;
						// As in the first operand, a missing ComboItem leaves Operand2.Property
						// unchanged.
						comboItem = alertState.FourthCombo.SelectedItem as ComboItem;
						if (comboItem != null)
						{
							condition.Operand2.Property = comboItem.Value;
						}
						break;
					}
				case WorkflowItemSource.WorkflowsProperties:
					{
						Guid id = Guid.Empty;
						WorkflowItem item = alertState.ThirdCombo.SelectedItem as WorkflowItem;
						if (item != null)
						{
							id = item.ID;
						}
						condition.Operand2.SourceSecurityID = Guid.Empty;
						condition.Operand2.SourceWorkflowID = id;
						// FourthCombo's selected object is stored as is, so the property becomes
						// null when nothing is selected.
						condition.Operand2.Property = alertState.FourthCombo.SelectedItem;
						break;
					}
				}
				// The note text replaces the abbreviation on each call, even when the text is
				// empty.
				condition.Abbreviation = alertState.NoteTextBox.Text;
				// Runs only after every field has been written. An exception earlier skips it.
				condition.ClearEvaluated();
			}
			catch (Exception ex)
			{
				// The error is logged, not rethrown, so callers cannot tell that the condition may
				// be only partly updated.
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}
	}
}
