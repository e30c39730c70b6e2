namespace PortfolioCharts
{
    internal sealed partial class PayoffChartControl : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        private void InitializeLayout()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffChartControl));
            this.HostWindow.MainPanel = new DevComponents.DotNetBar.PanelEx();
            this.chartControl = new Nevron.Chart.WinForm.NChartControl();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.HostWindow.HeaderPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutTable = new beeUI.beeTableLayoutPanel();
            this.HostWindow.TitleLabel = new System.Windows.Forms.Label();
            this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.actionButton = new DevComponents.DotNetBar.ButtonX();
            this.HostWindow.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.HostWindow.MainPanel.SuspendLayout();
            this.chartPanel.SuspendLayout();
            this.HostWindow.HeaderPanel.SuspendLayout();
            this.layoutTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.HostWindow.MainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.HostWindow.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HostWindow.MainPanel.Controls.Add(this.chartControl);
            this.HostWindow.MainPanel.Controls.Add(this.chartPanel);
            this.HostWindow.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.HostWindow.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HostWindow.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.HostWindow.MainPanel.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(6, 1365469599, typeof(PortfolioChartControl2.DeltaAccumulator));
            this.HostWindow.MainPanel.Size = new System.Drawing.Size(808, 470);
            this.HostWindow.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.HostWindow.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.HostWindow.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.HostWindow.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.HostWindow.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.HostWindow.MainPanel.Style.GradientAngle = 90;
            this.HostWindow.MainPanel.TabIndex = 0;
            // 
            // chartControl
            // 
            this.chartControl.AutoRefresh = false;
            this.chartControl.BackColor = PortfolioWorkspaceControl.ChooseColor(886, 894);
            this.chartControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl.InputKeys = new System.Windows.Forms.Keys[0];
            this.chartControl.Location = new System.Drawing.Point(0, 24);
            this.chartControl.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(22, 692729872, null, 0);
            this.chartControl.Size = new System.Drawing.Size(808, 446);
            this.chartControl.State = ((Nevron.Chart.WinForm.NState)(resources.GetObject(PortfolioRecord.DecodeString(null, 0, 491054133, '§'))));
            this.chartControl.TabIndex = 7;
            this.chartControl.Text = PortfolioWorkspaceControl.LookupString(2016743268, 7, null, '\u008E');
            // 
            // chartPanel
            // 
            this.chartPanel.BackColor = PortfolioPanel.MakeArgbColor(31, 50, 56, 166, 'Ê');
            this.chartPanel.Controls.Add(this.statusLabel);
            this.chartPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartPanel.Location = new System.Drawing.Point(0, 0);
            this.chartPanel.Name = GridFontHelper.DecodeText(840861094, 6, null, typeof(PortfolioChartPart.StrategyValueAccumulator));
            this.chartPanel.Size = new System.Drawing.Size(808, 24);
            this.chartPanel.TabIndex = 6;
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = PortfolioGridControl.GetTransparentOrDefault(883, 830);
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Location = new System.Drawing.Point(0, 0);
            this.statusLabel.Name = HedgeSettingsPanel.DecryptString(1272594094, 4, typeof(IxroLio.Portfolio.Import.CsvImport.ParserState));
            this.statusLabel.Size = new System.Drawing.Size(808, 24);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HeaderPanel
            // 
            this.HostWindow.HeaderPanel.CanvasColor = System.Drawing.Color.Empty;
            this.HostWindow.HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HostWindow.HeaderPanel.Controls.Add(this.layoutTable);
            this.HostWindow.HeaderPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.HostWindow.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HostWindow.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HostWindow.HeaderPanel.Name = HedgeHistoryPanel.DecodeString(null, 6, 1728778960, '0');
            this.HostWindow.HeaderPanel.Size = new System.Drawing.Size(808, 470);
            this.HostWindow.HeaderPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.HostWindow.HeaderPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.HostWindow.HeaderPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.HostWindow.HeaderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.HostWindow.HeaderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.HostWindow.HeaderPanel.Style.GradientAngle = 90;
            this.HostWindow.HeaderPanel.TabIndex = 7;
            // 
            // layoutTable
            // 
            this.layoutTable.BackColor = PortfolioGridControl.GetTransparentOrDefault(47, 98);
            this.layoutTable.ColumnCount = 3;
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutTable.Controls.Add(this.HostWindow.TitleLabel, 0, 0);
            this.layoutTable.Controls.Add(this.progressBar, 1, 4);
            this.layoutTable.Controls.Add(this.actionButton, 1, 5);
            this.layoutTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutTable.Location = new System.Drawing.Point(0, 0);
            this.layoutTable.Name = GridFontHelper.DecodeText(840861102, 3, null, typeof(PortfolioHistoryControl.DateKeyFilter));
            this.layoutTable.RowCount = 7;
            this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutTable.Size = new System.Drawing.Size(808, 470);
            this.layoutTable.TabIndex = 0;
            // 
            // TitleLabel
            // 
            this.HostWindow.TitleLabel.AutoSize = true;
            this.HostWindow.TitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.layoutTable.SetColumnSpan(this.HostWindow.TitleLabel, 3);
            this.HostWindow.TitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HostWindow.TitleLabel.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(19, null, 5, 659709411), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HostWindow.TitleLabel.ForeColor = System.Drawing.Color.DimGray;
            this.HostWindow.TitleLabel.Location = new System.Drawing.Point(3, 0);
            this.HostWindow.TitleLabel.Name = CorrelationPartControl.ResolveText(23, null, 7, 659709354);
            this.layoutTable.SetRowSpan(this.HostWindow.TitleLabel, 3);
            this.HostWindow.TitleLabel.Size = new System.Drawing.Size(802, 231);
            this.HostWindow.TitleLabel.TabIndex = 0;
            this.HostWindow.TitleLabel.Text = HedgeHistoryPanel.DecodeString(null, 7, 1728778978, '0');
            this.HostWindow.TitleLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // progressBar
            // 
            this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(282, 242);
            this.progressBar.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(28, 692729874, null, 7);
            this.progressBar.Size = new System.Drawing.Size(244, 20);
            this.progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.progressBar.TabIndex = 1;
            // 
            // actionButton
            // 
            this.actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.actionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionButton.Location = new System.Drawing.Point(282, 268);
            this.actionButton.Name = HedgeSettingsPanel.DecryptString(1272594082, 7, typeof(ExposureChartControl.CalculationState));
            this.actionButton.Size = new System.Drawing.Size(244, 22);
            this.actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.actionButton.TabIndex = 2;
            this.actionButton.Text = PortfolioWorkspaceControl.LookupStringB('½', 8, 864652441);
            this.actionButton.Visible = false;
            this.actionButton.Click += new System.EventHandler(this.actionButton_Click);
            // 
            // UpdateTimer
            // 
            this.HostWindow.UpdateTimer.Enabled = true;
            this.HostWindow.UpdateTimer.Tick += new System.EventHandler(this.UpdateSummaryLabel);
            // 
            // PayoffChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.HostWindow.HeaderPanel);
            this.Controls.Add(this.HostWindow.MainPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(18, null, 5, 659709411), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(8, 692729865, null, 7);
            this.Size = new System.Drawing.Size(808, 470);
            this.HostWindow.MainPanel.ResumeLayout(false);
            this.chartPanel.ResumeLayout(false);
            this.HostWindow.HeaderPanel.ResumeLayout(false);
            this.layoutTable.ResumeLayout(false);
            this.layoutTable.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
