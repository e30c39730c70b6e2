using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar;

using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    partial class PortfolioChartControl3
    {
        #region InitializeComponent
        /// <summary>
        /// Control initializer
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaTotal = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legendTotal = new System.Windows.Forms.DataVisualization.Charting.Legend();

            System.Windows.Forms.DataVisualization.Charting.Series seriesTotal = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.m_chartTotal = new Chart();



            this.m_panelControls = new System.Windows.Forms.Panel();
            this.m_layoutValueBottom = new beeUI.beeTableLayoutPanel();
            this.m_lblValueTop = new System.Windows.Forms.Label();
            this.m_valueChooser = new Nevron.UI.WinForm.Controls.NNumericUpDown();
            this.m_toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.m_panelMain = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartTotal)).BeginInit();
            this.m_panelControls.SuspendLayout();
            this.m_layoutValueBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_valueChooser)).BeginInit();
            this.m_panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chartTotal
            // 
            this.m_chartTotal.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
            this.m_chartTotal.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.m_chartTotal.BackSecondaryColor = System.Drawing.Color.Black;
            chartAreaTotal.Name = "ChartArea1";
            this.m_chartTotal.ChartAreas.Add(chartAreaTotal);
            this.m_chartTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            legendTotal.Alignment = System.Drawing.StringAlignment.Center;
            legendTotal.BackColor = System.Drawing.Color.Transparent;
            legendTotal.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legendTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legendTotal.ForeColor = System.Drawing.Color.White;
            legendTotal.IsTextAutoFit = false;
            legendTotal.Name = "top";
            this.m_chartTotal.Legends.Add(legendTotal);
            this.m_chartTotal.Location = new System.Drawing.Point(0, 30);
            this.m_chartTotal.Name = "m_chartTotal";
            seriesTotal.ChartArea = "ChartArea1";
            seriesTotal.Legend = "top";
            seriesTotal.Name = "Série1";
            this.m_chartTotal.Series.Add(seriesTotal);
            this.m_chartTotal.Size = new System.Drawing.Size(983, 528);
            this.m_chartTotal.TabIndex = 0;
            this.m_chartTotal.Text = "Position";
            // 
            // m_panelControls
            // 
            this.m_panelControls.Controls.Add(this.m_layoutValueBottom);
            this.m_panelControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panelControls.Location = new System.Drawing.Point(0, 0);
            this.m_panelControls.Name = "m_panelControls";
            this.m_panelControls.Size = new System.Drawing.Size(983, 30);
            this.m_panelControls.TabIndex = 1;
            // 
            // m_layoutValueBottom
            // 
            this.m_layoutValueBottom.BackColor = System.Drawing.Color.Transparent;
            this.m_layoutValueBottom.ColumnCount = 4;
            this.m_layoutValueBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_layoutValueBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.m_layoutValueBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.m_layoutValueBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_layoutValueBottom.Controls.Add(this.m_lblValueTop, 1, 0);
            this.m_layoutValueBottom.Controls.Add(this.m_valueChooser, 2, 0);
            this.m_layoutValueBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_layoutValueBottom.Location = new System.Drawing.Point(0, 0);
            this.m_layoutValueBottom.Name = "m_layoutValueBottom";
            this.m_layoutValueBottom.RowCount = 2;
            this.m_layoutValueBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_layoutValueBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_layoutValueBottom.Size = new System.Drawing.Size(983, 30);
            this.m_layoutValueBottom.TabIndex = 0;
            // 
            // m_lblValueTop
            // 
            this.m_lblValueTop.AutoSize = true;
            this.m_lblValueTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblValueTop.Location = new System.Drawing.Point(344, 0);
            this.m_lblValueTop.Name = "m_lblValueTop";
            this.m_lblValueTop.Size = new System.Drawing.Size(144, 26);
            this.m_lblValueTop.TabIndex = 0;
            this.m_lblValueTop.Text = "Minimum Value (95%) - 1 Year";
            this.m_lblValueTop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_valueChooser
            // 
            this.m_valueChooser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_valueChooser.Location = new System.Drawing.Point(494, 3);
            this.m_valueChooser.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.m_valueChooser.Name = "m_valueChooser";
            this.m_valueChooser.Size = new System.Drawing.Size(144, 22);
            this.m_valueChooser.TabIndex = 1;
            // 
            // m_toolTips
            // 
            this.m_toolTips.AutoPopDelay = 15000;
            this.m_toolTips.InitialDelay = 200;
            this.m_toolTips.ReshowDelay = 100;
            // 
            // m_panelMain
            // 
            this.m_panelMain.CanvasColor = System.Drawing.Color.Empty;
            this.m_panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_panelMain.Controls.Add(this.m_chartTotal);
            this.m_panelMain.Controls.Add(this.m_panelControls);
            this.m_panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.m_panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelMain.Location = new System.Drawing.Point(0, 0);
            this.m_panelMain.Name = "m_panelMain";
            this.m_panelMain.Size = new System.Drawing.Size(983, 558);
            this.m_panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_panelMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.m_panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_panelMain.Style.GradientAngle = 90;
            this.m_panelMain.TabIndex = 2;
            // 
            // PortfolioChartControl3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panelMain);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlPortfolio";
            this.Size = new System.Drawing.Size(983, 558);
            ((System.ComponentModel.ISupportInitialize)(this.m_chartTotal)).EndInit();
            this.m_panelControls.ResumeLayout(false);
            this.m_layoutValueBottom.ResumeLayout(false);
            this.m_layoutValueBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_valueChooser)).EndInit();
            this.m_panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent

        #region Fields
        private System.ComponentModel.IContainer components = null;
        private PanelEx m_panelMain;
        private Panel m_panelControls;
        private Label m_lblValueTop;
        private NNumericUpDown m_valueChooser;
        private ToolTip m_toolTips;
        #endregion Fields

        private beeUI.beeTableLayoutPanel m_layoutValueBottom;
        private Chart m_chartTotal;
    }
}
