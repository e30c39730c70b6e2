/*
 * Shows a payoff chart template's colours on a grid of colour picker buttons and writes the user's
 * choices back into the template. DisplaySettings fills the buttons from the template and
 * ApplySettings copies them back, so calling ApplySettings without a prior DisplaySettings writes
 * whatever the buttons hold at that moment. The crosshair colour is split into an opaque colour on
 * a button and its alpha on a slider, and the two are joined again on apply. The remaining static
 * helpers each read or set one member of a chart, template, UI or data object, and several pick
 * that member by XORing two key arguments.
 */
namespace Support
{
    using IxroLio.Payoff.Controls;
    using IxroLio.Payoff.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using galdaLio.Portfolio;
    using galdaLio.Strategies;
    using DevComponents.DotNetBar;

    internal sealed partial class PayoffColorSettingsPanel : UserControl, IPayoffSettingsView
    {
        /// <summary>
        /// Grid that holds every label, button and the slider; InitializeComponent places labels in
        /// column 1 spanning two columns and buttons in column 3, on rows 1 to 11.
        /// </summary>
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private Label underlyingLabel;
        private Label lossLabel;
        private Label foregroundLabel;
        private Label zeroLabel;
        /// <summary>
        /// These buttons are internal, so other code in the assembly can read or preset their
        /// SelectedColor directly.
        /// </summary>
        internal ColorPickerButton UnderlyingColorButton;
        internal ColorPickerButton ProfitColorButton;
        internal ColorPickerButton LossColorButton;
        internal ColorPickerButton BreakEvenColorButton;
        internal ColorPickerButton ForegroundColorButton;
        internal ColorPickerButton DisabledColorButton;
        internal ColorPickerButton GridColorButton;
        internal ColorPickerButton ZeroColorButton;
        internal ColorPickerButton CursorLinesColorButton;
        private Label colorHeaderLabel;
        private Label crosshairLabel;
        /// <summary>
        /// Shows only the RGB part of the crosshair background; its alpha lives in
        /// crosshairAlphaSlider.
        /// </summary>
        private ColorPickerButton crosshairColorButton;
        /// <summary>
        /// Holds the crosshair alpha; its Maximum of 255 keeps the value inside the 0 to 255 range
        /// that Color.FromArgb accepts in ApplySettings.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider crosshairAlphaSlider;
        /// <summary>
        /// Holds the shared labels that InitializeComponent creates and places, plus the Components
        /// container that Dispose releases.
        /// </summary>
        private frmComparisonPayoffSettings.FormControls formControls;

        /// <summary>
        /// Runs once per type, before the first instance or static member is used, so this call
        /// always happens before any InitializeComponent runs.
        /// </summary>
        static PayoffColorSettingsPanel()
        {
            PayoffSettingsControl.EnsureResourceResolver();
        }

        public PayoffColorSettingsPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// With a null context or template, returns at once and leaves every button as it was;
        /// otherwise each button takes one template colour.
        /// </summary>
        public void DisplaySettings(StrategyContext context, PayoffChartTemplate settings, PortfolioViewHistoryDataSettings historySettings)
        {
            if (context == null || settings == null)
            {
                return;
            }
            this.UnderlyingColorButton.SelectedColor = ctlPortfolioHistoryDataColors.GetTemplateColor(settings, 368, 'ė');
            this.ProfitColorButton.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(settings, 'Ń', 'ŧ');
            this.LossColorButton.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(settings, '̠', '̊');
            this.BreakEvenColorButton.SelectedColor = ColorSettingsPanel.GetTemplateColor(settings, 609, 626);
            this.ForegroundColorButton.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(settings, '\u009D', '\u0083');
            this.GridColorButton.SelectedColor = ctlPortfolioHistoryDataColors.GetTemplateColor(settings, 535, 'ɷ');
            this.ZeroColorButton.SelectedColor = settings.ZeroColor;
            this.CursorLinesColorButton.SelectedColor = settings.CursorLinesColor;
            this.DisabledColorButton.SelectedColor = settings.DisabledColor;
            // The button gets a fully opaque copy and the slider gets the alpha, e.g. a background
            // of ARGB (128, 10, 20, 30) shows as (255, 10, 20, 30) with the slider at 128.
            this.crosshairColorButton.SelectedColor = Color.FromArgb(0xff, settings.CrosshairBackground);
            this.crosshairAlphaSlider.Value = settings.CrosshairBackground.A;
        }

