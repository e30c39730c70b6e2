namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisGridPanel : IxroLio.UI.AbstractPartControl
    {
        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            calcState.BackgroundPanel = new DevComponents.DotNetBar.PanelEx();
            superGrid = new beeUI.beeSuperGrid();
            calcState.ContainerPanel = new DevComponents.DotNetBar.PanelEx();
            calcState.LayoutPanel = new beeUI.beeTableLayoutPanel();
            statusLabel = new System.Windows.Forms.Label();
            progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            calcState.BackgroundPanel.SuspendLayout();
            calcState.ContainerPanel.SuspendLayout();
            calcState.LayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackgroundPanel
            // 
            calcState.BackgroundPanel.CanvasColor = System.Drawing.Color.Empty;
            calcState.BackgroundPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            calcState.BackgroundPanel.Controls.Add(superGrid);
            calcState.BackgroundPanel.DisabledBackColor = System.Drawing.Color.Empty;
            calcState.BackgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            calcState.BackgroundPanel.Location = new System.Drawing.Point(0, 0);
            calcState.BackgroundPanel.Name = IxroLio.Tools.ctlMontecarlo.GetCachedString(8, 23, 300328283);
            calcState.BackgroundPanel.Size = new System.Drawing.Size(1176, 630);
            calcState.BackgroundPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            calcState.BackgroundPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            calcState.BackgroundPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            calcState.BackgroundPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            calcState.BackgroundPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            calcState.BackgroundPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            calcState.BackgroundPanel.Style.GradientAngle = 90;
            calcState.BackgroundPanel.TabIndex = 0;
            // 
            // superGrid
            // 
            superGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            IxroLio.Tools.ctlOptionEvaluatorChart3D.SetExpandButtonType(superGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 'Θ', 926);
            superGrid.LicenseKey = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(6, null, 235147724);
            superGrid.Location = new System.Drawing.Point(0, 0);
            superGrid.Name = IxroLio.Tools.ctlMontecarlo.GetCachedString(7, 18, 300328331);
            IxroLio.Tools.Properties.Resources.ApplyGridPanelFlags(superGrid.PrimaryGrid, false, 'Ê', 196);
            superGrid.PrimaryGrid.AllowRowHeaderResize = true;
            IxroLio.Tools.Properties.Resources.ApplyGridPanelFlags(superGrid.PrimaryGrid, true, '\u000C', 3);
            superGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            superGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            superGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.ConfigureGridPanel(superGrid.PrimaryGrid, 5, 675, 'ʿ');
            superGrid.PrimaryGrid.GroupByRow.WatermarkText = IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895475, null, 8, null);
            IxroLio.Tools.Resources.ctlMarketStrategy.ApplyGridPanelFilterSettings(superGrid.PrimaryGrid, false, 816, 'ͦ');
            superGrid.PrimaryGrid.ReadOnly = true;
            IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.SetRowMetrics(superGrid.PrimaryGrid, 1, 742, 'ʛ');
            IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.ConfigureGridPanel(superGrid.PrimaryGrid, 40, 1004, 'Ϸ');
            IxroLio.Tools.ctlVolatilityCalculator.SetShowCheckBox(superGrid.PrimaryGrid, false, 891, 786);
            IxroLio.Tools.Properties.Resources.ApplyGridPanelFlags(superGrid.PrimaryGrid, false, 'ƚ', 394);
            PremiumEntryList.SetGridPanelFlags(superGrid.PrimaryGrid, true, 951, 'ρ');
            IxroLio.Tools.Forms.frmOptionEvaluator.SetShowTreeButton(superGrid.PrimaryGrid, false, 'ȁ', 542);
            superGrid.Size = new System.Drawing.Size(1176, 630);
            superGrid.TabIndex = 0;
            superGrid.Text = IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438896043, null, 5, null);
            superGrid.GetCellFormattedValue += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs>(this.FormatCell);
            superGrid.GetCellStyle += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs>(this.ApplyCellStyle);
            superGrid.LoadVirtualRow += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs>(this.FillVirtualRow);
            // 
            // ContainerPanel
            // 
            calcState.ContainerPanel.CanvasColor = System.Drawing.Color.Empty;
            calcState.ContainerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            calcState.ContainerPanel.Controls.Add(calcState.LayoutPanel);
            calcState.ContainerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            calcState.ContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            calcState.ContainerPanel.Location = new System.Drawing.Point(0, 0);
            calcState.ContainerPanel.Name = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PayoffChartPanel.StateCapture), 8, 518044566);
            calcState.ContainerPanel.Size = new System.Drawing.Size(1176, 630);
            calcState.ContainerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            calcState.ContainerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            calcState.ContainerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            calcState.ContainerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            calcState.ContainerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            calcState.ContainerPanel.Style.GradientAngle = 90;
            calcState.ContainerPanel.TabIndex = 7;
            calcState.ContainerPanel.Visible = false;
            // 
            // LayoutPanel
            // 
            calcState.LayoutPanel.BackColor = IxroLio.Tools.ctlVolatilityCalculator.BuildColor(405, 486);
            calcState.LayoutPanel.ColumnCount = 3;
            calcState.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            calcState.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            calcState.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            calcState.LayoutPanel.Controls.Add(statusLabel, 0, 0);
            calcState.LayoutPanel.Controls.Add(progressBar, 1, 3);
            calcState.LayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            calcState.LayoutPanel.Location = new System.Drawing.Point(0, 0);
            calcState.LayoutPanel.Name = IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(31, 4, 2000926243);
            calcState.LayoutPanel.RowCount = 5;
            calcState.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            calcState.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            calcState.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            calcState.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            calcState.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            calcState.LayoutPanel.Size = new System.Drawing.Size(1176, 630);
            calcState.LayoutPanel.TabIndex = 0;
            // 
            // statusLabel
            // 
            statusLabel.AutoSize = true;
            statusLabel.BackColor = System.Drawing.Color.Transparent;
            calcState.LayoutPanel.SetColumnSpan(statusLabel, 3);
            statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            statusLabel.Font = new System.Drawing.Font(SymbolGridControl.DecodeString(151282025, 1, 3), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            statusLabel.ForeColor = System.Drawing.Color.DimGray;
            statusLabel.Location = new System.Drawing.Point(3, 0);
            statusLabel.Name = IxroLio.Tools.ctlMontecarlo.GetCachedString(0, 2, 300328323);
            calcState.LayoutPanel.SetRowSpan(statusLabel, 2);
            statusLabel.Size = new System.Drawing.Size(1170, 311);
            statusLabel.TabIndex = 0;
            statusLabel.Text = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.DateSetPassthrough), 0, 518043752);
            statusLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // progressBar
            // 
            progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            progressBar.Location = new System.Drawing.Point(466, 322);
            progressBar.Name = SymbolGridControl.DecodeString(151283636, 6, 6);
            progressBar.Size = new System.Drawing.Size(244, 20);
            progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            progressBar.TabIndex = 1;
            // 
            // AnalysisGridPanel
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(calcState.ContainerPanel);
            base.Controls.Add(calcState.BackgroundPanel);
            this.Font = new System.Drawing.Font(SymbolGridControl.DecodeString(151282031, 7, 11), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            base.Name = IxroLio.Tools.ctlMontecarlo.GetCachedString(2, 2, 300328128);
            base.Size = new System.Drawing.Size(1176, 630);
            calcState.BackgroundPanel.ResumeLayout(false);
            calcState.ContainerPanel.ResumeLayout(false);
            calcState.LayoutPanel.ResumeLayout(false);
            calcState.LayoutPanel.PerformLayout();
            base.ResumeLayout(false);
        }

        #endregion
    }
}
