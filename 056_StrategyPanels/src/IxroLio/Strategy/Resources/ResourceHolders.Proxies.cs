// Out with them: the proxy holders
// (*_it) their calls name and no file holds, with only the members a plain twin pins: SecuritySelectionForm (the other
// version of SecurityPickerForm: ApplyResources, the panel's Style and its Alignment and BorderColor, the row's Cells,
// a cell's Value and GridRow, StyleManager's metro parameters and their CanvasColor as 009's and 086's twins),
// StrategyPartControl.ImportPositions (the account stored on the symbol's order parameters), StrategyPanel (the
// chain settings' NumStrikes, the charts' HasCrosshair, StrategySummaryControl.PumpMessages before the futures chain
// is read), StrategyPanel.Layout (the layout saved with SaveToFileBinary), PositionImportControl.9 (the trade's greeks
// written after the implied volatility solve, key-switched, each the value its twin line writes). The string table of
// ctlStrategySettingsAdditionalPayoff_it's decoder is not in the source, so it returns no text. The trailing keys are
// obfuscation and are ignored.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeTheoreticals;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmPendingOrdersWarning_it
    {
        internal static ItemStyle GetStyle<T0>(T0 panel, char key1, int key2) where T0 : PanelEx
        {
            return panel.Style;
        }

        internal static MetroColorGeneratorParameters GetMetroParameters(int key1, char key2)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        internal static void SetAccount(DataFeed.BrokerOrderParameters parameters, string account)
        {
            parameters.Account = account;
        }

        internal static bool Ⴗ<T0, T1>(T0 layout, T1 fileName, int key1, char key2) where T0 : galdaLio.Misc.StrategyLayout where T1 : class
        {
            return layout.SaveToFileBinary(fileName as string);
        }

        internal static void SetGreeks<T0>(T0 quotation, double value, int key1, char key2) where T0 : TheoreticalQuotation
        {
            switch (key1 ^ key2)
            {
                case 102:
                    quotation.ImplVolatility = value;
                    break;
                case 103:
                    quotation.Theta = value;
                    break;
                case 104:
                    quotation.Vega = value;
                    break;
            }
        }
    }

    internal static partial class FrmFutureOptionWarning_it
    {
        internal static void ApplyResources(ComponentResourceManager resources, object value, string name, char key1, int key2)
        {
            resources.ApplyResources(value, name);
        }

        internal static GridRow GetRow<T0>(T0 cell, char key1, char key2) where T0 : GridCell
        {
            return cell.GridRow;
        }

        internal static bool GetCrosshairVisible(IxroLio.Payoff.Controls.ctlChartsCompound charts)
        {
            return charts.HasCrosshair;
        }

        internal static void SetQuotationValues<T0>(T0 quotation, double value, int key1, int key2) where T0 : TheoreticalQuotation
        {
            switch (key1 ^ key2)
            {
                case 102:
                    quotation.Delta = value;
                    break;
                case 103:
                    quotation.TimeValue = value;
                    break;
                case 104:
                    quotation.Price = value;
                    break;
            }
        }
    }

    internal static partial class frmEnterWhatIfVolatilityMessage_it
    {
        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, int key1, char key2)
        {
            return parameters.CanvasColor;
        }

        internal static int GetStrikesCount(ChainViewSettings settings)
        {
            return settings.NumStrikes;
        }

        internal static void EnsureInitialized()
        {
            Application.DoEvents();
        }
    }
}

namespace IxroLio.Strategy.Resources.Controls
{
    internal static partial class ctlStrategySettingsAdditionalPayoff_it
    {
        // The string table is not in the source.
        internal static string DecodeString(int id, int length, char key)
        {
            return string.Empty;
        }

        internal static GridCellCollection GetCells<T0>(T0 row, int key1, char key2) where T0 : GridRow
        {
            return row.Cells;
        }

        internal static void SetAlignment<T0>(T0 style, StringAlignment alignment, int key1, int key2) where T0 : ItemStyle
        {
            style.Alignment = alignment;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlTrades_it
    {
        internal static object GetCellValue<T0>(T0 cell, char key1, int key2) where T0 : GridCell
        {
            return cell.Value;
        }

        internal static ColorEx GetBorderColor<T0>(T0 style, int key1, char key2) where T0 : ItemStyle
        {
            return style.BorderColor;
        }
    }
}
