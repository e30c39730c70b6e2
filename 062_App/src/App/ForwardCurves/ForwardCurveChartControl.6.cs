/*
 * Builds the whole chart view for the control in code: a Chart with one chart area, two dashed
 * strip lines on the X axis, a min/max range series and a point series, two titles, a PNG save
 * dialog, and a styled panel that hosts the chart and fills the control. The chart is kept in
 * state.Chart, so other members of the partial class reach it through that shared state.
 * BuildChart must therefore run before anything reads state.Chart, saveDialog or chartPanel. Chart
 * paint and mouse events are wired to the control's own crosshair, zoom and click handlers, and
 * layout is suspended until every property is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using zalneBex;
using beeTheoreticalsUI;

namespace App.ForwardCurves
{
    internal sealed partial class ForwardCurveChartControl : UserControl
    {
        /// <summary>
        /// Each call creates new chart, dialog and panel instances and overwrites the fields that
        /// hold them.
        /// </summary>
        private void BuildChart()
        {
			ChartArea chartArea1 = new ChartArea();
			StripLine stripLine1 = new StripLine();
			StripLine stripLine2 = new StripLine();
			Series series1 = new Series();
			Series series2 = new Series();
			Title title1 = new Title();
			Title title2 = new Title();
            state.Chart = new Chart();
            saveDialog = new SaveFileDialog();
            chartPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(state.Chart)).BeginInit();
            chartPanel.SuspendLayout();
            SuspendLayout();
            // 
            // chart1
            // 
            state.Chart.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsMarginVisible = false;
            // A monospaced font gives every date label the same character width; with auto-fit
            // turned off above, the chart will not resize or rotate these labels.
            chartArea1.AxisX.LabelStyle.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // Renders X values as a two-digit day, an abbreviated month name and a two-digit year.
            chartArea1.AxisX.LabelStyle.Format = "dd MMM yy";
            chartArea1.AxisX.LineColor = Color.Gray;
            chartArea1.AxisX.MajorGrid.LineColor = Color.Gray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorGrid.Enabled = true;
            chartArea1.AxisX.MajorTickMark.LineColor = Color.Empty;
            // MinSize of 1 stops zooming the X view below one axis unit, which is one day when X
            // holds DateTime values.
            chartArea1.AxisX.ScaleView.MinSize = 1D;
            chartArea1.AxisX.ScrollBar.Enabled = false;
            // Setting both the minimum and the maximum to 7 pins auto-fitted Y labels at 7 points.
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 7;
            chartArea1.AxisY.LabelAutoFitMinFontSize = 7;
            // Y values show with four decimal places.
            chartArea1.AxisY.LabelStyle.Format = "0.0000";
            chartArea1.AxisY.LineColor = Color.Gray;
            chartArea1.AxisY.MajorGrid.LineColor = Color.Gray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.MajorGrid.Enabled = true;
            chartArea1.AxisY.ScaleView.SizeType = DateTimeIntervalType.NotSet;
            chartArea1.AxisY.ScrollBar.Enabled = false;
            // User selection on both cursors lets a mouse drag choose a rectangle on the chart;
            // the axis scroll bars are disabled above.
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            // Percentages of the chart area: the plot begins 7.5% from the left, leaving room for
            // Y labels, and runs from 0.9% to 92.9% of the height, leaving about 7% below for X
            // labels and the bottom title.
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 92F;
            chartArea1.InnerPlotPosition.Width = 93F;
            chartArea1.InnerPlotPosition.X = 7.5F;
            chartArea1.InnerPlotPosition.Y = 0.9F;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 100F;
            chartArea1.Position.Width = 100F;
            chartArea1.Position.X = 1F;
            chartArea1.Position.Y = 1F;
            chartArea1.ShadowColor = Color.Lime;
            chartArea1.ShadowOffset = 3;
            // Both strip lines have a transparent fill and white dashed borders; no position or
            // width is set here, so they mark nothing until one is assigned.
            stripLine1.BackColor = Color.Transparent;
            stripLine1.BorderColor = Color.White;
            stripLine1.BorderDashStyle = ChartDashStyle.Dash;
            stripLine1.ToolTip = "Result Serie";
            stripLine2.BackColor = Color.Transparent;
            stripLine2.BorderColor = Color.White;
            stripLine2.BorderDashStyle = ChartDashStyle.Dash;
            stripLine2.BorderWidth = 2;
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX.StripLines.Add(stripLine2);
            chartArea1.Visible = true;
            state.Chart.ChartAreas.Add(chartArea1);
            state.Chart.Dock = DockStyle.Fill;
            state.Chart.Location = new Point(0, 0);
            state.Chart.Name = "chart1";
            series1.BorderColor = Color.Black;
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            // A Range series takes two Y values per point, low and high, and fills the band
            // between them; an alpha of 192 out of 255 lets the grid show through.
            series1.ChartType = SeriesChartType.Range;
            series1.Color = Color.FromArgb(192, 247, 50, 70);
            series1.Name = "Chart min-max values";
            series1.XValueType = ChartValueType.Int32;
            series1.YValuesPerPoint = 2;
            series2.BorderWidth = 4;
            series2.ChartArea = "ChartArea1";
            // A Point series draws markers only, at size 8, with no connecting line.
            series2.ChartType = SeriesChartType.Point;
            series2.Color = Color.FromArgb(253, 158, 38);
            series2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            series2.MarkerSize = 8;
            series2.Name = "Chart";
            series2.XValueType = ChartValueType.DateTime;
            state.Chart.Series.Add(series1);
            state.Chart.Series.Add(series2);
            state.Chart.Size = new Size(899, 512);
            state.Chart.TabIndex = 0;
            state.Chart.Text = "chart1";
            // title1 sits inside the chart area at the bottom left and starts with the simulating
            // notice text.
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = "ChartArea1";
            title1.Docking = Docking.Bottom;
            title1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = Color.White;
            title1.Name = "LegendTitle";
            title1.Text = "*still simulating...";
            title2.DockedToChartArea = "ChartArea1";
            title2.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = Color.White;
            title2.Name = "LegendTitle2";
            title2.Text = "What-If Generator";
            // title2 starts hidden.
            title2.Visible = false;
            state.Chart.Titles.Add(title1);
            state.Chart.Titles.Add(title2);
            // PrePaint fires before the chart elements are drawn, so the crosshair values are
            // refreshed before Paint draws the crosshair over the finished chart.
            state.Chart.Paint += DrawCrossHair;
            state.Chart.PrePaint += UpdateCrossHairValues;
            state.Chart.MouseDoubleClick += OnChartClick;
            state.Chart.MouseDown += HandleChartMouseDown;
            state.Chart.MouseEnter += TrackFocusedControl;
            state.Chart.MouseLeave += RefreshPreview;
            state.Chart.MouseMove += UpdateAxisRange;
            state.Chart.MouseUp += HandleChartMouseUp;
            // 
            // saveFileDialog1
            // 
            saveDialog.DefaultExt = "png";
            // With DefaultExt set to png, a file name typed without an extension gets .png
            // appended.
            saveDialog.Filter = "PNG Files|*.png";
            // Names containing several dots, such as a.b.png, are still treated as having the .png
            // extension.
            saveDialog.SupportMultiDottedExtensions = true;
            saveDialog.Title = "Save Chart as PNG...";
            // 
            // panelEx1
            // 
            chartPanel.CanvasColor = Color.Empty;
            // Panel colors come from the style manager's color scheme parts rather than fixed
            // colors.
            chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartPanel.Controls.Add(state.Chart);
            chartPanel.DisabledBackColor = Color.Empty;
            chartPanel.Dock = DockStyle.Fill;
            chartPanel.Location = new Point(0, 0);
            chartPanel.Name = "panelEx1";
            chartPanel.Size = new Size(899, 512);
            chartPanel.Style.Alignment = StringAlignment.Center;
            chartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            chartPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            chartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            chartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            chartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            chartPanel.Style.GradientAngle = 90;
            chartPanel.TabIndex = 1;
            // Font-based scaling with a 7x14 base rescales the control when the runtime font
            // differs from that base.
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(chartPanel);
            // Double buffering cuts flicker when the control's surface is redrawn.
            DoubleBuffered = true;
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = "ctlGeneratorPreview";
            Size = new Size(899, 512);
            ((System.ComponentModel.ISupportInitialize)(state.Chart)).EndInit();
            chartPanel.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
