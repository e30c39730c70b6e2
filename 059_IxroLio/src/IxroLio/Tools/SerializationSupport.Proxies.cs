// Proxy wrappers of IxroLio.Tools.SerializationSupport and frmOptionEvaluator that the strategy evaluator's pieces
// (SymbolGridControl) calls and no file holds. The trailing char/int arguments are obfuscation;
// where one name stands for several behaviours the keys (key1 ^ key2) choose, each case saying what pins it.
using System;
using System.Security;
using System.Threading;
using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace IxroLio.Tools
{
    public static partial class SerializationSupport
    {
        [SecuritySafeCritical]
        internal static GridRow GetGridRow<T0>(T0 cell, int key1, int key2) where T0 : GridCell
        {
            return cell.GridRow;
        }

        [SecuritySafeCritical]
        internal static GridItemsCollection GetGridRows<T0>(T0 panel, char key1, int key2) where T0 : GridPanel
        {
            return panel.Rows;
        }

        // As StrategyContext's own CreateCopyForAnalysis (cancellation, Monte Carlo days), which its name repeats.
        [SecuritySafeCritical]
        internal static StrategyContext CreateAnalysisCopy<T0, T1>(T1 strategy, T0 cancellation, int maxMontecarloDays, int key1, int key2) where T0 : CancellationTokenSource where T1 : StrategyContext
        {
            return strategy.CreateCopyForAnalysis(cancellation, maxMontecarloDays);
        }

        // Key-switched: AnalysisExportControl's progress message sets the bar up from WParam through it (key1 ^ key2 =
        // 86) and then takes LParam as its value, so WParam is the maximum; AnalysisGridPanel's same message gives WParam
        // (6) and LParam (7) to it in turn: read the same way, the maximum and the value.
        [SecuritySafeCritical]
        internal static void ConfigureProgressBar(ProgressBarX bar, int value, int key1, char key2)
        {
            switch (key1 ^ key2)
            {
                case 7:
                    bar.Value = value;
                    break;
                default:
                    bar.Maximum = value;
                    break;
            }
        }

        // Key-switched: SymbolGridControl.ChainRows picks the expiries nearest to five horizons, 1 (key1 ^ key2 = 25), then 6,
        // 3, 2 and 1 (26), and keeps a pick only if it comes before the one picked just before it, so that they rise
        // from the last to the first: the first horizon's unit is longer than six of the others', a year against months.
        [SecuritySafeCritical]
        internal static DateTime AddDateUnits(ref DateTime date, int count, char key1, char key2)
        {
            switch (key1 ^ key2)
            {
                case 25:
                    return date.AddYears(count);
                default:
                    return date.AddMonths(count);
            }
        }
    }
}

namespace IxroLio.Tools.Forms
{
    public partial class frmAnalysisChartSettings
    {
        // Every call gives one key: the date in the format given.
        [SecuritySafeCritical]
        internal static string FormatDate<T0>(ref DateTime date, T0 format, int key1, int key2)
        {
            return date.ToString(format as string);
        }
    }

    internal static partial class frmOptionEvaluator
    {
        // As its twin in SymbolGridControl.ChainRows (formContext.Grid.GetCell(row, ColumnIdMain.Strikes)): the row's cell in the
        // column the key names.
        [SecuritySafeCritical]
        internal static GridCell GetGridCell<T0, T1, T2>(T2 grid, T0 row, T1 columnId, int key1, int key2) where T0 : GridRow where T2 : beeSuperGrid
        {
            return grid.GetCell(row, columnId);
        }
    }
}

namespace IxroLio.Tools.Resources
{
    // The premium intelligence panel's resource texts SymbolGridControl reads: their table is not in the source,
    // so they give no text.
    internal sealed partial class CtlPremiumIntelligence
    {
        internal static string LookupString001()
        {
            return string.Empty;
        }

        internal static string LookupString010()
        {
            return string.Empty;
        }

        internal static string LookupString011()
        {
            return string.Empty;
        }

        internal static string LookupString012()
        {
            return string.Empty;
        }

        internal static string LookupString013()
        {
            return string.Empty;
        }

        internal static string LookupString023()
        {
            return string.Empty;
        }

        internal static string LookupString024()
        {
            return string.Empty;
        }

        internal static string LookupString025()
        {
            return string.Empty;
        }

        internal static string LookupString042()
        {
            return string.Empty;
        }

        internal static string LookupString052()
        {
            return string.Empty;
        }

        internal static string LookupString060()
        {
            return string.Empty;
        }

        internal static string LookupString070()
        {
            return string.Empty;
        }
    }
}
