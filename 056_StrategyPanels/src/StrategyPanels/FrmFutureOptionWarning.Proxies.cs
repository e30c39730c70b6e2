// The proxy members of IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning
// that ctlStrategy and its pieces call and no file holds. Each does what its name, arguments and the callers' twins say:
// the comparison actions as the plain calls beside them (ResetPayoffZoomPan after the payoff view's own, the whatIf
// view's CustomStrikesFilter, PayoffSaveAsImage; on closing, Dispose as every other view there); the basket flag as
// the property that returns it (HasBasketTrades); Theta as PositionImportControl.9's order; the rest are the plain
// members of the same name.
using System;
using System.IO;
using beeTheoreticals;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.Chain.Controls;
using IxroLio.UI;

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class FrmFutureOptionWarning
    {
        internal static IDataFeed GetDataFeed<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.DataFeed;
        }

        internal static bool GetBasketTradesFlag<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext
        {
            return strategy.HasBasketTrades;
        }

        internal static void SetExpiryDate<T0>(T0 security, DateTime date, int key1, char key2) where T0 : Security
        {
            security.ExpiryDate = date;
        }

        // The key XOR 101 applies the custom strikes filter, 102 resets the payoff's zoom, 103 saves the payoff as an image.
        internal static void RunComparisonAction(ctlComparison comparison, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 101:
                    comparison.CustomStrikesFilter();
                    break;
                case 102:
                    comparison.ResetPayoffZoomPan();
                    break;
                case 103:
                    comparison.PayoffSaveAsImage();
                    break;
            }
        }

        // On closing (ctlStrategy.Construction), as every other view there.
        internal static void RunComparisonAction(ctlComparison comparison)
        {
            comparison.Dispose();
        }

        internal static void SetFullRedrawRequired<T0>(T0 control, bool value, int key1, char key2) where T0 : AbstractPartControl
        {
            control.FullRedrawRequired = value;
        }

        internal static void AddSelectComparisonHandler<T0, T1>(T0 comparison, T1 handler, int key1, char key2) where T0 : ctlComparison where T1 : class
        {
            comparison.OnSelectComparisonStrategy += handler as ctlComparison.OnSelectComparisonStrategyDelegate;
        }

        internal static object ResolvePath<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, char key2) where T0 : class where T1 : class where T2 : class
        {
            return Path.Combine(first as string, second as string, third as string);
        }

        internal static void SetTheta<T0>(T0 quotation, double value, char key1, char key2) where T0 : TheoreticalQuotation
        {
            quotation.Theta = value;
        }

        /// <summary>Resource-name decoder of the designers; its table is not in the source, so it returns no text.</summary>
        internal static string Ⴐ(long length, object context, int id, int key)
        {
            return string.Empty;
        }

        // Whether a cell editor of the grid is open (its EditorActive, as 036's Resources.IsEditorActive reads it):
        // the exposure grid's Delete and Backspace then edit the text instead of removing rows.
        internal static bool IsEditorActive(SuperGridControl grid, int key1, char key2)
        {
            return grid.EditorActive;
        }
    }
}
