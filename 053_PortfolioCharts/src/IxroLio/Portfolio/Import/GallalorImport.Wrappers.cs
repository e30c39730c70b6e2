/*
 * Each method is a generic static wrapper that reads, writes or forwards one member of a grid,
 * chart, control, type or portfolio settings object, and its generic constraint fixes the
 * receiving type. Most wrappers ignore their trailing key arguments. Three of them combine the two
 * keys with XOR and subtract a fixed offset to choose which property to touch, so callers must
 * pass a matching key pair. No state is shared between the methods, and none depends on call
 * order.
 */
using DevComponents.DotNetBar;
using galdaLio.Portfolio;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using IxroLio.UI.Controls;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;


namespace IxroLio.Portfolio.Import
{
	public static partial class GallalorImport
	{
        [System.Security.SecuritySafeCritical]
        internal static void ApplyShowTreeButton<T0>(T0 container, bool show, short key1, char key2) where T0: GridContainer
        {
            container.ShowTreeButton = show;
        }

        [System.Security.SecuritySafeCritical]
        internal static Color GetHistoryDataColor<T0>(T0 settings, short key1, int key2) where T0 : PortfolioViewHistoryDataSettings
        {
            // The XOR of the keys minus 56 picks the color. For example, keys 50 and 10 XOR to 56,
            // which gives case 0 and PositiveColor, while a result of 57 gives
            // BackgroundBottomColor.
            switch ((key1 ^ key2) - 56)
            {
                case 0:
                    return settings.PositiveColor;
                case 1:
                    return settings.BackgroundBottomColor;
                // Any other key pair returns default(Color), which is Color.Empty, rather than
                // throwing.
                default:
                    return default(Color);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static LegendCellCollection GetLegendCells<T0>(T0 item, char key1, short key2) where T0 : LegendItem
        {
            return item.Cells;
        }

        [System.Security.SecuritySafeCritical]
        internal static PortfolioViewMarginsHistogramSettings GetMarginsHistogramSettings<T0>(T0 settings, short key1, short key2) where T0 : PortfolioViewSettings
        {
            return settings.MarginsHistogram;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyHedgeTargets<T0>(T0 data, double value, short key1, short key2) where T0 : PortfolioData
        {
            // Keys whose XOR is 32 set HedgeTargetDelta and 33 sets UserDefinedRealized. Any other
            // pair leaves the data unchanged and silently drops the value.
            switch ((key1 ^ key2) - 32)
            {
                case 0:
                    data.HedgeTargetDelta = value;
                    break;
                case 1:
                    data.UserDefinedRealized = value;
                    break;
            }
        }

        /// <summary>
        /// T1 has no constraint, so a chart that is not a CtlPortfolioHistoryDataChart passes
        /// compilation and throws InvalidCastException at run time.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ApplyHistoryDataTemplate<T0, T1>(T1 chart, T0 settings, char key1, char key2) where T0: PortfolioViewHistoryDataSettings
        {
            // CtlPortfolioHistoryDataChart is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
            ((CtlPortfolioHistoryDataChart)(object)chart).ApplyTemplateFromPortfolio(settings);
        }

        [System.Security.SecuritySafeCritical]
        internal static PortfolioSimulationMode GetSimulationMode<T0>(T0 parameters, short key1, char key2) where T0 : PortfolioSimulationParameters
        {
            return parameters.Mode;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyRiskRewardToggles<T0>(T0 control, bool enabled, char key1, int key2) where T0: ctlXHistoryRiskReward
        {
            // Here the operands are key2 ^ key1. With key1 'a' (97) and key2 3, the XOR is 98, so
            // case 0 sets DpdEnabled. A result of 99 sets ScalesEnabled and 100 sets TimerEnabled,
            // and other pairs change nothing.
            switch ((key2 ^ key1) - 98)
            {
                case 0:
                    control.DpdEnabled = enabled;
                    break;
                case 1:
                    control.ScalesEnabled = enabled;
                    break;
                case 2:
                    control.TimerEnabled = enabled;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Assembly GetAssembly<T0>(T0 type, short key1, char key2) where T0 : Type
        {
            return type.Assembly;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyAntiAlias<T0>(T0 panel, bool antiAlias, short key1, int key2) where T0: PanelControl
        {
            panel.AntiAlias = antiAlias;
        }

        /// <summary>
        /// T0 is only constrained to class, so a non-string argument throws InvalidCastException. A
        /// null text passes the cast and then throws NullReferenceException on Split.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string[] SplitString<T0>(T0 text, string[] separators, StringSplitOptions options, short key1, char key2) where T0: class
        {
            return ((string) (object) text).Split(separators, options);
        }

        /// <summary>
        /// Both keys are unused, and the cell comes from the collection's indexer that takes a
        /// GridColumn.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static GridCell GetGridCell<T0, T1>(T0 cells, T1 column, int key1, char key2) where T0: GridCellCollection where T1: GridColumn
        {
            return cells[column];
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackgroundBottomColor<T0>(T0 settings, Color color, int key1, short key2) where T0: PortfolioViewHedgeHistoryDataSettings
        {
            settings.BackgroundBottomColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyAutoSizeAfterRedraw<T0>(T0 control, bool autoSize, short key1, short key2) where T0: AbstractPartControl
        {
            control.AutoSizeAfterFullRedraw = autoSize;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetCorrelationMainUnderlying<T0>(T0 data, char key1, short key2) where T0: PortfolioData
        {
            return data.CorrelationMainUnderlying;
        }

        #region Nested Types

        internal sealed partial class ImportRecord : IComparable {
            /// <summary>
            /// The fields are public and have no initializers, so each value starts at 0.0 until
            /// code outside this declaration assigns it.
            /// </summary>
            public double Ask;

            public double Bid;

            public double High;

            public double Low;

            public double Maturity;

            public double Close;

            public double Price;
        }

        #endregion
    }
}
