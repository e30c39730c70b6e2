/*
 * Runs a settings dialog that edits two objects: a set of integer indicator periods and a chart
 * color template. The constructor styles the form and its tab strip, then copies both supplied
 * objects into the inputs through ApplyCointegrationParams and ApplyTemplateColors. The
 * CaptureSettings handler later copies the input values back into those same two objects.
 * OnTabSelectedIndexChanged refills the inputs from newly constructed default objects. Some
 * controls are fields of this form and others are reached through the ParamSet control set, so a
 * given setting may sit in either place.
 */
namespace App.Grids
{
    internal sealed partial class ChartSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Kept from the constructor so that CaptureSettings has a target to write the edited
        /// periods into; ActiveTemplate plays the same role for the colors.
        /// </summary>
        protected lorriTix.CointegrationParams ActiveParams;
        protected lorriTix.SpreadViewTemplate ActiveTemplate;
        /// <summary>
        /// Either argument may be null: the matching Apply method then returns early, and the
        /// inputs keep their designer values.
        /// </summary>
        public ChartSettingsForm(lorriTix.CointegrationParams cointegrationParams, lorriTix.SpreadViewTemplate template)
        {
            this.InitializeComponent();
            // The path is built from helper calls, and the icon is loaded only when a file exists
            // there, so a missing file leaves the form's default icon instead of throwing.
            string iconPath = ServiceHost.CombinePath<string, string, string>(lorriTix.ctlSpreadViewAssetsZScore.GetBaseDirectory<System.AppDomain>(CellValueHelper.GetCurrentDomain('σ', 'τ'), 'i', 99), lorriTix.Resources.Classes.CointegrationPair.DecodeString(530211278, typeof(lorriTix.ctlCointegrationResult.ResourceKey), 5), RealMarketSettingsForm.DecodeCachedString('2', 4, 447324484), 261, 'Ū');
            if (lorriTix.Resources.Controls.ctlCointegrationMonitor_it.FileExists<string>(iconPath, 433, 464))
            {
                this.Icon = new System.Drawing.Icon(iconPath);
            }
            // Gives the tab strip's background gradient one color, taken from the canvas color of
            // the metro parameters returned on the next lines.
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable background = lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.GetBackground<DevComponents.DotNetBar.Rendering.SuperTabColorTable>(AmbientHelper.GetTabStripColor<DevComponents.DotNetBar.SuperTabControl>(this.ParamSet.SettingsTabs, 'ǂ', 423), '͵', '̶');
            System.Drawing.Color[] colors = new System.Drawing.Color[1];
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = lorriTix.ctlSpreadViewComplete.GetColorParameters(238, 183);
            colors[0] = lorriTix.Resources.Forms.MainForm.Common.GetCanvasColor(ref parameters, 602, 'Ⱦ');
            lorriTix.Resources.Forms.frmNotifyOutOfMemory.SetColors<DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable>(background, colors, '¼', 239);
            DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable controlBox = AmbientHelper.GetTabStripColor<DevComponents.DotNetBar.SuperTabControl>(this.ParamSet.SettingsTabs, 'þ', 155).ControlBoxDefault;
            parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            // Picks a close-box glyph color that contrasts with the current style's canvas: for
            // example, a white canvas with luminance near 255 gets a black glyph, and a dark
            // canvas of 40 gets white.
            controlBox.Image = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
            // The supplied values are applied after this tab selection. Whatever the selection
            // triggers, the inputs end up showing the caller's values, not defaults.
            this.ParamSet.SettingsTabs.SelectedTabIndex = 0;
            this.ActiveParams = cointegrationParams;
            this.ActiveTemplate = template;
            this.ApplyCointegrationParams(cointegrationParams);
            this.ApplyTemplateColors(template);
        }
        /// <summary>
        /// Clamps the value into the input's [MinValue, MaxValue] range before assigning it. With
        /// bounds 1 to 500, a stored 1000 becomes 500 and a stored -3 becomes 1. A null input is
        /// skipped, so a control that was never created does not throw.
        /// </summary>
        private static void ApplyIntegerValue(DevComponents.Editors.IntegerInput input, int value)
        {
            if (input == null)
            {
                return;
            }
            value = System.Math.Max(value, input.MinValue);
            value = System.Math.Min(value, input.MaxValue);
            input.Value = value;
        }
        /// <summary>
        /// Loads each stored period into its input through ApplyIntegerValue, so an out-of-range
        /// stored value appears clamped. It is written back clamped only if CaptureSettings runs
        /// later.
        /// </summary>
        private void ApplyCointegrationParams(lorriTix.CointegrationParams cointegrationParams)
        {
            if (cointegrationParams == null)
            {
                return;
            }
            ApplyIntegerValue(this.NumBarsInput, cointegrationParams.paramNumBars);
            ApplyIntegerValue(this.ParamSet.RSquaredPeriodInput, cointegrationParams.paramRSquaredPeriod);
            ApplyIntegerValue(this.SinePeriodInput, cointegrationParams.paramSineWavePeriod);
            ApplyIntegerValue(this.ParamSet.RsiPeriodInput, cointegrationParams.paramRSIPeriod);
            ApplyIntegerValue(this.ParamSet.MacdShortInput, cointegrationParams.paramMACDShortCycle);
            ApplyIntegerValue(this.ParamSet.MacdLongInput, cointegrationParams.paramMACDLongCycle);
            ApplyIntegerValue(this.ParamSet.MacdSignalInput, cointegrationParams.paramMACDSignal);
        }
        /// <summary>
        /// Copies every template color into its picker button, matching field for field the
        /// assignments in CaptureSettings.
        /// </summary>
        private void ApplyTemplateColors(lorriTix.SpreadViewTemplate template)
        {
            if (template == null)
            {
                return;
            }
            this.ParamSet.BackgroundTopButton.SelectedColor = template.backgroundColorTop;
            this.BackgroundBottomButton.SelectedColor = template.backgroundColorBottom;
            this.AreaBackgroundTopButton.SelectedColor = template.areaBackgroundTop;
            this.ParamSet.AreaBackgroundBottomButton.SelectedColor = template.areaBackgroundBottom;
            this.ForegroundColorButton.SelectedColor = template.foregroundColor;
            this.GridColorButton.SelectedColor = template.gridColor;
            this.PrimarySeriesColorButton.SelectedColor = template.primarySeriesColor;
            this.SecondColorPicker.SelectedColor = template.symbol0Color;
            this.ParamSet.Symbol1ColorButton.SelectedColor = template.symbol1Color;
            this.FourthColorPicker.SelectedColor = template.upLevelColor;
            this.DownLevelColorButton.SelectedColor = template.downLevelColor;
            this.CriticalLevelColorButton.SelectedColor = template.criticalLevelColor;
            this.PointsColorButton.SelectedColor = template.pointsColor;
            this.CursorLinesColorButton.SelectedColor = template.cursorLinesColor;
            this.ParamSet.DisabledTextColorButton.SelectedColor = template.disabledTextColor;
            // The picker shows the crosshair color fully opaque, and the alpha goes to a separate
            // input. For example, ARGB(64,255,0,0) shows as an opaque red with 64 in
            // CrosshairAlpha; CaptureSettings joins the two back together.
            this.ParamSet.CrosshairColorPicker.SelectedColor = System.Drawing.Color.FromArgb(255, template.crosshairAreaColor);
            this.ParamSet.CrosshairAlpha.Value = (int)template.crosshairAreaColor.A;
        }
        /// <summary>
        /// Selecting tab 1 replaces the period inputs with the values of a new CointegrationParams.
        /// Selecting tab 0 replaces the color pickers with those of a new SpreadViewTemplate.
        /// Either way, any edits on that tab are discarded, and the two held objects are untouched
        /// until CaptureSettings runs.
        /// </summary>
        private void OnTabSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.ParamSet.SettingsTabs.SelectedTabIndex == 1)
            {
                lorriTix.CointegrationParams defaults = new lorriTix.CointegrationParams();
                this.ApplyCointegrationParams(defaults);
            }
            if (this.ParamSet.SettingsTabs.SelectedTabIndex == 0)
            {
                lorriTix.SpreadViewTemplate defaults = new lorriTix.SpreadViewTemplate();
                this.ApplyTemplateColors(defaults);
            }
        }
        /// <summary>
        /// Writes every input back into the held objects. If either object is null, nothing is
        /// written, so a partial update of only one object cannot happen.
        /// </summary>
        private void CaptureSettings(object sender, System.EventArgs e)
        {
            if (this.ActiveParams == null || this.ActiveTemplate == null)
            {
                return;
            }
            this.ActiveParams.paramNumBars = this.NumBarsInput.Value;
            this.ActiveParams.paramRSquaredPeriod = this.ParamSet.RSquaredPeriodInput.Value;
            this.ActiveParams.paramSineWavePeriod = this.SinePeriodInput.Value;
            this.ActiveParams.paramRSIPeriod = this.ParamSet.RsiPeriodInput.Value;
            this.ActiveParams.paramMACDShortCycle = this.ParamSet.MacdShortInput.Value;
            this.ActiveParams.paramMACDLongCycle = this.ParamSet.MacdLongInput.Value;
            this.ActiveParams.paramMACDSignal = this.ParamSet.MacdSignalInput.Value;
            this.ActiveTemplate.backgroundColorTop = this.ParamSet.BackgroundTopButton.SelectedColor;
            this.ActiveTemplate.backgroundColorBottom = this.BackgroundBottomButton.SelectedColor;
            this.ActiveTemplate.areaBackgroundTop = this.AreaBackgroundTopButton.SelectedColor;
            this.ActiveTemplate.areaBackgroundBottom = this.ParamSet.AreaBackgroundBottomButton.SelectedColor;
            this.ActiveTemplate.foregroundColor = this.ForegroundColorButton.SelectedColor;
            this.ActiveTemplate.gridColor = this.GridColorButton.SelectedColor;
            this.ActiveTemplate.primarySeriesColor = this.PrimarySeriesColorButton.SelectedColor;
            this.ActiveTemplate.symbol0Color = this.SecondColorPicker.SelectedColor;
            this.ActiveTemplate.symbol1Color = this.ParamSet.Symbol1ColorButton.SelectedColor;
            this.ActiveTemplate.upLevelColor = this.FourthColorPicker.SelectedColor;
            this.ActiveTemplate.downLevelColor = this.DownLevelColorButton.SelectedColor;
            this.ActiveTemplate.criticalLevelColor = this.CriticalLevelColorButton.SelectedColor;
            this.ActiveTemplate.pointsColor = this.PointsColorButton.SelectedColor;
            this.ActiveTemplate.cursorLinesColor = this.CursorLinesColorButton.SelectedColor;
            this.ActiveTemplate.disabledTextColor = this.ParamSet.DisabledTextColorButton.SelectedColor;
            // Recombines the opaque picker color with the separate alpha value, undoing the split
            // made in ApplyTemplateColors.
            this.ActiveTemplate.crosshairAreaColor = System.Drawing.Color.FromArgb(this.ParamSet.CrosshairAlpha.Value, this.ParamSet.CrosshairColorPicker.SelectedColor);
        }
        /// <summary>
        /// Keeps the form at least 415 by 503 pixels. A form resized to 300 by 600 becomes 415 by
        /// 600, and larger sizes are kept as they are.
        /// </summary>
        private void RestoreFormSize(object sender, System.EventArgs e)
        {
            int width = System.Math.Max(415, this.Width);
            int height = System.Math.Max(503, this.Height);
            System.Drawing.Size size = new System.Drawing.Size(width, height);
            base.Size = size;
        }
        /// <summary>
        /// Disposes the designer component container only on explicit disposal, not during
        /// finalization, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.Components != null)
            {
                this.Components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Holds the controls reached through ParamSet in this file, such as the tab strip, several
        /// period inputs and several color pickers. It is created at construction, so those members
        /// can be reached from the constructor on.
        /// </summary>
        private lorriTix.CointegrationParams.ControlSet ParamSet = new lorriTix.CointegrationParams.ControlSet();
        /// <summary>
        /// Container for designer-created components; it may stay null, which is why Dispose checks
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer Components = null;
        private beeUI.beeTableLayoutPanel MainLayout;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label SinePeriodLabel;
        private System.Windows.Forms.Label RsiPeriodLabel;
        private System.Windows.Forms.Label HintLabel;
        private System.Windows.Forms.Label MacdLongLabel;
        private System.Windows.Forms.Label MacdSignalLabel;
        private System.Windows.Forms.Label ActionLabel;
        private DevComponents.DotNetBar.ButtonX ActionButton;
        private beeUI.beeTableLayoutPanel ColorLayout;
        private beeUI.beeTableLayoutPanel CrosshairLayout;
        private System.Windows.Forms.Label CrosshairLabel;
        /// <summary>
        /// Despite the name, this field is a Label; the crosshair color and alpha are read from
        /// ParamSet.CrosshairColorPicker and ParamSet.CrosshairAlpha.
        /// </summary>
        private System.Windows.Forms.Label CrosshairColorButton;
        private System.Windows.Forms.Label CrosshairAlphaInput;
        private DevComponents.DotNetBar.PanelEx BackgroundPanel;
        private DevComponents.DotNetBar.PanelEx AreaPanel;
        private DevComponents.DotNetBar.ColorPickerButton BackgroundBottomButton;
        private DevComponents.DotNetBar.ColorPickerButton AreaBackgroundTopButton;
        private DevComponents.DotNetBar.ColorPickerButton ForegroundColorButton;
        private DevComponents.DotNetBar.ColorPickerButton GridColorButton;
        private DevComponents.DotNetBar.ColorPickerButton PrimarySeriesColorButton;
        private DevComponents.DotNetBar.ColorPickerButton SecondColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton PointsColorButton;
        private DevComponents.DotNetBar.ColorPickerButton CriticalLevelColorButton;
        private DevComponents.DotNetBar.ColorPickerButton FourthColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton DownLevelColorButton;
        private DevComponents.DotNetBar.ColorPickerButton CursorLinesColorButton;
        /// <summary>
        /// NumBarsInput and SinePeriodInput are read and written directly on the form, while the
        /// other period inputs are reached through ParamSet.
        /// </summary>
        private DevComponents.Editors.IntegerInput NumBarsInput;
        private DevComponents.Editors.IntegerInput SinePeriodInput;
        private System.Windows.Forms.Label HeaderLabel1;
        private System.Windows.Forms.Label HeaderLabel2;
        private System.Windows.Forms.Label HeaderLabel3;
    }
}
