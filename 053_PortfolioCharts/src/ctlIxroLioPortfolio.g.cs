using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
namespace PortfolioCharts
{
    internal sealed partial class AnalysisChartControl : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = (System.ComponentModel.ComponentResourceManager)(new System.ComponentModel.ComponentResourceManager(typeof(AnalysisChartControl)));
            gridContext.Grid = new beeUI.beeSuperGrid();
            chartPanel = new global::DevComponents.DotNetBar.PanelEx();
            layoutPanel = new global::beeUI.beeTableLayoutPanel();
            titleLabel = new global::System.Windows.Forms.Label();
            gridContext.ProgressBar = new global::DevComponents.DotNetBar.Controls.ProgressBarX();
            statusLabel = new global::System.Windows.Forms.Label();
            actionButton = new global::DevComponents.DotNetBar.ButtonX();
            chartControl = new global::Nevron.Chart.WinForm.NChartControl();
            chartPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridContext.Grid
            // 
            gridContext.Grid.BackColor = SecurityBuilder.PickColor(290, 337);
            gridContext.Grid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            gridContext.Grid.ExpandButtonType = global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            gridContext.Grid.ForeColor = global::System.Drawing.Color.Black;
            gridContext.Grid.LicenseKey = "YOUR-LICENSE-KEY";
            gridContext.Grid.Location = new global::System.Drawing.Point(0, 0);
            gridContext.Grid.Name = PortfolioView2.DecodeString(5, 5, 11, 499294197);
            gridContext.Grid.PrimaryGrid.AllowEdit = false;
            gridContext.Grid.PrimaryGrid.AllowRowHeaderResize = true;
            gridContext.Grid.PrimaryGrid.AllowRowResize = true;
            gridContext.Grid.PrimaryGrid.ColumnAutoSizeMode = global::DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            gridContext.Grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            gridContext.Grid.PrimaryGrid.ExpandButtonType = global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            gridContext.Grid.PrimaryGrid.FilterLevel = global::DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            gridContext.Grid.PrimaryGrid.GroupByRow.WatermarkText = PortfolioView2.DecodeString(3, 2, 10, 499294196);
            gridContext.Grid.PrimaryGrid.MultiSelect = false;
            gridContext.Grid.PrimaryGrid.ReadOnly = true;
            gridContext.Grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            gridContext.Grid.PrimaryGrid.RowHeaderWidth = 40;
            gridContext.Grid.PrimaryGrid.ShowCheckBox = false;
            gridContext.Grid.PrimaryGrid.ShowRowDirtyMarker = false;
            gridContext.Grid.PrimaryGrid.ShowRowGridIndex = true;
            gridContext.Grid.PrimaryGrid.ShowTreeButtons = false;
            gridContext.Grid.Size = new global::System.Drawing.Size(825, 456);
            gridContext.Grid.TabIndex = 7;
            gridContext.Grid.Text = SecurityBuilder.BuildLookupText(998338434, 1, 11);
            // 
            // chartPanel
            // 
            chartPanel.CanvasColor = global::System.Drawing.Color.Empty;
            chartPanel.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartPanel.Controls.Add(layoutPanel);
            chartPanel.DisabledBackColor = global::System.Drawing.Color.Empty;
            chartPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            chartPanel.Location = new global::System.Drawing.Point(0, 0);
            chartPanel.Name = "Ⴐ(typeof(IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram), 10, 2, 1164518780)";
            chartPanel.Size = new global::System.Drawing.Size(825, 456);
            chartPanel.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            chartPanel.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            chartPanel.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            chartPanel.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            chartPanel.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            chartPanel.Style.GradientAngle = 90;
            chartPanel.TabIndex = 12;
            // 
            // layoutPanel
            // 
            layoutPanel.BackColor = global::System.Drawing.Color.Transparent;
            layoutPanel.ColumnCount = 3;
            layoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50));
            layoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 250));
            layoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50));
            layoutPanel.Controls.Add(titleLabel, 0, 0);
            layoutPanel.Controls.Add(gridContext.ProgressBar, 1, 4);
            layoutPanel.Controls.Add(statusLabel, 1, 7);
            layoutPanel.Controls.Add(actionButton, 1, 5);
            layoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            layoutPanel.Location = new global::System.Drawing.Point(0, 0);
            layoutPanel.Name = "IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram";
            layoutPanel.RowCount = 8;
            layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50));
            layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28));
            layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26));
            layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8));
            layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26));
            layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28));
            layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8));
            layoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50));
            layoutPanel.Size = new global::System.Drawing.Size(825, 456);
            layoutPanel.TabIndex = 0;
            // 
            // titleLabel
            // 
            titleLabel.AutoSize = true;
            titleLabel.BackColor = global::System.Drawing.Color.Transparent;
            layoutPanel.SetColumnSpan(titleLabel, 3);
            titleLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            titleLabel.Font = new global::System.Drawing.Font(PortfolioChartControl2.DecodeString(1773931808, 8, 'ü', null), 36F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            titleLabel.ForeColor = global::System.Drawing.Color.DimGray;
            titleLabel.Location = new global::System.Drawing.Point(3, 0);
            titleLabel.Name = "Ⴄ(typeof(beeUI.beeFormattedTextPanel), 0, 5, 992938579)";
            layoutPanel.SetRowSpan(titleLabel, 3);
            titleLabel.Size = new global::System.Drawing.Size(819, 220);
            titleLabel.TabIndex = 0;
            titleLabel.Text = "Ⴍ(ႾႲ.ႣႷ(static global::ႸႴ.ႼႾႼ.Ⴗ, 0), 765389718, null, 4)";
            titleLabel.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
            // 
            // gridContext.ProgressBar
            // 
            gridContext.ProgressBar.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            gridContext.ProgressBar.Dock = global::System.Windows.Forms.DockStyle.Fill;
            gridContext.ProgressBar.Location = new global::System.Drawing.Point(290, 231);
            gridContext.ProgressBar.Name = "Ⴐ(typeof(ႼႲႳ.ႬႫႷ.ႠႼႰ), 2, 1, 1164518788)";
            gridContext.ProgressBar.Size = new global::System.Drawing.Size(244, 20);
            gridContext.ProgressBar.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            gridContext.ProgressBar.TabIndex = 1;
            // 
            // statusLabel
            // 
            statusLabel.AutoSize = true;
            statusLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            statusLabel.Font = new global::System.Drawing.Font(PortfolioChartControl2.DecodeString(1773931823, 7, 'Q', null), 11.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            statusLabel.ForeColor = global::System.Drawing.Color.DimGray;
            statusLabel.Location = new global::System.Drawing.Point(290, 290);
            statusLabel.Name = "Ⴐ(typeof(ႥႠႨ.ॣԗৄƇ૲ଙ), 30, 37, 1164518765)";
            statusLabel.Size = new global::System.Drawing.Size(244, 166);
            statusLabel.TabIndex = 2;
            statusLabel.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
            // 
            // actionButton
            // 
            actionButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            actionButton.Dock = global::System.Windows.Forms.DockStyle.Fill;
            actionButton.Location = new global::System.Drawing.Point(290, 257);
            actionButton.Name = "Ⴗ(2005990696, 4, typeof(beeUI.beeSuperGrid))";
            actionButton.Size = new global::System.Drawing.Size(244, 22);
            actionButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            actionButton.TabIndex = 3;
            actionButton.Text = "Ⴐ(typeof(ႥႠႨ.PP), 40, 36, 1164518761)";
            actionButton.Click += new global::System.EventHandler(this.OnRunButtonClick);
            // 
            // chartControl
            // 
            chartControl.AutoRefresh = false;
            chartControl.BackColor = global::System.Drawing.SystemColors.Control;
            chartControl.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            chartControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            chartControl.InputKeys = new global::System.Windows.Forms.Keys[0];
            chartControl.Location = new global::System.Drawing.Point(0, 0);
            chartControl.Name = "Ⴗ(1316437217, typeof(IxroLio.Portfolio.ႻႷႫ), null, 3)";
            chartControl.Size = new global::System.Drawing.Size(825, 456);
            chartControl.State = ((global::Nevron.Chart.WinForm.NState)(resources.GetObject(BloombergRateRow.DecodeString(typeof(AlertsPartControl.AlertGridPanel.AlertEditState), 0L, 7, 785070979))));
            chartControl.TabIndex = 16;
            chartControl.Text = "Resources";
            // 
            // AnalysisChartControl
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(chartPanel);
            this.Controls.Add(gridContext.Grid);
            this.Controls.Add(chartControl);
            this.DoubleBuffered = true;
            this.Font = new global::System.Drawing.Font(PortfolioChartControl2.DecodeString(1773931816, 0, 'ê', null), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Ⴐ(typeof(IxroLio.Portfolio.Resources.Ctrls.ControlsPages\u200E), 3, 2, 1164518784)";
            this.Size = new global::System.Drawing.Size(825, 456);
            chartPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
