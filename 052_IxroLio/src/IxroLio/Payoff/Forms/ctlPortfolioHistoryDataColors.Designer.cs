namespace IxroLio.Payoff.Forms {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Windows.Forms;
    using global::System.Drawing;
    using global::System.Resources;
    using global::IxroLio.Payoff.Controls;
    public partial class ctlPortfolioHistoryDataColors : global::System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeLayout() 
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ctlPortfolioHistoryDataColors));
            this.riskRewardPanel.MainLayout = new beeUI.beeTableLayoutPanel();
            this.captionLabel = new System.Windows.Forms.Label();
            this.colorsLabelTwo = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.riskRewardPanel.DateLabel = new System.Windows.Forms.Label();
            this.colorsLabelThree = new System.Windows.Forms.Label();
            this.riskRewardPanel.MaxLossLabel = new System.Windows.Forms.Label();
            this.riskRewardPanel.BreakevenLabel = new System.Windows.Forms.Label();
            this.riskRewardPanel.ProfitLabel = new System.Windows.Forms.Label();
            this.detailLabel = new System.Windows.Forms.Label();
            this.riskRewardPanel.LossLabel = new System.Windows.Forms.Label();
            this.riskRewardPanel.RiskLabel = new System.Windows.Forms.Label();
            this.riskRewardPanel.RewardLabel = new System.Windows.Forms.Label();
            this.legendLabel = new System.Windows.Forms.Label();
            this.riskRewardPanel.NoteLabel = new System.Windows.Forms.Label();
            this.riskRewardPanel.HeaderLabel = new System.Windows.Forms.Label();
            this.footnoteLabel = new System.Windows.Forms.Label();
            this.riskRewardPanel.MaxProfitLabel = new System.Windows.Forms.Label();
            this.chartColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.gridColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.lineColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.fillColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.borderColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.riskRewardPanel.ProfitColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.riskRewardPanel.LossColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.accentColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.atNowColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.riskRewardPanel.BreakevenColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.realizedColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.riskRewardPanel.RiskColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.markToMarketColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.deltaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.riskRewardPanel.RewardColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.thetaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.vegaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.riskRewardPanel.BackgroundColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.riskRewardPanel.MainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // LayoutPanel
            // 
            this.riskRewardPanel.MainLayout.BackColor = global::Support.ColorSettingsControl.ResolveSeriesColor(751, 719);
            this.riskRewardPanel.MainLayout.ColumnCount = 6;
            this.riskRewardPanel.MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.riskRewardPanel.MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.riskRewardPanel.MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.riskRewardPanel.MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.riskRewardPanel.MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.riskRewardPanel.MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.riskRewardPanel.MainLayout.Controls.Add(this.captionLabel, 1, 1);
            this.riskRewardPanel.MainLayout.Controls.Add(this.colorsLabelTwo, 1, 2);
            this.riskRewardPanel.MainLayout.Controls.Add(this.noteLabel, 1, 3);
            this.riskRewardPanel.MainLayout.Controls.Add(this.hintLabel, 1, 4);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.DateLabel, 1, 6);
            this.riskRewardPanel.MainLayout.Controls.Add(this.colorsLabelThree, 1, 9);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.MaxLossLabel, 1, 10);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.BreakevenLabel, 1, 11);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.ProfitLabel, 1, 12);
            this.riskRewardPanel.MainLayout.Controls.Add(this.detailLabel, 1, 13);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.LossLabel, 1, 14);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.RiskLabel, 1, 15);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.RewardLabel, 1, 16);
            this.riskRewardPanel.MainLayout.Controls.Add(this.legendLabel, 1, 17);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.NoteLabel, 1, 18);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.HeaderLabel, 1, 5);
            this.riskRewardPanel.MainLayout.Controls.Add(this.footnoteLabel, 1, 7);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.MaxProfitLabel, 1, 8);
            this.riskRewardPanel.MainLayout.Controls.Add(this.chartColorPicker, 3, 1);
            this.riskRewardPanel.MainLayout.Controls.Add(this.gridColorPicker, 3, 2);
            this.riskRewardPanel.MainLayout.Controls.Add(this.lineColorPicker, 3, 3);
            this.riskRewardPanel.MainLayout.Controls.Add(this.fillColorPicker, 3, 4);
            this.riskRewardPanel.MainLayout.Controls.Add(this.borderColorPicker, 3, 5);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.ProfitColorButton, 3, 6);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.LossColorButton, 3, 7);
            this.riskRewardPanel.MainLayout.Controls.Add(this.accentColorPicker, 3, 8);
            this.riskRewardPanel.MainLayout.Controls.Add(this.atNowColorPicker, 3, 9);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.BreakevenColorButton, 3, 10);
            this.riskRewardPanel.MainLayout.Controls.Add(this.realizedColorPicker, 3, 11);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.RiskColorButton, 3, 12);
            this.riskRewardPanel.MainLayout.Controls.Add(this.markToMarketColorPicker, 3, 13);
            this.riskRewardPanel.MainLayout.Controls.Add(this.deltaColorPicker, 3, 14);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.RewardColorButton, 3, 15);
            this.riskRewardPanel.MainLayout.Controls.Add(this.thetaColorPicker, 3, 16);
            this.riskRewardPanel.MainLayout.Controls.Add(this.vegaColorPicker, 3, 17);
            this.riskRewardPanel.MainLayout.Controls.Add(this.riskRewardPanel.BackgroundColorButton, 3, 18);
            this.riskRewardPanel.MainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.MainLayout.Location = new System.Drawing.Point(0, 0);
            this.riskRewardPanel.MainLayout.Name = ctlChartsCompound.DecodeStringTable(null, 8, 6L, 925477685);
            this.riskRewardPanel.MainLayout.RowCount = 20;
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.riskRewardPanel.MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.riskRewardPanel.MainLayout.Size = new System.Drawing.Size(318, 486);
            this.riskRewardPanel.MainLayout.TabIndex = 0;
            // 
            // captionLabel
            // 
            this.captionLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.captionLabel, 2);
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.captionLabel.Location = new System.Drawing.Point(11, 8);
            this.captionLabel.Name = ctlChartsCompound.DecodeStringTable(null, 6, 11L, 925477667);
            this.captionLabel.Size = new System.Drawing.Size(145, 26);
            this.captionLabel.TabIndex = 0;
            this.captionLabel.Text = ctlChartsCompound.DecodeStringTable(null, 4, 9L, 925476847);
            this.captionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // colorsLabelTwo
            // 
            this.colorsLabelTwo.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.colorsLabelTwo, 2);
            this.colorsLabelTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorsLabelTwo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.colorsLabelTwo.Location = new System.Drawing.Point(11, 34);
            this.colorsLabelTwo.Name = ctlChartsCompound.DecodeStringTable(null, 8, 4L, 925477779);
            this.colorsLabelTwo.Size = new System.Drawing.Size(145, 26);
            this.colorsLabelTwo.TabIndex = 1;
            this.colorsLabelTwo.Text = ctlChartsCompound.DecodeStringTable(null, 1, 4L, 925476825);
            this.colorsLabelTwo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.noteLabel, 2);
            this.noteLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noteLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.noteLabel.Location = new System.Drawing.Point(11, 60);
            this.noteLabel.Name = ctlChartsCompound.DecodeStringTable(null, 7, 3L, 925477686);
            this.noteLabel.Size = new System.Drawing.Size(145, 26);
            this.noteLabel.TabIndex = 2;
            this.noteLabel.Text = ctlChartsCompound.DecodeStringTable(null, 7, 7L, 925476403);
            this.noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.hintLabel, 2);
            this.hintLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hintLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.hintLabel.Location = new System.Drawing.Point(11, 86);
            this.hintLabel.Name = ctlChartsCompound.DecodeStringTable(null, 4, 15L, 925477693);
            this.hintLabel.Size = new System.Drawing.Size(145, 26);
            this.hintLabel.TabIndex = 3;
            this.hintLabel.Text = ctlChartsCompound.DecodeStringTable(null, 7, 9L, 925476414);
            this.hintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SixthLabel
            // 
            this.riskRewardPanel.DateLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.DateLabel, 2);
            this.riskRewardPanel.DateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.DateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.DateLabel.Location = new System.Drawing.Point(11, 138);
            this.riskRewardPanel.DateLabel.Name = ctlXHistoryRiskReward.DecodeString(11, 2, 1851093180);
            this.riskRewardPanel.DateLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.DateLabel.TabIndex = 4;
            this.riskRewardPanel.DateLabel.Text = ctlChartsCompound.DecodeStringTable(null, 8, 2L, 925476392);
            this.riskRewardPanel.DateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // colorsLabelThree
            // 
            this.colorsLabelThree.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.colorsLabelThree, 2);
            this.colorsLabelThree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorsLabelThree.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.colorsLabelThree.Location = new System.Drawing.Point(11, 216);
            this.colorsLabelThree.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200696, 2);
            this.colorsLabelThree.Size = new System.Drawing.Size(145, 26);
            this.colorsLabelThree.TabIndex = 5;
            this.colorsLabelThree.Text = ctlChartsCompound.DecodeStringTable(null, 2, 2L, 925476371);
            this.colorsLabelThree.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TenthLabel
            // 
            this.riskRewardPanel.MaxLossLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.MaxLossLabel, 2);
            this.riskRewardPanel.MaxLossLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.MaxLossLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.MaxLossLabel.Location = new System.Drawing.Point(11, 242);
            this.riskRewardPanel.MaxLossLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200702, 8);
            this.riskRewardPanel.MaxLossLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.MaxLossLabel.TabIndex = 6;
            this.riskRewardPanel.MaxLossLabel.Text = ctlXHistoryRiskReward.DecodeString(7, 7, 1851094778);
            this.riskRewardPanel.MaxLossLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EleventhLabel
            // 
            this.riskRewardPanel.BreakevenLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.BreakevenLabel, 2);
            this.riskRewardPanel.BreakevenLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.BreakevenLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.BreakevenLabel.Location = new System.Drawing.Point(11, 268);
            this.riskRewardPanel.BreakevenLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200703, 1);
            this.riskRewardPanel.BreakevenLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.BreakevenLabel.TabIndex = 7;
            this.riskRewardPanel.BreakevenLabel.Text = ctlChartsCompound.DecodeStringTable(null, 4, 8L, 925476358);
            this.riskRewardPanel.BreakevenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TwelfthLabel
            // 
            this.riskRewardPanel.ProfitLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.ProfitLabel, 2);
            this.riskRewardPanel.ProfitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.ProfitLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.ProfitLabel.Location = new System.Drawing.Point(11, 294);
            this.riskRewardPanel.ProfitLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201811, 0);
            this.riskRewardPanel.ProfitLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.ProfitLabel.TabIndex = 8;
            this.riskRewardPanel.ProfitLabel.Text = ctlChartsCompound.DecodeStringTable(null, 5, 0L, 925476364);
            this.riskRewardPanel.ProfitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // detailLabel
            // 
            this.detailLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.detailLabel, 2);
            this.detailLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.detailLabel.Location = new System.Drawing.Point(11, 320);
            this.detailLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201818, 7);
            this.detailLabel.Size = new System.Drawing.Size(145, 26);
            this.detailLabel.TabIndex = 9;
            this.detailLabel.Text = ctlChartsCompound.DecodeStringTable(null, 3, 3L, 925476473);
            this.detailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FourteenthLabel
            // 
            this.riskRewardPanel.LossLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.LossLabel, 2);
            this.riskRewardPanel.LossLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.LossLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.LossLabel.Location = new System.Drawing.Point(11, 346);
            this.riskRewardPanel.LossLabel.Name = ctlChartsCompound.DecodeStringTable(null, 0, 8L, 925478428);
            this.riskRewardPanel.LossLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.LossLabel.TabIndex = 10;
            this.riskRewardPanel.LossLabel.Text = frmComparisonPayoffSettings.DecodeString(null, 1854200986, 6);
            this.riskRewardPanel.LossLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FifteenthLabel
            // 
            this.riskRewardPanel.RiskLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.RiskLabel, 2);
            this.riskRewardPanel.RiskLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.RiskLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.RiskLabel.Location = new System.Drawing.Point(11, 372);
            this.riskRewardPanel.RiskLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201761, 5);
            this.riskRewardPanel.RiskLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.RiskLabel.TabIndex = 11;
            this.riskRewardPanel.RiskLabel.Text = frmComparisonPayoffSettings.DecodeString(null, 1854200961, 5);
            this.riskRewardPanel.RiskLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SixteenthLabel
            // 
            this.riskRewardPanel.RewardLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.RewardLabel, 2);
            this.riskRewardPanel.RewardLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.RewardLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.RewardLabel.Location = new System.Drawing.Point(11, 398);
            this.riskRewardPanel.RewardLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201766, 8);
            this.riskRewardPanel.RewardLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.RewardLabel.TabIndex = 12;
            this.riskRewardPanel.RewardLabel.Text = frmComparisonPayoffSettings.DecodeString(null, 1854200968, 4);
            this.riskRewardPanel.RewardLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // legendLabel
            // 
            this.legendLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.legendLabel, 2);
            this.legendLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legendLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.legendLabel.Location = new System.Drawing.Point(11, 424);
            this.legendLabel.Name = ctlChartsCompound.DecodeStringTable(null, 2, 10L, 925478427);
            this.legendLabel.Size = new System.Drawing.Size(145, 26);
            this.legendLabel.TabIndex = 13;
            this.legendLabel.Text = frmComparisonPayoffSettings.DecodeString(null, 1854201010, 6);
            this.legendLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EighteenthLabel
            // 
            this.riskRewardPanel.NoteLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.NoteLabel, 2);
            this.riskRewardPanel.NoteLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.NoteLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.NoteLabel.Location = new System.Drawing.Point(11, 450);
            this.riskRewardPanel.NoteLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201775, 6);
            this.riskRewardPanel.NoteLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.NoteLabel.TabIndex = 14;
            this.riskRewardPanel.NoteLabel.Text = frmComparisonPayoffSettings.DecodeString(null, 1854201019, 0);
            this.riskRewardPanel.NoteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FifthLabel
            // 
            this.riskRewardPanel.HeaderLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.HeaderLabel, 2);
            this.riskRewardPanel.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.HeaderLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.HeaderLabel.Location = new System.Drawing.Point(11, 112);
            this.riskRewardPanel.HeaderLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201823, 7);
            this.riskRewardPanel.HeaderLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.HeaderLabel.TabIndex = 30;
            this.riskRewardPanel.HeaderLabel.Text = ctlChartsCompound.DecodeStringTable(null, 1, 5L, 925476458);
            this.riskRewardPanel.HeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // footnoteLabel
            // 
            this.footnoteLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.footnoteLabel, 2);
            this.footnoteLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footnoteLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.footnoteLabel.Location = new System.Drawing.Point(11, 164);
            this.footnoteLabel.Name = ctlChartsCompound.DecodeStringTable(null, 1, 15L, 925478418);
            this.footnoteLabel.Size = new System.Drawing.Size(145, 26);
            this.footnoteLabel.TabIndex = 31;
            this.footnoteLabel.Text = ctlChartsCompound.DecodeStringTable(null, 5, 13L, 925476442);
            this.footnoteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EighthLabel
            // 
            this.riskRewardPanel.MaxProfitLabel.AutoSize = true;
            this.riskRewardPanel.MainLayout.SetColumnSpan(this.riskRewardPanel.MaxProfitLabel, 2);
            this.riskRewardPanel.MaxProfitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.MaxProfitLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.riskRewardPanel.MaxProfitLabel.Location = new System.Drawing.Point(11, 190);
            this.riskRewardPanel.MaxProfitLabel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201795, 1);
            this.riskRewardPanel.MaxProfitLabel.Size = new System.Drawing.Size(145, 26);
            this.riskRewardPanel.MaxProfitLabel.TabIndex = 32;
            this.riskRewardPanel.MaxProfitLabel.Text = ctlChartsCompound.DecodeStringTable(null, 3, 9L, 925476430);
            this.riskRewardPanel.MaxProfitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chartColorPicker
            // 
            this.chartColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.chartColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854200011, 5))));
            this.chartColorPicker.Location = new System.Drawing.Point(162, 11);
            this.chartColorPicker.Name = frmComparisonPayoffSettings.DecodeString(null, 1854199842, 6);
            this.chartColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.chartColorPicker.Size = new System.Drawing.Size(44, 20);
            this.chartColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chartColorPicker.TabIndex = 10;
            // 
            // gridColorPicker
            // 
            this.gridColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.gridColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ctlChartsCompound.DecodeStringTable(null, 5, 2L, 925477626))));
            this.gridColorPicker.Location = new System.Drawing.Point(162, 37);
            this.gridColorPicker.Name = ctlChartsCompound.DecodeStringTable(null, 6, 11L, 925477730);
            this.gridColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.gridColorPicker.Size = new System.Drawing.Size(44, 20);
            this.gridColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gridColorPicker.TabIndex = 20;
            // 
            // lineColorPicker
            // 
            this.lineColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.lineColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854200005, 6))));
            this.lineColorPicker.Location = new System.Drawing.Point(162, 63);
            this.lineColorPicker.Name = ctlChartsCompound.DecodeStringTable(null, 5, 13L, 925477732);
            this.lineColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.lineColorPicker.Size = new System.Drawing.Size(44, 20);
            this.lineColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lineColorPicker.TabIndex = 30;
            // 
            // fillColorPicker
            // 
            this.fillColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.fillColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(1, 5, 1851096560))));
            this.fillColorPicker.Location = new System.Drawing.Point(162, 89);
            this.fillColorPicker.Name = ctlChartsCompound.DecodeStringTable(null, 6, 13L, 925477757);
            this.fillColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.fillColorPicker.Size = new System.Drawing.Size(44, 20);
            this.fillColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.fillColorPicker.TabIndex = 40;
            // 
            // borderColorPicker
            // 
            this.borderColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.borderColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(9, 0, 1851096512))));
            this.borderColorPicker.Location = new System.Drawing.Point(162, 115);
            this.borderColorPicker.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200744, 1);
            this.borderColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.borderColorPicker.Size = new System.Drawing.Size(44, 20);
            this.borderColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.borderColorPicker.TabIndex = 50;
            // 
            // SixthColorPicker
            // 
            this.riskRewardPanel.ProfitColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.riskRewardPanel.ProfitColorButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.ProfitColorButton.Image = ((System.Drawing.Image)(resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854199894, 2))));
            this.riskRewardPanel.ProfitColorButton.Location = new System.Drawing.Point(162, 141);
            this.riskRewardPanel.ProfitColorButton.Name = ctlChartsCompound.DecodeStringTable(null, 1, 12L, 925477739);
            this.riskRewardPanel.ProfitColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.riskRewardPanel.ProfitColorButton.Size = new System.Drawing.Size(44, 20);
            this.riskRewardPanel.ProfitColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.riskRewardPanel.ProfitColorButton.TabIndex = 60;
            // 
            // SeventhColorPicker
            // 
            this.riskRewardPanel.LossColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.riskRewardPanel.LossColorButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.LossColorButton.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(8, 0, 1851096523))));
            this.riskRewardPanel.LossColorButton.Location = new System.Drawing.Point(162, 167);
            this.riskRewardPanel.LossColorButton.Name = ctlXHistoryRiskReward.DecodeString(2, 2, 1851093057);
            this.riskRewardPanel.LossColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.riskRewardPanel.LossColorButton.Size = new System.Drawing.Size(44, 20);
            this.riskRewardPanel.LossColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.riskRewardPanel.LossColorButton.TabIndex = 70;
            // 
            // accentColorPicker
            // 
            this.accentColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.accentColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accentColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(4, 2, 1851094010))));
            this.accentColorPicker.Location = new System.Drawing.Point(162, 193);
            this.accentColorPicker.Name = ctlChartsCompound.DecodeStringTable(null, 2, 3L, 925477600);
            this.accentColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.accentColorPicker.Size = new System.Drawing.Size(44, 20);
            this.accentColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.accentColorPicker.TabIndex = 80;
            // 
            // atNowColorPicker
            // 
            this.atNowColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.atNowColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.atNowColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854199854, 7))));
            this.atNowColorPicker.Location = new System.Drawing.Point(162, 219);
            this.atNowColorPicker.Name = ctlXHistoryRiskReward.DecodeString(6, 5, 1851093115);
            this.atNowColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.atNowColorPicker.Size = new System.Drawing.Size(44, 20);
            this.atNowColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.atNowColorPicker.TabIndex = 90;
            // 
            // TenthColorPicker
            // 
            this.riskRewardPanel.BreakevenColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.riskRewardPanel.BreakevenColorButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.BreakevenColorButton.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(4, 8, 1851096542))));
            this.riskRewardPanel.BreakevenColorButton.Location = new System.Drawing.Point(162, 245);
            this.riskRewardPanel.BreakevenColorButton.Name = ctlChartsCompound.DecodeStringTable(null, 7, 7L, 925477608);
            this.riskRewardPanel.BreakevenColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.riskRewardPanel.BreakevenColorButton.Size = new System.Drawing.Size(44, 20);
            this.riskRewardPanel.BreakevenColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.riskRewardPanel.BreakevenColorButton.TabIndex = 100;
            // 
            // realizedColorPicker
            // 
            this.realizedColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.realizedColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realizedColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(15, 8, 1851096489))));
            this.realizedColorPicker.Location = new System.Drawing.Point(162, 271);
            this.realizedColorPicker.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200413, 0);
            this.realizedColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.realizedColorPicker.Size = new System.Drawing.Size(44, 20);
            this.realizedColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.realizedColorPicker.TabIndex = 110;
            // 
            // TwelfthColorPicker
            // 
            this.riskRewardPanel.RiskColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.riskRewardPanel.RiskColorButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.RiskColorButton.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(3, 4, 1851096488))));
            this.riskRewardPanel.RiskColorButton.Location = new System.Drawing.Point(162, 297);
            this.riskRewardPanel.RiskColorButton.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200434, 7);
            this.riskRewardPanel.RiskColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.riskRewardPanel.RiskColorButton.Size = new System.Drawing.Size(44, 20);
            this.riskRewardPanel.RiskColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.riskRewardPanel.RiskColorButton.TabIndex = 120;
            // 
            // markToMarketColorPicker
            // 
            this.markToMarketColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.markToMarketColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.markToMarketColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(0, 4, 1851096499))));
            this.markToMarketColorPicker.Location = new System.Drawing.Point(162, 323);
            this.markToMarketColorPicker.Name = ctlChartsCompound.DecodeStringTable(null, 7, 1L, 925478347);
            this.markToMarketColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.markToMarketColorPicker.Size = new System.Drawing.Size(44, 20);
            this.markToMarketColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.markToMarketColorPicker.TabIndex = 130;
            // 
            // deltaColorPicker
            // 
            this.deltaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.deltaColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deltaColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(2, 8, 1851096458))));
            this.deltaColorPicker.Location = new System.Drawing.Point(162, 349);
            this.deltaColorPicker.Name = ctlChartsCompound.DecodeStringTable(null, 2, 4L, 925477986);
            this.deltaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.deltaColorPicker.Size = new System.Drawing.Size(44, 20);
            this.deltaColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.deltaColorPicker.TabIndex = 140;
            // 
            // FifteenthColorPicker
            // 
            this.riskRewardPanel.RewardColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.riskRewardPanel.RewardColorButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.RewardColorButton.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(13, 5, 1851096456))));
            this.riskRewardPanel.RewardColorButton.Location = new System.Drawing.Point(162, 375);
            this.riskRewardPanel.RewardColorButton.Name = ctlChartsCompound.DecodeStringTable(null, 3, 9L, 925477968);
            this.riskRewardPanel.RewardColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.riskRewardPanel.RewardColorButton.Size = new System.Drawing.Size(44, 20);
            this.riskRewardPanel.RewardColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.riskRewardPanel.RewardColorButton.TabIndex = 150;
            // 
            // thetaColorPicker
            // 
            this.thetaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.thetaColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thetaColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(5, 3, 1851096475))));
            this.thetaColorPicker.Location = new System.Drawing.Point(162, 401);
            this.thetaColorPicker.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200429, 0);
            this.thetaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.thetaColorPicker.Size = new System.Drawing.Size(44, 20);
            this.thetaColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.thetaColorPicker.TabIndex = 160;
            // 
            // vegaColorPicker
            // 
            this.vegaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.vegaColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vegaColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(9, 3, 1851096416))));
            this.vegaColorPicker.Location = new System.Drawing.Point(162, 427);
            this.vegaColorPicker.Name = ctlChartsCompound.DecodeStringTable(null, 2, 13L, 925478337);
            this.vegaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.vegaColorPicker.Size = new System.Drawing.Size(44, 20);
            this.vegaColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.vegaColorPicker.TabIndex = 170;
            // 
            // EighteenthColorPicker
            // 
            this.riskRewardPanel.BackgroundColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.riskRewardPanel.BackgroundColorButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.riskRewardPanel.BackgroundColorButton.Image = ((System.Drawing.Image)(resources.GetObject(ctlXHistoryRiskReward.DecodeString(7, 4, 1851096426))));
            this.riskRewardPanel.BackgroundColorButton.Location = new System.Drawing.Point(162, 453);
            this.riskRewardPanel.BackgroundColorButton.Name = ctlChartsCompound.DecodeStringTable(null, 8, 15L, 925477989);
            this.riskRewardPanel.BackgroundColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.riskRewardPanel.BackgroundColorButton.Size = new System.Drawing.Size(44, 20);
            this.riskRewardPanel.BackgroundColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.riskRewardPanel.BackgroundColorButton.TabIndex = 180;
            // 
            // ctlPortfolioHistoryDataColors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.riskRewardPanel.MainLayout);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(frmComparisonPayoffSettings.DecodeString(null, 1854201406, 3), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = ctlXHistoryRiskReward.DecodeString(13, 5, 1851096444);
            this.Size = new System.Drawing.Size(318, 486);
            this.riskRewardPanel.MainLayout.ResumeLayout(false);
            this.riskRewardPanel.MainLayout.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
