/*
 * A WinForms user control that lets the user view and change the signal colors of a
 * ChartSignalsStyle, with one color picker per signal kind. A caller pushes a style into the
 * pickers with ShowColorsFrom and later copies the pickers' choices back with ReadColorsInto; both
 * methods do nothing for a null style. The reset button shows the colors of a freshly constructed
 * ChartSignalsStyle but writes to no style, so a reset reaches a style only when ReadColorsInto
 * runs afterwards. The class also hosts static generic wrappers, each of which reads or writes one
 * property or calls one method on another library type, plus a nested field holder,
 * ControlHandles.
 */
namespace App.PriceStyles
{
    using miraFen;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Security;
    using System.Windows.Forms;

    internal sealed class SignalColorPanel : UserControl
    {
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        private Label primaryHeaderLabel;
        private Label secondaryHeaderLabel;
        private Label longLabel;
        private Label exitLabel;
        private Label exactHeaderLabel;
        private Label entryLabel;
        private Label takeProfitLabel;
        private ColorPickerButton longPrimaryColorPicker;
        private ColorPickerButton shortPrimaryColorPicker;
        private ColorPickerButton shortSecondaryColorPicker;
        private ColorPickerButton trailingStopColorPicker;
        private ButtonX resetButton;
        private beeTableLayoutPanel tableLayoutPanel;
        private PanelEx panel;
        private Label shortLabel;
        private Label exactExitLabel;
        private Label stopLossLabel;
        private Label trailingStopLabel;
        private ColorPickerButton longSecondaryColorPicker;
        private ColorPickerButton exitPrimaryColorPicker;
        private ColorPickerButton exitSecondaryColorPicker;
        private ColorPickerButton longExactColorPicker;
        private ColorPickerButton exitExactColorPicker;
        private ColorPickerButton stopLossColorPicker;
        private ColorPickerButton takeProfitColorPicker;

        /// <summary>
        /// All child controls, their layout and the reset button's Click handler are created in
        /// InitializeComponent, so the pickers exist before ShowColorsFrom or ReadColorsInto can be
        /// called.
        /// </summary>
        public SignalColorPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies colors from the given style into the pickers. A null style leaves every picker as
        /// it was. The first seven pickers are filled through a shared helper, and the last four
        /// get SelectedColor assigned directly.
        /// </summary>
        public void ShowColorsFrom(ChartSignalsStyle style)
        {
            if (style != null)
            {
                miraFen.ctlStrategySettingsBrokerCosts.ႥႥ<ColorPickerButton>(this.longPrimaryColorPicker, style.ColorLongPrimary, 'Ȱ', 'Ȥ');
                miraFen.ctlStrategySettingsBrokerCosts.ႥႥ<ColorPickerButton>(this.longSecondaryColorPicker, style.ColorLongSecondary, 'V', 'B');
                miraFen.ctlStrategySettingsBrokerCosts.ႥႥ<ColorPickerButton>(this.shortPrimaryColorPicker, style.ColorShortPrimary, 'ͩ', 'ͽ');
                miraFen.ctlStrategySettingsBrokerCosts.ႥႥ<ColorPickerButton>(this.shortSecondaryColorPicker, style.ColorShortSecondary, 'Ų', 'Ŧ');
                miraFen.ctlStrategySettingsBrokerCosts.ႥႥ<ColorPickerButton>(this.exitPrimaryColorPicker, style.ColorExitPrimary, 'Ɓ', 'ƕ');
                miraFen.ctlStrategySettingsBrokerCosts.ႥႥ<ColorPickerButton>(this.exitSecondaryColorPicker, style.ColorExitSecondary, 'Ȼ', 'ȯ');
                miraFen.ctlStrategySettingsBrokerCosts.ႥႥ<ColorPickerButton>(this.longExactColorPicker, style.ColorLongExact, '˔', 'ˀ');
                // These four pickers are set by assigning SelectedColor directly, with no helper
                // in between.
                this.exitExactColorPicker.SelectedColor = style.ColorExitExact;
                this.stopLossColorPicker.SelectedColor = style.ColorStopLossExact;
                this.takeProfitColorPicker.SelectedColor = style.ColorTakeProfitExact;
                this.trailingStopColorPicker.SelectedColor = style.ColorTrailingStopExact;
            }
        }

