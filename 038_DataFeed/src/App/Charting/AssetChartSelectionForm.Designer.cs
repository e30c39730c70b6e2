namespace App.Charting
{
    partial class AssetChartSelectionForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetChartSelectionForm));
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.TLP1 = new beeUI.beeTableLayoutPanel();
            this.ImgTimeZone = new System.Windows.Forms.PictureBox();
            this.chartState.ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.pnlMain.SuspendLayout();
            this.TLP1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImgTimeZone)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            DataFeed.OpenInterestOptionPain.ChartDataItem.ApplyPanelColors(this.pnlMain, System.Drawing.Color.Empty, ',', 't');
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.TLP1);
            DataFeed.OpenInterestOptionPain.ChartDataItem.ApplyPanelColors(this.pnlMain, System.Drawing.Color.Empty, 'Ȳ', 'ɫ');
            resources.ApplyResources(this.pnlMain, ChartPriceEditor.ResolveResourceString(10, 989108555, 6));
            this.pnlMain.Name = ChartPriceEditor.ResolveResourceString(2, 989108558, 3);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // TLP1
            // 
            resources.ApplyResources(this.TLP1, DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519052, typeof(ValueWrapper<>), 3, null));
            this.TLP1.Controls.Add(this.ImgTimeZone, 0, 0);
            this.TLP1.Controls.Add(this.chartState.ComboBox, 0, 1);
            this.TLP1.Controls.Add(this.btnCancel, 3, 1);
            this.TLP1.Name = DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519049, typeof(DataFeed.ctlBaseOrderManager.ColorCombination), 6, null);
            // 
            // ImgTimeZone
            // 
            this.TLP1.SetColumnSpan(this.ImgTimeZone, 4);
            resources.ApplyResources(this.ImgTimeZone, SingleAssetChartSource.DecodeString(1, 495257750, null));
            this.ImgTimeZone.Name = SingleAssetChartSource.DecodeString(1, 495257750, null);
            this.ImgTimeZone.TabStop = false;
            // 
            // chartState.ComboBox
            // 
            this.chartState.ComboBox.DisplayMember = DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(20, 1632378840, null, 1);
            resources.ApplyResources(this.chartState.ComboBox, SingleAssetSettingsControl.DecodeString(1176216041, 1, '\u0084', 6));
            this.chartState.ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.chartState.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chartState.ComboBox.FormattingEnabled = true;
            this.chartState.ComboBox.Name = SingleAssetSettingsControl.DecodeString(1176216046, 6, 's', 12);
            this.chartState.ComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnCancel, SingleAssetChartSource.DecodeString(7, 495257748, null));
            this.btnCancel.Name = SingleAssetChartSource.DecodeString(8, 495257755, null);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // AssetChartSelectionForm
            // 
            resources.ApplyResources(this, ChartPriceEditor.ResolveAssemblyString(3, null, null, 1947107645));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519078, typeof(AccountDetailsForm), 6, null);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AssetChartSelectionForm_FormClosed);
            this.pnlMain.ResumeLayout(false);
            this.TLP1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImgTimeZone)).EndInit();
            this.ResumeLayout(false);

        }
        
        #region Declarations
        private DevComponents.DotNetBar.PanelEx pnlMain;
        private beeUI.beeTableLayoutPanel TLP1;
        private System.Windows.Forms.PictureBox ImgTimeZone;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DataFeed.Resources.ChartSources.SingleAsset.SingleAssetChartState chartState;
        #endregion
    }
}
