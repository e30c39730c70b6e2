using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Workflow;
using IxroLio.Workflow.Diagram;

namespace StrategyAlertEditors
{
    // The condition editor's state, fields and constructor: none of them is in the tree; written from their uses
    // (InitializeComponent in .8, the editor's code in .cs, .2-.7).
    internal sealed partial class StrategyAlertEditor
    {
        internal sealed class AlertState
        {
            internal System.ComponentModel.IContainer Components;
            internal beeTableLayoutPanel MainLayout;
            internal beeTableLayoutPanel AlertLayout;
            internal Label AlertHintLabel;
            internal ComboBoxEx ValueTypeComboBox;
            internal ComboBoxEx FirstSourceComboBox;
            internal Label FirstSourceCaption;
            internal Label OperatorCaption;
            internal Label ValueTypeCaption;
            internal GroupPanel ValueGroup;
            internal Label ConditionCaption;
            internal ComboBoxEx ActionValueComboBox;
            internal ComboBoxEx ActionTargetComboBox;
            internal Label ActionTargetCaption;
            internal Label ActionValueCaption;
            internal GroupPanel ExpressionGroup;
            internal TextBoxX ExpressionTextBox;
            internal GroupPanel ValidityGroup;

            // The editor's code names the controls InitializeComponent builds by their place: the first row's
            // source/item/property selectors and value label, the second row's item/property selectors, the note box.
            internal ComboBoxEx FirstCombo => FirstSourceComboBox;
            internal ComboBoxEx SecondCombo => ValueTypeComboBox;
            internal ComboBoxEx ThirdCombo => ActionTargetComboBox;
            internal ComboBoxEx FourthCombo => ActionValueComboBox;
            internal beeTableLayoutPanel SecondLayout => AlertLayout;
            internal Label FirstLabel => AlertHintLabel;
            internal TextBoxX NoteTextBox => ExpressionTextBox;

            // The condition being edited, and the working copy the controls are applied to on every tick.
            internal WorkflowCondition PrimaryCondition;
            internal WorkflowCondition SecondaryCondition;
            // Set by any edit, cleared by message 1038 once PopulateEditor has filled the controls.
            internal bool AllowEdit;
            // The first row's previous value (the second row's is lastValue).
            internal double Amount = double.NaN;
            internal Color BackColor;
            // Keeps a row's item selector disabled while RefreshStrategyInputs refills it; nothing in the tree sets it.
            internal bool ShowBorder;
            internal IntPtr OwnerHandle;
            internal Designer Designer;
            internal RhomboidNode SelectedNode;
        }

        internal AlertState alertState = new AlertState();
        private beeTableLayoutPanel layoutPanel;
        private ButtonX cancelButton;
        private ButtonX applyButton;
        private GroupPanel alertGroup;
        internal ComboBoxEx OperatorComboBox;
        private Label operatorLabel;
        private beeTableLayoutPanel valueLayout;
        internal ComboBoxEx ConditionComboBox;
        private GroupPanel settingsGroup;
        internal beeTableLayoutPanel LayoutPanel;
        internal Label TitleLabel;
        internal ComboBoxEx ActionComboBox;
        private Label sourceLabel;
        private Label valueLabel;
        private Label alertLabel;
        internal beeDoubleInput ThresholdInput;
        internal beeDoubleInput LimitInput;
        private Timer refreshTimer;
        private PanelEx mainPanel;
        private Color borderColor;
        private Color disabledColor;
        private double lastValue = double.NaN;

        public StrategyAlertEditor()
        {
            InitializeComponent();
            // The source selectors hold WorkflowItemSource values and the operator selector the shared operator list:
            // PopulateEditor selects the condition's values in them, the editor's code unboxes them.
            foreach (WorkflowItemSource source in Enum.GetValues(typeof(WorkflowItemSource)))
            {
                alertState.FirstCombo.Items.Add(source);
                ActionComboBox.Items.Add(source);
            }
            foreach (WorkflowOperatorClass operatorClass in WorkflowOperatorClass.Operators)
            {
                ConditionComboBox.Items.Add(operatorClass);
            }
            // The value colours (unchanged, rise, fall) as the alert dialog (frmEditStrategyAlert) picks them, by the
            // brightness of the theme's canvas.
            int luminance = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor);
            borderColor = luminance > 127 ? Color.Navy : Color.FromArgb(255, 223, 127);
            alertState.BackColor = luminance > 127 ? Color.Green : Color.PaleGreen;
            disabledColor = luminance > 127 ? Color.Red : Color.Coral;
        }

        // The messages the editor posts to itself (WndProc, .cs) go to its own window.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            alertState.OwnerHandle = Handle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && alertState.Components != null)
            {
                alertState.Components.Dispose();
                alertState.Components = null;
            }
            base.Dispose(disposing);
        }

        // A pick in a row's item selector (e.g. the entry after the securities) offers to add options or futures.
        private void OnOperatorChanged(object sender, EventArgs e)
        {
            OnConditionSourceChanged();
        }

        private void OnActionTargetChanged(object sender, EventArgs e)
        {
            OnActionSourceChanged();
        }

        // Messages 1036 and 1037 come only from ShowOnTape_Click/ShowOnTime_Click, which no control in the tree
        // is wired to: what they did is not known, so they do nothing.
        private void HandleDeferredUpdate()
        {
        }

        private void HandleDeferredRefresh()
        {
        }
    }

    // The state OnConditionSourceChanged/OnActionSourceChanged (.6) hand to the strategy's run-once actions: once the
    // added options or futures are in, the row's selectors are rebuilt for the chosen source (messages 1025/1026, WndProc).
    internal sealed class ConditionStateCapture
    {
        internal StrategyAlertEditor Owner;
        internal WorkflowItemSource Source;

        internal void PostFirstMessage()
        {
            UIExtensions.PostMessage(Owner.alertState.OwnerHandle, 1025u, (IntPtr)(int)Source, IntPtr.Zero);
        }
    }

    internal sealed class ActionStateCapture
    {
        internal StrategyAlertEditor Owner;
        internal WorkflowItemSource Source;

        internal void PostItemMessage()
        {
            UIExtensions.PostMessage(Owner.alertState.OwnerHandle, 1026u, (IntPtr)(int)Source, IntPtr.Zero);
        }
    }
}

namespace StrategyAlertEditors
{
    // An enum value's [Description] text, else its name (PopulateSourceItems orders the workflow item properties by it).
    internal static class EnumDescriptionExtensions
    {
        internal static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
