using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Underlyings;

namespace Hedging.Controls
{
    /// <summary>
    /// The legs page of the hedge settings (not in the source): HedgeSettingsPanel2 hosts it in its
    /// legs tab beside the other ControlHelpers pages; no file declares its controls, so it stands
    /// empty. It also holds proxy wrappers the hedging controls call, and a string decoder whose
    /// table is not in the source, so it returns no text.
    /// </summary>
    internal sealed partial class HedgeSettingsPanel3 : ControlHelpers
    {
        internal static string LookupResourceText(int length, int id, object arg1, object arg2)
        {
            return string.Empty;
        }

        internal static Nevron.UI.WinForm.Controls.NRangeSlider GetRangeSliderFromArgs<T0>(T0 e, int key1, int key2) where T0 : Nevron.UI.WinForm.Controls.RangeSliderEventArgs
        {
            return e.RangeSlider;
        }

        internal static void SetChartTitleText<T0>(T0 title, string text, int key1, int key2) where T0 : Title
        {
            title.Text = text;
        }

        internal static UnderlyingFuture ToUnderlyingFuture<T0>(T0 selection, char key1, int key2) where T0 : SymbolSelection
        {
            return UnderlyingFuture.CreateFuture(selection);
        }

        internal static void SetSeriesEnabled<T0>(T0 series, bool value, char key1, int key2) where T0 : Series
        {
            series.Enabled = value;
        }
    }
}
