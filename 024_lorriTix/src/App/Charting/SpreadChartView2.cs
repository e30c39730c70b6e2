/*
 * Shows two date-based line series in a chart with a crosshair readout, edge-value markers and
 * zoom, and passes mouse, zoom and reset-zoom activity to registered handlers. PlotData fills both
 * series from the trailing window of its arrays and pads the right edge with empty points. Mouse
 * moves read the point under the X cursor into the crosshair and record the pixel position that
 * Chart_Paint uses to draw it, and leaving the chart clears that position. IsLive moves control of
 * the X cursor from the mouse to SetCursorPosition. Handler arguments have the same form as the
 * inputs of SetCursorPosition and ZoomToRange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using TGenericChartOnMouseMove = lorriTix.ctlSpreadViewComplete.TGenericChartOnMouseMove;
using TGenericChartZoomIn = lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn;
using TGenericChartResetZoom = lorriTix.ctlSpreadViewComplete.TGenericChartResetZoom;
using ChartMarkerState = lorriTix.Resources.Controls.Common_it.ChartMarkerState;

namespace App.Charting
{
	internal sealed partial class SpreadChartView2 : UserControl
	{
		/// <summary>
		/// When true, the X cursor ignores the mouse and moves only through SetCursorPosition, and
		/// Chart_Paint draws the crosshair; when false, the X cursor follows the mouse.
		/// </summary>
		public bool IsLive;

		/// <summary>
		/// Last pixel position of the mouse over the chart; -1 means outside, and Chart_Paint then
		/// skips the crosshair.
		/// </summary>
		private int lastMouseX;

		private int lastMouseY;

		private TGenericChartOnMouseMove mouseMoveHandler;

		private TGenericChartZoomIn zoomInHandler;

		private TGenericChartResetZoom resetZoomHandler;

		private IContainer components;

		public Chart Chart;

		public DevComponents.DotNetBar.ButtonX ResetButton;

		/// <summary>
		/// Shared by the mouse, paint and template code: holds the crosshair, both value markers,
		/// the marker colour and whether a date label is shown.
		/// </summary>
		private ChartMarkerState markerState = new ChartMarkerState();

		public SpreadChartView2()
		{
			// Start outside the chart so the first paint draws no crosshair.
			this.lastMouseX = -1;
			this.lastMouseY = -1;
			Color color = lorriTix.ZScoreBacktestResult.GetChartColor('ɗ', 615);
			this.markerState.MarkerColor = color;
			this.InitializeComponent();
			// Makes sure the window handle exists before chart setup runs, even if the control has
			// not been shown yet.
			this.CreateControl();
			if (!this.IsHandleCreated)
			{
				this.CreateHandle();
			}
			_ = this.Handle;
			lorriTix.Resources.Controls.ctlSpreadViewControl.InitializeChart(this.Chart, 636, 609);
			// Marker setup needs the two series added by InitializeComponent; a failure is logged
			// and the control is still built, leaving the crosshair and markers unset.
			try
			{
				this.Chart.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
				this.Chart.ChartAreas[0].AxisX2.ScrollBar.Enabled = false;
				this.Chart.ChartAreas[0].AxisX2.ScrollBar.Enabled = false;
				this.Chart.ChartAreas[0].AxisY2.ScrollBar.Enabled = false;
				this.markerState.CrossHair = new beeUI.CrossHairHelper();
				// The end marker follows series 0 and the start marker follows series 1.
				this.markerState.EndMarker = new beeUI.LastValueMarker(this.Chart.ChartAreas[0], this.Chart.Series[0], SpreadUtilities.GetCachedString(null, 3, 1529763344));
				this.markerState.StartMarker = new beeUI.LastValueMarker(this.Chart.ChartAreas[0], this.Chart.Series[1], SpreadUtilities.GetCachedString(null, 1, 1529763346));
			}
			catch (Exception exception)
			{
				Logger.Overspread.Error(exception);
			}
		}

		/// <summary>
		/// Lock-free add: if another thread replaced the field between the read and the exchange,
		/// CompareExchange returns the newer value and the loop combines again from it. The other
		/// Add and Remove methods below use the same loop.
		/// </summary>
		public void AddMouseMoveHandler(TGenericChartOnMouseMove value)
		{
			TGenericChartOnMouseMove current = this.mouseMoveHandler;
			TGenericChartOnMouseMove previous;
			do
			{
				previous = current;
				TGenericChartOnMouseMove combined = (TGenericChartOnMouseMove)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref this.mouseMoveHandler, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveMouseMoveHandler(TGenericChartOnMouseMove value)
		{
			TGenericChartOnMouseMove current = this.mouseMoveHandler;
			TGenericChartOnMouseMove previous;
			do
			{
				previous = current;
				// Removing a delegate that is not in the list leaves it unchanged, and removing
				// the last one leaves the field null.
				TGenericChartOnMouseMove remaining = (TGenericChartOnMouseMove)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref this.mouseMoveHandler, remaining, previous);
			}
			while (current != previous);
		}

		public void AddZoomInHandler(TGenericChartZoomIn value)
		{
			TGenericChartZoomIn current = this.zoomInHandler;
			TGenericChartZoomIn previous;
			do
			{
				previous = current;
				TGenericChartZoomIn combined = (TGenericChartZoomIn)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref this.zoomInHandler, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveZoomInHandler(TGenericChartZoomIn value)
		{
			TGenericChartZoomIn current = this.zoomInHandler;
			TGenericChartZoomIn previous;
			do
			{
				previous = current;
				TGenericChartZoomIn remaining = (TGenericChartZoomIn)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref this.zoomInHandler, remaining, previous);
			}
			while (current != previous);
		}

		public void AddResetZoomHandler(TGenericChartResetZoom value)
		{
			TGenericChartResetZoom current = this.resetZoomHandler;
			TGenericChartResetZoom previous;
			do
			{
				previous = current;
				TGenericChartResetZoom combined = (TGenericChartResetZoom)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref this.resetZoomHandler, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveResetZoomHandler(TGenericChartResetZoom value)
		{
			TGenericChartResetZoom current = this.resetZoomHandler;
			TGenericChartResetZoom previous;
			do
			{
				previous = current;
				TGenericChartResetZoom remaining = (TGenericChartResetZoom)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref this.resetZoomHandler, remaining, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Does nothing when any array is null, when data and forecast differ in length, or when
		/// there are fewer dates than data values. Errors are logged, not thrown.
		/// </summary>
		public void PlotData(double[] data, double[] forecast, DateTime[] dates, int histLength, bool showMarkers)
		{
			try
			{
				if (data == null || forecast == null || dates == null)
				{
					return;
				}
				if (data.Length != forecast.Length || data.Length > dates.Length)
				{
					return;
				}
				this.markerState.IsVisible = showMarkers;
				Series series = this.Chart.Series[0];
				Series series2 = this.Chart.Series[1];
				if (series == null || series2 == null)
				{
					return;
				}
				// Suspending updates stops a redraw after every added point; ResumeUpdates at the
				// end redraws once.
				series.Points.SuspendUpdates();
				series2.Points.SuspendUpdates();
				series.Points.Clear();
				series2.Points.Clear();
				// Uses only the last num values and aligns them with the last num dates. Example:
				// 100 values, 120 dates, histLength 30 gives num 30, data from index 70 and dates
				// from index 90.
				int num = Math.Min(data.Length, histLength);
				int num2 = data.Length - num;
				int num3 = dates.Length - num;
				DateTime first = DateTime.MaxValue;
				DateTime last = DateTime.MinValue;
				for (int i = 0; i < num; i++)
				{
					double y = data[i + num2];
					double y2 = forecast[i + num2];
					DateTime date = dates[i + num3];
					series.Points.AddXY(date, y);
					series2.Points.AddXY(date, y2);
					if (date > last)
					{
						last = date;
					}
					if (date < first)
					{
						first = date;
					}
				}
				// Pads by about 5% of the plotted points and at least one: 40 points give 2, while
				// 10 give Math.Round(0.5) = 0, raised to 1.
				int padding = Math.Max((int)Math.Round(num * 5 / 100d), 1);
				double step = 1d;
				if (num > 0)
				{
					// Average spacing in days between the plotted dates. Example: 10 points
					// spanning 9 days give a step of 0.9. With no points the step stays at 1.
					step = (last - first).TotalDays / num;
				}
				DateTime t = last.AddDays(step);
				for (int j = 0; j < padding; j++)
				{
					AddEmptyPoint(t, series);
					AddEmptyPoint(t, series2);
					t = t.AddDays(step);
				}
				series.Points.ResumeUpdates();
				series2.Points.ResumeUpdates();
			}
			catch (Exception exception)
			{
				Logger.Overspread.Error(exception);
			}
		}

		/// <summary>
		/// Adds a NaN point marked empty with a blank label, so the axis runs past the last real
		/// date without drawing a line.
		/// </summary>
		private static void AddEmptyPoint(DateTime date, Series series)
		{
			if (series == null)
			{
				return;
			}
			int index = series.Points.AddXY(date, double.NaN);
			if (index < 0)
			{
				return;
			}
			DataPoint point = series.Points[index];
			if (point == null)
			{
				return;
			}
			point.IsEmpty = true;
			point.AxisLabel = string.Empty;
		}

		/// <summary>
		/// Only acts when IsLive. NaN moves the cursor one unit below the minimum of its axis,
		/// which hides it.
		/// </summary>
		public void SetCursorPosition(double position)
		{
			try
			{
				if (!this.IsLive)
				{
					return;
				}
				if (double.IsNaN(position))
				{
					double num;
					if (this.Chart.ChartAreas[0].CursorX.AxisType == AxisType.Primary)
					{
						num = this.Chart.ChartAreas[0].AxisX.Minimum;
					}
					else
					{
						num = this.Chart.ChartAreas[0].AxisX2.Minimum;
					}
					this.Chart.ChartAreas[0].CursorX.SetCursorPosition(num - 1d);
				}
				else
				{
					this.Chart.ChartAreas[0].CursorX.SetCursorPosition(position);
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		/// <summary>
		/// A null template is ignored. The crosshair colour is applied only if the crosshair was
		/// created in the constructor.
		/// </summary>
		public void ApplyTemplate(lorriTix.SpreadViewTemplate template)
		{
			if (template == null)
			{
				return;
			}
			if (this.markerState.CrossHair != null)
			{
				CointegrationMonitorForm.SetBackgroundColor(this.markerState.CrossHair, template.crosshairAreaColor, 27, 111);
			}
			Color foregroundColor = template.foregroundColor;
			this.markerState.MarkerColor = foregroundColor;
		}

		private void Chart_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				PointF pointF = new PointF(e.X, e.Y);
				// In live mode the X cursor stays where SetCursorPosition put it, so only the Y
				// cursor follows the mouse.
				if (!this.IsLive)
				{
					this.Chart.ChartAreas[0].CursorX.SetCursorPixelPosition(pointF, true);
				}
				this.Chart.ChartAreas[0].CursorY.SetCursorPixelPosition(pointF, false);
				Series series = this.Chart.Series[0];
				Series series2 = this.Chart.Series[1];
				if (series == null || series2 == null)
				{
					return;
				}
				double position = this.Chart.ChartAreas[0].CursorX.Position;
				if (double.IsNaN(position))
				{
					return;
				}
				int count = series.Points.Count;
				// The series use indexed X values, so cursor position 1 is point 0. Example:
				// position 3.4 rounds 2.4 to point 2.
				int index = (int)Math.Round(position - 1d);
				if (index < 0 || index >= count)
				{
					return;
				}
				DateTime date = DateTime.FromOADate(series.Points[index].XValue);
				double value = series.Points[index].YValues[0];
				// Both series are filled point for point by PlotData, so the same index is read
				// from the forecast series.
				double forecastValue = series2.Points[index].YValues[0];
				// The crosshair's date line takes a different label and date format depending on
				// whether markers are shown.
				if (this.markerState.IsVisible)
				{
					this.markerState.CrossHair.AddOrUpdate(lorriTix.Resources.Controls.Common.GetDescription(), this.markerState.MarkerColor, date.ToString(SpreadUtilities.GetCachedString(null, 0, 1529763350)));
				}
				else
				{
					this.markerState.CrossHair.AddOrUpdate(lorriTix.Resources.Controls.Common.GetText(), this.markerState.MarkerColor, date.ToString(lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(7, null, 567994269)));
				}
				this.markerState.CrossHair.AddOrUpdate(series.Name, series.Color, value, 2);
				this.markerState.CrossHair.AddOrUpdate(series2.Name, series2.Color, forecastValue, 2);
				this.lastMouseX = e.X;
				this.lastMouseY = e.Y;
				TGenericChartOnMouseMove handler = this.mouseMoveHandler;
				if (handler != null)
				{
					// Handlers get the X cursor as a point position and the Y cursor in Y-axis
					// units.
					handler(this, position, this.Chart.ChartAreas[0].CursorY.Position);
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		private void Chart_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				Graphics graphics = e.Graphics;
				Bitmap logo = lorriTix.Resources.Controls.Common.GetIcon();
				Rectangle clipRectangle = e.ClipRectangle;
				// Draws the icon 32 pixels from the right edge; Chart_MouseUp treats clicks in
				// that corner as clicks on it.
				graphics.DrawImage(logo, new Point(clipRectangle.Right - 32, 8));
				if (base.DesignMode)
				{
					return;
				}
				ChartArea chartArea = this.Chart.ChartAreas[0];
				Size clientSize = this.Chart.ClientSize;
				// Chart area positions are percentages of the chart, and inner plot positions are
				// percentages of the chart area. Example: width 800, area width 90% gives 720;
				// inner X 10% of 720 gives plot X 72.
				int areaX = (int)Math.Round(chartArea.Position.X * clientSize.Width / 100d, 0);
				int areaWidth = (int)Math.Round(chartArea.Position.Width * clientSize.Width / 100d, 0);
				int areaHeight = (int)Math.Round(chartArea.Position.Height * clientSize.Height / 100d, 0);
				int plotX = (int)Math.Round(chartArea.InnerPlotPosition.X * areaWidth / 100d, 0);
				int plotWidth = (int)Math.Round(chartArea.InnerPlotPosition.Width * areaWidth / 100d, 0);
				int plotY = (int)Math.Round(chartArea.InnerPlotPosition.Y * areaHeight / 100d, 0);
				int plotHeight = (int)Math.Round(chartArea.InnerPlotPosition.Height * areaHeight / 100d, 0);
				Rectangle rectangle = new Rectangle(plotX, plotY, plotWidth, plotHeight);
				this.markerState.EndMarker.Paint(e.Graphics, this.Font, rectangle, areaX);
				this.markerState.StartMarker.Paint(e.Graphics, this.Font, rectangle, areaX);
				// The crosshair is drawn only in live mode and only while a mouse position is
				// recorded.
				if (this.IsLive && this.lastMouseX >= 0 && this.lastMouseY >= 0)
				{
					this.markerState.CrossHair.Paint(e.Graphics, e.ClipRectangle, this.Font, this.ForeColor, this.lastMouseX, this.lastMouseY, rectangle);
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		/// <summary>
		/// Clears the recorded mouse position, hides both cursors below their axis minimums and
		/// sends NaN to handlers, the same value that makes SetCursorPosition hide the cursor.
		/// </summary>
		private void Chart_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				this.lastMouseX = -1;
				this.lastMouseY = -1;
				double num3;
				if (this.Chart.ChartAreas[0].CursorX.AxisType == AxisType.Primary)
				{
					num3 = this.Chart.ChartAreas[0].AxisX.Minimum;
				}
				else
				{
					num3 = this.Chart.ChartAreas[0].AxisX2.Minimum;
				}
				double num4;
				if (this.Chart.ChartAreas[0].CursorY.AxisType == AxisType.Primary)
				{
					num4 = this.Chart.ChartAreas[0].AxisY.Minimum;
				}
				else
				{
					num4 = this.Chart.ChartAreas[0].AxisY2.Minimum;
				}
				this.Chart.ChartAreas[0].CursorX.SetCursorPosition(num3 - 1d);
				this.Chart.ChartAreas[0].CursorY.SetCursorPosition(num4 - 1d);
				TGenericChartOnMouseMove handler = this.mouseMoveHandler;
				if (handler != null)
				{
					handler(this, double.NaN, double.NaN);
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		private void Chart_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				// Runs on every mouse release, so the reset button shows whenever a drag selection
				// has left an axis zoomed.
				this.ResetButton.Visible = this.Chart.ChartAreas[0].AxisX.ScaleView.IsZoomed
					|| this.Chart.ChartAreas[0].AxisX2.ScaleView.IsZoomed
					|| this.Chart.ChartAreas[0].AxisY2.ScaleView.IsZoomed;
				if (e.Button != MouseButtons.Left)
				{
					return;
				}
				Rectangle clientRectangle = this.Chart.ClientRectangle;
				// Only a left click inside the top-right 32 by 32 pixel corner continues; it
				// starts a process whose string depends on the current language.
				if (e.X < clientRectangle.Right - 32)
				{
					return;
				}
				if (e.Y >= 32)
				{
					return;
				}
				if (calneVo.LanguageSettings.CurrentLanguageID == calneVo.LanguageSettings.Language.English)
				{
					Process.Start(lorriTix.Resources.Classes.Filters.DecodeCachedString(3, 1, null, 1323792979));
				}
				else
				{
					Process.Start(SpreadUtilities.GetCachedString(null, 5, 1529763438));
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		/// <summary>
		/// Resets this chart first, then tells handlers so they can reset their own views.
		/// </summary>
		private void ResetButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.ResetZoom();
				TGenericChartResetZoom handler = this.resetZoomHandler;
				if (handler != null)
				{
					handler(this);
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		private void Chart_AxisViewChanged(object sender, ViewEventArgs e)
		{
			try
			{
				// Only X-axis view changes are passed on, as a start and end range that
				// ZoomToRange accepts.
				if (e.Axis.AxisName != AxisName.X)
				{
					return;
				}
				TGenericChartZoomIn handler = this.zoomInHandler;
				if (handler != null)
				{
					handler(this, e.NewPosition, e.NewPosition + e.NewSize);
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		public void ZoomToRange(double start, double end)
		{
			try
			{
				// An empty or reversed range is logged at debug level and ignored.
				if (start >= end)
				{
					Logger.Overspread.Debug(string.Format(lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(8, null, 567994253), start, end));
					return;
				}
				this.Chart.ChartAreas[0].AxisX.ScaleView.Zoom(start, end);
				this.ResetButton.Visible = true;
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		public void ResetZoom()
		{
			try
			{
				this.ResetButton.Visible = false;
				this.Invalidate();
				this.Refresh();
				// ZoomReset(0) undoes every saved zoom step on the axis, not just the last one.
				this.Chart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
				this.Chart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
				this.Chart.ChartAreas[0].AxisY2.ScaleView.ZoomReset(0);
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Both series have indexed X values and use the secondary Y axis, which the cursor index
		/// mapping and the Y2 zoom reset rely on. The reset button starts hidden, and the chart
		/// event handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			ChartArea chartArea1 = new ChartArea();
			Series series1 = new Series();
			Series series2 = new Series();
			Title title1 = new Title();
			Title title2 = new Title();
			this.Chart = new Chart();
			this.ResetButton = new DevComponents.DotNetBar.ButtonX();
			((ISupportInitialize)(this.Chart)).BeginInit();
			this.SuspendLayout();
			// 
			// Chart
			// 
			this.Chart.BackColor = Color.FromArgb(0, 0, 153);
			this.Chart.BackGradientStyle = GradientStyle.TopBottom;
			this.Chart.BackSecondaryColor = lorriTix.ZScoreBacktestResult.GetChartColor('Ρ', 912);
			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.LabelStyle.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(5, 18, null, 1323793346), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.LabelStyle.ForeColor = lorriTix.ZScoreBacktestResult.GetChartColor('Ϙ', 1000);
			chartArea1.AxisX.LineColor = lorriTix.ZScoreBacktestResult.GetChartColor('ɷ', 583);
			chartArea1.AxisX.MajorGrid.LineColor = MarketOrderGrid.GetStatusColor(233, 246);
			chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea1.AxisX.MajorTickMark.LineColor = lorriTix.ZScoreBacktestResult.GetChartColor('ʵ', 645);
			chartArea1.AxisX.TitleFont = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(3, 22, null, 1323793348), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.TitleForeColor = lorriTix.ZScoreBacktestResult.GetChartColor('ɭ', 605);
			chartArea1.AxisX2.IsLabelAutoFit = false;
			chartArea1.AxisX2.IsStartedFromZero = false;
			chartArea1.AxisX2.LabelStyle.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(2, 12, null, 1323793349), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX2.LabelStyle.ForeColor = lorriTix.ZScoreBacktestResult.GetChartColor('ȼ', 524);
			chartArea1.AxisX2.LineColor = lorriTix.ZScoreBacktestResult.GetChartColor('˝', 749);
			chartArea1.AxisX2.MajorGrid.LineColor = MarketOrderGrid.GetStatusColor(1023, 992);
			chartArea1.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea1.AxisX2.MajorTickMark.LineColor = lorriTix.ZScoreBacktestResult.GetChartColor('ǈ', 504);
			chartArea1.AxisX2.Title = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(7, null, 567994329);
			chartArea1.AxisX2.TitleFont = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(0, 25, null, 1323793351), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX2.TitleForeColor = lorriTix.ZScoreBacktestResult.GetChartColor('2', 2);
			chartArea1.AxisY2.IsLabelAutoFit = false;
			chartArea1.AxisY2.IsStartedFromZero = false;
			chartArea1.AxisY2.LabelStyle.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(0, 3, null, 1323793351), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY2.LabelStyle.ForeColor = lorriTix.ZScoreBacktestResult.GetChartColor('π', 1008);
			chartArea1.AxisY2.LabelStyle.Format = PairChartControl.DecodeString(8, 34842687, 2, typeof(lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it));
			chartArea1.AxisY2.LineColor = lorriTix.ZScoreBacktestResult.GetChartColor('ƈ', 440);
			chartArea1.AxisY2.MajorGrid.LineColor = MarketOrderGrid.GetStatusColor(572, 547);
			chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea1.AxisY2.MajorTickMark.LineColor = lorriTix.ZScoreBacktestResult.GetChartColor('ʆ', 694);
			chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
			chartArea1.AxisY2.Title = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(7, null, 567994329);
			chartArea1.AxisY2.TitleFont = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(5, 17, null, 1323793346), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY2.TitleForeColor = lorriTix.ZScoreBacktestResult.GetChartColor('Þ', 238);
			chartArea1.BackColor = MarketOrderGrid.GetStatusColor(658, 652);
			chartArea1.BackGradientStyle = GradientStyle.TopBottom;
			chartArea1.BackImageAlignment = ChartImageAlignmentStyle.Center;
			chartArea1.BackImageWrapMode = ChartImageWrapMode.Unscaled;
			chartArea1.BackSecondaryColor = MarketOrderGrid.GetStatusColor(922, 900);
			chartArea1.CursorX.Interval = 0D;
			chartArea1.CursorX.IsUserSelectionEnabled = true;
			chartArea1.CursorX.LineColor = lorriTix.ZScoreBacktestResult.GetChartColor('ſ', 335);
			chartArea1.CursorY.AxisType = AxisType.Secondary;
			chartArea1.CursorY.Interval = 0D;
			chartArea1.CursorY.IsUserSelectionEnabled = true;
			chartArea1.CursorY.LineColor = lorriTix.ZScoreBacktestResult.GetChartColor('Ŵ', 324);
			chartArea1.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(8, 14, null, 1323792997);
			this.Chart.ChartAreas.Add(chartArea1);
			this.Chart.Dock = DockStyle.Fill;
			this.Chart.Location = new Point(0, 0);
			this.Chart.Name = PairChartControl.DecodeString(2, 34842767, 11, typeof(CointegrationMonitorView));
			series1.BorderWidth = 2;
			series1.ChartArea = lorriTix.Resources.Classes.Filters.DecodeCachedString(7, 3, null, 1323793002);
			series1.ChartType = SeriesChartType.Line;
			series1.Color = Color.FromArgb(0, 204, 0);
			series1.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(7, 16, null, 1323793344), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			series1.IsXValueIndexed = true;
			series1.LabelForeColor = Color.White;
			series1.Name = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(0, null, 567994334);
			series1.XValueType = ChartValueType.DateTime;
			series1.YAxisType = AxisType.Secondary;
			series1.YValueType = ChartValueType.Double;
			series2.BorderWidth = 2;
			series2.ChartArea = lorriTix.Resources.Classes.Filters.DecodeCachedString(7, 26, null, 1323793002);
			series2.ChartType = SeriesChartType.Line;
			series2.Color = Color.FromArgb(204, 0, 0);
			series2.IsXValueIndexed = true;
			series2.Name = PairChartControl.DecodeString(7, 34842669, 1, typeof(PairSpreadForm));
			series2.XValueType = ChartValueType.DateTime;
			series2.YAxisType = AxisType.Secondary;
			series2.YValueType = ChartValueType.Double;
			this.Chart.Series.Add(series1);
			this.Chart.Series.Add(series2);
			this.Chart.Size = new Size(785, 452);
			this.Chart.TabIndex = 2;
			this.Chart.Text = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 2, null, 868756209);
			title1.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(6, 27, null, 1323793345), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			title1.ForeColor = Color.White;
			title1.Name = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(1, null, 567994310);
			title1.Text = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 0, null, 542938047);
			title2.Alignment = ContentAlignment.BottomLeft;
			title2.DockedToChartArea = lorriTix.Resources.Classes.Filters.DecodeCachedString(6, 15, null, 1323793003);
			title2.Docking = Docking.Bottom;
			title2.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(3, 12, null, 1323793348), 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			title2.ForeColor = Color.White;
			title2.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 1, null, 868756217);
			title2.Text = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415538, 2);
			this.Chart.Titles.Add(title1);
			this.Chart.Titles.Add(title2);
			this.Chart.AxisViewChanged += new EventHandler<ViewEventArgs>(this.Chart_AxisViewChanged);
			this.Chart.Paint += new PaintEventHandler(this.Chart_Paint);
			this.Chart.MouseLeave += new EventHandler(this.Chart_MouseLeave);
			this.Chart.MouseMove += new MouseEventHandler(this.Chart_MouseMove);
			this.Chart.MouseUp += new MouseEventHandler(this.Chart_MouseUp);
			// 
			// ResetButton
			// 
			this.ResetButton.AccessibleRole = AccessibleRole.PushButton;
			this.ResetButton.Location = new Point(4, 4);
			this.ResetButton.Name = PairChartControl.DecodeString(2, 34842760, 9, typeof(lorriTix.Resources.Forms.MainForm.Common_it));
			this.ResetButton.Size = new Size(90, 25);
			this.ResetButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ResetButton.TabIndex = 3;
			this.ResetButton.Text = SpreadUtilities.GetCachedString(null, 5, 1529763411);
			this.ResetButton.Visible = false;
			this.ResetButton.Click += new EventHandler(this.ResetButton_Click);
			// 
			// SpreadChartView2
			// 
			base.AutoScaleDimensions = new SizeF(7F, 14F);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.ResetButton);
			base.Controls.Add(this.Chart);
			this.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(6, 13, null, 1323793345), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			base.Name = lorriTix.Resources.Classes.Filters.DecodeString(3, 'D', 1780461471, 6);
			base.Size = new Size(785, 452);
			((ISupportInitialize)(this.Chart)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Holds a set of per-pair states together with a host panel, tab item and layout view. It
		/// has no logic of its own, and its fields start null.
		/// </summary>
		internal sealed class PanelBundle
		{
			internal Dictionary<lorriTix.CointegrationPair, StrategySnapshot> PairStates;

			internal DevComponents.DotNetBar.PanelEx HostPanel;

			internal DevComponents.DotNetBar.SuperTabItem TabItem;

			internal RealMarketSettingsView Layout;

			internal PanelBundle()
			{
			}
		}
	}
}