        /// <summary>
        /// Writes the pickers' current colors into the caller's own style instance, so the caller
        /// sees the changes without any copy being returned. A null style is ignored and nothing is
        /// written.
        /// </summary>
        public void ReadColorsInto(ChartSignalsStyle style)
        {
            if (style != null)
            {
                style.ColorLongPrimary = CandlesPriceStyleForm.GetPickerColor<ColorPickerButton>(this.longPrimaryColorPicker, 'Ȑ', 550);
                style.ColorLongSecondary = CandlesPriceStyleForm.GetPickerColor<ColorPickerButton>(this.longSecondaryColorPicker, 'ǥ', 467);
                style.ColorShortPrimary = CandlesPriceStyleForm.GetPickerColor<ColorPickerButton>(this.shortPrimaryColorPicker, 'ā', 311);
                style.ColorShortSecondary = CandlesPriceStyleForm.GetPickerColor<ColorPickerButton>(this.shortSecondaryColorPicker, 'ʐ', 678);
                style.ColorExitPrimary = CandlesPriceStyleForm.GetPickerColor<ColorPickerButton>(this.exitPrimaryColorPicker, 'ł', 372);
                style.ColorExitSecondary = CandlesPriceStyleForm.GetPickerColor<ColorPickerButton>(this.exitSecondaryColorPicker, '̙', 815);
                style.ColorLongExact = CandlesPriceStyleForm.GetPickerColor<ColorPickerButton>(this.longExactColorPicker, 'Ƞ', 534);
                style.ColorShortExact = CandlesPriceStyleForm.GetPickerColor<ColorPickerButton>(this.longExactColorPicker, '\u0001', 55);
                // The exact exit, stop-loss, take-profit and trailing-stop colors are read
                // straight from SelectedColor.
                style.ColorExitExact = this.exitExactColorPicker.SelectedColor;
                style.ColorStopLossExact = this.stopLossColorPicker.SelectedColor;
                style.ColorTakeProfitExact = this.takeProfitColorPicker.SelectedColor;
                style.ColorTrailingStopExact = this.trailingStopColorPicker.SelectedColor;
            }
        }

        /// <summary>
        /// Handles the reset button's Click event and fills the pickers from a new default
        /// ChartSignalsStyle. No style is modified until ReadColorsInto is called.
        /// </summary>
        public void ApplyButtonClick(object sender, EventArgs e)
        {
            this.ShowColorsFrom(new ChartSignalsStyle());
        }

