namespace PortfolioCharts {
    internal sealed partial class PayoffAnalysisControl : System.Windows.Forms.UserControl {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffAnalysisControl));
            superGrid = new beeUI.beeSuperGrid();
            controlPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            chartSettings.TitleLabel = new System.Windows.Forms.Label();
            progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            chartSettings.StatusLabel = new System.Windows.Forms.Label();
            actionButton = new DevComponents.DotNetBar.ButtonX();
            chartControl = new Nevron.Chart.WinForm.NChartControl();
            controlPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // superGrid
            // 
            superGrid.BackColor = CashFlowSettingsPanel.MakeColor('κ', 'υ');
            superGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            superGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            superGrid.ForeColor = ImportHelper.GetForeColor(1001, 'ϕ');
            superGrid.LicenseKey = PortfolioRecord.DecodeString(null, 0, 491054533, '¥');
            superGrid.Location = new System.Drawing.Point(0, 0);
            superGrid.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(31, 692730340, null, 4);
            superGrid.PrimaryGrid.AllowRowDelete = false;
            superGrid.PrimaryGrid.AllowRowHeaderResize = true;
            superGrid.PrimaryGrid.AllowRowResize = true;
            superGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            superGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            superGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            superGrid.PrimaryGrid.GroupByRow.WatermarkText = PortfolioRecord.DecodeString(null, 2, 491054560, '\u0080');
            superGrid.PrimaryGrid.MultiSelect = false;
            superGrid.PrimaryGrid.ReadOnly = true;
            superGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            superGrid.PrimaryGrid.RowHeaderWidth = 40;
            superGrid.PrimaryGrid.ShowCheckBox = false;
            superGrid.PrimaryGrid.ShowRowDirtyMarker = false;
            superGrid.PrimaryGrid.ShowRowGridIndex = true;
            superGrid.PrimaryGrid.ShowTreeButton = false;
            superGrid.Size = new System.Drawing.Size(825, 456);
            superGrid.TabIndex = 7;
            superGrid.Text = ItemPickerForm.LookUpString(null, 1379919102, null, 3);
            // 
            // controlPanel
            // 
            controlPanel.CanvasColor = System.Drawing.Color.Empty;
            controlPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controlPanel.Controls.Add(layoutPanel);
            controlPanel.DisabledBackColor = System.Drawing.Color.Empty;
            controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            controlPanel.Location = new System.Drawing.Point(0, 0);
            controlPanel.Name = HedgeSettingsPanel.DecryptString(1272594111, 1, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioSaver));
            controlPanel.Size = new System.Drawing.Size(825, 456);
            controlPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            controlPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            controlPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            controlPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            controlPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            controlPanel.Style.GradientAngle = 90;
            controlPanel.TabIndex = 12;
            // 
            // layoutPanel
            // 
            layoutPanel.BackColor = PortfolioGridControl.GetTransparentOrDefault(69, 8);
            layoutPanel.ColumnCount = 3;
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            layoutPanel.Controls.Add(chartSettings.TitleLabel, 0, 0);
            layoutPanel.Controls.Add(progressBar, 1, 4);
            layoutPanel.Controls.Add(chartSettings.StatusLabel, 1, 7);
            layoutPanel.Controls.Add(actionButton, 1, 5);
            layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutPanel.Name = HedgeHistoryPanel.DecodeString(null, 0, 1728778976, 'm');
            layoutPanel.RowCount = 8;
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            layoutPanel.Size = new System.Drawing.Size(825, 456);
            layoutPanel.TabIndex = 0;
            // 
            // chartSettings.TitleLabel
            // 
            chartSettings.TitleLabel.AutoSize = true;
            chartSettings.TitleLabel.BackColor = PortfolioGridControl.GetTransparentOrDefault(55, 122);
            layoutPanel.SetColumnSpan(chartSettings.TitleLabel, 3);
            chartSettings.TitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            chartSettings.TitleLabel.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(0, null, 8, 659709422), 36F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartSettings.TitleLabel.ForeColor = SuspendedStrategyPair.PickHighlightColor(175, 195);
            chartSettings.TitleLabel.Location = new System.Drawing.Point(3, 0);
            chartSettings.TitleLabel.Name = CorrelationPartControl.ResolveText(11, null, 1, 659709438);
            layoutPanel.SetRowSpan(chartSettings.TitleLabel, 3);
            chartSettings.TitleLabel.Size = new System.Drawing.Size(819, 220);
            chartSettings.TitleLabel.TabIndex = 0;
            chartSettings.TitleLabel.Text = HedgeHistoryPanel.DecodeString(null, 2, 1728778983, 'K');
            chartSettings.TitleLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // progressBar
            // 
            progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            progressBar.Location = new System.Drawing.Point(290, 231);
            progressBar.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(20, 692730349, null, 8);
            progressBar.Size = new System.Drawing.Size(244, 20);
            progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            progressBar.TabIndex = 1;
            // 
            // chartSettings.StatusLabel
            // 
            chartSettings.StatusLabel.AutoSize = true;
            chartSettings.StatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            chartSettings.StatusLabel.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(18, null, 0, 659709414), 11.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartSettings.StatusLabel.ForeColor = System.Drawing.Color.DimGray;
            chartSettings.StatusLabel.Location = new System.Drawing.Point(290, 290);
            chartSettings.StatusLabel.Name = PortfolioRecord.DecodeString(null, 5, 491054108, 's');
            chartSettings.StatusLabel.Size = new System.Drawing.Size(244, 166);
            chartSettings.StatusLabel.TabIndex = 2;
            chartSettings.StatusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // actionButton
            // 
            actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            actionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            actionButton.Location = new System.Drawing.Point(290, 257);
            actionButton.Name = HedgeSettingsPanel.DecryptString(1272594109, 4, typeof(ExposureChartControl.CalculationState));
            actionButton.Size = new System.Drawing.Size(244, 22);
            actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            actionButton.TabIndex = 3;
            actionButton.Text = PortfolioWorkspaceControl.LookupStringB('¼', 6, 864652439);
            actionButton.Click += new System.EventHandler(OnCancelClicked);
            // 
            // chartControl
            // 
            chartControl.AutoRefresh = false;
            chartControl.BackColor = System.Drawing.SystemColors.Control;
            chartControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            chartControl.InputKeys = new System.Windows.Forms.Keys[0];
            chartControl.Location = new System.Drawing.Point(0, 0);
            chartControl.Name = PortfolioWorkspaceControl.LookupString(2016743278, 8, null, 't');
            chartControl.Size = new System.Drawing.Size(825, 456);
            chartControl.State = ((Nevron.Chart.WinForm.NState)(resources.GetObject(PortfolioWorkspaceControl.LookupStringB('(', 2, 864652291))));
            chartControl.TabIndex = 16;
            chartControl.Text = PortfolioWorkspaceControl.LookupString(2016743264, 3, null, '¿');
            // 
            // PayoffAnalysisControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(controlPanel);
            Controls.Add(superGrid);
            Controls.Add(chartControl);
            DoubleBuffered = true;
            Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(29, null, 7, 659709409), 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(14, 692729882, null, 4);
            Size = new System.Drawing.Size(825, 456);
            controlPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
