/*
 * Handles the strategy alert editor's timed refresh, its button clicks and changes of source in
 * its two source combos. On each refresh tick, two condition values are evaluated, each is
 * coloured by whether it rose or fell since the previous tick, and the secondary condition's text,
 * trigger colour and designer node text are updated. The command buttons do no work here: each
 * posts its own message id to the window at alertState.OwnerHandle. When either source combo
 * switches to asset properties, the user is prompted, and a capture object is queued to run once
 * on the strategy context. Every handler catches exceptions and logs them through Logger.Iceberg.
 */
namespace StrategyAlertEditors
{
using System;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Workflow;
using zalneBex;
using galdaLio;
using DesignerResources = IxroLio.Workflow.Designer.Properties.Resources;
using QuickAlertControls = IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts;
using QuickAlertResources = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts;
using ConditionEditorResources = IxroLio.Workflow.Designer.Resources.ctlConditionEditor;
using WorkflowPropertiesResources = IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties;
using EditAlertResources = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert;

internal sealed partial class StrategyAlertEditor : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Colours the label by the value's direction since the previous call, then writes the value
    /// back through the ref, so each call compares against the value from the previous call. For
    /// example, with previous 10 and value 12 the label gets alertState.BackColor, and a later
    /// value of 11 gets disabledColor.
    /// </summary>
    private void UpdateValueColor(Label label, double value, ref double previousValue)
    {
        Color color;
        try
        {
            // A null label returns before the store, so the previous value stays as it was for the
            // next call.
            if (label == null)
                return;
            // Equal values, or a failed IsInvalidNumber check on either number, keep borderColor.
            color = borderColor;
            if (!EditAlertResources.IsInvalidNumber(previousValue, 'ˣ', 'ʞ') && !EditAlertResources.IsInvalidNumber(value, 'ɦ', 'ț'))
            {
                if (value > previousValue)
                    color = alertState.BackColor;
                else
                    if (value < previousValue)
                    color = disabledColor;
            }

            WorkflowPropertiesResources.ApplyColors(label, color, 367, 'ř');
            previousValue = value;
        }
        catch (Exception foo)
        {
            Logger.Iceberg.Error(foo);
        }
        
    }

    /// <summary>
    /// Stops the timer while the work runs, so it cannot fire again until this tick is done.
    /// </summary>
    private void RefreshTimer_Tick(object sender, EventArgs e)
    {
            refreshTimer.Enabled = (false);
        try
        {
            // Both calls share alertState.PrimaryCondition but read different combos and inputs.
            // The first value is tracked in alertState.Amount and the second in the lastValue
            // field.
            double firstValue = EvaluateConditionValue(alertState.PrimaryCondition, alertState.FirstCombo, OperatorComboBox, alertState.SecondCombo, ThresholdInput, alertState.FirstLabel);
            double secondValue = EvaluateConditionValue(alertState.PrimaryCondition, ActionComboBox, alertState.ThirdCombo, alertState.FourthCombo, LimitInput, TitleLabel);
            UpdateValueColor(alertState.FirstLabel, firstValue, ref alertState.Amount);
            UpdateValueColor(TitleLabel, secondValue, ref lastValue);
            // Stays false when there is no secondary condition, so alertLabel then shows
            // disabledColor.
            bool isTriggered = false;
            if (alertState.SecondaryCondition != null)
            {
                ApplyOperand2Selection(alertState.SecondaryCondition);
                ApplyControlText(alertLabel, QuickAlertControls.GetConditionText(alertState.SecondaryCondition, 413, 'ǧ'), 266, 'Ɗ');
                isTriggered = (StrategyAlertPanel.EvaluateCondition(alertState.SecondaryCondition, 276, 328));
                // The designer is refreshed only when a designer and node exist and SetNodeText
                // returns true.
                if (alertState.Designer != null && alertState.SelectedNode != null
                    && EditAlertResources.SetNodeText(alertState.SelectedNode, WorkflowPropertiesResources.ToText(alertState.SecondaryCondition, 175, 235), 330, 381))
                    StrategyAlertPanel.RefreshControl(alertState.Designer, 984, 949);
            }
            alertLabel.ForeColor = isTriggered ? alertState.BackColor : disabledColor;

        }
        catch (Exception foo)
        {
            Logger.Iceberg.Error(foo);
        }

        // Sits outside the try, so the timer restarts even after a tick whose error was caught and
        // logged.
        refreshTimer.Enabled = (true);
    }

    /// <summary>
    /// Each command handler from here on posts its own message id to alertState.OwnerHandle with
    /// zero wParam and lParam, and the receiving window decides what follows.
    /// </summary>
    private void CloseAlert_Click(object sender, EventArgs e)
    {
            QuickAlertResources.PostWindowMessage(alertState.OwnerHandle, 1029u, IntPtr.Zero, IntPtr.Zero, 'ƒ', 'Ʒ');
    }

