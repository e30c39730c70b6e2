// StrategySettingsControl stands in App.PriceStyles.
using StrategySettingsControl = App.PriceStyles.StrategySettingsControl;
using StockChartDX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using unvell.D2DLib;

namespace App.Charting {
    /// <summary>
    /// RealTimeVolume Configuration User Control
    /// </summary>
    internal sealed partial class VolumeOverlaySettingsForm : VolumeOverlayPanel {
        /// <summary>
        /// Holds the object last passed to SetOverlayParameters; GetParameters writes the control
        /// values into this same instance and returns it, so callers get the stored object changed
        /// in place rather than a new one.
        /// </summary>
        private RealTimeVolumeParameters parameters;
        private IContainer components;
        private PanelEx panel;
        private Label labelColor;

        private ColorPickerButton colorPickerButtonColor;
        private ColorPickerButton colorPickerButtonMaxVolumeColor;

        private Label labelDrawSide;
        private ComboBoxEx comboBoxDrawSide;
        private CheckBoxX checkBoxDisplayValues;

        /// <summary>
        /// Runs once, before the first instance is built, so the resource resolution it registers
        /// is in place before InitializeComponent loads resources.
        /// </summary>
        static VolumeOverlaySettingsForm() {
            miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
        }

        //##########################################
        /// <summary>
        /// RealTimeVolume Configuration User Control Constructor.
        /// </summary>
        public VolumeOverlaySettingsForm() {
            InitializeComponent();

            // Chart Overlay type
            SetOverlay(VolumeOverlay.RealTime);

            // DrawSide property ComboBox
            comboBoxDrawSide.Items.Clear();

            // Adds one combo item per DrawSideEnum value, using the enum name as text and its
            // integer as value, so ApplyParameters can later select an item by casting DrawSide to
            // int.
            foreach (RealTimeVolumeParameters.DrawSideEnum drawSide in Enum.GetValues(typeof(RealTimeVolumeParameters.DrawSideEnum)).Cast<RealTimeVolumeParameters.DrawSideEnum>()) {
                StrategySettingsControl.CreateComboItem(comboBoxDrawSide, drawSide.ToString(), (int)drawSide, 'å', 189);
            }
        }

        /// <summary>
        /// Volume overlay configuration parameters
        /// </summary>
        public override VolumeOverlayParameters GetOverlayParameters() {
            // Returns null until SetOverlayParameters has received a RealTimeVolumeParameters
            // instance.
            return GetParameters();
        }

        /// <summary>
        /// RealTimeVolume overlay configuration parameters
        /// </summary>
        public override void SetOverlayParameters(VolumeOverlayParameters a) {
            // The as-cast gives null for a null argument or any other VolumeOverlayParameters
            // subtype; in that case the stored field keeps its earlier value.
            RealTimeVolumeParameters realTimeParameters = a as RealTimeVolumeParameters;
            if (realTimeParameters != null) {
                parameters = realTimeParameters;
            }

            // Passes the cast result, not the field, so a null or mismatched argument leaves every
            // control unchanged because ApplyParameters returns early.
            ApplyParameters(realTimeParameters);
        }

        /// <summary>
        /// Copies the current control state into the stored object before returning it; with
        /// nothing stored, the controls are not read at all.
        /// </summary>
        private RealTimeVolumeParameters GetParameters() {
            if (parameters == null) {
                return null;
            }

            // The combo's stored integer is cast back to DrawSideEnum, matching the (int) values
            // added in the constructor.
            parameters.DrawSide = (RealTimeVolumeParameters.DrawSideEnum)miraFen.Resources.frmOptimizeParameter.ReadComboValue(comboBoxDrawSide, 0, 232, 238);
            parameters.Color = D2DColor.FromGDIColor(colorPickerButtonColor.SelectedColor);
            parameters.MaxVolumeColor = D2DColor.FromGDIColor(colorPickerButtonMaxVolumeColor.SelectedColor);
            parameters.DisplayValues = checkBoxDisplayValues.Checked;

            return parameters;
        }

        public override void ApplyParameters(VolumeOverlayParameters a) {
            // This local shadows the field, and the method never assigns the field, so a direct
            // call updates only the controls while GetParameters still writes into the earlier
            // stored object.
            RealTimeVolumeParameters parameters = a as RealTimeVolumeParameters;

            if (parameters == null) {
                return;
            }

            // Selects the combo item whose value equals the enum's integer, the reverse of the
            // read in GetParameters.
            OptimizationProgressPanel.ApplyComboItem(comboBoxDrawSide, (int)parameters.DrawSide, 353, 361);
            colorPickerButtonColor.SelectedColor = parameters.Color.ToGDIColor();
            colorPickerButtonMaxVolumeColor.SelectedColor = parameters.MaxVolumeColor.ToGDIColor();
            checkBoxDisplayValues.Checked = parameters.DisplayValues;
        }

        // Dispose()
        protected override void Dispose(bool a) {
            // The flag is true only for an explicit dispose, so the designer container is released
            // then and skipped during finalization.
            if (a) {
                if (components != null) components.Dispose();
            }
            base.Dispose(a);
        }

