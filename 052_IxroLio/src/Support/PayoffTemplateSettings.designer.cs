namespace Support
{
    partial class PayoffTemplateSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffTemplateSettings));
            this.TableLayout = new beeUI.beeTableLayoutPanel();
            this.UnderlyingExcursionCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.TriggerLabel = new System.Windows.Forms.Label();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.StandardDeviationInput = new beeUI.beeDoubleInput();
            this.ShowStandardDeviationsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.TriggerLevelsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ShowTheoreticalCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.RoundingInput = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.TriggerLevelsCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.analysisDateLabel = new System.Windows.Forms.Label();
            this.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.FirstIntegerInput = new DevComponents.Editors.IntegerInput();
            this.SecondIntegerInput = new DevComponents.Editors.IntegerInput();
            this.hintLabel = new System.Windows.Forms.Label();
            this.ShowCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.periodsInput = new DevComponents.Editors.IntegerInput();
            this.ApplyCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ResetCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SourceComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.roundingLabel = new System.Windows.Forms.Label();
            this.styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.ValueInput = new beeUI.beeDoubleInput();
            this.TableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StandardDeviationInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstIntegerInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondIntegerInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodsInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueInput)).BeginInit();
            this.SuspendLayout();
            // 
            // TableLayout
            // 
            this.TableLayout.BackColor = ColorSettingsControl.ResolveSeriesColor(310, 278);
            resources.ApplyResources(this.TableLayout, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 12L, 925477691));
            this.TableLayout.Controls.Add(this.UnderlyingExcursionCheck, 1, 7);
            this.TableLayout.Controls.Add(this.TriggerLabel, 2, 6);
            this.TableLayout.Controls.Add(this.TitleLabel, 1, 12);
            this.TableLayout.Controls.Add(this.StandardDeviationInput, 3, 5);
            this.TableLayout.Controls.Add(this.ShowStandardDeviationsCheck, 1, 5);
            this.TableLayout.Controls.Add(this.TriggerLevelsCheck, 1, 4);
            this.TableLayout.Controls.Add(this.ShowTheoreticalCheck, 1, 3);
            this.TableLayout.Controls.Add(this.RoundingInput, 1, 2);
            this.TableLayout.Controls.Add(this.TriggerLevelsCombo, 3, 1);
            this.TableLayout.Controls.Add(this.analysisDateLabel, 2, 1);
            this.TableLayout.Controls.Add(this.EnableCheckBox, 1, 8);
            this.TableLayout.Controls.Add(this.FirstIntegerInput, 3, 6);
            this.TableLayout.Controls.Add(this.SecondIntegerInput, 3, 8);
            this.TableLayout.Controls.Add(this.hintLabel, 3, 7);
            this.TableLayout.Controls.Add(this.ShowCheckBox, 1, 9);
            this.TableLayout.Controls.Add(this.periodsInput, 3, 9);
            this.TableLayout.Controls.Add(this.ApplyCheckBox, 3, 3);
            this.TableLayout.Controls.Add(this.ResetCheckBox, 1, 10);
            this.TableLayout.Controls.Add(this.SourceComboBox, 3, 10);
            this.TableLayout.Controls.Add(this.roundingLabel, 2, 11);
            this.TableLayout.Controls.Add(this.ValueInput, 3, 11);
            this.TableLayout.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 8L, 925477690);
            // 
            // UnderlyingExcursionCheck
            // 
            this.UnderlyingExcursionCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayout.SetColumnSpan(this.UnderlyingExcursionCheck, 2);
            resources.ApplyResources(this.UnderlyingExcursionCheck, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200700, 6));
            this.UnderlyingExcursionCheck.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200697, 3);
            this.UnderlyingExcursionCheck.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            // 
            // TriggerLabel
            // 
            resources.ApplyResources(this.TriggerLabel, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200689, 7));
            this.TriggerLabel.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200702, 8);
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.TitleLabel, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(13, 2, 1851093180));
            this.TableLayout.SetColumnSpan(this.TitleLabel, 4);
            this.styleManagerAmbient.SetEnableAmbientSettings(this.TitleLabel, ((DevComponents.DotNetBar.eAmbientSettings)(3)));
            this.TitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.TitleLabel.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(11, 3, 1851093181);
            // 
            // StandardDeviationInput
            // 
            this.StandardDeviationInput.AutoSetDisplayFormat = true;
            this.StandardDeviationInput.AutoSetIncrement = false;
            this.StandardDeviationInput.BackgroundStyle.Class = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200883, 8);
            this.StandardDeviationInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.StandardDeviationInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TableLayout.SetColumnSpan(this.StandardDeviationInput, 2);
            this.StandardDeviationInput.DisplayFormat = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 9L, 925478679);
            resources.ApplyResources(this.StandardDeviationInput, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 4L, 925477683));
            this.StandardDeviationInput.Increment = 1D;
            this.StandardDeviationInput.MaxValue = 10D;
            this.StandardDeviationInput.MinValue = 0.1D;
            this.StandardDeviationInput.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 2L, 925477681);
            this.StandardDeviationInput.ShowUpDown = true;
            this.StandardDeviationInput.Value = 1D;
            this.StandardDeviationInput.ValueChangedTrigger = ((DevComponents.Editors.eTriggerType)(2));
            // 
            // ShowStandardDeviationsCheck
            // 
            this.ShowStandardDeviationsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayout.SetColumnSpan(this.ShowStandardDeviationsCheck, 2);
            resources.ApplyResources(this.ShowStandardDeviationsCheck, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 11L, 925477666));
            this.ShowStandardDeviationsCheck.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 13L, 925477671);
            this.ShowStandardDeviationsCheck.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            AddCheckedChangedHandler<DevComponents.DotNetBar.Controls.CheckBoxX, System.EventHandler>(this.ShowStandardDeviationsCheck, new System.EventHandler(this.OnShowStandardDeviationsChanged), 231, 130);
            // 
            // TriggerLevelsCheck
            // 
            this.TriggerLevelsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayout.SetColumnSpan(this.TriggerLevelsCheck, 2);
            resources.ApplyResources(this.TriggerLevelsCheck, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 4, 2L, 925477689));
            this.TriggerLevelsCheck.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 7L, 925477693);
            this.TriggerLevelsCheck.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            // 
            // ShowTheoreticalCheck
            // 
            this.ShowTheoreticalCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayout.SetColumnSpan(this.ShowTheoreticalCheck, 2);
            resources.ApplyResources(this.ShowTheoreticalCheck, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(9, 3, 1851093177));
            this.ShowTheoreticalCheck.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(9, 7, 1851093181);
            this.ShowTheoreticalCheck.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            // 
            // RoundingInput
            // 
            this.RoundingInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayout.SetColumnSpan(this.RoundingInput, 2);
            resources.ApplyResources(this.RoundingInput, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200697, 7));
            this.RoundingInput.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200702, 0);
            this.RoundingInput.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            // 
            // TriggerLevelsCombo
            // 
            this.TableLayout.SetColumnSpan(this.TriggerLevelsCombo, 2);
            this.TriggerLevelsCombo.DisplayMember = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200834, 0);
            resources.ApplyResources(this.TriggerLevelsCombo, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 0, 3L, 925477405));
            this.TriggerLevelsCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.TriggerLevelsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TriggerLevelsCombo.FormattingEnabled = true;
            this.TriggerLevelsCombo.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 3L, 925477404);
            this.TriggerLevelsCombo.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            // 
            // analysisDateLabel
            // 
            resources.ApplyResources(this.analysisDateLabel, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200824, 2));
            this.analysisDateLabel.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200824, 2);
            // 
            // EnableCheckBox
            // 
            this.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayout.SetColumnSpan(this.EnableCheckBox, 2);
            resources.ApplyResources(this.EnableCheckBox, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(6, 2, 1851093035));
            this.EnableCheckBox.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(15, 7, 1851093038);
            this.EnableCheckBox.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            AddCheckedChangedHandler<DevComponents.DotNetBar.Controls.CheckBoxX, System.EventHandler>(this.EnableCheckBox, new System.EventHandler(this.OnUnderlyingExcursionChanged), 893, 792);
            // 
            // FirstIntegerInput
            // 
            this.FirstIntegerInput.BackgroundStyle.Class = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200883, 8);
            this.FirstIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FirstIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TableLayout.SetColumnSpan(this.FirstIntegerInput, 2);
            resources.ApplyResources(this.FirstIntegerInput, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(3, 8, 1851093046));
            this.FirstIntegerInput.MinValue = 2;
            this.FirstIntegerInput.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(12, 8, 1851093046);
            this.FirstIntegerInput.ShowUpDown = true;
            this.FirstIntegerInput.Value = 21;
            // 
            // SecondIntegerInput
            // 
            this.SecondIntegerInput.BackgroundStyle.Class = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200893, 6);
            this.SecondIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SecondIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TableLayout.SetColumnSpan(this.SecondIntegerInput, 2);
            resources.ApplyResources(this.SecondIntegerInput, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200826, 5));
            this.SecondIntegerInput.MaxValue = 65000;
            this.SecondIntegerInput.MinValue = 0;
            this.SecondIntegerInput.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200824, 7);
            this.SecondIntegerInput.ShowUpDown = true;
            this.SecondIntegerInput.Value = 21;
            // 
            // hintLabel
            // 
            resources.ApplyResources(this.hintLabel, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(14, 2, 1851093036));
            this.TableLayout.SetColumnSpan(this.hintLabel, 2);
            this.styleManagerAmbient.SetEnableAmbientSettings(this.hintLabel, ((DevComponents.DotNetBar.eAmbientSettings)(3)));
            this.hintLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.hintLabel.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(0, 6, 1851093032);
            // 
            // ShowCheckBox
            // 
            this.ShowCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayout.SetColumnSpan(this.ShowCheckBox, 2);
            resources.ApplyResources(this.ShowCheckBox, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200812, 8));
            this.ShowCheckBox.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200803, 7);
            this.ShowCheckBox.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.ShowCheckBox.CheckedChanged += new System.EventHandler(this.OnTheoreticalExcursionChanged);
            // 
            // periodsInput
            // 
            this.periodsInput.AllowEmptyState = false;
            this.periodsInput.BackgroundStyle.Class = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200888, 3);
            this.periodsInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.periodsInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TableLayout.SetColumnSpan(this.periodsInput, 2);
            resources.ApplyResources(this.periodsInput, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 14L, 925477382));
            this.periodsInput.MinValue = 1;
            this.periodsInput.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 5L, 925477376);
            this.periodsInput.ShowUpDown = true;
            this.periodsInput.Value = 21;
            // 
            // ApplyCheckBox
            // 
            this.ApplyCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayout.SetColumnSpan(this.ApplyCheckBox, 2);
            resources.ApplyResources(this.ApplyCheckBox, IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854199824, 4));
            this.ApplyCheckBox.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854199829, 1);
            this.ApplyCheckBox.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            // 
            // ResetCheckBox
            // 
            this.ResetCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TableLayout.SetColumnSpan(this.ResetCheckBox, 2);
            resources.ApplyResources(this.ResetCheckBox, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 11L, 925478449));
            this.ResetCheckBox.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 3L, 925478451);
            this.ResetCheckBox.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            // 
            // SourceComboBox
            // 
            this.TableLayout.SetColumnSpan(this.SourceComboBox, 2);
            this.SourceComboBox.DisplayMember = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200833, 3);
            resources.ApplyResources(this.SourceComboBox, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 0L, 925478403));
            this.SourceComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SourceComboBox.FormattingEnabled = true;
            this.SourceComboBox.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 12L, 925478404);
            this.SourceComboBox.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            // 
            // roundingLabel
            // 
            resources.ApplyResources(this.roundingLabel, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 5L, 925478437));
            this.roundingLabel.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 4, 14L, 925478436);
            // 
            // ValueInput
            // 
            this.ValueInput.AutoSetDisplayFormat = true;
            this.ValueInput.AutoSetIncrement = false;
            this.ValueInput.BackgroundStyle.Class = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200895, 4);
            this.ValueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ValueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TableLayout.SetColumnSpan(this.ValueInput, 2);
            resources.ApplyResources(this.ValueInput, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 14L, 925478858));
            this.ValueInput.Increment = 1D;
            this.ValueInput.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 4, 10L, 925478863);
            this.ValueInput.ShowUpDown = true;
            this.ValueInput.ValueChangedTrigger = ((DevComponents.Editors.eTriggerType)(2));
            // 
            // PayoffTemplateSettings
            // 
            resources.ApplyResources(this, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(2, 8, 1851094031));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.TableLayout);
            this.DoubleBuffered = true;
            this.Name = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201793, 6);
            this.TableLayout.ResumeLayout(false);
            this.TableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StandardDeviationInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstIntegerInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondIntegerInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodsInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueInput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.Controls.CheckBoxX UnderlyingExcursionCheck;
        internal System.Windows.Forms.Label TriggerLabel;
        internal beeUI.beeDoubleInput StandardDeviationInput;
        internal DevComponents.DotNetBar.Controls.CheckBoxX ShowStandardDeviationsCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX TriggerLevelsCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX ShowTheoreticalCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX RoundingInput;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx TriggerLevelsCombo;
        private System.Windows.Forms.Label analysisDateLabel;
        private System.Windows.Forms.Label hintLabel;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;
        private DevComponents.Editors.IntegerInput periodsInput;
        private System.Windows.Forms.Label roundingLabel;
        private beeUI.beeTableLayoutPanel TableLayout;
        private System.Windows.Forms.Label TitleLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
        private DevComponents.Editors.IntegerInput FirstIntegerInput;
        private DevComponents.Editors.IntegerInput SecondIntegerInput;
        private DevComponents.DotNetBar.Controls.CheckBoxX ShowCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX ApplyCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX ResetCheckBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx SourceComboBox;
        private beeUI.beeDoubleInput ValueInput;
    }
}