        /// <summary>
        /// Returns false after logging when context or template is null, and then writes nothing;
        /// otherwise copies every button into the template and returns true.
        /// </summary>
        public bool ApplySettings(StrategyContext context, PayoffChartTemplate settings, PortfolioViewHistoryDataSettings historySettings)
        {
            if (context == null || settings == null)
            {
                IxroLio.Payoff.Resources.ctlXHistoryRiskReward.LogMessage<object, zalneBex.Logger>(ctlChartsCompound.GetLogger(353, 'Ď'), ctlChartsCompound.DecodeStringTable(null, 8, 5L, 925477727), '̫', 842);
                return false;
            }
            settings.BackgroundColorTop = this.UnderlyingColorButton.SelectedColor;
            ctlXHistoryRiskReward.ApplyChartColors(settings, this.ProfitColorButton.SelectedColor, 'ú', 172);
            frmComparisonPayoffSettings.ApplyChartColors(settings, this.LossColorButton.SelectedColor, 38, 11);
            ctlXHistoryRiskReward.ApplyChartColors(settings, this.BreakEvenColorButton.SelectedColor, '\u0097', 192);
            settings.ForegroundColor = this.ForegroundColorButton.SelectedColor;
            settings.GridColor = this.GridColorButton.SelectedColor;
            settings.ZeroColor = this.ZeroColorButton.SelectedColor;
            settings.CursorLinesColor = this.CursorLinesColorButton.SelectedColor;
            settings.DisabledColor = this.DisabledColorButton.SelectedColor;
            // Rejoins the slider alpha with the button's RGB, so with the slider at 128 and a
            // button colour of (255, 10, 20, 30) the stored value is (128, 10, 20, 30).
            settings.CrosshairBackground = Color.FromArgb(this.crosshairAlphaSlider.Value, this.crosshairColorButton.SelectedColor);
            return true;
        }