        /// <summary>
        /// Standard dispose pattern: managed components are released only when disposing is true,
        /// and the base class is always given the call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. Labels and color pickers go into the table layout panel, the
        /// table goes into the PanelEx, and the panel is added to this control. The reset button
        /// spans 4 table columns and its Click is wired to ApplyButtonClick. Each picker uses
        /// SelectedColorImageRectangle (2, 2, 12, 12), which paints the chosen color as a 12×12
        /// swatch inset 2 pixels into the button image. The closing ResumeLayout(false) calls turn
        /// layout back on without forcing an immediate pass, and the table alone gets an explicit
        /// PerformLayout once all its children are present.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignalColorPanel));
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.primaryHeaderLabel = new Label();
            this.secondaryHeaderLabel = new Label();
            this.longLabel = new Label();
            this.shortLabel = new Label();
            this.exitLabel = new Label();
            this.exactHeaderLabel = new Label();
            this.entryLabel = new Label();
            this.exactExitLabel = new Label();
            this.stopLossLabel = new Label();
            this.takeProfitLabel = new Label();
            this.trailingStopLabel = new Label();
            this.longPrimaryColorPicker = new ColorPickerButton();
            this.longSecondaryColorPicker = new ColorPickerButton();
            this.shortPrimaryColorPicker = new ColorPickerButton();
            this.shortSecondaryColorPicker = new ColorPickerButton();
            this.exitPrimaryColorPicker = new ColorPickerButton();
            this.exitSecondaryColorPicker = new ColorPickerButton();
            this.longExactColorPicker = new ColorPickerButton();
            this.exitExactColorPicker = new ColorPickerButton();
            this.stopLossColorPicker = new ColorPickerButton();
            this.takeProfitColorPicker = new ColorPickerButton();
            this.trailingStopColorPicker = new ColorPickerButton();
            this.resetButton = new ButtonX();
            this.panel = new PanelEx();
            FootprintSettingsForm.ShowControl<Control>(this.tableLayoutPanel, '±', 146);
            FootprintSettingsForm.ShowControl<Control>(this.panel, '\u0006', 37);
            FootprintSettingsForm.SuspendAndRefresh<Control>(this, 907, 972);
            PriceStyleSettingsForm3.SetControlColor<Control>(this.tableLayoutPanel, miraFen.Resources.frmStrategySettings.Ⴄ(185, 146), 672, 644);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.tableLayoutPanel, miraFen.Properties.Resources.Ⴄ(null, 0, 1934101968), 217, 164);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 18, '\u0001'), this.primaryHeaderLabel, 2, 1, 'ȹ', 638);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 530, 'ȁ'), this.secondaryHeaderLabel, 5, 1, '\u000E', 73);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 919, '΄'), this.longLabel, 1, 2, 'ͨ', 815);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 524, 'ȟ'), this.shortLabel, 1, 3, 'ç', 160);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 638, 'ɭ'), this.exitLabel, 1, 4, 'ɧ', 544);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 206, 'Ý'), this.exactHeaderLabel, 2, 6, 'ή', 1001);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 360, 'Ż'), this.entryLabel, 1, 7, 'Ζ', 977);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 13, '\u001E'), this.exactExitLabel, 1, 8, '\u0092', 213);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 192, 'Ó'), this.stopLossLabel, 1, 9, '͡', 806);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 529, 'Ȃ'), this.takeProfitLabel, 1, 10, 'Ǡ', 423);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 523, 'Ș'), this.trailingStopLabel, 1, 11, 'ť', 290);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 754, 'ˡ'), this.longPrimaryColorPicker, 3, 2, 'ǃ', 388);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 24, '\u000B'), this.longSecondaryColorPicker, 6, 2, 'ο', 1016);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 75, 'X'), this.shortPrimaryColorPicker, 3, 3, 'ȧ', 608);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 490, 'ǹ'), this.shortSecondaryColorPicker, 6, 3, '\u009C', 219);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 311, 'Ĥ'), this.exitPrimaryColorPicker, 3, 4, '̕', 850);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 109, '~'), this.exitSecondaryColorPicker, 6, 4, '\u001F', 88);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 560, 'ȣ'), this.longExactColorPicker, 3, 7, 'Ȉ', 591);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 360, 'Ż'), this.exitExactColorPicker, 3, 8, 'ŗ', 272);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 515, 'Ȑ'), this.stopLossColorPicker, 3, 9, 'ˇ', 640);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 178, '¡'), this.takeProfitColorPicker, 3, 10, 'ľ', 377);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 886, 'ͥ'), this.trailingStopColorPicker, 3, 11, 'ˏ', 648);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.tableLayoutPanel, 474, 'ǉ'), this.resetButton, 3, 13, 'ǅ', 386);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.tableLayoutPanel, miraFen.Properties.Resources.Ⴄ(null, 7, 1934101975), 448, 436);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.primaryHeaderLabel, miraFen.Properties.Resources.Ⴄ(null, 1, 1934101973), 514, 639);
            ComboCell.Ⴄ<TableLayoutPanel, Control>(this.tableLayoutPanel, this.primaryHeaderLabel, 3, '\u001C', '\u0018');
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.primaryHeaderLabel, miraFen.Properties.Resources.Ⴄ(null, 1, 1934101973), 907, 1023);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.secondaryHeaderLabel, RenkoSettingsControl.ႣႨ(2, 5L, 1868265890), 812, 849);
            ComboCell.Ⴄ<TableLayoutPanel, Control>(this.tableLayoutPanel, this.secondaryHeaderLabel, 3, '.', '*');
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.secondaryHeaderLabel, RenkoSettingsControl.ႣႨ(6, 14L, 1868265894), 706, 694);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.longLabel, TypeHelpers.ႭႤ(5, 1553595110, typeof(TpoParametersForm), 12), 217, 164);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.longLabel, TypeHelpers.ႭႤ(2, 1553595105, typeof(miraFen.Resources.frmStrategySettings), 21), 767, 651);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.shortLabel, miraFen.Resources.ctlChartRibbon.Ⴐ(21, 1049562664, 7), 737, 668);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.shortLabel, miraFen.Resources.ctlChartRibbon.Ⴐ(25, 1049562667, 4), 803, 855);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.exitLabel, ResourceLookup.Ⴓ(6, null, null, 2009569443), 67, 62);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.exitLabel, ResourceLookup.Ⴓ(0, null, null, 2009569445), 119, 3);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.exactHeaderLabel, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 7, 736734932, 10L), 952, 965);
            ComboCell.Ⴄ<TableLayoutPanel, Control>(this.tableLayoutPanel, this.exactHeaderLabel, 3, '̋', '̏');
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.exactHeaderLabel, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 5, 736734934, 1L), 899, 1015);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.entryLabel, miraFen.Resources.Images.Ⴗ(3L, 1376436803, 3), 659, 750);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.entryLabel, miraFen.Resources.Images.Ⴗ(12L, 1376436808, 8), 421, 465);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.exactExitLabel, miraFen.Resources.ctlChart.Ⴅ(6, 1009522255, null, null), 318, 323);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.exactExitLabel, miraFen.Resources.ctlChart.Ⴅ(4, 1009522253, null, null), 444, 456);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.stopLossLabel, miraFen.Properties.Resources.Ⴄ(null, 2, 1934102003), 845, 816);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.stopLossLabel, miraFen.Properties.Resources.Ⴄ(null, 2, 1934102003), 296, 348);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.takeProfitLabel, miraFen.Resources.ctlChartRibbon.Ⴐ(31, 1049562645, 0), 270, 371);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.takeProfitLabel, miraFen.Resources.ctlChartRibbon.Ⴐ(1, 1049562641, 4), 609, 533);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.trailingStopLabel, miraFen.Properties.Resources.Ⴄ(null, 0, 1934102004), 874, 791);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.trailingStopLabel, miraFen.Properties.Resources.Ⴄ(null, 8, 1934102012), 776, 892);
            StrategySettingsForm.SetAccessibleRole<Control>(this.longPrimaryColorPicker, AccessibleRole.PushButton, 336, 'ŕ');
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.longPrimaryColorPicker, miraFen.Forms.FormOpenPositionSettings.ႠႥ(1L, 1112379461, 3), 838, 827);
            RenkoSettingsControl.ႣႤ<Image, ButtonX>(this.longPrimaryColorPicker, (Image) ChartObjectSettings.LoadResourceObject<string, ResourceManager>(resources, miraFen.Resources.Images.Ⴗ(11L, 1376436961, 5), 'ĵ', 319), 218, 225);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.longPrimaryColorPicker, miraFen.Forms.FormOpenPositionSettings.ႠႥ(12L, 1112379457, 7), 395, 511);
            ChartSelectionPanel.SetColorImageRectangle<ColorPickerButton>(this.longPrimaryColorPicker, new Rectangle(2, 2, 12, 12), 17, 99);
            miraFen.Resources.FrmColoredAreas.Ⴗ<PopupItemControl>(this.longPrimaryColorPicker, eDotNetBarStyle.StyleManagerControlled, 'Ϻ', '\u03A2');
            StrategySettingsForm.SetAccessibleRole<Control>(this.longSecondaryColorPicker, AccessibleRole.PushButton, 582, 'Ƀ');
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.longSecondaryColorPicker, VolumeOverlayOptionsPanel.ResolveLookupString(1099424392, 2, 2, null), 630, 523);
            RenkoSettingsControl.ႣႤ<Image, ButtonX>(this.longSecondaryColorPicker, (Image) ChartObjectSettings.LoadResourceObject<string, ResourceManager>(resources, miraFen.Properties.Resources.Ⴄ(null, 4, 1934101633), 'ǒ', 472), 527, 564);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.longSecondaryColorPicker, VolumeOverlayOptionsPanel.ResolveLookupString(1099424393, 5, 3, null), 397, 505);
            ChartSelectionPanel.SetColorImageRectangle<ColorPickerButton>(this.longSecondaryColorPicker, new Rectangle(2, 2, 12, 12), 331, 313);
            miraFen.Resources.FrmColoredAreas.Ⴗ<PopupItemControl>(this.longSecondaryColorPicker, eDotNetBarStyle.StyleManagerControlled, 'ù', '¡');
            StrategySettingsForm.SetAccessibleRole<Control>(this.shortPrimaryColorPicker, AccessibleRole.PushButton, 94, '[');
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.shortPrimaryColorPicker, miraFen.Resources.Images.Ⴗ(7L, 1376436775, 5), 935, 986);
            RenkoSettingsControl.ႣႤ<Image, ButtonX>(this.shortPrimaryColorPicker, (Image) ChartObjectSettings.LoadResourceObject<string, ResourceManager>(resources, VolumeOverlayOptionsPanel.ResolveLookupString(1099424488, 0, 6, null), 'ƙ', 403), 903, 956);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.shortPrimaryColorPicker, miraFen.Resources.Images.Ⴗ(12L, 1376436770, 0), 709, 689);
            ChartSelectionPanel.SetColorImageRectangle<ColorPickerButton>(this.shortPrimaryColorPicker, new Rectangle(2, 2, 12, 12), 316, 334);
            miraFen.Resources.FrmColoredAreas.Ⴗ<PopupItemControl>(this.shortPrimaryColorPicker, eDotNetBarStyle.StyleManagerControlled, 'Ŕ', 'Č');
            StrategySettingsForm.SetAccessibleRole<Control>(this.shortSecondaryColorPicker, AccessibleRole.PushButton, 587, 'Ɏ');
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.shortSecondaryColorPicker, miraFen.Properties.Resources.Ⴄ(null, 3, 1934101988), 970, 951);
            RenkoSettingsControl.ႣႤ<Image, ButtonX>(this.shortSecondaryColorPicker, (Image) ChartObjectSettings.LoadResourceObject<string, ResourceManager>(resources, miraFen.Resources.ctlChart.Ⴅ(2, 1009522469, null, null), '£', 169), 592, 619);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.shortSecondaryColorPicker, miraFen.Properties.Resources.Ⴄ(null, 0, 1934101991), 480, 404);
            ChartSelectionPanel.SetColorImageRectangle<ColorPickerButton>(this.shortSecondaryColorPicker, new Rectangle(2, 2, 12, 12), 396, 510);
            miraFen.Resources.FrmColoredAreas.Ⴗ<PopupItemControl>(this.shortSecondaryColorPicker, eDotNetBarStyle.StyleManagerControlled, '\0', 'X');
            StrategySettingsForm.SetAccessibleRole<Control>(this.exitPrimaryColorPicker, AccessibleRole.PushButton, 660, 'ʑ');
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.exitPrimaryColorPicker, miraFen.Resources.ctlChartRibbon.Ⴐ(1, 1049562647, 7), 37, 88);
            RenkoSettingsControl.ႣႤ<Image, ButtonX>(this.exitPrimaryColorPicker, (Image) ChartObjectSettings.LoadResourceObject<string, ResourceManager>(resources, miraFen.Resources.ctlChart.Ⴅ(3, 1009522489, null, null), 'Ć', 268), 514, 569);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.exitPrimaryColorPicker, miraFen.Resources.ctlChartRibbon.Ⴐ(4, 1049562648, 8), 156, 232);
            ChartSelectionPanel.SetColorImageRectangle<ColorPickerButton>(this.exitPrimaryColorPicker, new Rectangle(2, 2, 12, 12), 981, 935);
            miraFen.Resources.FrmColoredAreas.Ⴗ<PopupItemControl>(this.exitPrimaryColorPicker, eDotNetBarStyle.StyleManagerControlled, '˚', 'ʂ');
            StrategySettingsForm.SetAccessibleRole<Control>(this.exitSecondaryColorPicker, AccessibleRole.PushButton, 890, 'Ϳ');
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.exitSecondaryColorPicker, miraFen.Forms.FormOpenPositionSettings.ႠႥ(9L, 1112379469, 1), 792, 869);
            RenkoSettingsControl.ႣႤ<Image, ButtonX>(this.exitSecondaryColorPicker, (Image) ChartObjectSettings.LoadResourceObject<string, ResourceManager>(resources, RenkoSettingsControl.ႣႨ(1, 3L, 1868265942), 'ƻ', 433), 156, 167);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.exitSecondaryColorPicker, miraFen.Forms.FormOpenPositionSettings.ႠႥ(3L, 1112379467, 7), 817, 837);
            ChartSelectionPanel.SetColorImageRectangle<ColorPickerButton>(this.exitSecondaryColorPicker, new Rectangle(2, 2, 12, 12), 68, 54);
            miraFen.Resources.FrmColoredAreas.Ⴗ<PopupItemControl>(this.exitSecondaryColorPicker, eDotNetBarStyle.StyleManagerControlled, 'ƽ', 'ǥ');
            StrategySettingsForm.SetAccessibleRole<Control>(this.longExactColorPicker, AccessibleRole.PushButton, 441, 'Ƽ');
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.longExactColorPicker, miraFen.Properties.Resources.Ⴄ(null, 7, 1934101991), 330, 311);
            RenkoSettingsControl.ႣႤ<Image, ButtonX>(this.longExactColorPicker, (Image) ChartObjectSettings.LoadResourceObject<string, ResourceManager>(resources, TypeHelpers.ႭႤ(5, 1553595273, typeof(ChartSelectionPanel.DelayedActionState), 12), 'Ǣ', 488), 244, 207);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.longExactColorPicker, miraFen.Properties.Resources.Ⴄ(null, 5, 1934101989), 241, 133);
            ChartSelectionPanel.SetColorImageRectangle<ColorPickerButton>(this.longExactColorPicker, new Rectangle(2, 2, 12, 12), 73, 59);
            miraFen.Resources.FrmColoredAreas.Ⴗ<PopupItemControl>(this.longExactColorPicker, eDotNetBarStyle.StyleManagerControlled, 'ũ', 'ı');
            StrategySettingsForm.SetAccessibleRole<Control>(this.exitExactColorPicker, AccessibleRole.PushButton, 854, '͓');
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.exitExactColorPicker, TypeHelpers.ႭႤ(4, 1553595078, typeof(miraFen.ctlChart.ႭႣႤႳ), 27), 949, 968);
            this.exitExactColorPicker.Image = (Image) resources.GetObject(miraFen.Forms.FormOpenPositionSettings.ႠႥ(12L, 1112379517, 7));
            this.exitExactColorPicker.Name = TypeHelpers.ႭႤ(1, 1553595075, typeof(miraFen.Resources.Common), 17);
            this.exitExactColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.exitExactColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.stopLossColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.stopLossColorPicker, miraFen.Resources.Images.Ⴗ(1L, 1376436766, 3));
            this.stopLossColorPicker.Image = (Image) resources.GetObject(miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 0, 736734876, 8L));
            this.stopLossColorPicker.Name = miraFen.Resources.Images.Ⴗ(0L, 1376436767, 2);
            this.stopLossColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.stopLossColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.takeProfitColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.takeProfitColorPicker, miraFen.Resources.ctlChart.Ⴅ(1, 1009522206, null, null));
            this.takeProfitColorPicker.Image = (Image) resources.GetObject(miraFen.Resources.ctlChart.Ⴅ(0, 1009522481, null, null));
            this.takeProfitColorPicker.Name = miraFen.Resources.ctlChart.Ⴅ(7, 1009522200, null, null);
            this.takeProfitColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.takeProfitColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.trailingStopColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.trailingStopColorPicker, ResourceLookup.Ⴓ(0, null, null, 2009569467));
            this.trailingStopColorPicker.Image = (Image) resources.GetObject(miraFen.Properties.Resources.Ⴄ(null, 0, 1934101839));
            this.trailingStopColorPicker.Name = ResourceLookup.Ⴓ(3, null, null, 2009569464);
            this.trailingStopColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.trailingStopColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.resetButton.AccessibleRole = AccessibleRole.PushButton;
            this.tableLayoutPanel.SetColumnSpan(this.resetButton, 4);
            resources.ApplyResources(this.resetButton, RenkoSettingsControl.ႣႨ(6, 9L, 1868265948));
            this.resetButton.Name = RenkoSettingsControl.ႣႨ(5, 10L, 1868265951);
            this.resetButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.resetButton.Click += new EventHandler(this.ApplyButtonClick);
            this.panel.CanvasColor = Color.Empty;
            this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.tableLayoutPanel);
            this.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panel, miraFen.Properties.Resources.Ⴄ(null, 1, 1934101995));
            this.panel.Name = miraFen.Properties.Resources.Ⴄ(null, 1, 1934101995);
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel.Style.Border = eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            resources.ApplyResources(this, ResourceLookup.Ⴓ(8, null, null, 2009569445));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            base.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(6, 1049562943, 6);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Static constructor; the runtime runs it once, before the first use of the type.
        /// </summary>
        [SecuritySafeCritical]
        static SignalColorPanel()
        {
            miraFen.Resources.frmSelectChart.Ⴐ();
        }

        /// <summary>
        /// Returns the control's Text property as is.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetControlText<T0>(T0 control, short key, int salt) where T0: Control
        {
            return control.Text;
        }

        /// <summary>
        /// Sets the check box's Checked property directly, so any change handlers fire just as they
        /// would for a user click.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 checkBox, bool value, short key, short salt) where T0: CheckBoxX
        {
            checkBox.Checked = value;
        }

        [SecuritySafeCritical]
        internal static void SetReferenceLineEnabled<T0>(T0 parameters, bool value, char key, short salt) where T0: StockChartDX.TPOParameters
        {
            parameters.IsReferenceLineEnabled = value;
        }

        [SecuritySafeCritical]
        internal static double GetMinPriceStep<T0>(T0 parameters, int key, short salt) where T0: StockChartDX.TPOParameters
        {
            return parameters.MinPriceStep;
        }

        [SecuritySafeCritical]
        internal static void SetAllowEmptyState<T0>(T0 input, bool value, int key, char salt) where T0: DevComponents.Editors.NumericInputBase
        {
            input.AllowEmptyState = value;
        }

        [SecuritySafeCritical]
        internal static void SetMaxValue<T0>(T0 input, int value, char key, short salt) where T0: DevComponents.Editors.IntegerInput
        {
            input.MaxValue = value;
        }

        /// <summary>
        /// Returns the Renko parameters' UpColor as a D2DColor value.
        /// </summary>
        [SecuritySafeCritical]
        internal static unvell.D2DLib.D2DColor GetUpColor<T0>(T0 parameters, short key, int salt) where T0: StockChartDX.RenkoParameters
        {
            return parameters.UpColor;
        }

        [SecuritySafeCritical]
        internal static void SetAtrPeriods<T0>(T0 parameters, int periods, int key, int salt) where T0: StockChartDX.RenkoParameters
        {
            parameters.ATRPeriods = periods;
        }

        [SecuritySafeCritical]
        internal static StockChartDX.PointAndFigureParameters.PriceSourceEnum GetPriceSource<T0>(T0 parameters, char key, short salt) where T0: StockChartDX.PointAndFigureParameters
        {
            return parameters.PriceSource;
        }

        [SecuritySafeCritical]
        internal static void SetReversalSize<T0>(T0 parameters, int size, int key, int salt) where T0: StockChartDX.PointAndFigureParameters
        {
            parameters.ReversalSize = size;
        }

        /// <summary>
        /// Converts a client-area point to screen coordinates. For example, a control whose client
        /// origin is at screen (100, 50) maps (10, 5) to (110, 55).
        /// </summary>
        [SecuritySafeCritical]
        internal static Point ToScreenPoint<T0>(T0 control, Point point, short key, int salt) where T0: Control
        {
            return control.PointToScreen(point);
        }

        /// <summary>
        /// Returns a new random Guid on each call.
        /// </summary>
        [SecuritySafeCritical]
        internal static Guid CreateGuid(int key, short salt)
        {
            return Guid.NewGuid();
        }

        [SecuritySafeCritical]
        internal static bool GetThreeDStyle<T0>(T0 chart, short key, short salt) where T0: StockChartDX.StockChartControl
        {
            return chart.ThreeDStyle;
        }

        [SecuritySafeCritical]
        internal static object GetCellValue<T0>(T0 cell, short key, char salt) where T0: DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.Value;
        }

        [SecuritySafeCritical]
        internal static bool IsOverlay<T0>(T0 script, int key, int salt) where T0: beeScripts.IndicatorScript
        {
            return script.Overlay;
        }

        /// <summary>
        /// The cast to string succeeds only if text is a string or null; a null text sets the
        /// item's Text to null, and any other type throws InvalidCastException.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetItemText<T0, T1>(T0 item, T1 text, short key, int salt) where T0: ListViewItem where T1: class
        {
            item.Text = (string) (object) text;
        }

        [SecuritySafeCritical]
        internal static void SetProgressValue<T0>(T0 progressBar, int value, short key, short salt) where T0: ProgressBarX
        {
            progressBar.Value = value;
        }

        /// <summary>
        /// time is passed by reference but is not modified, because AddMilliseconds returns a new
        /// value. For example, 10:00:00 plus 1500 ms returns 10:00:01.500.
        /// </summary>
        [SecuritySafeCritical]
        internal static DateTime AddMillisecondsTo(ref DateTime time, double milliseconds, short key, short salt)
        {
            return time.AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// Sets Visible on a DotNetBar BaseItem.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetVisible<T0>(T0 item, bool visible, short key, short salt) where T0: BaseItem
        {
            item.Visible = visible;
        }

        /// <summary>
        /// Opens the given expert in the properties form by calling its Edit method.
        /// </summary>
        [SecuritySafeCritical]
        internal static void EditExpert<T0, T1>(T0 form, T1 expert, int key, short salt) where T0: jallaLix.frmExpertProperties where T1: jallaLix.ExpertAdvisor
        {
            form.Edit(expert);
        }

        /// <summary>
        /// Returns the hour component of time, in the range 0 to 23; time is read by reference and
        /// left unchanged.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetHour(ref DateTime time, int key, char salt)
        {
            return time.Hour;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetBackgroundStyle<T0>(T0 ribbon, char key, char salt) where T0: RibbonControl
        {
            return ribbon.BackgroundStyle;
        }

        /// <summary>
        /// Casts the scale's MajorTickMarks to GaugeTickMark before returning it.
        /// </summary>
        [SecuritySafeCritical]
        internal static DevComponents.Instrumentation.GaugeTickMark GetMajorTickMarks<T0>(T0 scale, char key, char salt) where T0: DevComponents.Instrumentation.GaugeScale
        {
            return (DevComponents.Instrumentation.GaugeTickMark) scale.MajorTickMarks;
        }

        /// <summary>
        /// Plain holder of UI handles and tracking state. The constructor assigns nothing, so
        /// references start as null, the ints as 0 and lastUpdate as DateTime.MinValue.
        /// </summary>
        internal sealed class ControlHandles
        {
            internal int count;
            /// <summary>
            /// Alerts keyed by string in a ConcurrentDictionary, which supports access from several
            /// threads at once.
            /// </summary>
            internal ConcurrentDictionary<string, PrinoTec.EasyScript.Alert> alerts;
            internal List<StampedText> entries;
            /// <summary>
            /// Integer counters keyed by string, also held in a ConcurrentDictionary.
            /// </summary>
            internal ConcurrentDictionary<string, int> counters;
            internal DateTime lastUpdate;
            internal int index;
            internal ButtonX firstButton;
            internal ButtonX secondButton;
            internal ButtonX thirdButton;
            internal ButtonX fourthButton;
            internal ButtonX fifthButton;
            internal ButtonX sixthButton;
            internal beeTableLayoutPanel ControlHandleSet;
            internal TextBoxX firstTextBox;
            internal CheckBoxX checkBox;
            internal TextBoxX secondTextBox;

            internal ControlHandles()
            {
            }
        }
    }
}