        /// <summary>
        /// Places the labels in column 0 and the editors in column 1 of the table, one row each,
        /// with the draw-side combo spanning two columns.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(VolumeOverlaySettingsForm));
            this.panel = new PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.labelDrawSide = new Label();
            this.labelColor = new Label();
            this.titleLabel = new Label();
            this.comboBoxDrawSide = new ComboBoxEx();
            this.colorPickerButtonColor = new ColorPickerButton();
            this.colorPickerButtonMaxVolumeColor = new ColorPickerButton();
            this.colorLabel = new Label();
            this.checkBoxDisplayValues = new CheckBoxX();
            this.panel.SuspendLayout();
            this.tableLayout.SuspendLayout();
            base.SuspendLayout();
            // 
            // panel
            // 
            this.panel.CanvasColor = Color.Empty;
            this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.tableLayout);
            this.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panel, ValueEventArgs.DecodeString(5, 1311280812, null, 24));
            this.panel.Name = ValueEventArgs.DecodeString(2, 1311280811, null, 30);
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel.Style.Border = eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, VolumeOverlayPanel.DecodeString(1340935587, 'Ç', 2));
            this.tableLayout.Controls.Add(this.labelDrawSide, 0, 0);
            this.tableLayout.Controls.Add(this.labelColor, 0, 1);
            this.tableLayout.Controls.Add(this.titleLabel, 0, 2);
            this.tableLayout.Controls.Add(this.comboBoxDrawSide, 1, 0);
            this.tableLayout.Controls.Add(this.colorPickerButtonColor, 1, 1);
            this.tableLayout.Controls.Add(this.colorPickerButtonMaxVolumeColor, 1, 2);
            this.tableLayout.Controls.Add(this.colorLabel, 0, 3);
            this.tableLayout.Controls.Add(this.checkBoxDisplayValues, 1, 3);
            this.tableLayout.Name = VolumeOverlayPanel.DecodeString(1340935587, 'Ð', 2);
            // 
            // labelDrawSide
            // 
            resources.ApplyResources(this.labelDrawSide, VolumeOverlayPanel.DecodeString(1340935590, '¤', 3));
            this.labelDrawSide.Name = VolumeOverlayPanel.DecodeString(1340935597, '\u0093', 8);
            // 
            // labelColor
            // 
            resources.ApplyResources(this.labelColor, miraFen.Resources.chartSignal.DecodeString('·', 10L, 1604655749, 4));
            this.labelColor.Name = miraFen.Resources.chartSignal.DecodeString('\u000E', 4L, 1604655744, 1);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, VolumeOverlayPanel.DecodeString(1340935593, '\\', 0));
            this.titleLabel.Name = VolumeOverlayPanel.DecodeString(1340935585, '\u001C', 8);
            // 
            // comboBoxDrawSide
            // 
            this.tableLayout.SetColumnSpan(this.comboBoxDrawSide, 2);
            this.comboBoxDrawSide.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(20, 403852735, 5);
            resources.ApplyResources(this.comboBoxDrawSide, ChartStyleOptions.DecodeString(1035087267, 0, 'ì'));
            this.comboBoxDrawSide.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxDrawSide.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDrawSide.FormattingEnabled = true;
            this.comboBoxDrawSide.Name = ChartStyleOptions.DecodeString(1035087270, 5, '\u009E');
            this.comboBoxDrawSide.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButtonColor
            // 
            this.colorPickerButtonColor.AccessibleRole = AccessibleRole.PushButton;
            this.colorPickerButtonColor.ColorTable = eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.colorPickerButtonColor, AreaStyleEditor.DecodeString(608904271, 8, ']'));
            this.colorPickerButtonColor.Image = (Image)resources.GetObject(miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091674, '0'));
            this.colorPickerButtonColor.Name = AreaStyleEditor.DecodeString(608904262, 1, 'N');
            this.colorPickerButtonColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorPickerButtonColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButtonMaxVolumeColor
            // 
            this.colorPickerButtonMaxVolumeColor.AccessibleRole = AccessibleRole.PushButton;
            this.colorPickerButtonMaxVolumeColor.ColorTable = eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.colorPickerButtonMaxVolumeColor, StrategySettingsDialog.DecodeString(null, 223099303, 3));
            this.colorPickerButtonMaxVolumeColor.Image = (Image)resources.GetObject(ChartStyleOptions.DecodeString(1035087267, 4, 'Ù'));
            this.colorPickerButtonMaxVolumeColor.Name = StrategySettingsDialog.DecodeString(null, 223099303, 3);
            this.colorPickerButtonMaxVolumeColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorPickerButtonMaxVolumeColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorLabel
            // 
            resources.ApplyResources(this.colorLabel, ChartStyleOptions.DecodeString(1035087277, 0, '0'));
            this.colorLabel.Name = ChartStyleOptions.DecodeString(1035087273, 4, '\r');
            // 
            // checkBoxDisplayValues
            // 
            this.checkBoxDisplayValues.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.checkBoxDisplayValues, miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175778, typeof(TradeState)));
            this.checkBoxDisplayValues.Name = miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175782, typeof(StrategyOrderPanel));
            this.checkBoxDisplayValues.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // VolumeOverlaySettingsForm
            // 
            resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175788, typeof(miraFen.Resources.beeAnalyzerDialogManager)));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = StrategySettingsDialog.DecodeString(null, 223099310, 6);
            this.panel.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            base.ResumeLayout(false);
        }

        internal sealed class ControlHolder {
            internal IContainer components;
            internal ButtonX FirstButton;
            internal ButtonX SecondButton;
            internal ButtonX ThirdButton;
            internal ButtonX FourthButton;
            internal ButtonX FifthButton;
            internal beeUI.beeTableLayoutPanel tableLayout;
            internal DataGridViewTextBoxColumn ValueColumn;
            internal GroupPanel leftGroupPanel;
            internal GroupPanel rightGroupPanel;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn GridColumn;
            internal CheckBoxX showValuesCheckBox;
            internal beeUI.beeDoubleInput amountInput;

            internal ControlHolder() {
            }
        }

        internal sealed class ButtonHolder {
            internal ButtonX Button;

            internal ButtonHolder() {
            }
        }
    }
}
