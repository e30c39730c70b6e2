// Members the history data editor (frmPortfolioHistoryDataEditor.cs) calls and no built file holds.
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Portfolio;

namespace IxroLio.UI
{
    public static partial class GlobalEvents
    {
        // The history data editor's control holder, in no file (the editor keeps its grid, the grid's columns and its state
        // under `controls`); typed by the editor's uses.
        internal sealed class GridControls
        {
            internal SuperGridControl superGrid;
            internal GridColumn adjustedColumn, symbolColumn, priceColumn, dateColumn, volumeColumn, openColumn, highColumn, lowColumn, closeColumn,
                rateColumn, expiryColumn, strikeColumn, typeColumn, bidColumn, askColumn, impliedVolColumn, deltaColumn;
            internal galdaLio.Misc.MultiTimeframeHistory<PortfolioHistoryData> historyData;
            internal DataFeed.PeriodicityPair periodicity;
            internal bool isLoaded;
            internal GridRow selectedRow;
        }
    }
}

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class frmPortfolioHistoryDataEditor
    {
        // The grid's edit handlers its constructor hooks, in no file: the constructor makes the grid read-only (AllowEdit
        // off) and nothing pins what they would do, so they do nothing.
        private void superGridControl1_BeginEdit(object sender, GridEditEventArgs e)
        {
        }

        private void superGridControl1_EndEdit(object sender, GridEditEventArgs e)
        {
        }
    }

    public partial class FrmAnalysisOutputSetup
    {
        // The row reset: every value of the record back to its empty state (PortfolioHistoryData.Clear: rate 1, the rest 0).
        internal static void ClearHistory<T0>(T0 data, int key1, int key2) where T0 : PortfolioHistoryData
        {
            data.Clear();
        }
    }
}

namespace App.OptionStrategyEditors
{
    internal sealed partial class SecurityDetailsControl
    {
        // Moved from the left-out SecurityDetailsControl.cs, whose proxy it is.
        internal static double GetHistoryValue<T0>(T0 data, short key1, char key2) where T0 : galdaLio.Portfolio.PortfolioHistoryData
        {
            // The differences 0 to 6 pick a history field in the order listed. Any other
            // difference returns a fixed constant, not a field.
            switch ((key2 ^ key1) - 111)
            {
                case 0:
                    return data.AtNow;
                case 1:
                    return data.MarkToMarket;
                case 2:
                    return data.ValueAtRisk_AssetCurrency;
                case 3:
                    return data.Commitment_AssetCurrency;
                case 4:
                    return data.Gamma;
                case 5:
                    return data.Rho;
                case 6:
                    return data.Gamma_AssetCurrency;
                default:
                    return 0.963269317274466;
            }
        }
    }

    // Key-switched proxies reading or writing a history record's field: these bodies are not pinned by any caller (the
    // grid columns and chart series they feed carry no field name, and no twin call site names the field), so a read
    // gives 0 and a write does nothing.
    internal sealed partial class DividendsEditor
    {
        internal static double GetHistoryValue<T0>(T0 data, char key1, char key2) where T0 : PortfolioHistoryData { return 0d; }
    }

    internal static partial class UnderlyingEditor
    {
        internal static double GetHistoryRealized<T0>(T0 data, char key1, int key2) where T0 : PortfolioHistoryData { return 0d; }

        internal static double GetHistoryMetric<T0>(T0 data, int key1, char key2) where T0 : PortfolioHistoryData { return 0d; }
    }

    internal sealed partial class OptionEditorControl
    {
        internal static double GetPortfolioValue<T0>(T0 data, int key1, int key2) where T0 : PortfolioHistoryData { return 0d; }
    }

    internal partial class UnderlyingEditorControl
    {
        internal static void SetHistoryValues<T0>(T0 data, double value, char key1, char key2) where T0 : PortfolioHistoryData { }
    }

    internal sealed partial class PortfolioHistoryDialog
    {
        internal static void SetPortfolioValues<T0>(T0 data, double value, char key1, char key2) where T0 : PortfolioHistoryData { }

        internal static void SetRiskValues<T0>(T0 data, double value, int key1, int key2) where T0 : PortfolioHistoryData { }
    }
}

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSelectOptions
    {
        // (not pinned, as the group above)
        internal static void SetPortfolioHistoryValue<T0>(T0 data, double value, char key1, char key2) where T0 : PortfolioHistoryData { }
    }
}

namespace IxroLio.UI.Resources
{
    internal sealed partial class FrmAnalysisOutputSetup
    {
        // (not pinned, as the group above)
        internal static double GetPortfolioHistoryValue<T0>(T0 data, int key1, int key2) where T0 : PortfolioHistoryData { return 0d; }
    }
}