    private void RemoveAlert_Click(object sender, EventArgs e)
    {
            QuickAlertResources.PostWindowMessage(alertState.OwnerHandle, 1030u, IntPtr.Zero, IntPtr.Zero, '\u0090', 'µ');
    }

    private void EnableAlert_Click(object sender, EventArgs e)
    {
            QuickAlertResources.PostWindowMessage(alertState.OwnerHandle, 1031u, IntPtr.Zero, IntPtr.Zero, 'υ', 'Ϡ');
    }

    private void DisableAlert_Click(object sender, EventArgs e)
    {
            QuickAlertResources.PostWindowMessage(alertState.OwnerHandle, 1032u, IntPtr.Zero, IntPtr.Zero, '+', '\u000E');
    }

    private void ResetAlert_Click(object sender, EventArgs e)
    {
            QuickAlertResources.PostWindowMessage(alertState.OwnerHandle, 1033u, IntPtr.Zero, IntPtr.Zero, 'ª', '\u008F');
    }

    private void ImmediateAlert_Click(object sender, EventArgs e)
    {
            QuickAlertResources.PostWindowMessage(alertState.OwnerHandle, 1034u, IntPtr.Zero, IntPtr.Zero, 'Έ', 'έ');
    }

    private void RemoveAllAlerts_Click(object sender, EventArgs e)
    {
            QuickAlertResources.PostWindowMessage(alertState.OwnerHandle, 1035u, IntPtr.Zero, IntPtr.Zero, 'p', 'U');
    }


    /// <summary>
    /// When locked, every input is disabled. When unlocked, the operator and third combos open only
    /// if their source row picks a security or an indicator, since other sources have nothing to
    /// choose there.
    /// Indicator is another version's name; here, by what it does, it is the workflow item source: the
    /// only other one whose combo holds items (StrategyAlertEditor.Operand2Selection.cs). In StrategyAlertEditor.StrategyInputs.cs
    /// the same name heads the typed value's case.
    /// </summary>
    private void SetReadOnly(bool locked)
    {
        try
        {
            // Both source selections are read before any control is touched, because they decide
            // whether OperatorComboBox and ThirdCombo may be enabled. If any call throws, the
            // controls after it keep their previous Enabled state.
            WorkflowItemSource conditionSource = (WorkflowItemSource)GetSelectedItem(alertState.FirstCombo, 280, 366);
            WorkflowItemSource actionSource = (WorkflowItemSource)GetSelectedItem(ActionComboBox, 77, 59);
            QuickAlertResources.SetControlEnabled(alertState.FirstCombo, !locked, 42, 37);
            QuickAlertResources.SetControlEnabled(OperatorComboBox, !locked && (conditionSource == WorkflowItemSource.AssetsProperties || conditionSource == WorkflowItemSource.WorkflowsProperties), 949, 954);
            QuickAlertResources.SetControlEnabled(alertState.SecondCombo, !locked, 479, 464);
            QuickAlertResources.SetControlEnabled(ThresholdInput, !locked, 586, 581);
            QuickAlertResources.SetControlEnabled(ActionComboBox, !locked, 538, 533);
            QuickAlertResources.SetControlEnabled(alertState.ThirdCombo, !locked && (actionSource == WorkflowItemSource.AssetsProperties || actionSource == WorkflowItemSource.WorkflowsProperties), 335, 320);
            QuickAlertResources.SetControlEnabled(alertState.FourthCombo, !locked, 846, 833);
            // These three controls are switched through Enabled directly rather than through
            // SetControlEnabled.
            LimitInput.Enabled = (!locked);
            ConditionComboBox.Enabled = (!locked);
            alertState.NoteTextBox.Enabled = (!locked);
        }
        catch (Exception foo)
        {
            Logger.Iceberg.Error(foo);
        }
    }

    /// <summary>
    /// Marks the alert as edited whenever a bound editor reports a change.
    /// </summary>
    private void Editor_ValueChanged(object sender, EventArgs e)
    {
            alertState.AllowEdit = (true);
    }

    private void ShowOnTape_Click(object sender, EventArgs e)
    {
            QuickAlertResources.PostWindowMessage(alertState.OwnerHandle, 1036u, IntPtr.Zero, IntPtr.Zero, 'ɣ', 'Ɇ');
    }

