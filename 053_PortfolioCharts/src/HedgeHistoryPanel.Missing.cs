using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    // The slider range read and the slider's metro style its wheel and
    // range handlers and its constructor call, which no file holds (the style as beeUI.UIStyler gives the
    // horizontal range slider).
    internal sealed partial class HedgeHistoryPanel
    {
        internal static NRange1DD GetSliderRange<T0>(T0 slider, int key1, char key2) where T0 : NRangeSlider
        {
            return slider.Range;
        }

        internal static void ApplyMetroStyle<T0>(T0 slider, int key1, int key2) where T0 : NHRangeSlider
        {
            beeUI.UIStyler.SetMetroStyle(slider);
        }
    }
}
