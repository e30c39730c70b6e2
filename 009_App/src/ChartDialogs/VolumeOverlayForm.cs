/*
 * Settings panel for the intrabar volume overlay. The constructor fills the grouping combo with
 * the available time frames. SetOverlayParameters keeps an IntrabarsVolumeParameters object and
 * copies its values into the controls, and GetOverlayParameters writes the controls back into that
 * same kept object and returns it. Parameters of any other type are ignored, and reading before
 * any have been set returns null.
 */
using System.Drawing;
using StockChartDX;
using unvell.D2DLib;

namespace ChartDialogs {
    internal sealed class VolumeOverlayForm : VolumeOverlayEditor {
        private System.Windows.Forms.Label groupingLabel;
        private DevComponents.DotNetBar.ColorPickerButton colorButton;
        private System.Windows.Forms.Label maxColorLabel;
        /// <summary>
        /// Holds the max-volume color picker and one label; InitializeComponent creates them and
        /// Dispose releases their container.
        /// </summary>
        private ImbalanceSettingsPanel.DesignComponents designComponents = new ImbalanceSettingsPanel.DesignComponents();
        public VolumeOverlayForm() {
            InitializeComponent();
            SetOverlay(VolumeOverlay.IntrabarsVolume);
            // Clearing first leaves only the time frames added below; each item's value is the
            // enum cast to int, which ReadParameters casts back.
            PeriodCombo.Items.Clear();
            foreach (IntrabarsVolumeParameters.GroupingTimeFrameEnum timeFrame in IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.GetAvailableTimeFrames()) {
                ChartGroupForm.AddComboItems(PeriodCombo, timeFrame.AsText(), (int)timeFrame, 637, 527);
            }
        }

        public override VolumeOverlayParameters GetOverlayParameters() {
            return ReadParameters();
        }

        public override void SetOverlayParameters(VolumeOverlayParameters parameters) {
            if (parameters is IntrabarsVolumeParameters intrabars) {
                // Stored before applying so that a later read updates this same instance.
                IntrabarsParameters = intrabars;
                ApplyParameters(intrabars);
            }
        }

        private IntrabarsVolumeParameters ReadParameters() {
            if (IntrabarsParameters == null) {
                return null;
            }
            // Edits the kept object in place rather than building a new one, so any holder of that
            // reference sees the changes.
            IntrabarsParameters.GroupsTimeFrame = (IntrabarsVolumeParameters.GroupingTimeFrameEnum)ColoredAreasForm.ReadComboValue(PeriodCombo, 5, 295, 'ŵ');
            IntrabarsParameters.Color = D2DColor.FromGDIColor(colorButton.SelectedColor);
            IntrabarsParameters.MaxVolumeColor = D2DColor.FromGDIColor(designComponents.ColorPicker.SelectedColor);
            IntrabarsParameters.PriceRangeATRFactor = ScaleInput.Value;
            return IntrabarsParameters;
        }