    private void OnConditionSourceChanged()
    {
            // The capture is built before the try so that the queued Action has Owner and Source
            // when it runs later.
            ConditionStateCapture capture = new ConditionStateCapture();
        capture.Owner = this;
        try
        {
            // An empty selection returns before AllowEdit is set. Any other source marks the alert
            // edited even when a later guard returns.
            if (GetSelectedItem(alertState.FirstCombo, 123, 13) == null)
                return;
            alertState.AllowEdit = true;
            capture.Source = (WorkflowItemSource)GetSelectedItem(alertState.FirstCombo, 784, 870);
            // The prompt follows only for asset properties with a secondary condition, its owner
            // item and a strategy context, and only when OperatorComboBox does not already hold a
            // Security.
            if (capture.Source != WorkflowItemSource.AssetsProperties)
                return;
            if (alertState.SecondaryCondition == null)
                return;
            if (QuickAlertControls.GetOwnerItem(alertState.SecondaryCondition, 367, 373) == null)
                return;
            if (QuickAlertResources.GetStrategyContext(QuickAlertControls.GetOwnerItem(alertState.SecondaryCondition, 643, 665), 937, 927) == null)
                return;
            if (GetSelectedItem(OperatorComboBox, 784, 870) is Security)
                return;
            // Asks the user for a choice between two options, with the texts taken from the
            // condition editor resources. Only the results 100 and 101 lead to any action.
            int choice = DesignerResources.PromptTaskDialog<string, string, IWin32Window, string, string, string>(
                ConditionEditorResources.LookupFourthString(),
                ConditionEditorResources.LookupSecondString(),
                new string[] { ConditionEditorResources.LookupThirdString(), ConditionEditorResources.LookupFirstString() },
                null,
                EditAlertResources.DecodeString(null, 8, 1340963031),
                EditAlertResources.DecodeString(null, 0, 1340963039),
                false,
                EditAlertResources.DecodeString(null, 6, 1340963033),
                201, 'Ï');
            // With result 100 and a successful options selection, the control is disabled and
            // PostFirstMessage is queued once on the owner item's strategy context.
            if (choice == 100 && SelectOptionsForAlert())
            {
                DesignerResources.SetControlState(this, false, 'Ͻ', 'Ά');
                QuickAlertResources.GetStrategyContext(QuickAlertControls.GetOwnerItem(alertState.SecondaryCondition, 640, 666), 80, 102).AddRunOnceAction(new Action(capture.PostFirstMessage));
            }
            // With result 101 and a successful futures selection, the queue is reached through
            // SecondaryCondition.Owner.Strategy instead. Any other result, such as a dismissed
            // dialog, does nothing more.
            if (choice == 101 && SelectFuturesForAlert())
            {
                Enabled = false;
                alertState.SecondaryCondition.Owner.Strategy.AddRunOnceAction(new Action(capture.PostFirstMessage));
            }
        }
        catch (Exception foo)
        {
            Logger.Iceberg.Error(foo);
        }
    }

    private void ShowOnTime_Click(object sender, EventArgs e)
    {
            QuickAlertResources.PostWindowMessage(alertState.OwnerHandle, 1037u, IntPtr.Zero, IntPtr.Zero, '\u008B', '®');
    }

    /// <summary>
    /// Follows the same steps as OnConditionSourceChanged, but reads ActionComboBox, checks
    /// ThirdCombo for a Security and queues PostItemMessage.
    /// </summary>
    private void OnActionSourceChanged()
    {
            ActionStateCapture capture = new ActionStateCapture();
        capture.Owner = this;
        try
        {
            if (GetSelectedItem(ActionComboBox, 486, 400) == null)
                return;
            alertState.AllowEdit = true;
            capture.Source = (WorkflowItemSource)GetSelectedItem(ActionComboBox, 997, 915);
            if (capture.Source != WorkflowItemSource.AssetsProperties)
                return;
            if (alertState.SecondaryCondition == null)
                return;
            if (QuickAlertControls.GetOwnerItem(alertState.SecondaryCondition, 288, 314) == null)
                return;
            if (QuickAlertResources.GetStrategyContext(QuickAlertControls.GetOwnerItem(alertState.SecondaryCondition, 573, 551), 201, 255) == null)
                return;
            if (GetSelectedItem(alertState.ThirdCombo, 280, 366) is Security)
                return;
            // Uses different decoded arguments from the condition prompt, while the result values
            // 100 and 101 are handled the same way.
            int choice = DesignerResources.PromptTaskDialog<string, string, IWin32Window, string, string, string>(
                ConditionEditorResources.LookupFourthString(),
                ConditionEditorResources.LookupSecondString(),
                new string[] { ConditionEditorResources.LookupThirdString(), ConditionEditorResources.LookupFirstString() },
                null,
                EditAlertResources.DecodeString(null, 8, 1340963031),
                EditAlertResources.DecodeString(null, 6, 1340963033),
                false,
                EditAlertResources.DecodeString(null, 8, 1340963031),
                1003, 'ϭ');
            if (choice == 100 && SelectOptionsForAlert())
            {
                DesignerResources.SetControlState(this, false, 'Ɠ', 'Ǩ');
                QuickAlertResources.GetStrategyContext(QuickAlertControls.GetOwnerItem(alertState.SecondaryCondition, 979, 969), 778, 828).AddRunOnceAction(new Action(capture.PostItemMessage));
            }
            // Only one of the two branches can run, since choice holds a single value.
            if (choice == 101 && SelectFuturesForAlert())
            {
                Enabled = false;
                alertState.SecondaryCondition.Owner.Strategy.AddRunOnceAction(new Action(capture.PostItemMessage));
            }
        }
        catch (Exception foo)
        {
            Logger.Iceberg.Error(foo);
        }
    }
}
}
