/*
 * Static generic helpers that each read or write one member of a grid cell, mouse event, option
 * calculator, strategy settings, strategy context, control, security, print event, table layout
 * style collection or visual style, so callers reach each member through one call. Most helpers
 * ignore their two trailing key arguments. In IsControlUsable and GetRealizedValue, the XOR of the
 * keys minus a fixed offset picks which member is used. The class also holds a label formatter
 * that hands security names off to the dividends form, a holder for chart layout controls, and the
 * enum of chart kinds.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio;
using elbeRen;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using renlaVel;
using IxroLio.UI.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;
using DataFeed;
using SymbolManagerConnector2;
using DevComponents.DotNetBar.SuperGrid.Cells;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid.Tree;
using IxroLio.UI.Forms;
using zalneBex;
using System.Drawing;
using Drawing = System.Drawing;
using System.Drawing.Printing;
using System.Data.OleDb;
using DevComponents.DotNetBar;
using IxroLio.UI.Forms.Securities;

namespace IxroLio.UI.Controls
{
    public partial class CtlStrategyGreeksChart : AbstractPartControl
    {
        internal static GridRow GetGridRow<T0>(T0 cell, short key1, char key2) where T0 : GridCell
        {
            return cell.GridRow;
        }

        internal static MouseButtons GetMouseButton<T0>(T0 args, short key1, int key2) where T0 : MouseEventArgs
        {
            return args.Button;
        }

        internal static void SetUnderlyingPrice<T0>(T0 calc, double price, short key1, short key2) where T0 : OptionCalc
        {
            calc.UnderlyingPrice = price;
        }

        internal static bool GetAutoFinalizePaperTrading<T0>(T0 settings, int key1, char key2) where T0 : StrategySettings
        {
            return settings.AutoFinalizePaperTrading;
        }

        /// <summary>
        /// Uses +=, so passing the same handler twice subscribes it twice and it runs twice per
        /// event.
        /// </summary>
        internal static void AddOnOptionSetZeroHandler<T0>(T0 context, StrategyContext.OnOptionSetZeroDelegate handler, short key1, char key2) where T0 : StrategyContext
        {
            context.OnOptionSetZero += handler;
        }

        /// <summary>
        /// Same multicast rule as above: each call adds one more subscription of the handler.
        /// </summary>
        internal static void AddDragDropHandler<T0>(T0 control, DragEventHandler handler, int key1, char key2) where T0 : Control
        {
            control.DragDrop += handler;
        }

        /// <summary>
        /// Selector is (key2 ^ key1) - 117. With key1 = 0 and key2 of code 117 it is 0, so Focus()
        /// is called and its result returned. Code 118 gives 1 and returns IsDisposed. Any other
        /// value returns true without touching the control.
        /// </summary>
        internal static bool IsControlUsable<T0>(T0 control, short key1, char key2) where T0 : Control
        {
            switch ((key2 ^ key1) - 117)
            {
                case 0:
                    return control.Focus();
                case 1:
                    return control.IsDisposed;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Selector is (key2 ^ key1) - 92: 0 reads RealizedDelta, 1 reads RealizedRho, 2 reads
        /// Realized. For example, key1 = 0 and key2 = 93 gives 1, so RealizedRho is returned.
        /// </summary>
        internal static double GetRealizedValue<T0>(T0 security, char key1, short key2) where T0 : Security
        {
            switch ((key2 ^ key1) - 92)
            {
                case 0:
                    return security.RealizedDelta;
                case 1:
                    return security.RealizedRho;
                case 2:
                    return security.Realized;
                default:
                    // This value is a fixed constant and is not read from the security.
                    return 0.05565622201480878;
            }
        }

        internal static Rectangle GetMarginBounds<T0>(T0 args, int key1, int key2) where T0 : PrintPageEventArgs
        {
            return args.MarginBounds;
        }

        internal static int AddColumnStyle<T0, T1>(T0 styles, T1 style, char key1, char key2) where T0 : TableLayoutColumnStyleCollection where T1 : ColumnStyle
        {
            return styles.Add(style);
        }

        internal static SecurityType GetSecurityType<T0>(T0 security, short key1, short key2) where T0 : Security
        {
            return security.SecurityType;
        }

        internal static void SetTextColor<T0>(T0 style, Color color, short key1, short key2) where T0 : VisualStyle
        {
            style.TextColor = color;
        }

        /// <summary>
        /// Both arguments are first held as the shared base type, so the inequality is resolved for
        /// OptionChainTradingClassExpirySelection rather than for T0 or T1.
        /// </summary>
        internal static bool IsDifferentSelection<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : OptionChainTradingClassExpirySelection where T1 : OptionChainTradingClassExpirySelection
        {
            OptionChainTradingClassExpirySelection current = first;
            OptionChainTradingClassExpirySelection other = second;
            return current != other;
        }

        internal static void SetVisible<T0>(T0 settings, bool visible, char key1, int key2) where T0 : InputButtonSettings
        {
            settings.Visible = visible;
        }

        internal static void ResetVisualControl<T0>(T0 control, char key1, char key2) where T0 : VisualControlBase
        {
            control.ResetInputPosition();
        }

        [Serializable]
        internal sealed class SecurityLabelFormatter
        {
            /// <summary>
            /// One shared instance; the class keeps no per-instance state.
            /// </summary>
            public static readonly CtlStrategyGreeksChart.SecurityLabelFormatter Instance = new CtlStrategyGreeksChart.SecurityLabelFormatter();
            /// <summary>
            /// Both selector fields start null, and invoking either one while it is unset throws
            /// NullReferenceException.
            /// </summary>
            public static Func<Security, string> ShortLabelSelector;
            public static Func<Security, string> LongLabelSelector;

            /// <summary>
            /// Both formatters call the same GetSecurityName; only the pair of char keys differs
            /// between them.
            /// </summary>
            internal string FormatShortLabel(Security security)
            {
                return App.OptionStrategyEditors.DividendsForm.GetSecurityName<Security>(security, '\u0094', '\u00C1');
            }

            internal string FormatLongLabel(Security security)
            {
                return App.OptionStrategyEditors.DividendsForm.GetSecurityName<Security>(security, '\u0138', '\u016D');
            }
        }

        /// <summary>
        /// Bag of fields for one row of the chart layout: the panel, one label per Greek plus
        /// price, header and statistic labels, and two colors. Nothing is initialized here, so
        /// every field stays null or default until a caller sets it.
        /// </summary>
        internal sealed class ChartLayoutControls
        {
            internal Color HighlightColor;
            internal int RowIndex;
            internal Color BorderColor;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal Label DeltaLabel;
            internal Label GammaLabel;
            internal Label ThetaLabel;
            internal Label VegaLabel;
            internal Label RhoLabel;
            internal Label PriceLabel;
            internal Label HeaderLabel;
            internal Label SubHeaderLabel;
            internal Label ValueLabel;
            internal Label CountLabel;
            internal Label MinLabel;
            internal Label MaxLabel;
        }

        /// <summary>
        /// Declaration order gives ATNOW = 0, REALIZED = 1 and TOTALS = 2, so reordering members
        /// changes any stored or compared integer values.
        /// </summary>
        public enum ChartType : int
        {
            ATNOW,
            REALIZED,
            TOTALS
        }
    }
}
