using System.Drawing;
using galdaLio.BloombergImport;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers the importers, the strategy/portfolio parts and the
    // settings panels call on this class and no file holds (the trailing keys are obfuscation and are not read); the
    // multiplier's flag is its UseDeltaRatio (as RenameOptions.GetUseDeltaRatio), the folders as the twins'
    // (CorrelationSettingsControl.GetDocumentsPath, IBDataFeed.GetDataFolder). The resource table the texts come from is
    // not in the source, so each gives no text.
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static bool IsMatch<T0, T1>(T0 regex, T1 text, int key1, int key2) where T0 : System.Text.RegularExpressions.Regex where T1 : class => regex.IsMatch((string)(object)text);
        internal static bool IsRegexMatch<T0, T1>(T0 regex, T1 text, int key1, int key2) where T0 : System.Text.RegularExpressions.Regex where T1 : class => regex.IsMatch((string)(object)text);
        internal static int GetUseDeltaRatio<T0>(T0 multiplier, int key1, char key2) where T0 : DbBloombergMultipliers => multiplier.UseDeltaRatio;
        internal static int GetNotionalFlag(DbBloombergMultipliers multiplier, int key1, char key2) => multiplier.UseDeltaRatio;
        internal static int GetAdjustmentMode(DbBloombergMultipliers multiplier, int key1, char key2) => multiplier.UseDeltaRatio;
        internal static string GetImportSymbol(DbBloombergImport import, char key1, int key2) => import.UnderlyingName;
        internal static string GetLegendText<T0>(T0 series, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties => series.LegendText;
        internal static void SetBackgroundTopColor<T0>(T0 settings, Color color, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings => settings.BackgroundTopColor = color;
        internal static Color GetLegsColor<T0>(T0 legs, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewLegs => legs.ForegroundColor;
        internal static void ႥႰ<T0, T1>(T1 panel, T0 font, int key1, char key2) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.DefaultVisualStyles.CellStyles.Default.Font = font as Font;
        internal static object GetLayout(int key1, int key2) => galdaLio.Portfolio.PortfolioLayout.GetDefault();
        internal static string GetDataFolder(int key1, int key2) => calneVo.UserFolders.AppData;
        internal static string GetWorkDirectory(int key1, int key2) => calneVo.UserFolders.Documents;
        internal static string ႣႰ() => string.Empty;
        internal static string ႣႠ() => string.Empty;
        internal static string ႣႳ() => string.Empty;
        internal static string RenameFailedMessage() => string.Empty;
        internal static string ErrorTitle() => string.Empty;
        internal static string Message() => string.Empty;
        internal static string Info() => string.Empty;
        internal static string GetDialogTitle() => string.Empty;
    }
}
