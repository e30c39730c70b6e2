// In no file of the source: the history panel's members its pieces and the view call.
using System;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.UI.WinForm.Controls;
using zalneBex;
using beeUI;
using IxroLio.UI;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposurePanel
    {
        // Called after a new strategy is taken (with m_fullRedrawRequired raised) and by the view when it re-applies its
        // charts: the sibling tab's strategy step ends the same way (GammaExposureChartControl.Plotting.cs, InvalidateCanvas).
        public void ApplyStrategy()
        {
            FastRedraw();
        }

        // As the sibling tab's RefreshChart (GammaExposureChartControl.Refresh.cs).
        public void RefreshChart()
        {
            SyntheticGexEstimator.RefreshChart(data.ExposureChart, '\0', 0);
        }

        // As the sibling tab's SaveChartImage (GammaExposureChartControl.ChartEvents.cs), on this panel's chart.
        public void SaveChartImage()
        {
            var now = DateTime.Now;
            var prefix = CtlStrikes.DecodeString(1028762458, null, 2) + now.ToString("yyyyMMdd-hhmmss.fff");

            if (strategy != null && !String.IsNullOrEmpty(strategy.Name))
                prefix = strategy.Name;

            prefix = prefix + ".png";

            var fname = Globals.SaveDialog("Save as PNG", Global.imagesFolder, prefix);

            if (String.IsNullOrEmpty(fname)) return;

            data.ExposureChart.SaveImage(fname, ImageFormat.Png);
        }

        // After the price points are filled: the slider spans their indices (0 to the last point, as the view's strike
        // slider spans its strikes, CtlViewGammaExposure.Events); a range narrowed before is kept, clamped to the new
        // points, and a full one stays full. Setting the range redraws through OnRangeSliderChanged.
        private void UpdateRangeSlider()
        {
            NRangeSlider slider = data.StrikeSlider;
            double last = Math.Max(data.ExposureChart.Series[0].Points.Count - 1, 0);
            double begin = Math.Abs(slider.Range.Begin - slider.Minimum) > double.Epsilon ? Math.Max(slider.Range.Begin, 0d) : 0d;
            double end = Math.Abs(slider.Maximum - slider.Range.End) > double.Epsilon ? Math.Min(slider.Range.End, last) : last;
            if (end < begin)
                begin = 0d;
            slider.Minimum = 0d;
            slider.Maximum = last;
            slider.Range = new Nevron.GraphicsCore.NRange1DD(begin, end);
        }

        // The slider's range is the visible span of point indices (GetPriceRange reads it so): the X axis shows it, as
        // the sibling chart's slider handler sets it (GammaExposureChartControl2.RangeSelection; a bound at the slider's end stays
        // automatic, as in its MoveRange), and the axes are fitted again to the visible points (ApplyAxisSettings).
        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            NRangeSlider slider = data.StrikeSlider;
            Axis axis = data.ExposureChart.ChartAreas[0].AxisX;
            axis.Minimum = Math.Abs(slider.Range.Begin - slider.Minimum) > double.Epsilon ? slider.Range.Begin : double.NaN;
            axis.Maximum = Math.Abs(slider.Maximum - slider.Range.End) > double.Epsilon ? slider.Range.End : double.NaN;
            if (strategy == null || strategy.UserDefinedMainUnderlying == null)
                return;
            ApplyAxisSettings();
            data.ExposureChart.Invalidate();
        }
    }
}
