// The skew view's designer part (InitializeComponent): no piece of CtlSkewness holds it. Written from what the pieces
// use: one chart area with four strip lines on its X axis (put, upper and lower level, call: the constructor takes them
// by position), four titles, a legend, two series taken by position (the sampled put/call points and the live ones),
// the labels of the panel below the chart, the logo box and the context menu (its items are built on opening).
// Colours come from ApplyChartTheme; no texts are set.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlSkewness
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            contextMenu = new ContextMenuStrip(components);
            simplifiedView.ContainerPanel = new Panel();
            simplifiedView.ChartControl = new Chart();
            simplifiedView.LayoutPanel = new beeUI.beeTableLayoutPanel();
            simplifiedView.TitleLabel = new Label();
            simplifiedView.SubtitleLabel = new Label();
            simplifiedView.ValueLabel = new Label();
            simplifiedView.MinLabel = new Label();
            simplifiedView.FooterLabel = new Label();
            simplifiedView.LogoBox = new PictureBox();
            skewLabel = new Label();
            headerLabel = new Label();
            statusLabel = new Label();
            ivLabel = new Label();
            summaryLabel = new Label();
            styleAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(components);
            ((System.ComponentModel.ISupportInitialize)simplifiedView.ChartControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simplifiedView.LogoBox).BeginInit();
            simplifiedView.ContainerPanel.SuspendLayout();
            simplifiedView.LayoutPanel.SuspendLayout();
            SuspendLayout();

            ChartArea area = new ChartArea();
            for (int i = 0; i < 4; i++)
                area.AxisX.StripLines.Add(new StripLine { BorderDashStyle = ChartDashStyle.Dash });
            simplifiedView.ChartControl.ChartAreas.Add(area);
            simplifiedView.ChartControl.Legends.Add(new Legend { Docking = Docking.Bottom });
            for (int i = 0; i < 4; i++)
                simplifiedView.ChartControl.Titles.Add(new Title());
            for (int i = 0; i < 2; i++)
                simplifiedView.ChartControl.Series.Add(new Series { ChartArea = area.Name, ChartType = SeriesChartType.Line, MarkerStyle = MarkerStyle.Circle, MarkerSize = 7, BorderWidth = 2 });
            simplifiedView.ChartControl.ContextMenuStrip = contextMenu;
            simplifiedView.ChartControl.Dock = DockStyle.Fill;
            contextMenu.Opening += OnContextMenuOpening;

            // Under the chart: title and logo, the skewness now and its change, the sampled skewness and its date, days to expiry.
            simplifiedView.LayoutPanel.ColumnCount = 3;
            simplifiedView.LayoutPanel.Dock = DockStyle.Bottom;
            simplifiedView.LayoutPanel.AutoSize = true;
            Control[] cells = { simplifiedView.TitleLabel, skewLabel, simplifiedView.LogoBox, headerLabel, simplifiedView.MinLabel, simplifiedView.ValueLabel, simplifiedView.SubtitleLabel, statusLabel, summaryLabel, ivLabel, simplifiedView.FooterLabel };
            foreach (Control cell in cells)
            {
                if (cell is Label label)
                    label.AutoSize = true;
                simplifiedView.LayoutPanel.Controls.Add(cell);
            }
            headerLabel.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
            simplifiedView.LogoBox.Size = new Size(16, 16);
            simplifiedView.LogoBox.SizeMode = PictureBoxSizeMode.CenterImage;

            simplifiedView.ContainerPanel.Dock = DockStyle.Fill;
            simplifiedView.ContainerPanel.Controls.Add(simplifiedView.ChartControl);
            simplifiedView.ContainerPanel.Controls.Add(simplifiedView.LayoutPanel);

            Controls.Add(simplifiedView.ContainerPanel);
            Size = new Size(340, 520);
            ((System.ComponentModel.ISupportInitialize)simplifiedView.ChartControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)simplifiedView.LogoBox).EndInit();
            simplifiedView.LayoutPanel.ResumeLayout(false);
            simplifiedView.LayoutPanel.PerformLayout();
            simplifiedView.ContainerPanel.ResumeLayout(false);
            simplifiedView.ContainerPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
