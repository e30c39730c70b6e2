#nullable disable
namespace App.PriceStyles
{
    internal sealed partial class TpoParametersForm
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private System.Windows.Forms.Label pocLabel;
        private System.Windows.Forms.Label valueAreaLabel;
        private System.Windows.Forms.Label openRangeLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx tickSizeComboBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX pocCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX pocVolumeLineCheckBox;
        private DevComponents.DotNetBar.ColorPickerButton pocVolumeLineColorButton;
        private DevComponents.DotNetBar.ColorPickerButton initialBalanceColorButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX openRangeCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX infoPanelCheckBox;
        private beeUI.beeTableLayoutPanel colorsTable;
        private DevComponents.DotNetBar.ColorPickerButton openLetterColorButton;
        private DevComponents.DotNetBar.ColorPickerButton closePriceColorButton;
        private DevComponents.DotNetBar.Controls.ComboBoxEx lastPriceLineStyleComboBox;
        private VolumeOverlayOptionsPanel.ControlSet tpoControls;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TpoParametersForm));
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.tpoControls.SettingsTable = new beeUI.beeTableLayoutPanel();
            this.tpoControls.TitleLabel = new System.Windows.Forms.Label();
            this.tpoControls.ValueLabel = new System.Windows.Forms.Label();
            this.tpoControls.HintLabel = new System.Windows.Forms.Label();
            this.secondLabel = new System.Windows.Forms.Label();
            this.thirdLabel = new System.Windows.Forms.Label();
            this.styleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tickSizeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ratioInput = new beeUI.beeDoubleInput();
            this.fontComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tpoControls.PeriodCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.valueLabel = new System.Windows.Forms.Label();
            this.infoPanelCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.valueCaptionLabel = new System.Windows.Forms.Label();
            this.showVolumeCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.colorsTable = new beeUI.beeTableLayoutPanel();
            this.colorButtonThree = new DevComponents.DotNetBar.ColorPickerButton();
            this.openRangeCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.openRangeLabel = new System.Windows.Forms.Label();
            this.initialBalanceColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.tpoControls.VisibleCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.firstLabel = new System.Windows.Forms.Label();
            this.tpoControls.AccentColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.tpoControls.ShowCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tpoControls.AlertLabel = new System.Windows.Forms.Label();
            this.colorButtonTwo = new DevComponents.DotNetBar.ColorPickerButton();
            this.tpoControls.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.valueAreaLabel = new System.Windows.Forms.Label();
            this.pocVolumeLineColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.pocVolumeLineCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tpoControls.NoteLabel = new System.Windows.Forms.Label();
            this.colorButtonOne = new DevComponents.DotNetBar.ColorPickerButton();
            this.pocCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pocLabel = new System.Windows.Forms.Label();
            this.volumeLabel = new System.Windows.Forms.Label();
            this.tpoControls.PeriodLabel = new System.Windows.Forms.Label();
            this.priceLabel = new System.Windows.Forms.Label();
            this.openLetterColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.closePriceColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.showPriceCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.priceColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.lastPriceLineStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.widthInput = new DevComponents.Editors.IntegerInput();
            this.tpoControls.UnitLabel = new System.Windows.Forms.Label();
            this.showGridCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            FootprintSettingsForm.ShowControl(this.mainPanel, 'ç', 196);
            FootprintSettingsForm.ShowControl(this.tpoControls.SettingsTable, 'Į', 269);
            ((System.ComponentModel.ISupportInitialize)this.ratioInput).BeginInit();
            FootprintSettingsForm.ShowControl(this.colorsTable, 'Ͷ', 853);
            ((System.ComponentModel.ISupportInitialize)this.widthInput).BeginInit();
            FootprintSettingsForm.SuspendAndRefresh(this, 198, 129);
            //
            // mainPanel
            //
            CollectionHelpers.SetPanelColor(this.mainPanel, System.Drawing.Color.Empty, 718, 695);
            miraFen.Resources.ctlSidebarAlerts.SetColorSchemeStyle(this.mainPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 363, 331);
            ObjectPropertiesPanel.GetControlCollection(this.mainPanel, 66, 'G').Add(this.tpoControls.SettingsTable);
            CollectionHelpers.SetPanelColor(this.mainPanel, System.Drawing.Color.Empty, 782, 884);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.mainPanel, TypeHelpers.DecodeText(1, 1553595106, typeof(StrategyPanel.ExpertDeleteContext), 31), 570, 583);
            PriceStyleOptionsPanel.SetControlName(this.mainPanel, TypeHelpers.DecodeText(0, 1553595107, typeof(ScriptHost.ScriptContext), 14), 909, 1017);
            ParameterRangeDialog.SetAlignment(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.mainPanel, 643, 685), System.Drawing.StringAlignment.Center, 338, 'Ĩ');
            AreaSettingsForm.ApplyColorScheme(miraFen.Resources.chartBacktest.GetStyleColor(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.mainPanel, 582, 616), 779, '̠'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 'Ũ', 'Ŗ');
            AreaSettingsForm.ApplyColorScheme(miraFen.Resources.chartBacktest.GetStyleColor(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.mainPanel, 588, 610), 1003, 'χ'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground2, 'ť', 'ś');
            RealTimeVolumePanel.SetBorderType(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.mainPanel, 418, 396), DevComponents.DotNetBar.eBorderType.SingleLine, 348, 358);
            AreaSettingsForm.ApplyColorScheme(LineOnCloseSettingsForm.GetBorderColor(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.mainPanel, 40, 6), 262, 'ą'), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 'Ȇ', 'ȸ');
            AreaSettingsForm.ApplyColorScheme(VolumeOverlayOptionsPanel.GetItemForeColor(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.mainPanel, 693, 667), 285, 357), DevComponents.DotNetBar.eColorSchemePart.PanelText, 'Ʌ', 'ɻ');
            CollectionHelpers.SetGradientAngle(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.mainPanel, 144, 190), 90, 127, 97);
            //
            // settings table
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tpoControls.SettingsTable, miraFen.Resources.ctlChartRibbon.DecodeText(20, 1049562666, 5), 452, 441);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 637, 'ɮ'), this.tpoControls.TitleLabel, 1, 1, 'ɽ', 570);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 608, 'ɳ'), this.tpoControls.ValueLabel, 1, 2, 'Ę', 351);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 37, '6'), this.tpoControls.HintLabel, 1, 3, '̪', 877);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 693, 'ʦ'), this.secondLabel, 1, 13, 'Ĉ', 335);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 184, '«'), this.thirdLabel, 1, 14, 'Ɓ', 454);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 217, 'Ê'), this.styleComboBox, 4, 1, 'Ĳ', 373);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 84, 'G'), this.tickSizeComboBox, 4, 2, '̲', 885);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 758, '˥'), this.ratioInput, 4, 3, 'ô', 179);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 846, '͝'), this.fontComboBox, 4, 13, 'Ǫ', 429);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 349, 'Ŏ'), this.tpoControls.PeriodCombo, 4, 14, 'Œ', 277);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 822, '̥'), this.valueLabel, 1, 15, 'ʀ', 711);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 91, 'H'), this.infoPanelCheckBox, 4, 15, 'Ͽ', 952);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 86, 'E'), this.valueCaptionLabel, 1, 4, '̵', 882);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 941, 'ξ'), this.showVolumeCheckBox, 4, 4, '̇', 832);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 170, '¹'), this.colorsTable, 1, 6, 'Ω', 1006);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 154, '\u0089'), this.tpoControls.UnitLabel, 1, 11, '\u00AD', 234);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.tpoControls.SettingsTable, 1010, 'ϡ'), this.showGridCheckBox, 2, 11, 'ŕ', 274);
            PriceStyleOptionsPanel.SetControlName(this.tpoControls.SettingsTable, miraFen.Resources.ctlChartRibbon.DecodeText(0, 1049562671, 0), 940, 984);
            //
            // title label
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tpoControls.TitleLabel, miraFen.Properties.Resources.DecodeText(null, 3, 1934101975), 257, 380);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.tpoControls.TitleLabel, 3, '>', ':');
            PriceStyleOptionsPanel.SetControlName(this.tpoControls.TitleLabel, miraFen.Properties.Resources.DecodeText(null, 0, 1934101972), 78, 58);
            //
            // value label
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tpoControls.ValueLabel, ResourceLookup.DecodeText(3, null, null, 2009569446), 588, 561);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.tpoControls.ValueLabel, 3, 'ϱ', 'ϵ');
            PriceStyleOptionsPanel.SetControlName(this.tpoControls.ValueLabel, ResourceLookup.DecodeText(7, null, null, 2009569442), 694, 706);
            //
            // hint label
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tpoControls.HintLabel, TypeHelpers.DecodeText(1, 1553595112, typeof(AlertEditorForm), 10), 295, 346);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.tpoControls.HintLabel, 3, '̘', '̜');
            PriceStyleOptionsPanel.SetControlName(this.tpoControls.HintLabel, TypeHelpers.DecodeText(1, 1553595112, typeof(TpoLayoutState), 11), 912, 996);
            //
            // secondLabel
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.secondLabel, VolumeOverlayOptionsPanel.ResolveLookupString(1099424397, 12, 7, null), 188, 193);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.secondLabel, 3, '0', '4');
            PriceStyleOptionsPanel.SetControlName(this.secondLabel, VolumeOverlayOptionsPanel.ResolveLookupString(1099424394, 12, 0, null), 971, 959);
            //
            // thirdLabel
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.thirdLabel, miraFen.Properties.Resources.DecodeText(null, 6, 1934102002), 430, 467);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.thirdLabel, 3, '̥', '̡');
            PriceStyleOptionsPanel.SetControlName(this.thirdLabel, miraFen.Properties.Resources.DecodeText(null, 3, 1934102007), 467, 423);
            //
            // styleComboBox
            //
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.styleComboBox, 3, 'Ǆ', 'ǀ');
            ControlLayoutHelper.SetDisplayMember(this.styleComboBox, miraFen.Resources.ctlChart.DecodeText(1, 1009522255, null, null), 'Z', 66);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.styleComboBox, miraFen.Resources.Images.DecodeText(12L, 1376436778, 8), 786, 879);
            ScriptHost.SetDrawMode(this.styleComboBox, System.Windows.Forms.DrawMode.OwnerDrawFixed, 868, 782);
            miraFen.Resources.FrmColoredAreas.SetDropDownStyle(this.styleComboBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 753, 659);
            PriceStyleTpoForm.ApplyListFormatting(this.styleComboBox, true, 1005, 'Ϛ');
            PriceStyleOptionsPanel.SetControlName(this.styleComboBox, miraFen.Resources.Images.DecodeText(2L, 1376436770, 0), 576, 564);
            KagiStyleSettingsForm.SetComboStyle(this.styleComboBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 548, 'ɴ');
            //
            // tickSizeComboBox
            //
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.tickSizeComboBox, 3, 'Ö', 'Ò');
            ControlLayoutHelper.SetDisplayMember(this.tickSizeComboBox, miraFen.Resources.ctlChart.DecodeText(7, 1009522249, null, null), 'ā', 281);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tickSizeComboBox, miraFen.Properties.Resources.DecodeText(null, 8, 1934102009), 790, 875);
            ScriptHost.SetDrawMode(this.tickSizeComboBox, System.Windows.Forms.DrawMode.OwnerDrawFixed, 1012, 926);
            miraFen.Resources.FrmColoredAreas.SetDropDownStyle(this.tickSizeComboBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 44, 78);
            PriceStyleTpoForm.ApplyListFormatting(this.tickSizeComboBox, true, 257, 'Ķ');
            PriceStyleOptionsPanel.SetControlName(this.tickSizeComboBox, miraFen.Properties.Resources.DecodeText(null, 0, 1934102001), 131, 247);
            KagiStyleSettingsForm.SetComboStyle(this.tickSizeComboBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 77, '\u001D');
            //
            // ratioInput
            //
            SignalColorPanel.SetAllowEmptyState(this.ratioInput, false, 656, '˻');
            HeatmapSettingsPanel.SetAutoDisplayFormat(this.ratioInput, true, 46, '"');
            ChartHelpers.SetAutoSetIncrement(this.ratioInput, false, 209, 137);
            miraFen.Resources.CtlPriceStyleCandlesFootprint.SetStyleClass(AlertEditorForm.GetBackgroundStyle(this.ratioInput, 669, '˞'), miraFen.Resources.Images.DecodeText(13L, 1376436812, 5), 'ļ', 'ĳ');
            ChartGroupForm.ApplyCornerType(AlertEditorForm.GetBackgroundStyle(this.ratioInput, 793, '͚'), DevComponents.DotNetBar.eCornerType.Square, 'ʇ', 648);
            KagiStyleSettingsForm.SetButtonShortcut(LineOnCloseSettingsForm.GetFreeTextButtonSettings(this.ratioInput, 'ȥ', 562), DevComponents.DotNetBar.eShortcut.F2, '̉', 877);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.ratioInput, 3, 'ͭ', 'ͩ');
            miraFen.Resources.CtlPriceStyleCandlesFootprint.SetDisplayFormat(this.ratioInput, miraFen.Properties.Resources.DecodeText(null, 4, 1934101960), 975, 1012);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.ratioInput, miraFen.Properties.Resources.DecodeText(null, 2, 1934101992), 892, 769);
            miraFen.Resources.beeAnalyzerDialogManager.SetIncrement(this.ratioInput, 1d, 'Đ', 348);
            PriceStyleOptionsPanel.SetControlName(this.ratioInput, miraFen.Properties.Resources.DecodeText(null, 6, 1934101996), 124, 8);
            ControlEnableSetter.SetShowUpDown(this.ratioInput, true, 953, 938);
            miraFen.Resources.ctlSidebarBacktest.SetTriggerType(this.ratioInput, (DevComponents.Editors.eTriggerType)2, '\u0002', '\u0003');
            //
            // fontComboBox
            //
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.fontComboBox, 3, 'ô', 'ð');
            ControlLayoutHelper.SetDisplayMember(this.fontComboBox, miraFen.Resources.ctlChart.DecodeText(3, 1009522253, null, null), 'Ɉ', 592);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.fontComboBox, RenkoSettingsControl.DecodeText(1, 6L, 1868265926), 814, 851);
            ScriptHost.SetDrawMode(this.fontComboBox, System.Windows.Forms.DrawMode.OwnerDrawFixed, 191, 213);
            miraFen.Resources.FrmColoredAreas.SetDropDownStyle(this.fontComboBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 682, 712);
            PriceStyleTpoForm.ApplyListFormatting(this.fontComboBox, true, 523, 'ȼ');
            PriceStyleOptionsPanel.SetControlName(this.fontComboBox, RenkoSettingsControl.DecodeText(7, 14L, 1868265920), 18, 102);
            KagiStyleSettingsForm.SetComboStyle(this.fontComboBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 708, 'ʔ');
            //
            // period combo
            //
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.tpoControls.PeriodCombo, 3, '(', ',');
            ControlLayoutHelper.SetDisplayMember(this.tpoControls.PeriodCombo, miraFen.Resources.ctlChart.DecodeText(0, 1009522254, null, null), 'j', 114);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tpoControls.PeriodCombo, miraFen.Resources.Images.DecodeText(8L, 1376436801, 5), 271, 370);
            ScriptHost.SetDrawMode(this.tpoControls.PeriodCombo, System.Windows.Forms.DrawMode.OwnerDrawFixed, 436, 478);
            miraFen.Resources.FrmColoredAreas.SetDropDownStyle(this.tpoControls.PeriodCombo, System.Windows.Forms.ComboBoxStyle.DropDownList, 806, 836);
            PriceStyleTpoForm.ApplyListFormatting(this.tpoControls.PeriodCombo, true, 496, 'Ǉ');
            PriceStyleOptionsPanel.SetControlName(this.tpoControls.PeriodCombo, miraFen.Resources.Images.DecodeText(15L, 1376436812, 8), 86, 34);
            KagiStyleSettingsForm.SetComboStyle(this.tpoControls.PeriodCombo, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 331, 'ě');
            //
            // valueLabel
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.valueLabel, miraFen.Forms.FormOpenPositionSettings.DecodeText(11L, 1112379456, 3), 399, 498);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.valueLabel, 3, '̕', '̑');
            PriceStyleOptionsPanel.SetControlName(this.valueLabel, miraFen.Forms.FormOpenPositionSettings.DecodeText(14L, 1112379457, 2), 176, 196);
            //
            // infoPanelCheckBox
            //
            ChartGroupForm.ApplyCornerType(miraFen.Resources.chartBacktest.GetBackgroundStyle(this.infoPanelCheckBox, 767, '˨'), DevComponents.DotNetBar.eCornerType.Square, '˭', 738);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.infoPanelCheckBox, miraFen.Forms.FormOpenPositionSettings.DecodeText(11L, 1112379473, 2), 489, 404);
            PriceStyleOptionsPanel.SetControlName(this.infoPanelCheckBox, miraFen.Forms.FormOpenPositionSettings.DecodeText(6L, 1112379472, 3), 446, 458);
            RenkoSettingsControl.SetControlStyle(this.infoPanelCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 244, 'Õ');
            //
            // valueCaptionLabel
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.valueCaptionLabel, VolumeOverlayOptionsPanel.ResolveLookupString(1099424496, 4, 1, null), 474, 423);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.valueCaptionLabel, 3, '˼', '˸');
            PriceStyleOptionsPanel.SetControlName(this.valueCaptionLabel, VolumeOverlayOptionsPanel.ResolveLookupString(1099424505, 5, 8, null), 670, 746);
            //
            // showVolumeCheckBox
            //
            ChartGroupForm.ApplyCornerType(miraFen.Resources.chartBacktest.GetBackgroundStyle(this.showVolumeCheckBox, 867, 'ʹ'), DevComponents.DotNetBar.eCornerType.Square, 'ϊ', 965);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.showVolumeCheckBox, 3, 'ǟ', 'Ǜ');
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.showVolumeCheckBox, TypeHelpers.DecodeText(6, 1553595081, typeof(PriceStyleDialog), 31), 153, 228);
            PriceStyleOptionsPanel.SetControlName(this.showVolumeCheckBox, TypeHelpers.DecodeText(7, 1553595080, typeof(ChartSelectionPanel.TradingHoursState), 4), 51, 71);
            RenkoSettingsControl.SetControlStyle(this.showVolumeCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 968, 'ϩ');
            //
            // colorsTable
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.colorsTable, miraFen.Resources.Images.DecodeText(3L, 1376436772, 3), 1010, 911);
            ComboCell.SetColumnSpan(this.tpoControls.SettingsTable, this.colorsTable, 6, 'ɶ', 'ɲ');
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 535, 'Ȅ'), this.colorButtonThree, 5, 2, 'ȝ', 602);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 218, 'É'), this.openRangeCheckBox, 4, 2, 'Ȧ', 609);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 43, '8'), this.openRangeLabel, 3, 2, '̕', 850);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 639, 'ɬ'), this.initialBalanceColorButton, 2, 2, 'ˋ', 652);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 152, '\u008B'), this.tpoControls.VisibleCheckBox, 1, 2, 'Φ', 993);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 372, 'ŧ'), this.firstLabel, 0, 2, 'Χ', 992);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 644, 'ʗ'), this.tpoControls.AccentColorButton, 5, 1, 'ʟ', 728);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 554, 'ȹ'), this.tpoControls.ShowCheckBox, 4, 1, 'ɛ', 540);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 548, 'ȷ'), this.tpoControls.AlertLabel, 3, 1, '˗', 656);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 824, '̫'), this.colorButtonTwo, 2, 1, '\u0013', 84);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 570, 'ȩ'), this.tpoControls.EnableCheckBox, 1, 1, 'Ɇ', 513);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 1021, 'Ϯ'), this.valueAreaLabel, 0, 1, '͔', 787);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 759, 'ˤ'), this.pocVolumeLineColorButton, 5, 0, 'Ǎ', 394);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 963, 'ϐ'), this.pocVolumeLineCheckBox, 4, 0, 'ě', 348);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 61, '.'), this.tpoControls.NoteLabel, 3, 0, 'Ř', 287);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 526, 'ȝ'), this.colorButtonOne, 2, 0, '̕', 850);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 846, '͝'), this.pocCheckBox, 1, 0, '̢', 869);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 982, 'υ'), this.pocLabel, 0, 0, 'Ě', 349);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 682, 'ʹ'), this.volumeLabel, 0, 3, '˦', 673);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 755, 'ˠ'), this.tpoControls.PeriodLabel, 3, 3, 'ǡ', 422);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 648, 'ʛ'), this.priceLabel, 0, 4, 'ý', 186);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 44, '?'), this.openLetterColorButton, 2, 3, 'į', 360);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 83, '@'), this.closePriceColorButton, 5, 3, '͐', 791);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 64, 'S'), this.showPriceCheckBox, 1, 4, 'Ã', 132);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 386, 'Ƒ'), this.priceColorButton, 2, 4, 'Ϳ', 824);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 703, 'ʬ'), this.lastPriceLineStyleComboBox, 3, 4, 'ů', 296);
            miraFen.Resources.ctlSidebarExpert.AddControl(ControlLayoutHelper.GetTableControls(this.colorsTable, 174, '½'), this.widthInput, 4, 4, 'ͻ', 828);
            PriceStyleOptionsPanel.SetControlName(this.colorsTable, miraFen.Resources.Images.DecodeText(0L, 1376436773, 2), 60, 72);
            miraFen.Resources.ctlSidebarAlerts.SetRowSpan(this.tpoControls.SettingsTable, this.colorsTable, 5, 422, 392);
            //
            // colorButtonThree
            //
            StrategySettingsForm.SetAccessibleRole(this.colorButtonThree, System.Windows.Forms.AccessibleRole.PushButton, 593, 'ɔ');
            PriceStyleSettingsForm3.SetButtonColorTable(this.colorButtonThree, DevComponents.DotNetBar.eButtonColor.OrangeWithBackground, 73, 'e');
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.colorButtonThree, miraFen.Resources.ctlChartRibbon.DecodeText(13, 1049562638, 0), 776, 885);
            RenkoSettingsControl.SetButtonImage(this.colorButtonThree, (System.Drawing.Image)ChartObjectSettings.LoadResourceObject(resources, TypeHelpers.DecodeText(5, 1553595085, typeof(miraFen.ctlChart.DrawContext), 13), '˓', 729), 286, 293);
            PriceStyleOptionsPanel.SetControlName(this.colorButtonThree, miraFen.Resources.ctlChartRibbon.DecodeText(6, 1049562630, 8), 982, 930);
            ChartSelectionPanel.SetColorImageRectangle(this.colorButtonThree, new System.Drawing.Rectangle(2, 2, 12, 12), 849, 803);
            miraFen.Resources.FrmColoredAreas.SetStyle(this.colorButtonThree, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Ϸ', 'ί');
            //
            // openRangeCheckBox
            //
            ChartGroupForm.ApplyCornerType(miraFen.Resources.chartBacktest.GetBackgroundStyle(this.openRangeCheckBox, 330, 'ŝ'), DevComponents.DotNetBar.eCornerType.Square, 'Ÿ', 375);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.openRangeCheckBox, RenkoSettingsControl.DecodeText(6, 1L, 1868265885), 337, 300);
            PriceStyleOptionsPanel.SetControlName(this.openRangeCheckBox, RenkoSettingsControl.DecodeText(7, 3L, 1868265884), 626, 518);
            RenkoSettingsControl.SetControlStyle(this.openRangeCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 671, 'ʾ');
            //
            // openRangeLabel
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.openRangeLabel, miraFen.Forms.FormOpenPositionSettings.DecodeText(6L, 1112379470, 8), 873, 788);
            PriceStyleOptionsPanel.SetControlName(this.openRangeLabel, miraFen.Forms.FormOpenPositionSettings.DecodeText(14L, 1112379461, 3), 999, 915);
            //
            // initialBalanceColorButton
            //
            StrategySettingsForm.SetAccessibleRole(this.initialBalanceColorButton, System.Windows.Forms.AccessibleRole.PushButton, 378, 'ſ');
            PriceStyleSettingsForm3.SetButtonColorTable(this.initialBalanceColorButton, DevComponents.DotNetBar.eButtonColor.OrangeWithBackground, 780, '̠');
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.initialBalanceColorButton, VolumeOverlayOptionsPanel.ResolveLookupString(1099424438, 10, 8, null), 1015, 906);
            RenkoSettingsControl.SetButtonImage(this.initialBalanceColorButton, (System.Drawing.Image)ChartObjectSettings.LoadResourceObject(resources, RenkoSettingsControl.DecodeText(2, 3L, 1868265934), '¤', 174), 683, 656);
            PriceStyleOptionsPanel.SetControlName(this.initialBalanceColorButton, VolumeOverlayOptionsPanel.ResolveLookupString(1099424445, 4, 3, null), 218, 174);
            ChartSelectionPanel.SetColorImageRectangle(this.initialBalanceColorButton, new System.Drawing.Rectangle(2, 2, 12, 12), 599, 549);
            miraFen.Resources.FrmColoredAreas.SetStyle(this.initialBalanceColorButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Ϣ', 'κ');
            //
            // visible check box
            //
            ChartGroupForm.ApplyCornerType(miraFen.Resources.chartBacktest.GetBackgroundStyle(this.tpoControls.VisibleCheckBox, 729, 'ˎ'), DevComponents.DotNetBar.eCornerType.Square, '\u0006', 9);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tpoControls.VisibleCheckBox, miraFen.Resources.ctlChartRibbon.DecodeText(24, 1049562672, 8), 662, 747);
            PriceStyleOptionsPanel.SetControlName(this.tpoControls.VisibleCheckBox, miraFen.Resources.ctlChartRibbon.DecodeText(12, 1049562680, 0), 304, 324);
            RenkoSettingsControl.SetControlStyle(this.tpoControls.VisibleCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 901, 'Τ');
            //
            // firstLabel
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.firstLabel, miraFen.Resources.ctlChartRibbon.DecodeText(27, 1049562640, 5), 8, 117);
            PriceStyleOptionsPanel.SetControlName(this.firstLabel, miraFen.Resources.ctlChartRibbon.DecodeText(13, 1049562645, 0), 744, 668);
            //
            // accent color button
            //
            StrategySettingsForm.SetAccessibleRole(this.tpoControls.AccentColorButton, System.Windows.Forms.AccessibleRole.PushButton, 330, 'ŏ');
            PriceStyleSettingsForm3.SetButtonColorTable(this.tpoControls.AccentColorButton, DevComponents.DotNetBar.eButtonColor.OrangeWithBackground, 608, 'Ɍ');
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tpoControls.AccentColorButton, miraFen.Forms.FormOpenPositionSettings.DecodeText(2L, 1112379469, 4), 374, 267);
            RenkoSettingsControl.SetButtonImage(this.tpoControls.AccentColorButton, (System.Drawing.Image)ChartObjectSettings.LoadResourceObject(resources, miraFen.Resources.ctlChart.DecodeText(5, 1009522288, null, null), 'έ', 935), 494, 469);
            PriceStyleOptionsPanel.SetControlName(this.tpoControls.AccentColorButton, miraFen.Forms.FormOpenPositionSettings.DecodeText(5L, 1112379471, 6), 883, 775);
            ChartSelectionPanel.SetColorImageRectangle(this.tpoControls.AccentColorButton, new System.Drawing.Rectangle(2, 2, 12, 12), 222, 172);
            miraFen.Resources.FrmColoredAreas.SetStyle(this.tpoControls.AccentColorButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Ǫ', 'Ʋ');
            //
            // show check box
            //
            ChartGroupForm.ApplyCornerType(miraFen.Resources.chartBacktest.GetBackgroundStyle(this.tpoControls.ShowCheckBox, 114, 'e'), DevComponents.DotNetBar.eCornerType.Square, 'ϝ', 978);
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tpoControls.ShowCheckBox, ResourceLookup.DecodeText(5, null, null, 2009569444), 807, 858);
            PriceStyleOptionsPanel.SetControlName(this.tpoControls.ShowCheckBox, ResourceLookup.DecodeText(7, null, null, 2009569446), 259, 375);
            RenkoSettingsControl.SetControlStyle(this.tpoControls.ShowCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 850, 'ͳ');
            //
            // alert label
            //
            VolumeOverlayOptionsPanel.ApplyResourceText(resources, this.tpoControls.AlertLabel, miraFen.Resources.ctlChartRibbon.DecodeText(1, 1049562642, 2), 638, 515);
            this.tpoControls.AlertLabel.Name = miraFen.Resources.ctlChartRibbon.DecodeText(15, 1049562642, 2);
            //
            // colorButtonTwo
            //
            this.colorButtonTwo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorButtonTwo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorButtonTwo, RenkoSettingsControl.DecodeText(1, 7L, 1868265887));
            this.colorButtonTwo.Image = (System.Drawing.Image)resources.GetObject(VolumeOverlayOptionsPanel.ResolveLookupString(1099424501, 2, 1, null));
            this.colorButtonTwo.Name = RenkoSettingsControl.DecodeText(1, 13L, 1868265887);
            this.colorButtonTwo.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorButtonTwo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // enable check box
            //
            this.tpoControls.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tpoControls.EnableCheckBox, miraFen.Resources.ctlChartRibbon.DecodeText(19, 1049562660, 4));
            this.tpoControls.EnableCheckBox.Name = miraFen.Resources.ctlChartRibbon.DecodeText(21, 1049562664, 8);
            this.tpoControls.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // valueAreaLabel
            //
            resources.ApplyResources(this.valueAreaLabel, miraFen.Resources.ctlChart.DecodeText(4, 1009522253, null, null));
            this.valueAreaLabel.Name = miraFen.Resources.ctlChart.DecodeText(1, 1009522248, null, null);
            //
            // pocVolumeLineColorButton
            //
            this.pocVolumeLineColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.pocVolumeLineColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.pocVolumeLineColorButton, miraFen.Resources.Images.DecodeText(14L, 1376436835, 0));
            this.pocVolumeLineColorButton.Image = (System.Drawing.Image)resources.GetObject(miraFen.Resources.ctlChart.DecodeText(6, 1009522243, null, null));
            this.pocVolumeLineColorButton.Name = miraFen.Resources.Images.DecodeText(10L, 1376436835, 0);
            this.pocVolumeLineColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.pocVolumeLineColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // pocVolumeLineCheckBox
            //
            this.pocVolumeLineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.pocVolumeLineCheckBox, RenkoSettingsControl.DecodeText(4, 12L, 1868265906));
            this.pocVolumeLineCheckBox.Name = RenkoSettingsControl.DecodeText(7, 1L, 1868265905);
            this.pocVolumeLineCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // note label
            //
            resources.ApplyResources(this.tpoControls.NoteLabel, miraFen.Resources.beeAnalyzerDialogManager.DecodeText(null, 1, 736734930, 5L));
            this.tpoControls.NoteLabel.Name = miraFen.Resources.beeAnalyzerDialogManager.DecodeText(null, 4, 736734935, 10L);
            //
            // colorButtonOne
            //
            this.colorButtonOne.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorButtonOne.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorButtonOne, miraFen.Forms.FormOpenPositionSettings.DecodeText(4L, 1112379465, 5));
            this.colorButtonOne.Image = (System.Drawing.Image)resources.GetObject(RenkoSettingsControl.DecodeText(0, 11L, 1868265943));
            this.colorButtonOne.Name = miraFen.Forms.FormOpenPositionSettings.DecodeText(9L, 1112379468, 0);
            this.colorButtonOne.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorButtonOne.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // pocCheckBox
            //
            this.pocCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.pocCheckBox, miraFen.Properties.Resources.DecodeText(null, 5, 1934101986));
            this.pocCheckBox.Name = miraFen.Properties.Resources.DecodeText(null, 8, 1934101999);
            this.pocCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // pocLabel
            //
            resources.ApplyResources(this.pocLabel, RenkoSettingsControl.DecodeText(6, 3L, 1868265894));
            this.pocLabel.Name = RenkoSettingsControl.DecodeText(7, 12L, 1868265895);
            //
            // volumeLabel
            //
            resources.ApplyResources(this.volumeLabel, miraFen.Forms.FormOpenPositionSettings.DecodeText(15L, 1112379506, 5));
            this.volumeLabel.Name = miraFen.Forms.FormOpenPositionSettings.DecodeText(1L, 1112379506, 5);
            //
            // period label
            //
            resources.ApplyResources(this.tpoControls.PeriodLabel, miraFen.Resources.beeAnalyzerDialogManager.DecodeText(null, 2, 736734922, 1L));
            this.tpoControls.PeriodLabel.Name = miraFen.Resources.beeAnalyzerDialogManager.DecodeText(null, 6, 736734926, 1L);
            //
            // priceLabel
            //
            resources.ApplyResources(this.priceLabel, miraFen.Resources.Images.DecodeText(9L, 1376436780, 0));
            this.priceLabel.Name = miraFen.Resources.Images.DecodeText(9L, 1376436778, 6);
            //
            // openLetterColorButton
            //
            this.openLetterColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.openLetterColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.openLetterColorButton, miraFen.Resources.Images.DecodeText(2L, 1376436788, 5));
            this.openLetterColorButton.Image = (System.Drawing.Image)resources.GetObject(miraFen.Resources.ctlChart.DecodeText(7, 1009522191, null, null));
            this.openLetterColorButton.Name = miraFen.Resources.Images.DecodeText(7L, 1376436787, 2);
            this.openLetterColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.openLetterColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // closePriceColorButton
            //
            this.closePriceColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.closePriceColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.closePriceColorButton, TypeHelpers.DecodeText(3, 1553595073, typeof(miraFen.ctlChart.LayoutContext), 4));
            this.closePriceColorButton.Image = (System.Drawing.Image)resources.GetObject(miraFen.Forms.FormOpenPositionSettings.DecodeText(8L, 1112379516, 6));
            this.closePriceColorButton.Name = TypeHelpers.DecodeText(4, 1553595078, typeof(ChartSettingsForm2.ChartFormState), 14);
            this.closePriceColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.closePriceColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // showPriceCheckBox
            //
            this.showPriceCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.showPriceCheckBox, ResourceLookup.DecodeText(7, null, null, 2009569468));
            this.showPriceCheckBox.Name = ResourceLookup.DecodeText(7, null, null, 2009569468);
            this.showPriceCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // priceColorButton
            //
            this.priceColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.priceColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.priceColorButton, RenkoSettingsControl.DecodeText(0, 13L, 1868265946));
            this.priceColorButton.Image = (System.Drawing.Image)resources.GetObject(miraFen.Resources.Images.DecodeText(5L, 1376436791, 1));
            this.priceColorButton.Name = RenkoSettingsControl.DecodeText(6, 14L, 1868265948);
            this.priceColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.priceColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // lastPriceLineStyleComboBox
            //
            this.lastPriceLineStyleComboBox.DisplayMember = miraFen.Resources.ctlChart.DecodeText(2, 1009522252, null, null);
            resources.ApplyResources(this.lastPriceLineStyleComboBox, miraFen.Resources.Images.DecodeText(9L, 1376436765, 0));
            this.lastPriceLineStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lastPriceLineStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lastPriceLineStyleComboBox.FormattingEnabled = true;
            this.lastPriceLineStyleComboBox.Name = miraFen.Resources.Images.DecodeText(12L, 1376436767, 2);
            this.lastPriceLineStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // widthInput
            //
            this.widthInput.AllowEmptyState = false;
            this.widthInput.BackgroundStyle.Class = miraFen.Resources.Images.DecodeText(0L, 1376436814, 7);
            this.widthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.widthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.colorsTable.SetColumnSpan(this.widthInput, 2);
            resources.ApplyResources(this.widthInput, ResourceLookup.DecodeText(5, null, null, 2009569465));
            this.widthInput.MinValue = 1;
            this.widthInput.Name = ResourceLookup.DecodeText(4, null, null, 2009569464);
            this.widthInput.ShowUpDown = true;
            this.widthInput.Value = 1;
            //
            // unit label
            //
            resources.ApplyResources(this.tpoControls.UnitLabel, miraFen.Properties.Resources.DecodeText(null, 5, 1934101989));
            this.tpoControls.UnitLabel.Name = miraFen.Properties.Resources.DecodeText(null, 8, 1934101992);
            //
            // showGridCheckBox
            //
            this.showGridCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.showGridCheckBox, miraFen.Resources.ctlChart.DecodeText(4, 1009522203, null, null));
            this.showGridCheckBox.Name = miraFen.Resources.ctlChart.DecodeText(3, 1009522204, null, null);
            this.showGridCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // TpoParametersForm
            //
            resources.ApplyResources(this, ResourceLookup.DecodeText(1, null, null, 2009569452));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = miraFen.Resources.Images.DecodeText(13L, 1376436937, 8);
            this.mainPanel.ResumeLayout(false);
            this.tpoControls.SettingsTable.ResumeLayout(false);
            this.tpoControls.SettingsTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.ratioInput).EndInit();
            this.colorsTable.ResumeLayout(false);
            this.colorsTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.widthInput).EndInit();
            this.ResumeLayout(false);
        }
    }
}
