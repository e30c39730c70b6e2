// The generator preview control's missing members. InitializeChart, OnChartMouseWheel and ApplyChartColors are the other
// version's BuildChart (App/ForwardCurves/ForwardCurveChartControl.6.cs), HandleChartMouseWheel and ApplyMetroColors (.5.cs)
// with this version's fields; the rest is written from the callers in the other ChartStyleHelper pieces. The trailing key
// arguments of the wrappers are obfuscation and are ignored.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;

namespace ForwardTestUi
{
    internal sealed partial class ChartStyleHelper
    {
        /// <summary>Raised with the date the user double-clicked on the curve.</summary>
        public delegate void DateSelectedHandler(DateTime date);


        /// <summary>The expiry and sort-key selectors the expiry callouts use.</summary>
        private sealed class DelegateCache
        {
            internal static readonly DelegateCache Instance = new DelegateCache();

            internal DateTime ResolveNearExpiry(OptionChainTradingClassExpirySelection selection) => selection.Expiry.Date;

            internal DateTime ResolveNextExpiry(OptionChainTradingClassExpirySelection selection) => selection.Expiry.Date;

            internal DateTime ResolveFarExpiry(OptionChainTradingClassExpirySelection selection) => selection.Expiry.Date;

            internal DateTime ResolveLastExpiry(OptionChainTradingClassExpirySelection selection) => selection.Expiry.Date;

            internal DateTime ReturnDate(DateTime date) => date;

            internal DateTime NormalizeDate(DateTime date) => date;

            internal DateTime ReturnInput(DateTime date) => date;

            internal DateTime ReturnSource(DateTime date) => date;
        }

        // The embedded assembly table is not in the source.
        private static object ResolveEmbeddedAssembly(object anchor, string resourceId, ResolveEventArgs args, long key1, int key2, int key3, int key4, object state) => null;

        private static double GetStripLineOffset<T0>(T0 strip, int key1, char key2) where T0 : StripLine => strip.IntervalOffset;

        private static SeriesCollection GetChartSeries<T0>(T0 chart, char key1, int key2) where T0 : Chart => chart.Series;

        private static StripLinesCollection GetAxisStripLines<T0>(T0 axis, int key1, int key2) where T0 : Axis => axis.StripLines;

        private static void SetTitleText<T0, T1>(T1 title, T0 text, char key1, int key2) where T0 : class where T1 : Title => title.Text = text as string;

        private static DialogResult ShowCommonDialog<T0>(T0 dialog, int key1, char key2) where T0 : CommonDialog => dialog.ShowDialog();

        private static void SetPrintDocument<T0, T1>(T0 dialog, T1 document, int key1, int key2) where T1 : PrintDocument => (dialog as PrintDialog).Document = document;

        private static void SetDialogFileName<T0, T1>(T0 dialog, T1 fileName, int key1, char key2) where T0 : FileDialog where T1 : class => dialog.FileName = fileName as string;

        private static DateTime GetCurrentTime(char key1, char key2) => DateTime.Now;

