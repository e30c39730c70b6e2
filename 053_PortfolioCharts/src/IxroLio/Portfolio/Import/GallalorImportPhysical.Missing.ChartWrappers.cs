using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Import
{
    // The wrappers the charts and the history colour settings call on
    // GallalorImportPhysical and no file holds: an axis label's colour and end (the start goes through
    // HistogramSettingsView.SetLabelFromPosition), a label style's colour, the history settings' "at now" colour (the
    // picker ColorSettingsControl saves through PayoffChartControl.ApplyHistoryColors' AtNow keys) and a periodicity
    // pair's periodicity (as PortfolioLine.GetPeriodicity).
    public partial class GallalorImportPhysical
    {
        internal static void SetForeColor<T0>(T0 label, Color color, int key1, int key2) where T0 : CustomLabel => label.ForeColor = color;

        internal static void SetToPosition<T0>(T0 label, double position, int key1, char key2) where T0 : CustomLabel => label.ToPosition = position;

        internal static void SetLabelToPosition<T0>(T0 label, double position, int key1, char key2) where T0 : CustomLabel => label.ToPosition = position;

        internal static void Ⴅ<T0>(T0 style, Color color, int key1, char key2) where T0 : LabelStyle => style.ForeColor = color;

        internal static Color GetAtNow(galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings, int key1, int key2) => settings.AtNow;

        internal static DataFeed.Periodicity GetPeriodicity<T0>(T0 pair, int key1, int key2) where T0 : DataFeed.PeriodicityPair => pair.Periodicity;
    }
}
