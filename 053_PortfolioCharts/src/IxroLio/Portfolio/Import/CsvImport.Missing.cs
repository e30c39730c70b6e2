using System.Text;
using System.Text.RegularExpressions;
using galdaLio;
using galdaLio.BloombergImport;

namespace IxroLio.Portfolio.Import
{
    // The wrappers the portfolio window's importers, grids, charts and designers call
    // on CsvImport (each does what its name and its callers show; the trailing keys are obfuscation) and the decoder-key types
    // they take (typeof; they carry nothing). No file holds them.
    public static partial class CsvImport
    {
        internal sealed class ႳႣႨ { }

        internal sealed class ႠႠႼ { }

        internal sealed class ႠႠႨ { }

        internal static Regex GetAnalysisRegex(DbBloombergAnalysis analysis, int key1, char key2) => analysis.Regex;

        internal static double GetAnalysisValue(DbBloombergAnalysis analysis, int key1, int key2) => analysis.PriceMultiplier;

        internal static Regex GetTickerRegex(DbBloombergRatesHeader header, int key1, int key2) => header.Regex;

        internal static object LoadWorkflowItem(string fileName) => IxroLio.Workflow.WorkflowItem.ReadFromFileBinary(fileName);

        internal static string GetDisplayName(Security security) => security.Name;

        internal static string GetSymbolKey<T0>(T0 security, int key1, int key2) where T0 : Security => security.Name;

        internal static string GetSecurityText(Security security, int key1, int key2) => security.Name;

        internal static string Ⴓ<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.Name;

        internal static System.Windows.Forms.DataVisualization.Charting.LegendCollection GetLegends<T0>(T0 chart, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart => chart.Legends;

        internal static string FormatText<T0>(T0 format, object arg0, object arg1, object arg2, char key1, int key2) where T0 : class => string.Format(format as string, arg0, arg1, arg2);

        internal static string FormatString(string format, object arg) => string.Format(format, arg);

        internal static string FormatString<T0, T1>(T0 format, T1 arg, char key1, char key2) where T0 : class => string.Format(format as string, arg);

        internal static string Format<T0, T1>(T0 format, T1 arg, char key1, char key2) where T0 : class => string.Format(format as string, arg);

        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetColorParameters(char key1, int key2) => DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;

        internal static void SetName<T0, T1>(T0 item, T1 name, char key1, char key2) where T0 : DevComponents.DotNetBar.BaseItem => item.Name = name as string;

        internal static StringBuilder AppendNewLine<T0>(T0 text, char key1, char key2) where T0 : class => (text as StringBuilder).AppendLine();

        internal static System.Drawing.Font GetStyleFont<T0>(T0 style, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle => style.Font;

        internal static bool GetBooleanValue<T0>(T0 cell, int key1, int key2) where T0 : beeUI.BooleanGridCell => cell.GetCurrentValue();

        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 args, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellEventArgs => args.GridCell;

        internal static DevComponents.DotNetBar.SuperGrid.GridRow GetGridRow<T0>(T0 cell, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell => cell.GridRow;
    }
}
