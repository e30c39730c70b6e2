namespace PortfolioCharts {
    internal sealed partial class PayoffAnalysisControl : System.Windows.Forms.UserControl {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffAnalysisControl));
            superGrid = new beeUI.beeSuperGrid();
            chartPanel = new DevComponents.DotNetBar.PanelEx();
            chartHost.LayoutPanel = new beeUI.beeTableLayoutPanel();
            statusLabel = new System.Windows.Forms.Label();
            chartHost.ProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            chartHost.StatusLabel = new System.Windows.Forms.Label();
            chartHost.ActionButton = new DevComponents.DotNetBar.ButtonX();
            chartHost.ChartControl = new Nevron.Chart.WinForm.NChartControl();
            chartPanel.SuspendLayout();
            chartHost.LayoutPanel.SuspendLayout();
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
            // chartPanel
            // 
            chartPanel.CanvasColor = System.Drawing.Color.Empty;
            chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartPanel.Controls.Add(chartHost.LayoutPanel);
            chartPanel.DisabledBackColor = System.Drawing.Color.Empty;
            chartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            chartPanel.Location = new System.Drawing.Point(0, 0);
            chartPanel.Name = HedgeSettingsPanel.DecryptString(1272594111, 1, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioSaver));
            chartPanel.Size = new System.Drawing.Size(825, 456);
            chartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            chartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            chartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            chartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            chartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            chartPanel.Style.GradientAngle = 90;
            chartPanel.TabIndex = 12;
            // 
            // chartHost.LayoutPanel
            // 
            chartHost.LayoutPanel.BackColor = PortfolioGridControl.GetTransparentOrDefault(69, 8);
            chartHost.LayoutPanel.ColumnCount = 3;
            chartHost.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            chartHost.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            chartHost.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            chartHost.LayoutPanel.Controls.Add(statusLabel, 0, 0);
            chartHost.LayoutPanel.Controls.Add(chartHost.ProgressBar, 1, 4);
            chartHost.LayoutPanel.Controls.Add(chartHost.StatusLabel, 1, 7);
            chartHost.LayoutPanel.Controls.Add(chartHost.ActionButton, 1, 5);
            chartHost.LayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            chartHost.LayoutPanel.Location = new System.Drawing.Point(0, 0);
            chartHost.LayoutPanel.Name = HedgeHistoryPanel.DecodeString(null, 0, 1728778976, 'm');
            chartHost.LayoutPanel.RowCount = 8;
            chartHost.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            chartHost.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            chartHost.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            chartHost.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            chartHost.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            chartHost.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            chartHost.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            chartHost.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            chartHost.LayoutPanel.Size = new System.Drawing.Size(825, 456);
            chartHost.LayoutPanel.TabIndex = 0;
            // 
            // statusLabel
            // 
            statusLabel.AutoSize = true;
            statusLabel.BackColor = PortfolioGridControl.GetTransparentOrDefault(55, 122);
            chartHost.LayoutPanel.SetColumnSpan(statusLabel, 3);
            statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            statusLabel.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(0, null, 8, 659709422), 36F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            statusLabel.ForeColor = SuspendedStrategyPair.PickHighlightColor(175, 195);
            statusLabel.Location = new System.Drawing.Point(3, 0);
            statusLabel.Name = CorrelationPartControl.ResolveText(11, null, 1, 659709438);
            chartHost.LayoutPanel.SetRowSpan(statusLabel, 3);
            statusLabel.Size = new System.Drawing.Size(819, 220);
            statusLabel.TabIndex = 0;
            statusLabel.Text = HedgeHistoryPanel.DecodeString(null, 2, 1728778983, 'K');
            statusLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // chartHost.ProgressBar
            // 
            chartHost.ProgressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chartHost.ProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            chartHost.ProgressBar.Location = new System.Drawing.Point(290, 231);
            chartHost.ProgressBar.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(20, 692730349, null, 8);
            chartHost.ProgressBar.Size = new System.Drawing.Size(244, 20);
            chartHost.ProgressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartHost.ProgressBar.TabIndex = 1;
            // 
            // chartHost.StatusLabel
            // 
            chartHost.StatusLabel.AutoSize = true;
            chartHost.StatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            chartHost.StatusLabel.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(18, null, 0, 659709414), 11.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartHost.StatusLabel.ForeColor = System.Drawing.Color.DimGray;
            chartHost.StatusLabel.Location = new System.Drawing.Point(290, 290);
            chartHost.StatusLabel.Name = PortfolioRecord.DecodeString(null, 5, 491054108, 's');
            chartHost.StatusLabel.Size = new System.Drawing.Size(244, 166);
            chartHost.StatusLabel.TabIndex = 2;
            chartHost.StatusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chartHost.ActionButton
            // 
            chartHost.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            chartHost.ActionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            chartHost.ActionButton.Location = new System.Drawing.Point(290, 257);
            chartHost.ActionButton.Name = HedgeSettingsPanel.DecryptString(1272594109, 4, typeof(ExposureChartControl.CalculationState));
            chartHost.ActionButton.Size = new System.Drawing.Size(244, 22);
            chartHost.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartHost.ActionButton.TabIndex = 3;
            chartHost.ActionButton.Text = PortfolioWorkspaceControl.LookupStringB('¼', 6, 864652439);
            chartHost.ActionButton.Click += new System.EventHandler(OnCancelClicked);
            // 
            // chartHost.ChartControl
            // 
            chartHost.ChartControl.AutoRefresh = false;
            chartHost.ChartControl.BackColor = System.Drawing.SystemColors.Control;
            chartHost.ChartControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            chartHost.ChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            chartHost.ChartControl.InputKeys = new System.Windows.Forms.Keys[0];
            chartHost.ChartControl.Location = new System.Drawing.Point(0, 0);
            chartHost.ChartControl.Name = PortfolioWorkspaceControl.LookupString(2016743278, 8, null, 't');
            chartHost.ChartControl.Size = new System.Drawing.Size(825, 456);
            chartHost.ChartControl.State = ((Nevron.Chart.WinForm.NState)(resources.GetObject(PortfolioWorkspaceControl.LookupStringB('(', 2, 864652291))));
            chartHost.ChartControl.TabIndex = 16;
            chartHost.ChartControl.Text = PortfolioWorkspaceControl.LookupString(2016743264, 3, null, '¿');
            // 
            // PayoffAnalysisControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(chartPanel);
            Controls.Add(superGrid);
            Controls.Add(chartHost.ChartControl);
            DoubleBuffered = true;
            Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(29, null, 7, 659709409), 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(14, 692729882, null, 4);
            Size = new System.Drawing.Size(825, 456);
            chartPanel.ResumeLayout(false);
            chartHost.LayoutPanel.ResumeLayout(false);
            chartHost.LayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
