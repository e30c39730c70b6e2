/*
 * A WinForms editor panel that shows and edits an ExecWorkflowEnableDisableHedge executor's enable
 * flag, abbreviation and repeat count. Display copies the executor's values into the controls and
 * then clears m_changed, and Save writes the controls back to a given executor or to the bound
 * one. The change handlers set m_changed. A repeat count of int.MaxValue means "infinite": it is
 * shown by the infinite checkbox, which also disables the numeric input, and SetReadOnly keeps
 * that link.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Workflow.Executors;
using IxroLio.Workflow.Core.Resources;

namespace IxroLio.Workflow.Edit.Frames
{
    #pragma warning disable 1591

    public partial class ctlExecWorkflowEnableDisableHedge : ctlWorkflowItemBaseEditor
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.Editors.IntegerInput integerInput1;
        /// <summary>
        /// Holds the enable checkbox, the abbreviation text box and the infinite checkbox that
        /// Display, Save and SetReadOnly read and write.
        /// </summary>
        private ctlExecWorkflowRollingSimple.ControlSet m_controls = new ctlExecWorkflowRollingSimple.ControlSet();

        public ctlExecWorkflowEnableDisableHedge()
        {
            InitializeComponent();
            
            ctlExecWorkflowFlatAll.SetTriggerItemStandard<NumericInputBase>(this.integerInput1, eTriggerType.Manual, 631, 'ɗ');
            this.integerInput1.ValueChanged += new System.EventHandler(this.integerInputRepeat_ValueChanged);
        }

        public ctlExecWorkflowEnableDisableHedge(WorkflowExecutor executor)
            : base(executor)
        {
            InitializeComponent();

            ctlExecWorkflowFlatAll.SetTriggerItemStandard<NumericInputBase>(this.integerInput1, eTriggerType.Manual, 104, 'H');
            this.integerInput1.ValueChanged += new System.EventHandler(this.integerInputRepeat_ValueChanged);
        }

        protected override void Display()
        {
            // If m_executor is null or of another type, Display leaves every control unchanged.
            ExecWorkflowEnableDisableHedge executor = m_executor as ExecWorkflowEnableDisableHedge;
            if (executor == null)
            {
                return;
            }

            ctlExecWorkflowTrailingStopAll.SetCheckBox<CheckBoxX>(m_controls.CheckBoxEnable, executor.Enable, 'B', 'J');
            ctlExecWorkflow.SetText<string, Control>(m_controls.TextAbbreviation, executor.Abbreviation, 264, 284);

            // int.MaxValue is the sentinel for "repeat forever", and Save writes it back whenever
            // the infinite checkbox is checked.
            if (executor.RepeatCount == int.MaxValue)
            {
                ctlExecWorkflowTrailingStopAll.SetCheckBox<CheckBoxX>(m_controls.CheckBoxInfinite, true, 'j', 'b');
                ctlExecWorkflowNotificationSound.SetEnabled<Control>(this.integerInput1, false, 19, '"');
                // The value set here is read from the input itself, not from executor.RepeatCount,
                // so the sentinel never appears in the numeric field.
                ctlExecWorkflow.SetValue<IntegerInput>(this.integerInput1, ctlExecWorkflowFlatAll.GetValue<IntegerInput>(this.integerInput1, 928, 'Λ'), 317, 'Ġ');
            }
            else
            {
                ctlExecWorkflowTrailingStopAll.SetCheckBox<CheckBoxX>(m_controls.CheckBoxInfinite, false, '˺', '˲');
                // The input becomes editable only when the panel is not read-only.
                this.integerInput1.Enabled = !m_readOnly;
                // Counts below 1 are shown as 1. For example, 0 or -5 display as 1, while 7
                // displays as 7.
                this.integerInput1.Value = executor.RepeatCount < 1 ? 1 : executor.RepeatCount;
            }

            // Setting the control values above can fire ValueChanged, which sets m_changed, so the
            // flag is reset last to mark the freshly loaded state as unchanged.
            m_changed = false;
        }

        public override void Save(WorkflowExecutor exec = null)
        {
            // An explicitly passed executor takes priority over the bound one. If the chosen
            // target is not this type, nothing is written.
            ExecWorkflowEnableDisableHedge executor = null;
            if (exec != null)
            {
                executor = exec as ExecWorkflowEnableDisableHedge;
            }
            else
            {
                executor = m_executor as ExecWorkflowEnableDisableHedge;
            }

            if (executor == null)
            {
                return;
            }

            executor.Enable = ctlWorkflowItemBaseEditor.GetCheckBox<CheckBoxX>(m_controls.CheckBoxEnable, 'ϰ', 988);
            executor.Abbreviation = ctlExecWorkflowNotificationSound.GetText<Control>(m_controls.TextAbbreviation, 157, 210);

            // The infinite checkbox wins over the numeric input, whose value is ignored while it
            // is checked.
            if (ctlWorkflowItemBaseEditor.GetCheckBox<CheckBoxX>(m_controls.CheckBoxInfinite, 'Ø', 244))
            {
                executor.RepeatCount = int.MaxValue;
            }
            else
            {
                // The input's value is stored without the clamp to 1 that Display applies when
                // loading.
                executor.RepeatCount = this.integerInput1.Value;
            }
        }

        protected override void SetReadOnly(bool value)
        {
            base.SetReadOnly(value);
            ctlExecWorkflowNotificationSound.SetEnabled<Control>(m_controls.CheckBoxEnable, !value, 1017, 'ψ');
            ctlExecWorkflowNotificationSound.SetEnabled<Control>(m_controls.TextAbbreviation, !value, 546, 'ȓ');
            ctlExecWorkflowNotificationSound.SetEnabled<Control>(m_controls.CheckBoxInfinite, !value, 373, 'ń');

            // Read-only always disables the input. Otherwise its enabled state follows the
            // infinite checkbox, matching checkBoxInfinite_CheckedChanged.
            if (value)
            {
                this.integerInput1.Enabled = !value;
            }
            else
            {
                this.integerInput1.Enabled = !ctlWorkflowItemBaseEditor.GetCheckBox<CheckBoxX>(m_controls.CheckBoxInfinite, 'β', 926);
            }
        }

        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }

        private void textAbbreviation_TextChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }

        private void checkBoxInfinite_CheckedChanged(object sender, EventArgs e)
        {
            // Checking infinite disables the count input, and unchecking it re-enables the input
            // unless the panel is read-only.
            if (ctlWorkflowItemBaseEditor.GetCheckBox<CheckBoxX>(m_controls.CheckBoxInfinite, 'à', 204))
            {
                ctlExecWorkflowNotificationSound.SetEnabled<Control>(this.integerInput1, false, 903, 'ζ');
            }
            else
            {
                this.integerInput1.Enabled = !m_readOnly;
            }

            m_changed = true;
        }

        private void integerInputRepeat_ValueChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer's component container, before the base
            // class disposes the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    #pragma warning restore 1591
}