        /// <summary>
        /// Releases the formControls component container only on an explicit dispose, then lets the
        /// base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.formControls.Components != null))
            {
                this.formControls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, suspends layout while the grid is filled and the resources are
        /// applied, then resumes and performs a single layout pass. The slider moves in steps of 16
        /// across 0 to 255 and starts at 0 until DisplaySettings sets it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PayoffColorSettingsPanel));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.underlyingLabel = new Label();
            this.formControls.TopLabel = new Label();
            this.lossLabel = new Label();
            this.formControls.MiddleLabel = new Label();
            this.foregroundLabel = new Label();
            this.formControls.BottomLabel = new Label();
            this.zeroLabel = new Label();
            this.formControls.LeftLabel = new Label();
            this.formControls.RightLabel = new Label();
            this.UnderlyingColorButton = new ColorPickerButton();
            this.ProfitColorButton = new ColorPickerButton();
            this.LossColorButton = new ColorPickerButton();
            this.BreakEvenColorButton = new ColorPickerButton();
            this.ForegroundColorButton = new ColorPickerButton();
            this.DisabledColorButton = new ColorPickerButton();
            this.GridColorButton = new ColorPickerButton();
            this.ZeroColorButton = new ColorPickerButton();
            this.CursorLinesColorButton = new ColorPickerButton();
            this.colorHeaderLabel = new Label();
            this.formControls.NoteLabel = new Label();
            this.crosshairLabel = new Label();
            this.crosshairColorButton = new ColorPickerButton();
            this.crosshairAlphaSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = ColorSettingsControl.ResolveSeriesColor(203, 235);
            resources.ApplyResources(this.tableLayoutPanel, ctlXHistoryRiskReward.DecodeString(5, 2, 1851093176));
            this.tableLayoutPanel.Controls.Add(this.underlyingLabel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.formControls.TopLabel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lossLabel, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.formControls.MiddleLabel, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.foregroundLabel, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.formControls.BottomLabel, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.zeroLabel, 1, 9);
            this.tableLayoutPanel.Controls.Add(this.formControls.LeftLabel, 1, 10);
            this.tableLayoutPanel.Controls.Add(this.formControls.RightLabel, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.UnderlyingColorButton, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.ProfitColorButton, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.LossColorButton, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.BreakEvenColorButton, 3, 5);
            this.tableLayoutPanel.Controls.Add(this.ForegroundColorButton, 3, 6);
            this.tableLayoutPanel.Controls.Add(this.DisabledColorButton, 3, 7);
            this.tableLayoutPanel.Controls.Add(this.GridColorButton, 3, 8);
            this.tableLayoutPanel.Controls.Add(this.ZeroColorButton, 3, 9);
            this.tableLayoutPanel.Controls.Add(this.CursorLinesColorButton, 3, 10);
            this.tableLayoutPanel.Controls.Add(this.colorHeaderLabel, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.formControls.NoteLabel, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.crosshairLabel, 1, 11);
            this.tableLayoutPanel.Controls.Add(this.crosshairColorButton, 3, 11);
            this.tableLayoutPanel.Controls.Add(this.crosshairAlphaSlider, 4, 11);
            this.tableLayoutPanel.Name = ctlXHistoryRiskReward.DecodeString(2, 2, 1851093176);
            // 
            // underlyingLabel
            // 
            resources.ApplyResources(this.underlyingLabel, ctlXHistoryRiskReward.DecodeString(4, 8, 1851093174));
            this.tableLayoutPanel.SetColumnSpan(this.underlyingLabel, 2);
            this.underlyingLabel.Name = ctlXHistoryRiskReward.DecodeString(5, 6, 1851093176);
            // 
            // TopLabel
            // 
            resources.ApplyResources(this.formControls.TopLabel, frmComparisonPayoffSettings.DecodeString(null, 1854200701, 7));
            this.tableLayoutPanel.SetColumnSpan(this.formControls.TopLabel, 2);
            this.formControls.TopLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200700, 6);
            // 
            // lossLabel
            // 
            resources.ApplyResources(this.lossLabel, ctlChartsCompound.DecodeStringTable(null, 7, 9L, 925477694));
            this.tableLayoutPanel.SetColumnSpan(this.lossLabel, 2);
            this.lossLabel.Name = ctlChartsCompound.DecodeStringTable(null, 8, 3L, 925477681);
            // 
            // MiddleLabel
            // 
            resources.ApplyResources(this.formControls.MiddleLabel, frmComparisonPayoffSettings.DecodeString(null, 1854200702, 8));
            this.tableLayoutPanel.SetColumnSpan(this.formControls.MiddleLabel, 2);
            this.formControls.MiddleLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200693, 3);
            // 
            // foregroundLabel
            // 
            resources.ApplyResources(this.foregroundLabel, ctlChartsCompound.DecodeStringTable(null, 1, 12L, 925477668));
            this.tableLayoutPanel.SetColumnSpan(this.foregroundLabel, 2);
            this.foregroundLabel.Name = ctlChartsCompound.DecodeStringTable(null, 4, 7L, 925477665);
            // 
            // BottomLabel
            // 
            resources.ApplyResources(this.formControls.BottomLabel, ctlChartsCompound.DecodeStringTable(null, 5, 12L, 925477688));
            this.tableLayoutPanel.SetColumnSpan(this.formControls.BottomLabel, 2);
            this.formControls.BottomLabel.Name = ctlChartsCompound.DecodeStringTable(null, 4, 5L, 925477689);
            // 
            // zeroLabel
            // 
            resources.ApplyResources(this.zeroLabel, ctlChartsCompound.DecodeStringTable(null, 0, 7L, 925477787));
            this.tableLayoutPanel.SetColumnSpan(this.zeroLabel, 2);
            this.zeroLabel.Name = ctlChartsCompound.DecodeStringTable(null, 3, 10L, 925477784);
            // 
            // LeftLabel
            // 
            resources.ApplyResources(this.formControls.LeftLabel, frmComparisonPayoffSettings.DecodeString(null, 1854200698, 4));
            this.tableLayoutPanel.SetColumnSpan(this.formControls.LeftLabel, 2);
            this.formControls.LeftLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200694, 8);
            // 
            // RightLabel
            // 
            resources.ApplyResources(this.formControls.RightLabel, ctlXHistoryRiskReward.DecodeString(0, 2, 1851094123));
            this.tableLayoutPanel.SetColumnSpan(this.formControls.RightLabel, 2);
            this.formControls.RightLabel.Name = ctlXHistoryRiskReward.DecodeString(2, 6, 1851094127);
            // 
            // UnderlyingColorButton
            // 
            this.UnderlyingColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.UnderlyingColorButton, ctlXHistoryRiskReward.DecodeString(13, 3, 1851094200));
            this.UnderlyingColorButton.Image = (Image)resources.GetObject(ctlChartsCompound.DecodeStringTable(null, 5, 8L, 925477762));
            this.UnderlyingColorButton.Name = ctlXHistoryRiskReward.DecodeString(7, 0, 1851094203);
            this.UnderlyingColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.UnderlyingColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // ProfitColorButton
            // 
            this.ProfitColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.ProfitColorButton, ctlChartsCompound.DecodeStringTable(null, 4, 6L, 925478874));
            this.ProfitColorButton.Image = (Image)resources.GetObject(ctlXHistoryRiskReward.DecodeString(14, 3, 1851093067));
            this.ProfitColorButton.Name = ctlChartsCompound.DecodeStringTable(null, 2, 13L, 925478876);
            this.ProfitColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.ProfitColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // LossColorButton
            // 
            this.LossColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.LossColorButton, ctlXHistoryRiskReward.DecodeString(15, 6, 1851094133));
            this.LossColorButton.Image = (Image)resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854200744, 6));
            this.LossColorButton.Name = ctlXHistoryRiskReward.DecodeString(6, 2, 1851094129);
            this.LossColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.LossColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // BreakEvenColorButton
            // 
            this.BreakEvenColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.BreakEvenColorButton, ctlChartsCompound.DecodeStringTable(null, 8, 11L, 925478788));
            this.BreakEvenColorButton.Image = (Image)resources.GetObject(ctlChartsCompound.DecodeStringTable(null, 3, 10L, 925477769));
            this.BreakEvenColorButton.Name = ctlChartsCompound.DecodeStringTable(null, 4, 14L, 925478792);
            this.BreakEvenColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.BreakEvenColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // ForegroundColorButton
            // 
            this.ForegroundColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.ForegroundColorButton, ctlChartsCompound.DecodeStringTable(null, 7, 0L, 925478788));
            this.ForegroundColorButton.Image = (Image)resources.GetObject(ctlXHistoryRiskReward.DecodeString(14, 4, 1851093079));
            this.ForegroundColorButton.Name = ctlChartsCompound.DecodeStringTable(null, 0, 13L, 925478787);
            this.ForegroundColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.ForegroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // DisabledColorButton
            // 
            this.DisabledColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.DisabledColorButton, frmComparisonPayoffSettings.DecodeString(null, 1854201574, 8));
            this.DisabledColorButton.Image = (Image)resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854200797, 4));
            this.DisabledColorButton.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201577, 7);
            this.DisabledColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.DisabledColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // GridColorButton
            // 
            this.GridColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.GridColorButton, ctlXHistoryRiskReward.DecodeString(11, 7, 1851093158));
            this.GridColorButton.Image = (Image)resources.GetObject(ctlChartsCompound.DecodeStringTable(null, 7, 1L, 925477878));
            this.GridColorButton.Name = ctlXHistoryRiskReward.DecodeString(9, 6, 1851093159);
            this.GridColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.GridColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // ZeroColorButton
            // 
            this.ZeroColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.ZeroColorButton, ctlChartsCompound.DecodeStringTable(null, 6, 0L, 925478867));
            this.ZeroColorButton.Image = (Image)resources.GetObject(ctlXHistoryRiskReward.DecodeString(4, 8, 1851093078));
            this.ZeroColorButton.Name = ctlChartsCompound.DecodeStringTable(null, 3, 9L, 925478870);
            this.ZeroColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.ZeroColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // CursorLinesColorButton
            // 
            this.CursorLinesColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.CursorLinesColorButton, ctlXHistoryRiskReward.DecodeString(4, 1, 1851094127));
            this.CursorLinesColorButton.Image = (Image)resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854200770, 6));
            this.CursorLinesColorButton.Name = ctlXHistoryRiskReward.DecodeString(15, 3, 1851094125);
            this.CursorLinesColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.CursorLinesColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorHeaderLabel
            // 
            resources.ApplyResources(this.colorHeaderLabel, frmComparisonPayoffSettings.DecodeString(null, 1854201103, 1));
            this.colorHeaderLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201098, 4);
            // 
            // NoteLabel
            // 
            resources.ApplyResources(this.formControls.NoteLabel, frmComparisonPayoffSettings.DecodeString(null, 1854201117, 2));
            this.formControls.NoteLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201117, 2);
            // 
            // crosshairLabel
            // 
            resources.ApplyResources(this.crosshairLabel, frmComparisonPayoffSettings.DecodeString(null, 1854201120, 2));
            this.tableLayoutPanel.SetColumnSpan(this.crosshairLabel, 2);
            this.crosshairLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201126, 4);
            // 
            // crosshairColorButton
            // 
            this.crosshairColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.crosshairColorButton, frmComparisonPayoffSettings.DecodeString(null, 1854201147, 8));
            this.crosshairColorButton.Image = (Image)resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854200775, 8));
            this.crosshairColorButton.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201140, 7);
            this.crosshairColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.crosshairColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // crosshairAlphaSlider
            // 
            this.crosshairAlphaSlider.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.crosshairAlphaSlider, frmComparisonPayoffSettings.DecodeString(null, 1854201101, 4));
            this.crosshairAlphaSlider.LabelVisible = false;
            this.crosshairAlphaSlider.Maximum = 255;
            this.crosshairAlphaSlider.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201101, 4);
            this.crosshairAlphaSlider.Step = 16;
            this.crosshairAlphaSlider.Style = eDotNetBarStyle.StyleManagerControlled;
            this.crosshairAlphaSlider.Value = 0;
            // 
            // PayoffColorSettingsPanel
            // 
            resources.ApplyResources(this, ctlXHistoryRiskReward.DecodeString(7, 5, 1851094018));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = ctlChartsCompound.DecodeStringTable(null, 4, 7L, 925478472);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the larger of the first two values; third and key take no part, so (3, 7, 100,
        /// 'x') gives 7.
        /// </summary>
        internal static int MaxOfPair(int first, int second, int third, char key)
        {
            return Math.Max(first, second);
        }

        /// <summary>
        /// Picks the flag from key1 XOR key2 minus 80; an XOR of 83 gives case 3, ShowLegs. Any XOR
        /// outside 80 to 90 falls to the default and returns true.
        /// </summary>
        internal static bool GetDisplayFlag<T0>(T0 template, char key1, char key2) where T0 : PayoffChartTemplate
        {
            switch ((key1 ^ key2) - 80)
            {
                case 0:
                    return template.SyncAtNow;

                case 1:
                    return template.ShowUnderlyingExcursion;

                case 2:
                    return template.ShowBEPs;

                case 3:
                    return template.ShowLegs;

                case 4:
                    return template.ShowMontecarloLines;

                case 5:
                    return template.ShowAtExpiry;

                case 6:
                    return template.ShowGreek;

                case 7:
                    return template.ShowInitialExposure;

                case 8:
                    return template.ShowRealMarket;

                case 9:
                    return template.ShowStandardDeviations;

                case 10:
                    return template.ShowInfoBar;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns true when the != operator defined for these types reports the two selections as
        /// different.
        /// </summary>
        internal static bool SymbolSelectionsDiffer<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            return first != second;
        }

        internal static DateTime GetFixedAnalysisDate<T0>(T0 template, char key1, short key2) where T0 : PayoffChartTemplate
        {
            return template.FixedAnalysisDate;
        }

        internal static void ApplyDisplayFormat<T0>(T0 numericBox, short key1, int key2) where T0 : beeUI.beeDoubleInput
        {
            numericBox.SetDisplayFormat();
        }

        internal static string GetCurrencySymbol<T0>(T0 info, char key1, short key2) where T0 : StrategyMonetaryExchangeInfo
        {
            return info.CurrencySymbol;
        }

        /// <summary>
        /// Case 0 comes from an XOR of 106 and case 1 from 107; every other pair of keys returns
        /// false.
        /// </summary>
        internal static bool GetBoolOption<T0>(T0 template, char key1, int key2) where T0 : PayoffChartTemplate
        {
            switch ((key2 ^ key1) - 106)
            {
                case 0:
                    return template.ShowAtNow;

                case 1:
                    return template.GammaScalpingEnabled;

                default:
                    return false;
            }
        }

        internal static object GetTag<T0>(T0 item, char key1, int key2) where T0 : ToolStripItem
        {
            return item.Tag;
        }

        internal static void SetChartBackGradient<T0>(T0 chart, System.Windows.Forms.DataVisualization.Charting.GradientStyle style, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            chart.BackGradientStyle = style;
        }

        internal static void SetSeriesXValueType<T0>(T0 series, System.Windows.Forms.DataVisualization.Charting.ChartValueType valueType, int key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            series.XValueType = valueType;
        }

        internal static TableLayoutControlCollection GetPanelControls<T0>(T0 panel, short key1, int key2) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }

        internal static void AssignStrategy<T0, T1>(T0 calculator, T1 context, short key1, char key2) where T0 : IxroLio.Tools.TriggerLevelsCalculator where T1 : StrategyContext
        {
            calculator.Strategy = context;
        }

        /// <summary>
        /// Subtracts second from first, so the span is negative when first is the earlier time;
        /// 10:30 minus 10:00 gives 30 minutes.
        /// </summary>
        internal static TimeSpan GetTimeDifference(DateTime first, DateTime second, char key1, int key2)
        {
            return first - second;
        }

        internal static DataFeed.BarSerie GetHistoricalBars<T0>(T0 underlying, short key1, short key2) where T0 : galdaLio.Underlyings.Underlying
        {
            return underlying.HistoricalData;
        }

        internal static void RedrawPart<T0>(T0 part, int key1, int key2) where T0 : IxroLio.UI.AbstractPartControl
        {
            part.FullRedraw();
        }

        internal static string GetCurrencyString<T0>(T0 context, double value, int key1, char key2) where T0 : StrategyContext
        {
            return context.GetStrategyCurrencyString(value);
        }

        internal static System.Windows.Forms.DataVisualization.Charting.ChartElementType GetChartElementType<T0>(T0 result, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.HitTestResult
        {
            return result.ChartElementType;
        }

        /// <summary>
        /// A format object that is not a string becomes null through the as cast, and string.Format
        /// then throws ArgumentNullException.
        /// </summary>
        internal static string FormatText<T0, T1, T2>(T1 format, T0 arg0, T2 arg1, char key1, char key2) where T1 : class
        {
            return string.Format(format as string, arg0, arg1);
        }

        internal static StrategyRedrawMode GetRedrawMode<T0>(T0 context, char key1, char key2) where T0 : StrategyContext
        {
            return context.RedrawMode;
        }

        /// <summary>
        /// A seriesName that is not a string is stored as null.
        /// </summary>
        internal static void SetLegendSeriesName<T0, T1>(T1 item, T0 seriesName, char key1, char key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            item.SeriesName = seriesName as string;
        }

        /// <summary>
        /// An XOR of 120 to 122 selects one of the three colours; any other pair returns
        /// default(Color), which is Color.Empty.
        /// </summary>
        internal static Color GetSettingColor<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewPayoffSettings
        {
            switch ((key2 ^ key1) - 120)
            {
                case 0:
                    return settings.PositiveValueColor;

                case 1:
                    return settings.DisabledColor;

                case 2:
                    return settings.ForegroundColor;

                default:
                    return default(Color);
            }
        }

        internal static SubItemsCollection GetSubItems<T0>(T0 item, int key1, char key2) where T0 : BaseItem
        {
            return item.SubItems;
        }

        /// <summary>
        /// An XOR of 102 to 107 selects the member to set, e.g. 103 sets AtExpirySeriesColor; any
        /// other pair leaves the template unchanged, since there is no default case.
        /// </summary>
        internal static void ApplyChartColors<T0>(T0 template, Color color, char key1, int key2) where T0 : PayoffChartTemplate
        {
            switch ((key2 ^ key1) - 102)
            {
                case 0:
                    template.BackgroundColorTop = color;
                    break;

                case 1:
                    template.AtExpirySeriesColor = color;
                    break;

                case 2:
                    template.AtNowSeriesColor = color;
                    break;

                case 3:
                    template.PaperTradingAtExpirySeriesColor = color;
                    break;

                case 4:
                    template.OpenInterestCallColor = color;
                    break;

                case 5:
                    template.CrosshairBackground = color;
                    break;
            }
        }

        internal static void SetPanelCanvasColor<T0>(T0 panel, Color color, short key1, char key2) where T0 : PanelControl
        {
            panel.CanvasColor = color;
        }

        /// <summary>
        /// Stores the day count as given, with no range check.
        /// </summary>
        internal static void SetStddevDays<T0>(T0 template, int days, char key1, int key2) where T0 : PayoffChartTemplate
        {
            template.StddevDays = days;
        }
    }
}
