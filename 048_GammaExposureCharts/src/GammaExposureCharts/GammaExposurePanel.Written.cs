// Written (in no file): the history panel's members its pieces and the view call.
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
        // charts: the sibling tab's strategy step ends the same way (GammaExposureChartControl.3.cs, InvalidateCanvas).
        public void ApplyStrategy()
        {
            FastRedraw();
        }

        // As the sibling tab's RefreshChart (GammaExposureChartControl.5.cs).
        public void RefreshChart()
        {
            SyntheticGexEstimator.RefreshChart(data.ExposureChart, '\0', 0);
        }

        // As the sibling tab's SaveChartImage (GammaExposureChartControl.4.cs), on this panel's chart.
        public void SaveChartImage()
        {
            var now = DateTime.Now;
            var prefix = CtlStrikes.DecodeString(1028762458, null, 2) + now.ToString("yyyyMMdd-hhmmss.fff");

            if (strategy != null && !String.IsNullOrEmpty(strategy.Name))
                prefix = strategy.Name;

            prefix = prefix + ".png";

            var fname = Globals.SaveDialog("Save as PNG", Global.imagesFolder, prefix) as string;

            if (String.IsNullOrEmpty(fname)) return;

            data.ExposureChart.SaveImage(fname, ImageFormat.Png);
        }

        // These bodies are not pinned by any caller (the slider's range is read as point indices by GetPriceRange, but
        // nothing says how it follows the points or what a change redraws): they do nothing.
        private void UpdateRangeSlider()
        {
        }

        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
        }
    }
}
