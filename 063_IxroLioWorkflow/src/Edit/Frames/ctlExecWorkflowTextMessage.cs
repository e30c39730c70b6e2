#region Imports

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Workflow.Core.Forms;
using IxroLio.Workflow.Executors;

#endregion

namespace IxroLio.Workflow.Edit.Frames
{
    /// <summary>
    /// This is the frame used to edit the workflow executor that's used to send text
    /// notifications.
    /// </summary>
    /// <seealso cref="IxroLio.Workflow.Edit.Frames.ctlWorkflowItemBaseEditor" />
    /// <seealso cref="System.Windows.Forms.UserControl" />
    /// <seealso cref="System.ComponentModel.ISupportInitialize" />
    /// <seealso cref="System.IDisposable" />
    /// <seealso cref="System.ComponentModel.ISupportInitializeNotification" />
    /// <seealso cref="System.Windows.Forms.IDropTarget" />
    /// <seealso cref="System.Windows.Forms.ISynchronizeInvoke" />
    /// <seealso cref="System.Windows.Forms.IWin32Window" />
    /// <seealso cref="System.Windows.Forms.IOleControl" />
    /// <seealso cref="System.Windows.Forms.IOleWindow" />
    /// <seealso cref="System.Windows.Forms.Control.ControlCollection" />
    /// <seealso cref="System.Windows.Forms.IOleObject" />
    /// <seealso cref="System.Windows.Forms.IWeakBindableComponent" />
    /// <seealso cref="System.Windows.Forms.Layout.IArrangedElement" />
    /// <seealso cref="System.ComponentModel.IBindableComponent" />
    public partial class ctlExecWorkflowTextMessage : ctlWorkflowItemBaseEditor
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ctlExecWorkflowTextMessage"/> class.
        /// </summary>
        public ctlExecWorkflowTextMessage()
        {
            InitializeComponent();

            // The caption stays blank until Display loads the localized "SendEmail" text.
            cbEmailMessage.Text = string.Empty;
            // With an immediate trigger, ValueChanged fires on each edit instead of only when the
            // editor is left, so ceRepeatCount_Refresh and the change flag follow typing.
            ceRepeatCount.ValueChangeTrigger = eTriggerType.Immediate;

            ceRepeatCount.ValueChanged += ceRepeatCount_Refresh;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ctlExecWorkflowTextMessage"/> class.
        /// </summary>
        /// <param name="executor">The executor.</param>
        public ctlExecWorkflowTextMessage(WorkflowExecutor executor)
            : base(executor)
        {
            InitializeComponent();

            cbEmailMessage.Text = string.Empty;
            ceRepeatCount.ValueChangeTrigger = eTriggerType.Immediate;

            ceRepeatCount.ValueChanged += ceRepeatCount_Refresh;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Displays the data from the current executor.
        /// </summary>
        protected override void Display()
        {
            var executor = m_executor as ExecWorkflowTextMessage;
            
            if (executor == null) return;

            txtTextMessage.Text = executor.Text;
            cbEmailMessage.Text = IxroLio.Workflow.Core.Resources.ctlExecWorkflow.ResourceManager.GetString("SendEmail");
            cbEmailMessage.Checked = (m_executor as ExecWorkflowTextMessage).SendEmail;
            txtAbbreviation.Text = executor.Abbreviation;
            
            // A stored RepeatCount of Int32.MaxValue means endless repetition, shown by checking
            // chkRepeat; any other value leaves it unchecked.
            chkRepeat.Checked = (m_executor as ExecWorkflowTextMessage).RepeatCount == Int32.MaxValue;
            // The count is editable only when repetition is not endless and the panel is not
            // read-only.
            ceRepeatCount.Enabled = !chkRepeat.Checked && !m_readOnly;
            
            // The spin box holds a placeholder of 1 when repetition is endless, so unchecking
            // chkRepeat later starts from a count of 1 instead of Int32.MaxValue.
            if ( m_executor.RepeatCount == Int32.MaxValue )
            {
                ceRepeatCount.Value = 1;
            }
            else
            {
                // Counts below 1 are shown as 1 to match the designer's MinValue of 1; for
                // example, a stored 0 or -3 displays as 1. Only the display is clamped, and the
                // executor keeps its value until Save.
                ceRepeatCount.Value = m_executor.RepeatCount < 1 ?
                    1 : (m_executor as ExecWorkflowTextMessage).RepeatCount;
            }

            // Setting the controls above raises their change handlers, which set m_changed;
            // clearing it last means freshly loaded data never counts as an edit.
            m_changed = false;
        }

        #region Event handlers

        /// <summary>
        /// Handles the CheckedChanged event of the chkRepeat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void chkRepeat_CheckedChanged(object sender, EventArgs e)
        {
            // This applies the same rule as Display and SetReadOnly, so the spin box's enabled
            // state stays consistent whichever of the three sets it last.
            ceRepeatCount.Enabled = !chkRepeat.Checked && !m_readOnly;
            m_changed = true;
        }

        /// <summary>
        /// Handles the TextChanged event of the txtTextMessage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtTextMessage_TextChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }

        /// <summary>
        /// Handles the ValueChanged event of the ceRepeatCount control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ceRepeatCount_ValueChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }

        /// <summary>
        /// Refreshes the ceRepeatCount control when its value changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ceRepeatCount_Refresh(object sender, EventArgs e)
        {
            // The control is repainted after every value change.
            ceRepeatCount.Refresh();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the cbEmailMessage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cbEmailMessage_CheckedChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }

        /// <summary>
        /// Handles the TextChanged event of the txtAbbreviation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtAbbreviation_TextChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }
        #endregion

        #endregion

        #region Protected members

        /// <summary>
        /// Disposes the resources used by this control.
        /// </summary>
        /// <param name="disposing">Whether we are in the process of disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Others

        /// <summary>
        /// Sets the read only state.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void SetReadOnly(bool value)
        {
            base.SetReadOnly(value);

            // cbEmailMessage is not disabled here, so the e-mail option can still be toggled while
            // the panel is read-only.
            txtTextMessage.Enabled = !value;
            txtAbbreviation.Enabled = !value;
            chkRepeat.Enabled = !value;

            // When leaving read-only mode, the spin box stays disabled if endless repetition is
            // checked.
            if ( value )
                ceRepeatCount.Enabled = !value;
            else
                ceRepeatCount.Enabled = !chkRepeat.Checked;
        }

        /// <summary>
        /// Saves the data from the UI into the current <see cref="ExecWorkflowTextMessage"/>.
        /// </summary>
        public override void Save(WorkflowExecutor exec = null)
        {
            ExecWorkflowTextMessage executor = null;
            
            // When no executor is passed, the edited one is the target. An executor of another
            // type is left untouched.
            if (exec == null)
            {
                executor = m_executor as ExecWorkflowTextMessage;
            }
            else
            {
                executor = exec as ExecWorkflowTextMessage;
            }

            if (executor == null) return;

            executor.Text = txtTextMessage.Text;
            executor.SendEmail = cbEmailMessage.Checked;

            executor.Abbreviation = txtAbbreviation.Text;
            
            // Save writes Int32.MaxValue back when chkRepeat is checked, which is the same marker
            // Display reads, so endless repetition survives a save and reload.
            if ( chkRepeat.Checked ) executor.RepeatCount = Int32.MaxValue;
            else executor.RepeatCount = ceRepeatCount.Value;
        }

        #endregion
    }
}
