using System.Drawing;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Resources.Controls
{
    // What the importers (the culture of the names' numbers, as the twin
    // PayoffSettingsPanel.GetCulture), RenameOptions (its summary's format provider), ChartPartControl.3.2 (a series' colour and a
    // legend item's border), OptionsDialog (the form's controls made before its handle, as the twin
    // ctlSpreadViewTechnical in 024 does), GridPartControl and StrategyPartControl.StrategyOpening call as this resource class, which no
    // file holds. The resource table the texts come from is not in the source, so each gives no text.
    internal static partial class ctlStrategiesGrid
    {
        internal static CultureInfo GetCulture(int key1, char key2) => CultureInfo.InvariantCulture;
        internal static CultureInfo GetFormatProvider(int key1, char key2) => CultureInfo.InvariantCulture;
        internal static Color GetSeriesColor<T0>(T0 series, int key1, int key2) where T0 : DataPointCustomProperties => series.Color;
        internal static void SetLegendBorderColor<T0>(T0 item, Color color, char key1, int key2) where T0 : LegendItem => item.BorderColor = color;
        internal static void PrepareForm(System.Windows.Forms.Form form, char key1, int key2) => form.CreateControl();
        internal static string GetDefaultColumnGroup() => string.Empty;
        internal static string FirstCopyFileFormat => string.Empty;
        internal static string NextFileCopyStringFormat => string.Empty;
        internal static string CaptionSaveStrategyFileAs => string.Empty;
        internal static string MessageSaveStrategyFileAs => string.Empty;
    }
}
