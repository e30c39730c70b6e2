using System;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.Chain.Resources
{
    internal sealed partial class ctlChain
    {
        // Text getters of the chain's resource table, which is not in the source: no text.
        internal static string GetChainString01() { return ""; }
        internal static string GetChainString02() { return ""; }
        internal static string GetChainString03() { return ""; }
        internal static string GetChainString04() { return ""; }
        internal static string GetChainString05() { return ""; }
        internal static string GetChainString06() { return ""; }
        internal static string GetChainString07() { return ""; }
        internal static string GetChainString10() { return ""; }
        internal static string GetChainString11() { return ""; }
        internal static string GetChainString12() { return ""; }
        internal static string GetChainString13() { return ""; }
        internal static string GetChainString14() { return ""; }
        internal static string GetChainString15() { return ""; }
        internal static string GetChainString16() { return ""; }
        internal static string GetChainString17() { return ""; }
        internal static string GetChainString18() { return ""; }

        internal static DateTime GetCurrentDateTime(char salt, int key)
        {
            return DateTime.Now;
        }

        internal static DateTime GetDate(ref DateTime value, char salt, int key)
        {
            return value.Date;
        }

        internal static Color GetDefaultNavyColor(char salt, int key)
        {
            return Color.Navy;
        }

        internal static int CountDecimalDigits(double value, char salt, int key)
        {
            decimal d = Math.Abs((decimal)value);
            int digits = 0;
            while (d != Math.Truncate(d))
            {
                d *= 10;
                digits++;
            }
            return digits;
        }

        internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType type, int key, char salt) where T0 : GridPanel
        {
            panel.ExpandButtonType = type;
        }

        internal static void SetNoRowsText<T0, T1>(T0 panel, T1 text, int key, int salt) where T0 : GridPanel
        {
            panel.NoRowsText = text as string;
        }

        internal static ColumnHeaderVisualStyles GetColumnHeaderStyles<T0>(T0 column, int key, char salt) where T0 : GridColumn
        {
            return column.HeaderStyles;
        }

        internal static GridPanel GetGridPanel<T0>(T0 element, int key, int salt) where T0 : GridElement
        {
            return element.GridPanel;
        }

        internal static void BeginCellEdit<T0>(T0 cell, bool selectAll, int key, int salt) where T0 : GridCell
        {
            cell.BeginEdit(selectAll);
        }
    
        internal static void AbortUnderlyingDownload(galdaLio.Underlyings.Underlying underlying, int key, int salt)
        {
            underlying.AbortDownloadThread();
        }

        internal static galdaLio.Options.PutCallParity.PutCallParity GetPutCallParity<T0>(T0 underlying, char key, char salt) where T0 : galdaLio.Underlyings.Underlying
        {
            return underlying.PutCallParityCalculator;
        }

        internal static void SetHedgingPlaceMode(galdaLio.Strategies.StrategySettings settings, galdaLio.Strategies.AutoOrdersPlaceMode mode, int key, int salt)
        {
            settings.HedgingPlaceMode = mode;
        }
}
}
