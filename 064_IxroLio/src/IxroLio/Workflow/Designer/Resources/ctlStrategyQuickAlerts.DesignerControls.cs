namespace IxroLio.Workflow.Designer.Resources {
    internal sealed partial class ctlStrategyQuickAlerts {
        // frmEditStrategyAlert's InitializeComponent (.7) builds the dialog's controls under other names than the form's
        // code (.cs, .2-.8) reads from this holder; each pair is one control, matched by where .7 places it.
        internal sealed partial class DesignerControls {
            internal beeUI.beeTableLayoutPanel layoutPanel { get { return mainLayoutPanel; } set { mainLayoutPanel = value; } }
            internal DevComponents.DotNetBar.Controls.GroupPanel sourceGroupPanel { get { return leftGroupPanel; } set { leftGroupPanel = value; } }
            internal beeUI.beeTableLayoutPanel sourceLayoutPanel { get { return buttonLayoutPanel; } set { buttonLayoutPanel = value; } }
            internal beeUI.beeDoubleInput firstValueInput { get { return minValueInput; } set { minValueInput = value; } }
            internal DevComponents.DotNetBar.Controls.GroupPanel unitGroupPanel { get { return rightGroupPanel; } set { rightGroupPanel = value; } }
            internal DevComponents.DotNetBar.Controls.ComboBoxEx unitCombo { get { return comboBox; } set { comboBox = value; } }
            internal beeUI.beeTableLayoutPanel alertLayoutPanel { get { return valueLayoutPanel; } set { valueLayoutPanel = value; } }
            internal beeUI.beeDoubleInput secondValueInput { get { return ResourceTools; } set { ResourceTools = value; } }
            internal DevComponents.DotNetBar.Controls.TextBoxX titleTextBox { get { return textBox; } set { textBox = value; } }
            internal DevComponents.DotNetBar.Controls.CheckBoxX popupCheckBox { get { return enabledCheckBox; } set { enabledCheckBox = value; } }
            internal System.Windows.Forms.OpenFileDialog openSoundDialog { get { return openFileDialog; } set { openFileDialog = value; } }
            // Built by .7 only.
            internal beeUI.beeTableLayoutPanel unitLayoutPanel;
            internal DevComponents.DotNetBar.ButtonX saveButton;
            internal DevComponents.DotNetBar.ButtonX browseSoundButton;
            internal System.Windows.Forms.Label thresholdValueLabel;
            internal System.Windows.Forms.Label rightValueLabel;
        }
    }
}
