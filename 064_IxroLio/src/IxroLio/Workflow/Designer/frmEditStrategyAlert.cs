/*
 * Edits a workflow condition in a dialog with a left operand editor group, an operator list and a
 * right operand editor group. Assigning Condition runs RefreshConditionEditors, which builds a
 * second WorkflowCondition from it, fills the left editors, selects the matching operator and
 * fills the right editors from that second object. Source changes arrive as window messages 1025
 * (left) and 1026 (right), each carrying a WorkflowItemSource in WParam. Message 1027 triggers a
 * settings load while isInitialized is false. Much of the form's state lives in alertOptions,
 * including the flag behind Changed, which each load resets to false.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using IxroLio.UI;
using IxroLio.Workflow.Diagram;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace IxroLio.Workflow.Designer
{
    public partial class frmEditStrategyAlert : MetroForm
    {
        /// <summary>
        /// Setting this rebuilds the editors from the new value; null is accepted and still
        /// produces a working condition.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowCondition Condition
        {
            get
            {
                return condition;
            }
            set
            {
                condition = value;
                RefreshConditionEditors();
            }
        }

        /// <summary>
        /// Pass-through to alertOptions.rhomboidNode; Dispose clears it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RhomboidNode ConditionNode
        {
            get
            {
                return alertOptions.rhomboidNode;
            }
            set
            {
                alertOptions.rhomboidNode = value;
            }
        }

        /// <summary>
        /// Reads alertOptions.isEnabled, which RefreshConditionEditors and message 1027 set to
        /// false, so it is false right after each load.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Changed
        {
            get
            {
                return alertOptions.isEnabled;
            }
        }

        /// <summary>
        /// The setter stores the executor before calling SendAlertRefresh, so that refresh already
        /// sees the new value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowExecutor Executor
        {
            get
            {
                return Executor2;
            }
            set
            {
                this.Executor2 = value;
                SendAlertRefresh();
            }
        }

        /// <summary>
        /// Both numbers start as NaN in the constructor rather than zero.
        /// </summary>
        private double firstValue;
        private double Threshold;
        private WorkflowCondition condition;
        /// <summary>
        /// Condition object rebuilt by RefreshConditionEditors from condition; the form disposes it
        /// whenever it is replaced and in Dispose.
        /// </summary>
        private WorkflowCondition SecondaryCondition;
        private WorkflowExecutor Executor2;
        /// <summary>
        /// While false, message 1027 loads the sound executor settings.
        /// </summary>
        private bool isInitialized;
        private Color normalColor;
        private Color accentColor;

        private ComboBoxEx PrimaryMarketCombo;
        private ComboBoxEx SecurityCombo;
        private ComboBoxEx SourceCombo;
        private Label sourceLabel;
        private Label operatorLabel;
        private Label firstValueLabel;
        private Label thresholdLabel;
        private Label secondValueLabel;
        private ComboBoxEx ExpiryCombo;
        private ComboBoxEx OptionCombo;
        private ComboBoxEx SourceTypeCombo;
        private Label rightSourceLabel;
        private Label rightKindLabel;
        private Label rightOperandLabel;
        private Label rightUnitLabel;
        private beeTableLayoutPanel mainLayoutPanel;
        private ButtonX okButton;
        private ButtonX browseButton;
        private TextBoxX NameTextBox;
        private Label firstCaptionLabel;
        private Label StatusLabel;
        private CheckBoxX SendEmailCheckBox;
        private PanelEx contentPanel;
        private GroupPanel alertGroupPanel;
        private GroupPanel rightGroupPanel;

        public frmEditStrategyAlert()
        {
            firstValue = double.NaN;
            Threshold = double.NaN;
            // These starting colors are overwritten further down once the canvas luminance is
            // known.
            normalColor = GetStatusColor(246, 155);
            accentColor = GetStatusColor(690, 732);

            Color borderColor = Color.FromArgb(255, 223, 127);
            alertOptions.borderColor = borderColor;

            InitializeComponent();

            Resources.ctlConditionEditor.RepaintControl<Control>(this, 708, '\u0291');

            // The handle is created here so the HandleRef stored in alertOptions wraps a live
            // window handle before the form is shown.
            if (!this.IsHandleCreated)
            {
                CreateHandle();
            }
            HandleRef handle = new HandleRef(this, Handle);
            alertOptions.handleRef = handle;

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Resources.frmEditStrategyAlert.DecodeString(null, 3, 1340963590), Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020444, 5));
            // The icon is optional: if the file is missing, the default form icon stays.
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            SourceCombo.Items.Clear();
            SourceTypeCombo.Items.Clear();
            // Another version's names: Constant, Indicator, FieldValue (Indicator selected). Constant is the custom value, as in
            // this dialog's other files; nothing tells Indicator and FieldValue apart, so they take the other sources in enum order.
            SourceCombo.Items.Add(WorkflowItemSource.CustomValue);
            SourceCombo.Items.Add(WorkflowItemSource.AssetsProperties);
            SourceCombo.Items.Add(WorkflowItemSource.StrategyProperties);
            SourceTypeCombo.Items.Add(WorkflowItemSource.CustomValue);
            SourceTypeCombo.Items.Add(WorkflowItemSource.AssetsProperties);
            SourceTypeCombo.Items.Add(WorkflowItemSource.StrategyProperties);

            // Selecting by value works because the same enum values were just added to both lists.
            SourceCombo.SelectedItem = WorkflowItemSource.AssetsProperties;
            SourceTypeCombo.SelectedItem = WorkflowItemSource.AssetsProperties;

            alertOptions.comboBox.Items.Clear();

            // Null entries in Operators are skipped, so positions in the combo box can differ from
            // positions in Operators.
            foreach (WorkflowOperatorClass operatorClass in WorkflowOperatorClass.Operators)
            {
                if (operatorClass != null)
                {
                    alertOptions.comboBox.Items.Add(operatorClass);
                }
            }

            // Index 2 counts only the non-null operators added above; with fewer than three, this
            // setter throws ArgumentOutOfRangeException.
            alertOptions.comboBox.SelectedIndex = 2;

            alertOptions.enabledCheckBox.Text = string.Empty;

            DialogResult = DialogResult.None;

            var colorParameters = StyleManager.MetroColorGeneratorParameters;
            // A light canvas, for example luminance 200, gives a navy border with Green and Red;
            // 127 or below, such as 40, gives the pale yellow border with PaleGreen and Coral.
            int luminance = calneVo.Extensions.Luminance(colorParameters.CanvasColor);
            Color highlightColor = luminance > 127 ? Color.Navy : Color.FromArgb(255, 223, 127);
            alertOptions.borderColor = highlightColor;
            
            normalColor = (luminance > 127) ? Color.Green : Color.PaleGreen;
            accentColor = (luminance > 127) ? Color.Red : Color.Coral;

            rightGroupPanel.CanvasColor = Color.Transparent;
            alertOptions.leftGroupPanel.CanvasColor = Color.Transparent;
            alertGroupPanel.CanvasColor = Color.Transparent;
            alertOptions.rightGroupPanel.CanvasColor = Color.Transparent;

            // Recolors the layout panel's whole control tree except the input control types listed
            // in CollectMatchingControls.
            CollectMatchingControls(alertOptions.mainLayoutPanel);

            // With the immediate trigger, ValueChanged fires as the value changes rather than when
            // editing ends, so OnIntegerInputChanged sees each step.
            repeatCountInput.ValueChangedTrigger = eTriggerType.Immediate;

            repeatCountInput.ValueChanged += OnIntegerInputChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the managed path; the condition object and references
            // are cleared on both paths.
            if (disposing && alertOptions.components != null)
            {
                alertOptions.components.Dispose();
                alertOptions.components = null;
            }
            if (null != SecondaryCondition)
            {
                Properties.Resources.DisposeSerializable<WorkflowSerializable>(SecondaryCondition, '\u0147', 352);
                SecondaryCondition = null;
            }
            condition = null;
            alertOptions.rhomboidNode = null;
            Executor2 = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handled messages return without calling base.WndProc; all others go to the default
        /// handler. 1025 is WM_USER + 1, so these three codes are private to the application.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 1025:
                    {
                        // WParam carries the chosen WorkflowItemSource as an integer; 1025 drives
                        // the left operand editors and 1026 the right ones.
                        WorkflowItemSource firstSource = (WorkflowItemSource)m.WParam.ToInt32();
                        Properties.Resources.SetControlState<Control>(this, true, '\u0331', '\u034A');
                        UpdateSourceOptions(firstSource, SecurityCombo, PrimaryMarketCombo, alertOptions.minValueInput, alertOptions.buttonLayoutPanel);
                        return;
                    }
                case 1026:
                    {
                        WorkflowItemSource secondSource = (WorkflowItemSource)m.WParam.ToInt32();
                        Properties.Resources.SetControlState<Control>(this, true, '\u038D', '\u03F6');
                        UpdateSourceOptions(secondSource, OptionCombo, ExpiryCombo, alertOptions.ResourceTools, alertOptions.valueLayoutPanel);
                        return;
                    }
                case 1027:
                    // Runs the settings load only while isInitialized is false, then clears the
                    // Changed flag so the load itself does not show as a change.
                    if (!isInitialized)
                    {
                        LoadSoundExecutorSettings();
                        alertOptions.isEnabled = false;
                    }
                    return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Walks the tree breadth-first, one level per pass of the while loop, applying colors to
        /// each control whose exact type is not in the set; subclasses of the listed types are
        /// therefore still recolored. A null root does nothing.
        /// </summary>
        private static void CollectMatchingControls(Control root)
        {
            if (null == root)
            {
                return;
            }
            HashSet<Type> excludedTypes = new HashSet<Type>
            {
                typeof(ButtonX),
                typeof(ComboBoxEx),
                typeof(TextBoxX),
                typeof(IntegerInput),
                typeof(beeDoubleInput),
            };

            HashSet<Control> current = new HashSet<Control> { root };
            
            while (current.Count > 0)
            {
                var next = new HashSet<Control>();
                foreach (var control in current)
                {
                    if (!excludedTypes.Contains(control.GetType()))
                    {
                        Resources.ctlWorkflowProperties.ApplyColors<Control>(control, GetStatusColor(46, 95), 319, '\u010A');
                    }

                    // Children of excluded controls are still queued, so controls nested inside an
                    // input control are visited too.
                    foreach (var child in control.Controls)
                    {
                        if (child is Control childControl)
                        {
                            next.Add(childControl);
                        }
                    }
                }
                current = next;
            }
        }

        /// <summary>
        /// Rebuilds SecondaryCondition, then loads in order the left operand editors, the operator
        /// selection and the right operand editors. If no operator matches, the list keeps whatever
        /// it had selected before, such as index 2 from the constructor.
        /// </summary>
        private void RefreshConditionEditors()
        {
            // The previous object is disposed first, so the form holds at most one
            // SecondaryCondition at a time.
            if (null != SecondaryCondition)
            {
                Properties.Resources.DisposeSerializable<WorkflowSerializable>(SecondaryCondition, '\u010C', 299);
                SecondaryCondition = null;
            }
            if (null != condition)
            {
                SecondaryCondition = new WorkflowCondition(ref condition);
            }
            else
            {
                // With no condition, a WorkflowCondition is still built, from a null WorkflowItem,
                // so the steps below always have a SecondaryCondition to read.
                WorkflowItem emptyItem = null;
                SecondaryCondition = new WorkflowCondition(ref emptyItem);
            }
            LoadOperandEditors(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(SecondaryCondition, 93, '\\'), SourceCombo, SecurityCombo, PrimaryMarketCombo, alertOptions.minValueInput);

            foreach (WorkflowOperatorClass operatorClass in WorkflowOperatorClass.Operators)
            {
                // Compares each operator class's operator with the condition's operator; break
                // keeps the first match.
                if (IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOperator<WorkflowOperatorClass>(operatorClass, 779, 812) == IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetConditionOperator<WorkflowCondition>(SecondaryCondition, 374, 381))
                {
                    alertOptions.comboBox.SelectedItem = operatorClass;
                    break;
                }
            }

            LoadOperandEditors(Resources.ctlFlowChartDesigner.GetConditionOperand<WorkflowCondition>(SecondaryCondition, 640, '\u0282'), SourceTypeCombo, OptionCombo, ExpiryCombo, alertOptions.ResourceTools);

            // Changed is reset last, after the editor loads that may have altered it.
            SourceCombo.Focus();
            alertOptions.isEnabled = false;
        }
    }
}
