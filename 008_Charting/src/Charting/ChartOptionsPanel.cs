/*
 * A user control that edits four chart settings: line color, an interval picked from a five-entry
 * list, a decimals count and a legend flag. The constructor builds the controls, fills the list
 * and pushes the passed values into the controls. The public fields keep those values until
 * ReadSettings copies the controls' current state back, so callers call ReadSettings before
 * reading them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Charting
{
    internal sealed partial class ChartOptionsPanel : UserControl
    {
        /// <summary>
        /// These fields change only in the constructor and in ReadSettings, so UI edits don't show
        /// here until ReadSettings runs.
        /// </summary>
        public Color LineColor;
        public int Interval;
        public int Decimals;
        public bool ShowLegend;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.Label colorLabel;
        private DevComponents.Editors.ComboItem middleComboItem;
        private DevComponents.Editors.ComboItem lastComboItem;
        private DevComponents.DotNetBar.Controls.CheckBoxX optionCheckBox;
        /// <summary>
        /// InitializeComponent creates the controls this holds, so they are null until it runs.
        /// </summary>
        private ChartSettingsForm2.SidebarControls sidebarControls = new ChartSettingsForm2.SidebarControls();

        public ChartOptionsPanel(Color lineColor, int interval, int decimals, bool invert, Font font = null, double? value = null, bool byValue = false, List<double> values = null, bool showOption = false, bool showLegend = false)
        {
            // Must come first, since every step below uses controls created here.
            InitializeComponent();

            // Replaces the five designer ComboItems with five resource strings, so Interval is a
            // zero-based position 0–4 in this list.
            this.sidebarControls.comboBox.Items.Clear();

            this.sidebarControls.comboBox.Items.Add(beeChart.Resources.frmObjectProperties.ႨႰ());
            this.sidebarControls.comboBox.Items.Add(beeChart.Resources.frmObjectProperties.ႨႣ());
            this.sidebarControls.comboBox.Items.Add(beeChart.Resources.frmObjectProperties.ႨႠ());
            this.sidebarControls.comboBox.Items.Add(beeChart.Resources.frmObjectProperties.ႨႨ());
            this.sidebarControls.comboBox.Items.Add(beeChart.Resources.frmObjectProperties.ႨႳ());

            this.LineColor = lineColor;
            this.Interval = interval;
            this.Decimals = decimals;

            this.ShowLegend = showLegend;

            this.sidebarControls.colorButton.SelectedColor = this.LineColor;
            this.sidebarControls.comboBox.SelectedIndex = this.Interval;

            // The input's range is set to 1–50 in InitializeComponent.
            this.sidebarControls.valueInput.Value = this.Decimals;

            // The check box is set from showLegend even when showOption hides it.
            this.sidebarControls.valueLabel.Visible = showOption;
            this.optionCheckBox.Visible = showOption;
            this.optionCheckBox.Checked = showLegend;
        }

        /// <summary>
        /// Copies each control's current value into the matching public field.
        /// </summary>
        public void ReadSettings()
        {
            this.LineColor = this.sidebarControls.colorButton.SelectedColor;
            this.Interval = this.sidebarControls.comboBox.SelectedIndex;
            this.Decimals = (int)this.sidebarControls.valueInput.Value;
            this.ShowLegend = this.optionCheckBox.Checked;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (this.components != null)
                    this.components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ChartOptionsPanel));

            this.sidebarControls.sidebarPanel = new DevComponents.DotNetBar.PanelEx();

            this.sidebarControls.valueInput = new DevComponents.Editors.IntegerInput();
            this.sidebarControls.comboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lastComboItem = new DevComponents.Editors.ComboItem();
            this.sidebarControls.thirdItem = new DevComponents.Editors.ComboItem();
            this.middleComboItem = new DevComponents.Editors.ComboItem();
            this.sidebarControls.secondItem = new DevComponents.Editors.ComboItem();
            this.sidebarControls.firstItem = new DevComponents.Editors.ComboItem();

            this.sidebarControls.colorButton = new DevComponents.DotNetBar.ColorPickerButton();

            this.sidebarControls.valueLabel = new System.Windows.Forms.Label();
            this.colorLabel = new System.Windows.Forms.Label();
            this.sidebarControls.titleLabel = new System.Windows.Forms.Label();
            this.widthLabel = new System.Windows.Forms.Label();

            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();

            this.optionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();

            this.sidebarControls.sidebarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sidebarControls.valueInput)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // sidebarPanel
            //
            this.sidebarControls.sidebarPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.sidebarControls.sidebarPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sidebarControls.sidebarPanel.Controls.Add(this.tableLayoutPanel);
            this.sidebarControls.sidebarPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.sidebarControls.sidebarPanel, ControlHelper2.Ⴍ(10, 5, 5, 1631131046));
            this.sidebarControls.sidebarPanel.Name = ControlHelper2.Ⴍ(5, 8, 26, 1631131051);
            this.sidebarControls.sidebarPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.sidebarControls.sidebarPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.sidebarControls.sidebarPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.sidebarControls.sidebarPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sidebarControls.sidebarPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sidebarControls.sidebarPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.sidebarControls.sidebarPanel.Style.GradientAngle = 90;
            //
            // valueInput
            //
            this.sidebarControls.valueInput.BackgroundStyle.Class = SelectChartGroupForm.DecodeString(1757356777, typeof(ExpertPanel.ReservedState), 2, null);
            this.sidebarControls.valueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sidebarControls.valueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.sidebarControls.valueInput, 2);
            resources.ApplyResources(this.sidebarControls.valueInput, SelectChartGroupForm.DecodeString(1757356747, typeof(ControlHelper2), 1, null));
            this.sidebarControls.valueInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.sidebarControls.valueInput.MaxValue = 50;
            this.sidebarControls.valueInput.MinValue = 1;
            this.sidebarControls.valueInput.Name = SelectChartGroupForm.DecodeString(1757356750, typeof(beeChart.Resources.Common), 4, null);
            this.sidebarControls.valueInput.ShowUpDown = true;
            this.sidebarControls.valueInput.Value = 1;
            //
            // comboBox
            //
            this.tableLayoutPanel.SetColumnSpan(this.sidebarControls.comboBox, 2);
            this.sidebarControls.comboBox.DisplayMember = ControlHelper2.Ⴍ(25, 8, 12, 1631130904);
            resources.ApplyResources(this.sidebarControls.comboBox, SelectChartGroupForm.DecodeString(1757356744, typeof(AlertsPanel.ItemCheckContext), 7, null));
            this.sidebarControls.comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.sidebarControls.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sidebarControls.comboBox.FormattingEnabled = true;
            this.sidebarControls.comboBox.Items.AddRange(new object[] {
            this.sidebarControls.firstItem,
            this.sidebarControls.secondItem,
            this.middleComboItem,
            this.sidebarControls.thirdItem,
            this.lastComboItem});
            this.sidebarControls.comboBox.Name = SelectChartGroupForm.DecodeString(1757356749, typeof(beeChart.Resources.chartSignal), 2, null);
            this.sidebarControls.comboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // lastComboItem
            //
            resources.ApplyResources(this.lastComboItem, beeChart.Resources.chartBacktest.Decode(839122811, 0L, 1));
            //
            // thirdItem
            //
            resources.ApplyResources(this.sidebarControls.thirdItem, ChartSettingsPanel.LookupString(1142325663, 10, 1));
            //
            // middleComboItem
            //
            resources.ApplyResources(this.middleComboItem, beeChart.Resources.ctlSidebarAlerts.Ⴍ(933729205, 'ä', 31, 1));
            //
            // secondItem
            //
            resources.ApplyResources(this.sidebarControls.secondItem, ControlHelper2.Ⴍ(21, 6, 14, 1631130906));
            //
            // firstItem
            //
            resources.ApplyResources(this.sidebarControls.firstItem, OptimizationPanel.ResolveString(21, 6, 708861327));
            //
            // colorButton
            //
            this.sidebarControls.colorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.sidebarControls.colorButton, beeChart.Resources.ctlSidebarAlerts.Ⴍ(933729200, '±', 25, 1));
            this.sidebarControls.colorButton.Image = ((System.Drawing.Image)(resources.GetObject(ControlHelper2.Ⴍ(11, 7, 7, 1631130912))));
            this.sidebarControls.colorButton.Name = beeChart.Resources.ctlSidebarAlerts.Ⴍ(933729209, '\u0019', 22, 8);
            this.sidebarControls.colorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.sidebarControls.colorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // valueLabel
            //
            resources.ApplyResources(this.sidebarControls.valueLabel, OptimizationPanel.ResolveString(27, 4, 708861320));
            this.tableLayoutPanel.SetColumnSpan(this.sidebarControls.valueLabel, 2);
            this.sidebarControls.valueLabel.Name = OptimizationPanel.ResolveString(0, 5, 708861321);
            //
            // colorLabel
            //
            resources.ApplyResources(this.colorLabel, ChartSettingsPanel.LookupString(1142325582, 7, 5));
            this.tableLayoutPanel.SetColumnSpan(this.colorLabel, 2);
            this.colorLabel.Name = ChartSettingsPanel.LookupString(1142325578, 11, 1);
            //
            // titleLabel
            //
            resources.ApplyResources(this.sidebarControls.titleLabel, OptimizationPanel.ResolveString(13, 4, 708861195));
            this.tableLayoutPanel.SetColumnSpan(this.sidebarControls.titleLabel, 2);
            this.sidebarControls.titleLabel.Name = OptimizationPanel.ResolveString(29, 1, 708861198);
            //
            // widthLabel
            //
            resources.ApplyResources(this.widthLabel, beeChart.Resources.ctlSidebarAlerts.Ⴍ(933728810, '?', 14, 7));
            this.tableLayoutPanel.SetColumnSpan(this.widthLabel, 2);
            this.widthLabel.Name = beeChart.Resources.ctlSidebarAlerts.Ⴍ(933728809, '®', 1, 4);
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, OptimizationEstimateControl.GetLookupString(636421189, 0, 2, null));
            this.tableLayoutPanel.Controls.Add(this.widthLabel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.sidebarControls.titleLabel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.colorLabel, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.sidebarControls.valueLabel, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.sidebarControls.colorButton, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.sidebarControls.comboBox, 4, 2);
            this.tableLayoutPanel.Controls.Add(this.sidebarControls.valueInput, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.optionCheckBox, 4, 4);
            this.tableLayoutPanel.Name = OptimizationEstimateControl.GetLookupString(636421189, 0, 9, null);
            //
            // optionCheckBox
            //
            this.optionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel.SetColumnSpan(this.optionCheckBox, 2);
            resources.ApplyResources(this.optionCheckBox, SelectChartGroupForm.DecodeString(1757356737, typeof(ProgressPanel), 1, null));
            this.optionCheckBox.Name = SelectChartGroupForm.DecodeString(1757356742, typeof(AccessibilityHelper.ႥႰႤ), 6, null);
            this.optionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // ChartOptionsPanel
            //
            resources.ApplyResources(this, beeChart.Resources.chartBacktest.Decode(839122670, 2L, 0));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sidebarControls.sidebarPanel);
            this.DoubleBuffered = true;
            this.Name = beeChart.Resources.chartBacktest.Decode(839122799, 0L, 8);
            this.sidebarControls.sidebarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sidebarControls.valueInput)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns the bar's Date; the two key arguments take no part in the result.
        /// </summary>
        internal static System.DateTime GetBarDate<T0>(T0 bar, int key1, char key2) where T0 : DataFeed.BarInterface
        {
            return bar.Date;
        }
    }
}
