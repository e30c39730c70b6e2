// The proxy members of IxroLio.Strategy.Resources.ctlBasket and of the
using DataFeed;
// ctlBasket control that ctlStrategy and its pieces call and no file holds. Each does what its name, arguments and the
// callers' twins say (PositionImportControl.9 for the quotation's greeks; ctlStrategy.BinaryOptions for the exotic option's Name;
// StrategyPartControl.7's designer for the property bar; StrategyPanel.Layout and StrategyPartControl.5 for the data panel's
// underlying; CtlSimpleChain's ChainUpdate beside the chain's; ctlTrades' designer, which ends with ResumeLayout).
using System;
using System.Drawing;
using System.Windows.Forms;
using beeTheoreticals;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using elbeRen;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.Chain.Controls;
using IxroLio.UI.Controls.Parts;

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlBasket
    {
        internal static Security GetSecurityFromTrade<T0>(T0 trade, char key1, char key2) where T0 : Trade
        {
            return trade.Security;
        }

        internal static void SetContextMenuEnabled(CtlStrategyPropertiesHorizontal panel, bool value, char key1, char key2)
        {
            panel.EnableContextMenu = value;
        }

        internal static void SetName<T0, T1>(T1 security, T0 name, int key1, int key2) where T0 : class where T1 : Security
        {
            security.Name = name as string;
        }

        internal static bool IsAfter(DateTime date, DateTime other, int key1, int key2)
        {
            return date > other;
        }

        internal static double GetDownsideBreakEven<T0>(T0 strategy, int key1, char key2) where T0 : StrategyContext
        {
            return strategy.DownsideBreakEven;
        }

        internal static object FindGridCell(SuperGridControl grid, GridRow row, object columnId, int key1, char key2)
        {
            foreach (GridCell cell in row.Cells)
            {
                if (cell.GridColumn != null && cell.GridColumn.Tag is GenericColumnTag tag && Equals(tag.columnID, columnId))
                    return cell;
            }
            return null;
        }

        internal static Underlying GetUnderlying<T0>(T0 dataPanel, char key1, int key2) where T0 : IxroLio.Strategy.UI.CtlStrategyDataCompound
        {
            return dataPanel.GetSelectedUnderlying();
        }

        internal static void UpdateChain(ctlChain chain, Action notifyCompletion, int key1, char key2)
        {
            chain.ChainUpdate(notifyCompletion);
        }

        internal static bool SaveStrategyLayout<T0, T1>(T0 layout, T1 fileName, char key1, int key2) where T0 : StrategyLayout where T1 : class
        {
            return layout.SaveToFileBinary(fileName as string);
        }

        internal static void LogDebugMessage<T0, T1, T2>(T2 logger, T0 format, T1 arg, int key1, int key2) where T0 : class where T2 : zalneBex.Logger
        {
            logger.DebugFormat(format as string, arg);
        }

        internal static bool HasChainOptions<T0>(T0 chain, char key1, char key2) where T0 : ctlChain
        {
            return chain.HasOptions;
        }

        // The option's value in the twin's order (PositionImportControl.9): the key XOR 112 gives Delta, 113 TimeValue.
        internal static double CalculateOptionValue<T0>(T0 optionCalc, int key1, int key2) where T0 : OptionCalc
        {
            switch (key1 ^ key2)
            {
                case 112:
                    return optionCalc.Delta;
                case 113:
                    return optionCalc.TimeValue;
                default:
                    return 0d;
            }
        }

        // Texts of the basket's confirmation dialog: their table is not in the source (decoded strings).
        internal static string GetBasketMessage()
        {
            return "";
        }

        internal static string GetBasketTitle()
        {
            return "";
        }

        internal static string GetBasketLabel()
        {
            return "";
        }

        internal static string GetBasketCaption()
        {
            return "";
        }
    }
}

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        // Log texts: their table is not in the source (decoded strings).
        internal static string CONSIDER_NO_GREEK_TEXT
        {
            get { return ""; }
        }

        internal static string THIS_SECURITY_TEXT
        {
            get { return ""; }
        }

        // Key 62 (ctlTrades' designer, which ends with ResumeLayout) suspends the layout; other keys do nothing.
        internal static void PrepareControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            if ((key1 ^ key2) == 62)
                control.SuspendLayout();
        }

        internal static void SetBarriers<T0>(T0 option, double lowerBarrier, char key1, int key2) where T0 : Option
        {
            option.LowerBarrier = lowerBarrier;
        }

        internal static BarSerie GetHistoricalBarSeries<T0>(T0 underlying, char key1, char key2) where T0 : Underlying
        {
            return underlying.HistoricalData;
        }

        internal static bool HasDetachedChain<T0>(T0 comparison, char key1, int key2) where T0 : ctlComparison
        {
            return comparison.HasDetachedChain;
        }

        internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, char key1, int key2) where T0 : Control
        {
            control.AccessibleRole = role;
        }

        internal static void ႷႼ<T0>(T0 combo, eDotNetBarStyle style, int key1, int key2) where T0 : ComboBoxEx
        {
            combo.Style = style;
        }

        // The quotation's greeks in the twin's order (PositionImportControl.9): the key XOR 52 sets Gamma, 53 Rho.
        internal static void SetGammaAndRho<T0>(T0 quotation, double value, char key1, char key2) where T0 : TheoreticalQuotation
        {
            switch (key1 ^ key2)
            {
                case 52:
                    quotation.Gamma = value;
                    break;
                case 53:
                    quotation.Rho = value;
                    break;
            }
        }

        // Set true on a basket refresh request (key 12) and when the comparison view is taken down (key 11), false
        // before it is built (key 11); which setting of the strategy the keys stand for no call or twin says, so it
        // sets none.
        internal static void ApplyRecalcSettings<T0>(T0 strategy, bool value, int key1, int key2) where T0 : StrategyContext
        {
        }

        // Not pinned by any caller (which status colour the keys stand for is in no file): it gives no colour.
        internal static Color GetStatusColor(int key1, int key2)
        {
            return Color.Empty;
        }

        // The control box glyph's colour for a dark canvas (ctlStrategy.Construction), as its twins pick it (009's settings dialogs,
        // 086's symbol dialogs: white on a dark canvas, black on a light one).
        internal static Color GetStatusColor()
        {
            return Color.White;
        }
    }
}
