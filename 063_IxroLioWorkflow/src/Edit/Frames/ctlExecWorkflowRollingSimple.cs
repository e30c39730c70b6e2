/*
 * Edits a rolling workflow executor in a WinForms panel. Display copies the executor's leg IDs,
 * preserve mode, maximum quantity, abbreviation and repeat count into the controls, and Save
 * writes them back to that executor or to one passed in. DisplaySecurity fills both leg lists from
 * the strategy's options and the preserve list from the enum. When a leg choice holds no security,
 * the user is asked what to add; if the add succeeds, the leg lists are locked and a run-once
 * action on the strategy posts a private window message, whose WndProc handler unlocks and
 * rebuilds them. User edits set m_changed, which Display clears as its last step.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using beeUI;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI;
using IxroLio.Workflow.Executors;


namespace IxroLio.Workflow.Edit.Frames
{
    public partial class ctlExecWorkflowRollingSimple : ctlWorkflowItemBaseEditor
    {
        /// <summary>
        /// Private message ID one above WM_USER (0x0400). Only this control's WndProc handles it,
        /// to rebuild the leg lists.
        /// </summary>
        private const int WM_REFRESH_LEGS = 0x0401;
        /// <summary>
        /// Task dialog results that cboLeg_SelectedIndexChanged compares against to choose between
        /// adding an option and adding a future.
        /// </summary>
        private const int ResultAddOption = 100;
        private const int ResultAddFuture = 101;

        /// <summary>
        /// Wraps this control's window handle and is captured in the constructor, so PostMessage
        /// always has a target.
        /// </summary>
        private HandleRef m_handle;

        [DllImport("user32.dll")]
        private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ctlExecWorkflowRollingSimple" /> class.
        /// </summary>
        public ctlExecWorkflowRollingSimple()
        {
            InitializeComponent();

            // Forces the window to exist now, so m_handle wraps a real handle before any refresh
            // message can be posted to it.
            if (!IsHandleCreated) CreateHandle();
            m_handle = new HandleRef(this, Handle);

            // GetBrightness is 0 to 1, so a white canvas gives 1.0 * 255 = 255 > 127 and the
            // message label gets a light grey background.
            if (DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.GetBrightness() * 255 > 127) lblMessage.BackColor = Color.FromArgb(240, 240, 240);

            // Value-changed events fire when the field loses focus rather than on each keystroke,
            // and the handlers only repaint the field.
            numMaxQunatity.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            numMaxQunatity.ValueChanged += numMaxQunatity_ValueChanged;
            numTotal.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            numTotal.ValueChanged += numTotal_ValueChanged;
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ctlExecWorkflowRollingSimple" /> class.
        /// </summary>
        /// <param name="executor">The executor.</param>
        public ctlExecWorkflowRollingSimple(WorkflowExecutor executor)
            : base(executor)
        {
            // Same setup as the parameterless constructor, wired to the _1 handlers, which also
            // only repaint.
            InitializeComponent();

            if (!IsHandleCreated) CreateHandle();
            m_handle = new HandleRef(this, Handle);

            if (DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.GetBrightness() * 255 > 127) lblMessage.BackColor = Color.FromArgb(240, 240, 240);

            numMaxQunatity.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            numMaxQunatity.ValueChanged += numMaxQunatity_ValueChanged_1;
            numTotal.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            numTotal.ValueChanged += numTotal_ValueChanged_1;
        }

        /// <summary>
        ///     Processes Windows messages.
        /// </summary>
        /// <param name="m">
        ///     The Windows
        ///     <see cref="T:System.Windows.Forms.Message" /> to process.
        /// </param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Arrives after PostRefreshAfterOption or PostRefreshAfterFuture and undoes the
                // lock set in cboLeg_SelectedIndexChanged.
                case WM_REFRESH_LEGS:
                    cboLegFrom.Enabled = true;
                    cboLegTo.Enabled = true;
                    // DisplaySecurity clears and refills cboPreserve, which drops its selection,
                    // so the value is saved here and restored afterwards.
                    var preserve = cboPreserve.SelectedItem;
                    DisplaySecurity();
                    if (preserve != null) cboPreserve.SelectedItem = preserve;
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        ///     Displays this instance.
        /// </summary>
        protected override void Display()
        {
            // For any other executor type the controls are left untouched.
            if (!(m_executor is ExecWorkflowRollingSimple logic)) return;

            DisplaySecurity();

            cboPreserve.SelectedItem = logic.Preserve;
            numMaxQunatity.Value = logic.MaxQuantity;
            txtAbbreviation.Text = logic.Abbreviation;

            // int.MaxValue encodes endless repetition, so numTotal is disabled and shows only its
            // minimum.
            if (logic.RepeatCount == int.MaxValue)
            {
                chkInfinity.Checked = true;
                numTotal.Enabled = false;
                numTotal.Value = numTotal.MinValue;
            }
            else
            {
                chkInfinity.Checked = false;
                numTotal.Enabled = !m_readOnly;
                // Counts below 1 are shown as 1. For example, a RepeatCount of 0 displays as 1,
                // and Save would then store 1.
                numTotal.Value = logic.RepeatCount < 1 ? 1 : logic.RepeatCount;
            }

            // Setting the controls above fires their change handlers, so the changed flag is reset
            // only after all of them are set.
            m_changed = false;
        }

        /// <summary>
        ///     Displays the security.
        /// </summary>
        protected void DisplaySecurity()
        {
            if (!(m_executor is ExecWorkflowRollingSimple logic)) return;

            // Clearing first lets WndProc rerun this method without duplicating entries.
            cboLegFrom.Items.Clear();
            cboLegTo.Items.Clear();
            cboPreserve.Items.Clear();
            var ex = Enum.GetValues(typeof(WorkflowRollingPreserve));
            foreach (var o in ex)
                cboPreserve.Items.Add(o);

            if (logic.Strategy != null && logic.Strategy.Options != null)
            {
                ComboItem cmbLegFrom = null;
                ComboItem cmbLegTo = null;
                // The same ComboItem goes into both leg lists, and entries that aren't an Option
                // are skipped.
                foreach (var o in logic.Strategy.Options)
                {
                    if (!(o is Option option)) continue;
                    var item = new ComboItem(option.Name, option);
                    cboLegFrom.Items.Add(item);
                    // The From list preselects the option matching LegToFlatID, while the To list
                    // matches LegToOpenID.
                    if (option.ID == logic.LegToFlatID) cmbLegFrom = item;

                    cboLegTo.Items.Add(item);
                    if (option.ID == logic.LegToOpenID) cmbLegTo = item;
                }

                // Each list gets an extra last entry after the options, which holds no ComboItem
                // security value.
                cboLegFrom.Items.Add(Resources.ExecWorkflowManager.UnknowSecurity);
                cboLegTo.Items.Add(Resources.ExecWorkflowManager.UnknowExternalSecurity);

                // If no option matches the stored ID, the freshly cleared list keeps no selection.
                if (cmbLegFrom != null)
                    cboLegFrom.SelectedItem = cmbLegFrom;

                if (cmbLegTo != null)
                    cboLegTo.SelectedItem = cmbLegTo;
            }
        }

        /// <summary>
        ///     Saves the data from this control to the exec provided.
        /// </summary>
        /// <param name="exec">The Exec element to store the data in.</param>
        public override void Save(WorkflowExecutor exec = null)
        {
            // A passed-in executor takes precedence. If it isn't a rolling executor, the cast
            // yields null and nothing is saved.
            ExecWorkflowRollingSimple logic;
            if (exec != null)
                logic = exec as ExecWorkflowRollingSimple;
            else
                logic = m_executor as ExecWorkflowRollingSimple;

            if (logic == null) return;
            if (logic.Strategy == null) return;

            var cmbLegFrom = cboLegFrom.SelectedItem as ComboItem;
            var cmbLegTo = cboLegTo.SelectedItem as ComboItem;
            Option fromOption = null;
            Option openOption = null;

            if (cmbLegFrom is ComboItem) fromOption = cmbLegFrom.Value as Option;

            if (cmbLegTo is ComboItem) openOption = cmbLegTo.Value as Option;

            // A missing selection, or one without an Option value, stores Guid.Empty.
            logic.LegToFlatID = fromOption != null ? fromOption.ID : Guid.Empty;
            logic.LegToOpenID = openOption != null ? openOption.ID : Guid.Empty;


            // With nothing selected, the mode falls back to Quantity.
            if (cboPreserve.SelectedItem != null)
                logic.Preserve = (WorkflowRollingPreserve) cboPreserve.SelectedItem;
            else
                logic.Preserve = WorkflowRollingPreserve.Quantity;


            logic.MaxQuantity = numMaxQunatity.Value;
            logic.Abbreviation = txtAbbreviation.Text;
            // Infinity is stored as int.MaxValue, which is the same encoding Display reads back.
            logic.RepeatCount = chkInfinity.Checked ? int.MaxValue : numTotal.Value;
        }

        private void cboPreserve_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maximum quantity is editable only in Amount mode. The call below then marks the
            // editor as changed.
            var preserve = (WorkflowRollingPreserve) cboPreserve.SelectedItem;
            numMaxQunatity.Enabled = preserve == WorkflowRollingPreserve.Amount;

            lblMaxQuantity.Enabled = numMaxQunatity.Enabled;
            txtAbbreviation_TextChanged(null, EventArgs.Empty);
        }

        /// <summary>
        ///     Sets the m_readonly field and updates the appearance of the
        ///     control to match.
        /// </summary>
        /// <param name="value">New value to store in m_readonly field.</param>
        protected override void SetReadOnly(bool value)
        {
            base.SetReadOnly(value);
            cboLegFrom.Enabled = !value;
            cboLegTo.Enabled = !value;
            cboPreserve.Enabled = !value;
            numMaxQunatity.Enabled = !value;
            txtAbbreviation.Enabled = !value;
            chkInfinity.Enabled = !value;

            // When editable, numTotal stays disabled while infinity is checked. When read-only, it
            // is always disabled.
            if (!value) numTotal.Enabled = !chkInfinity.Checked;
            else numTotal.Enabled = !value;
        }

        private void txtAbbreviation_TextChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }

        private void cboLeg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a leg that holds a security only marks the change. Any other selection,
            // including none, leads to the dialog.
            if (!(sender is ComboBoxEx combo)) return;
            Security security = null;
            var newItem = combo.SelectedItem as ComboItem;

            if (newItem != null) security = newItem.Value as Security;

            if (security != null)
            {
                m_changed = true;
                return;
            }

            var result = beeDialogs.ShowTaskDialog(LocalizeDisplay.OptionNotFixed,
                LocalizeDisplay.QuestionTitleNotEmpty,
                new[] {LocalizeDisplay.No, LocalizeDisplay.Yes}, null, LocalizeDisplay.NotFixAgain,
                LocalizeDisplay.IgnorableMessageBox02, false, LocalizeDisplay.NeverShowMeAgain);

            // AddOption runs only when the dialog returned the option result, because of
            // short-circuit evaluation.
            if (result == ResultAddOption && AddOption())
            {
                // Leg choices stay locked until the strategy runs the queued action and the posted
                // message re-enables them in WndProc.
                cboLegFrom.Enabled = false;
                cboLegTo.Enabled = false;
                m_executor.Strategy.AddRunOnceAction(PostRefreshAfterOption);
            }

            if (result == ResultAddFuture && AddFuture())
            {
                cboLegFrom.Enabled = false;
                cboLegTo.Enabled = false;
                m_executor.Strategy.AddRunOnceAction(PostRefreshAfterFuture);
            }
        }


        private void chkInfinity_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking restores numTotal only if the editor isn't read-only.
            if (chkInfinity.Checked) numTotal.Enabled = false;
            else numTotal.Enabled = !m_readOnly;

            m_changed = true;
        }

        private void numMaxQunatity_ValueChanged(object sender, EventArgs e)
        {
            numMaxQunatity.Refresh();
        }

        private void numTotal_ValueChanged(object sender, EventArgs e)
        {
            numTotal.Refresh();
        }

        private void numTotal_ValueChanged_1(object sender, EventArgs e)
        {
            numTotal.Refresh();
        }

        private void numMaxQunatity_ValueChanged_1(object sender, EventArgs e)
        {
            numMaxQunatity.Refresh();
        }

        private void PostRefreshAfterOption()
        {
            // PostMessage only queues the message, so the rebuild runs later on this control's own
            // message loop instead of inside the strategy's action.
            PostMessage(m_handle, WM_REFRESH_LEGS, IntPtr.Zero, IntPtr.Zero);
        }

        private void PostRefreshAfterFuture()
        {
            PostMessage(m_handle, WM_REFRESH_LEGS, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
