/*
 * A WinForms panel that edits four settings: a color, one of five style entries, an integer
 * bounded to 1–50, and an optional check box. The constructor copies its arguments into the public
 * fields and then pushes them into the editors. ApplyValues copies the editors back into the
 * fields, so callers read the fields only after calling it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using calneVo;

namespace Charting
{
    internal sealed class ChartSettingsPanel : UserControl
    {
        #region PRIVATE MEMBERS
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label colorLabel;
        private System.Windows.Forms.Label styleLabel;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label checkLabel;
        private DevComponents.DotNetBar.ColorPickerButton colorPicker;
        private DevComponents.DotNetBar.Controls.ComboBoxEx styleCombo;
        private DevComponents.Editors.ComboItem styleItem1;
        private DevComponents.Editors.ComboItem styleItem2;
        private DevComponents.Editors.ComboItem styleItem3;
        private DevComponents.Editors.ComboItem styleItem4;
        private DevComponents.Editors.ComboItem styleItem5;
        private DevComponents.Editors.IntegerInput valueInput;
        private DevComponents.DotNetBar.Controls.CheckBoxX optionCheckBox;
        #endregion

        #region PUBLIC FIELDS
        public System.Drawing.Color LineColor;
        public int ComboIndex;
        public int InputValue;
        public bool IsChecked;
        #endregion

        #region PUBLIC CONSTRUCTOR
        public ChartSettingsPanel(System.Drawing.Color color, int comboIndex, int inputValue, bool flag, System.Drawing.Font font = null, double? price = default, bool option = false, System.Collections.Generic.List<double> values = null, bool showCheckBox = false, bool isChecked = false)
        {
            this.InitializeComponent();

            // The combo items added in InitializeComponent are replaced by five localized strings,
            // so a valid comboIndex lies in 0..4.
            styleCombo.Items.Clear();
            styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.GetTitle());
            styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.GetText());
            styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.GetLabel());
            styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.GetCaption());
            styleCombo.Items.Add(beeChart.Resources.frmObjectProperties.GetMessage());

            this.LineColor = color;
            this.ComboIndex = comboIndex;
            this.InputValue = inputValue;
            this.IsChecked = isChecked;

            colorPicker.SelectedColor = this.LineColor;
            styleCombo.SelectedIndex = this.ComboIndex;
            // InitializeComponent limits this editor to MinValue 1 and MaxValue 50.
            valueInput.Value = this.InputValue;
            // The label and the check box both follow showCheckBox, while the checked state is
            // still taken from isChecked when they are hidden.
            checkLabel.Visible = showCheckBox;
            optionCheckBox.Visible = showCheckBox;
            optionCheckBox.Checked = isChecked;
        }
        #endregion

        /// <summary>
        /// Until this runs, the fields keep the constructor values, whatever the user changed. For
        /// example, after the combo is switched from 0 to 3, ComboIndex stays 0 until this call.
        /// </summary>
        public void ApplyValues()
        {
            this.LineColor = colorPicker.SelectedColor;
            this.ComboIndex = styleCombo.SelectedIndex;
            // The editor's Value is cast to int before it is stored.
            this.InputValue = (int)valueInput.Value;
            this.IsChecked = optionCheckBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are configured and resumed at the end, and
        /// valueInput is wrapped in BeginInit and EndInit. The labels sit in layout column 1 and
        /// their editors in column 4, one row per setting.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartSettingsPanel));
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.valueInput = new DevComponents.Editors.IntegerInput();
            this.styleCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.styleItem5 = new DevComponents.Editors.ComboItem();
            this.styleItem4 = new DevComponents.Editors.ComboItem();
            this.styleItem3 = new DevComponents.Editors.ComboItem();
            this.styleItem2 = new DevComponents.Editors.ComboItem();
            this.styleItem1 = new DevComponents.Editors.ComboItem();
            this.colorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.checkLabel = new System.Windows.Forms.Label();
            this.colorLabel = new System.Windows.Forms.Label();
            this.styleLabel = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.optionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueInput)).BeginInit();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.layoutPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, beeChart.Resources.frmOptimizeParameter.DecodeString(78271712, null, 0, '$'));
            this.mainPanel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78271718, null, 6, '\u001A');
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            // 
            // valueInput
            // 
            this.valueInput.BackgroundStyle.Class = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366025, 4, 29);
            this.valueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.valueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.valueInput, 2);
            resources.ApplyResources(this.valueInput, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(13, 15L, 1442576540, 8));
            this.valueInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.valueInput.MaxValue = 50;
            this.valueInput.MinValue = 1;
            this.valueInput.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(6, 7L, 1442576533, 1);
            this.valueInput.ShowUpDown = true;
            this.valueInput.Value = 1;
            // 
            // styleCombo
            // 
            this.layoutPanel.SetColumnSpan(this.styleCombo, 2);
            this.styleCombo.DisplayMember = IndexRangeEventArgs.ResolveString(0, 3, 1836971508, 2L);
            resources.ApplyResources(this.styleCombo, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(6, 3L, 1442576631, 5));
            this.styleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.styleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleCombo.FormattingEnabled = true;
            this.styleCombo.Items.AddRange(new object[] {
            this.styleItem1,
            this.styleItem2,
            this.styleItem3,
            this.styleItem4,
            this.styleItem5});
            this.styleCombo.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(13, 5L, 1442576628, 6);
            this.styleCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // styleItem5
            // 
            resources.ApplyResources(this.styleItem5, beeChart.Resources.frmOptimizeParameter.DecodeString(78272081, null, 8, '\u0080'));
            // 
            // styleItem4
            // 
            resources.ApplyResources(this.styleItem4, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(10, 14L, 1442576608, 2));
            // 
            // styleItem3
            // 
            resources.ApplyResources(this.styleItem3, IndexRangeEventArgs.ResolveString(21, 4, 1836971392, 8L));
            // 
            // styleItem2
            // 
            resources.ApplyResources(this.styleItem2, beeChart.Resources.frmOptimizeParameter.DecodeString(78272072, null, 1, '\u007F'));
            // 
            // styleItem1
            // 
            resources.ApplyResources(this.styleItem1, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.frmSelectChartGroup), 1554630348, 1));
            // 
            // colorPicker
            // 
            this.colorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPicker, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(14, 10L, 1442576540, 5));
            this.colorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ControllerSelectionForm.LookupString('\u009B', 5, 1681117525))));
            this.colorPicker.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(8, 11L, 1442576529, 8);
            this.colorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkLabel
            // 
            resources.ApplyResources(this.checkLabel, beeChart.Resources.frmOptimizeParameter.DecodeString(78272125, null, 4, 'í'));
            this.layoutPanel.SetColumnSpan(this.checkLabel, 2);
            this.checkLabel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272125, null, 4, 'L');
            // 
            // colorLabel
            // 
            resources.ApplyResources(this.colorLabel, beeChart.Resources.frmEditData.DecodeString(typeof(MainForm.DelegateCache), 1554630097, 4));
            this.layoutPanel.SetColumnSpan(this.colorLabel, 2);
            this.colorLabel.Name = beeChart.Resources.frmEditData.DecodeString(typeof(StrategySettingsForm), 1554630103, 2);
            // 
            // styleLabel
            // 
            resources.ApplyResources(this.styleLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366016, 5, 17));
            this.layoutPanel.SetColumnSpan(this.styleLabel, 2);
            this.styleLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366023, 2, 11);
            // 
            // valueLabel
            // 
            resources.ApplyResources(this.valueLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366041, 4, 21));
            this.layoutPanel.SetColumnSpan(this.valueLabel, 2);
            this.valueLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366045, 0, 20);
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.layoutPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366042, 3, 13));
            this.layoutPanel.Controls.Add(this.valueLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.styleLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.colorLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.checkLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.colorPicker, 4, 1);
            this.layoutPanel.Controls.Add(this.styleCombo, 4, 2);
            this.layoutPanel.Controls.Add(this.valueInput, 4, 3);
            this.layoutPanel.Controls.Add(this.optionCheckBox, 4, 4);
            this.layoutPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366044, 5, 12);
            // 
            // optionCheckBox
            // 
            this.optionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckBox, 2);
            resources.ApplyResources(this.optionCheckBox, SignalColorEditor.DecodeString(2, 1637666135, 10, 12L));
            this.optionCheckBox.Name = SignalColorEditor.DecodeString(5, 1637666128, 6, 9L);
            this.optionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ChartSettingsPanel
            // 
            resources.ApplyResources(this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(1, 7L, 1442576933, 7));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.beeOptimizationDialogManager), 1554630365, 0);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.valueInput)).EndInit();
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