        public override void ApplyParameters(VolumeOverlayParameters parameters) {
            if (parameters is IntrabarsVolumeParameters intrabars) {
                miraFen.Resources.CtlPriceStyleTPOView.ႷႷ(PeriodCombo, (int)intrabars.GroupsTimeFrame, '¶', 220);
                colorButton.SelectedColor = intrabars.Color.ToGDIColor();
                designComponents.ColorPicker.SelectedColor = intrabars.MaxVolumeColor.ToGDIColor();
                ScaleInput.Value = intrabars.PriceRangeATRFactor;
                // Called after Value is assigned so the shown text matches the new number.
                ScaleInput.SetDisplayFormat();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && designComponents.Components != null) {
                designComponents.Components.Dispose();
            }
            // Base disposal runs last, after the extra components are released.
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeOverlayForm));
            OptionsPanel = new DevComponents.DotNetBar.PanelEx();
            LayoutPanel = new beeUI.beeTableLayoutPanel();
            groupingLabel = new System.Windows.Forms.Label();
            designComponents.ValueLabel = new System.Windows.Forms.Label();
            PeriodCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            colorButton = new DevComponents.DotNetBar.ColorPickerButton();
            designComponents.ColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            maxColorLabel = new System.Windows.Forms.Label();
            PeriodLabel = new System.Windows.Forms.Label();
            ScaleInput = new beeUI.beeDoubleInput();
            OptionsPanel.SuspendLayout();
            LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ScaleInput).BeginInit();
            SuspendLayout();
            // 
            // OptionsPanel
            // 
            OptionsPanel.CanvasColor = Color.Empty;
            OptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            OptionsPanel.Controls.Add(LayoutPanel);
            OptionsPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(OptionsPanel, PriceStyleSettingsPanel2.ResolveCachedString(2074763314, 'Þ', null, 1));
            OptionsPanel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763316, '«', null, 7);
            OptionsPanel.Style.Alignment = StringAlignment.Center;
            OptionsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            OptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            OptionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            OptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            OptionsPanel.Style.GradientAngle = 90;
            // 
            // LayoutPanel
            // 
            resources.ApplyResources(LayoutPanel, miraFen.frmSelectChartGroup.ႭႥ(838267272, null, 5));
            LayoutPanel.Controls.Add(groupingLabel, 0, 0);
            LayoutPanel.Controls.Add(designComponents.ValueLabel, 0, 1);
            LayoutPanel.Controls.Add(PeriodCombo, 1, 0);
            LayoutPanel.Controls.Add(colorButton, 1, 1);
            LayoutPanel.Controls.Add(designComponents.ColorPicker, 1, 2);
            LayoutPanel.Controls.Add(maxColorLabel, 0, 2);
            LayoutPanel.Controls.Add(PeriodLabel, 0, 3);
            LayoutPanel.Controls.Add(ScaleInput, 1, 3);
            LayoutPanel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267277, null, 0);
            // 
            // groupingLabel
            // 
            resources.ApplyResources(groupingLabel, MainForm.DecodeString(null, 3, 900949986, typeof(ResourceKeys)));
            groupingLabel.Name = MainForm.DecodeString(null, 1, 900949984, typeof(DoubleInputControl));
            // 
            // ValueLabel
            // 
            resources.ApplyResources(designComponents.ValueLabel, miraFen.frmSelectChartGroup.ႭႥ(838267277, null, 8));
            designComponents.ValueLabel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267266, null, 7);
            // 
            // PeriodCombo
            // 
            LayoutPanel.SetColumnSpan(PeriodCombo, 2);
            PeriodCombo.DisplayMember = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632184, 8, null);
            resources.ApplyResources(PeriodCombo, miraFen.frmSelectChartGroup.ႭႥ(838267269, null, 4));
            PeriodCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            PeriodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            PeriodCombo.FormattingEnabled = true;
            PeriodCombo.Name = miraFen.frmSelectChartGroup.ႭႥ(838267265, null, 0);
            PeriodCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorButton
            // 
            colorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            colorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(colorButton, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632157, 8, null));
            colorButton.Image = (Image)resources.GetObject(VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.ctlChart.ႰႳႼ), 1083452215, 6));
            colorButton.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632145, 4, null);
            colorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorPicker
            // 
            designComponents.ColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            designComponents.ColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(designComponents.ColorPicker, miraFen.frmSelectChartGroup.ႭႥ(838267281, null, 8));
            designComponents.ColorPicker.Image = (Image)resources.GetObject(PriceStyleSettingsPanel2.ResolveCachedString(2074763320, '\'', null, 7));
            designComponents.ColorPicker.Name = miraFen.frmSelectChartGroup.ႭႥ(838267288, null, 1);
            designComponents.ColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            designComponents.ColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // maxColorLabel
            // 
            resources.ApplyResources(maxColorLabel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632145, 8, null));
            maxColorLabel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632156, 5, null);
            // 
            // PeriodLabel
            // 
            resources.ApplyResources(PeriodLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763298, '\u001C', null, 7));
            PeriodLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763300, 'L', null, 1);
            // 
            // ScaleInput
            // 
            ScaleInput.AllowEmptyState = false;
            ScaleInput.AutoSetDisplayFormat = true;
            ScaleInput.AutoSetIncrement = false;
            // 
            // 
            // 
            ScaleInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763305, 'î', null, 7);
            ScaleInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ScaleInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            LayoutPanel.SetColumnSpan(ScaleInput, 2);
            ScaleInput.DisplayFormat = VolumeOverlaySettingsPanel.DecodeString(typeof(ColoredAreasForm.AreaSortKeys), 1083452199, 0);
            resources.ApplyResources(ScaleInput, miraFen.Resources.frmStrategySettings.Ⴗ('\u0001', 5, 2014818339, 1));
            ScaleInput.Increment = 1D;
            ScaleInput.MinValue = 1E-08D;
            ScaleInput.Name = miraFen.Resources.frmStrategySettings.Ⴗ('ù', 9, 2014818336, 2);
            ScaleInput.ShowUpDown = true;
            ScaleInput.Value = 1D;
            ScaleInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            // 
            // VolumeOverlayForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(OptionsPanel);
            Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632156, 1, null);
            OptionsPanel.ResumeLayout(false);
            LayoutPanel.ResumeLayout(false);
            LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ScaleInput).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string ResolveResourceString(int id, object unused, int salt, int length)
        {
            return string.Empty;
        }
    }
}