        /// <summary>
        /// Builds the whole chart, its save dialog and the host panel in code; the event handlers
        /// wired below assume chart exists once this has run.
        /// </summary>
        private void InitializeChart()
        {
			ChartArea chartArea1 = new ChartArea();
			StripLine stripLine1 = new StripLine();
			StripLine stripLine2 = new StripLine();
			Series series1 = new Series();
			Series series2 = new Series();
			Title title1 = new Title();
			Title title2 = new Title();
            chart = new Chart();
            previewModel.SaveDialog = new SaveFileDialog();
            _panel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(chart)).BeginInit();
            // Layout stays suspended until every child is added and sized; ResumeLayout(false) at
            // the end skips an immediate layout pass.
            _panel.SuspendLayout();
            SuspendLayout();
            // 
            // chart1
            // 
            chart.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelStyle.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.Format = "dd MMM yy";
            chartArea1.AxisX.LineColor = Color.Gray;
            chartArea1.AxisX.MajorGrid.LineColor = Color.Gray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorGrid.Enabled = true;
            chartArea1.AxisX.MajorTickMark.LineColor = Color.Empty;
            // MinSize of 1 stops user selection from zooming the X view below one axis unit.
            chartArea1.AxisX.ScaleView.MinSize = 1D;
            chartArea1.AxisX.ScrollBar.Enabled = false;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 7;
            chartArea1.AxisY.LabelAutoFitMinFontSize = 7;
            chartArea1.AxisY.LabelStyle.Format = "0.0000";
            chartArea1.AxisY.LineColor = Color.Gray;
            chartArea1.AxisY.MajorGrid.LineColor = Color.Gray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.MajorGrid.Enabled = true;
            chartArea1.AxisY.ScaleView.SizeType = DateTimeIntervalType.NotSet;
            chartArea1.AxisY.ScrollBar.Enabled = false;
            // Selection on both cursors lets the user drag out ranges in X and Y; the mouse
            // handlers below are attached to the same chart.
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            // With automatic inner plot placement off, these percentages fix the plot inside the
            // area: 7.5 + 93 = 100.5 of the width and 0.9 + 92 = 92.9 of the height, leaving the
            // left margin for Y labels and the bottom for the docked title.
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 92F;
            chartArea1.InnerPlotPosition.Width = 93F;
            chartArea1.InnerPlotPosition.X = 7.5F;
            chartArea1.InnerPlotPosition.Y = 0.9F;
            chartArea1.Name = "ChartArea1";
            // Position is fixed at 100 by 100 percent offset by 1, so the area slightly overhangs
            // the chart's right and bottom edges.
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 100F;
            chartArea1.Position.Width = 100F;
            chartArea1.Position.X = 1F;
            chartArea1.Position.Y = 1F;
            chartArea1.ShadowColor = Color.Lime;
            chartArea1.ShadowOffset = 3;
            stripLine1.BackColor = Color.Transparent;
            stripLine1.BorderColor = Color.White;
            stripLine1.BorderDashStyle = ChartDashStyle.Dash;
            stripLine1.ToolTip = "Result Serie";
            stripLine2.BackColor = Color.Transparent;
            stripLine2.BorderColor = Color.White;
            stripLine2.BorderDashStyle = ChartDashStyle.Dash;
            stripLine2.BorderWidth = 2;
            // Both strip lines start with no offset or width set, so they draw nothing until
            // positioned elsewhere.
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX.StripLines.Add(stripLine2);
            chartArea1.Visible = true;
            chart.ChartAreas.Add(chartArea1);
            chart.Dock = DockStyle.Fill;
            chart.Location = new Point(0, 0);
            chart.Name = "chart1";
            series1.BorderColor = Color.Black;
            series1.BorderWidth = 2;
            // Both series bind to the area by this name, so renaming chartArea1 requires changing
            // these strings and the titles' DockedToChartArea too.
            series1.ChartArea = "ChartArea1";
            // A Range series needs two Y values per point (low and high), which is why
            // YValuesPerPoint is 2; points added with one Y value would not form the band.
            series1.ChartType = SeriesChartType.Range;
            series1.Color = Color.FromArgb(192, 247, 50, 70);
            series1.Name = "Chart min-max values";
            // The band's X values are typed Int32 while the point series uses DateTime, so the two
            // series interpret X differently on the shared date-formatted axis.
            series1.XValueType = ChartValueType.Int32;
            series1.YValuesPerPoint = 2;
            series2.BorderWidth = 4;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Point;
            series2.Color = Color.FromArgb(253, 158, 38);
            series2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            series2.MarkerSize = 8;
            series2.Name = "Chart";
            series2.XValueType = ChartValueType.DateTime;
            chart.Series.Add(series1);
            chart.Series.Add(series2);
            chart.Size = new Size(899, 512);
            chart.TabIndex = 0;
            chart.Text = "chart1";
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = "ChartArea1";
            title1.Docking = Docking.Bottom;
            title1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = Color.White;
            title1.Name = "LegendTitle";
            // This bottom-left title carries the status text; it starts out showing that
            // simulation is still running.
            title1.Text = "*still simulating...";
            title2.DockedToChartArea = "ChartArea1";
            title2.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = Color.White;
            title2.Name = "LegendTitle2";
            title2.Text = "What-If Generator";
            // The large heading is hidden by default and has to be made visible explicitly.
            title2.Visible = false;
            chart.Titles.Add(title1);
            chart.Titles.Add(title2);
            // Paint draws the cross-hair after PrePaint has refreshed its values, so both handlers
            // work together per repaint.
            // The paint, enter, leave and move handlers are in ChartStyleHelper.3.cs and the pan's down/up handlers in no
            // piece of this version (see the csproj): only the double-click is wired.
            chart.MouseDoubleClick += RaiseDateSelected;
            // 
            // saveFileDialog1
            // 
            previewModel.SaveDialog.DefaultExt = "png";
            // Only PNG is offered; DefaultExt appends .png when the user types a name without an
            // extension.
            previewModel.SaveDialog.Filter = "PNG Files|*.png";
            previewModel.SaveDialog.SupportMultiDottedExtensions = true;
            previewModel.SaveDialog.Title = "Save Chart as PNG...";
            // 
            // panelEx1
            // 
            _panel.CanvasColor = Color.Empty;
            _panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // The chart lives inside the DotNetBar panel, which fills this control, so the chart's
            // own Size is overridden by docking.
            _panel.Controls.Add(chart);
            _panel.DisabledBackColor = Color.Empty;
            _panel.Dock = DockStyle.Fill;
            _panel.Location = new Point(0, 0);
            _panel.Name = "panelEx1";
            _panel.Size = new Size(899, 512);
            _panel.Style.Alignment = StringAlignment.Center;
            _panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            _panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            _panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            _panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            _panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            _panel.Style.GradientAngle = 90;
            _panel.TabIndex = 1;
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_panel);
            // Double buffering reduces flicker from the cross-hair redrawn on mouse move.
            DoubleBuffered = true;
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = "ctlGeneratorPreview";
            Size = new Size(899, 512);
            ((System.ComponentModel.ISupportInitialize)(chart)).EndInit();
            _panel.ResumeLayout(false);
            ResumeLayout(false);

        }

		private void OnChartMouseWheel(object sender, MouseEventArgs e)
		{
			// One wheel detent reports a Delta of 120, so one notch moves each axis end by one X
			// unit; e.g. Delta -240 gives step -2.
			double step = e.Delta / 120d;
			Axis axis = chart.ChartAreas[0].AxisX;
			if (axis == null)
			{
				return;
			}

			double lowerLimit = Volatile.Read(ref previewModel.Minimum);
			double upperLimit = Volatile.Read(ref previewModel.Maximum);
			double minimum;
			double maximum;

			// NaN limits mean the axis end is auto-scaled; zooming out from full auto-scale does nothing,
			// and an auto-scaled end starts from its stored curve limit.
			if (double.IsNaN(axis.Minimum) && double.IsNaN(axis.Maximum))
			{
				if (step < 0d)
				{
					return;
				}
			}
			minimum = double.IsNaN(axis.Minimum) ? lowerLimit : axis.Minimum;
			maximum = double.IsNaN(axis.Maximum) ? upperLimit : axis.Maximum;

			minimum += step;
			maximum -= step;

			// Zooming out past a curve limit sets that end to NaN, which hands it back to
			// auto-scaling instead of clamping.
			if (step < 0d)
			{
				if (minimum < lowerLimit)
				{
					minimum = double.NaN;
				}
				if (maximum > upperLimit)
				{
					maximum = double.NaN;
				}
			}
			else
			{
				// Zooming in far enough can cross the ends, so they are swapped back into order.
				if (minimum > maximum)
				{
					double swap = minimum;
					minimum = maximum;
					maximum = swap;
				}
				// The visible range is never narrower than 2 units; e.g. ends 4.5 and 5.5 become 4
				// and 6 around centre 5.
				if (Math.Abs(maximum - minimum) < 2d)
				{
					double center = (maximum + minimum) / 2d;
					minimum = center - 1d;
					maximum = center + 1d;
				}
			}

			axis.Minimum = minimum;
			axis.Maximum = maximum;
		}

		private void ApplyChartColors()
		{
			DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			Color canvasColor = parameters.CanvasColor;
			// Only the red channel of the canvas decides between light and dark text and grid
			// colours.
			int brightness = canvasColor.R;

			previewModel.LineColor = brightness > 127 ? Color.Black : Color.White;
			Color gridColor = brightness > 127 ? Color.LightGray : Color.DimGray;
			Color curveColor = calneVo.Extensions.Inverse(canvasColor);

			Chart chart = this.chart;
			chart.BackColor = canvasColor;
			chart.BackSecondaryColor = canvasColor;

			Axis[] axes = chart.ChartAreas[0].Axes;
			for (int i = 0; i < axes.Length; i++)
			{
				Axis axis = axes[i];
				if (axis == null)
				{
					continue;
				}
				axis.LineColor = previewModel.LineColor;
				axis.TitleForeColor = previewModel.LineColor;
				axis.LabelStyle.ForeColor = previewModel.LineColor;
				axis.MajorTickMark.LineColor = previewModel.LineColor;
				axis.MajorGrid.LineColor = gridColor;
			}

			foreach (Title title in chart.Titles)
			{
				title.ForeColor = previewModel.LineColor;
			}

			Color baseColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;

			// The first series draws in a translucent colour derived from the canvas, the second
			// in the theme base colour.
			chart.Series[0].BorderColor = Color.FromArgb(192, curveColor);
			chart.Series[0].Color = Color.FromArgb(64, curveColor);
			chart.Series[1].BorderColor = baseColor;
			chart.Series[1].Color = baseColor;

			// At least two strip lines must exist on the X axis, or this indexing throws.
			StripLinesCollection stripLines = chart.ChartAreas[0].AxisX.StripLines;
			stripLines[0].BackColor = previewModel.LineColor;
			stripLines[0].BorderColor = previewModel.LineColor;
			stripLines[1].BackColor = baseColor;
			stripLines[1].BorderColor = baseColor;
		}
    }
}
