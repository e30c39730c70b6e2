/*
 * Drives the chart's interaction: setting axis ranges, moving the X cursor with the mouse to show
 * a point's date and value, resizing the range slider with the wheel, and passing keyboard focus
 * to the chart and back. RestoreChartFocus saves the focused control in viewState.FocusedControl
 * and PositionCursorAndFocus gives focus back to it, so the second depends on the first. Axis and
 * cursor work uses the first chart area only.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Forms;
using IxroLio.Volatility.Properties;
using IxroLio.Volatility.Resources;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace ImpliedVolatilityCharts {
   internal sealed partial class ImpliedVolatilityChartPanel : AbstractPartControl {
      /// <summary>
      /// The low/high pair sets the X axis; newLow/newHigh set the secondary Y axis.
      /// </summary>
      private void SetAxisRanges(double low, double high, double newLow, double newHigh) {
         var a = viewState.Chart.ChartAreas[0];
         a.AxisX.Minimum = low;
         a.AxisX.Maximum = high;
         a.AxisY2.Minimum = newLow;
         a.AxisY2.Maximum = newHigh;
      }

      private void RestoreChartFocus(object sender, EventArgs e) {
         viewState.FocusedControl = null;
         // Focus is taken only when this panel's form is active, so other windows keep theirs;
         // FocusedControl then stays null.
         if (Form.ActiveForm != FindForm())
            return;
         var focused = GetFocus();
         if (focused != IntPtr.Zero)
            viewState.FocusedControl = Control.FromHandle(focused);
         viewState.Chart.Focus();                     
      }

      private void PositionCursorAndFocus(object sender, EventArgs e) {
         var a = viewState.Chart.ChartAreas[0];
         // One below the axis minimum moves the cursor outside the plotted range.
         a.CursorX.SetCursorPosition(a.AxisX.Minimum - 1);
         if (viewState.FocusedControl != null)
            viewState.FocusedControl.Focus();
      }

      private void OnRangeSliderMouseWheel(object sender, MouseEventArgs e) {
         // ReSharper disable once PossibleLossOfFraction
         var step = e.Delta/120;
         var min = (int) viewState.RangeSlider.Range.Begin;
         var max = (int) viewState.RangeSlider.Range.End;
         min += step;
         max -= step;
         if (max > viewState.RangeSlider.Maximum)
         	max = (int) viewState.RangeSlider.Maximum;
         if (min < viewState.RangeSlider.Minimum)
         	min = (int) viewState.RangeSlider.Minimum;
         // Skips a range that would be empty or inverted.
         if (min >= max) return;
         viewState.RangeSlider.Range = new 
             NRange1DD(min, max);
      }

      private void OnChartMouseMove(object sender, MouseEventArgs e) {
         var a = viewState.Chart.ChartAreas[0];
         var point = new PointF();
         point.X = e.X;
         point.Y = e.Y;
         a.CursorX.SetCursorPixelPosition(point, true);
         double result = a.CursorX.Position;
         if (double.IsNaN(result))
            return;
         var points = chartSeries.Points;
         var cnt = points.Count;
         // Cursor positions start at 1 for the first point; banker's rounding maps 3.5 to 2.5 and
         // then to index 2.
         var idx = (int) Math.Round(result-1, MidpointRounding
           .ToEven);
          if (idx < 0 || idx >= cnt)
             return;
         // XValue holds an OLE Automation date.
         var dt = DateTime.FromOADate(points[idx].XValue);
         viewState.DateLabel.Text = 
                  dt.ToString(a.AxisX.LabelStyle.Format);
         viewState.ValueLabel.Text = points[idx].YValues[0]
                  .ToString(StocksViewSettings.f5,
                  CultureInfo.InvariantCulture);
      }
   }
}
