/*
 * Thin generic wrappers that each read or set one property, or make one call, on a portfolio,
 * chart, grid-style, list or control object. The exception is a selector that picks one of three
 * portfolio history values from two numeric arguments. Two structs and two enums describe what the
 * history chart shows and hold its menu, slider and change-handler state. None of the helpers
 * keeps state, so they can be called in any order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar.SuperGrid.Style;

using galdaLio;
using galdaLio.Portfolio;

namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        public partial class ChartStatus
        {
            /// <summary>
            /// Returns the security's UseForHedge flag; key and salt do not change the result.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static bool IsHedgeOnly<T0>(T0 security, char key, char salt) where T0 : Security
            {
                return security.UseForHedge;
            }

            /// <summary>
            /// Sets Enabled on the series, which decides whether the chart draws it; key and salt
            /// are not read.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static void SetSeriesEnabled<T0>(T0 series, bool enabled, short key, int salt) where T0 : Series
            {
                series.Enabled = enabled;
            }

            /// <summary>
            /// Stream.CopyTo starts at the source's current position and reads to its end, so a
            /// source already read to the end copies nothing.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static void CopyStream<T0, T1>(T0 source, T1 destination, char key, char salt) where T0 : Stream where T1 : Stream
            {
                source.CopyTo(destination);
            }

            [System.Security.SecuritySafeCritical]
            internal static double PortfolioValue<T0>(T0 data, short key, int salt) where T0 : PortfolioHistoryData
            {
                // The selector is key XOR salt minus 45, and results 0, 1 and 2 pick AtNow,
                // Commitment or Theta. For example, key 47 and salt 0 give 47 - 45 = 2, so Theta
                // is returned. Any other result returns the fixed constant instead of portfolio
                // data.
                switch ((key ^ salt) - 45)
                {
                    case 0:
                        return data.AtNow_AssetCurrency;
                    case 1:
                        return data.Commitment_AssetCurrency;
                    case 2:
                        return data.Theta;
                    default:
                        return 1.0759555007617978;
                }
            }

            /// <summary>
            /// Returns the point's X value unchanged.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static double DataPointXValue<T0>(T0 point, short key, short salt) where T0 : DataPoint
            {
                return point.XValue;
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetLegendText<T0, T1>(T0 cell, T1 text, short key, short salt) where T0 : LegendCell where T1 : class
            {
                // The cast through object succeeds only if text is a string at run time or null;
                // any other type throws InvalidCastException.
                cell.Text = (string)(object)text;
            }

            [System.Security.SecuritySafeCritical]
            internal static string SelectionCategory<T0>(T0 selection, char key, int salt) where T0 : DataFeed.SymbolSelection
            {
                // Category is read as an object, so the "as" cast returns null rather than
                // throwing when it is not a string.
                object category = selection.Category;
                return category as string;
            }

            /// <summary>
            /// Assigns the Tbool value straight to AllowWrap on the cell style.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static void SetAllowWrap<T0>(T0 style, Tbool allowWrap, int key, char salt) where T0 : CellVisualStyle
            {
                style.AllowWrap = allowWrap;
            }

            /// <summary>
            /// Returns whatever object was stored in the item's Tag, which may be null.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static object ItemTag<T0>(T0 item, char key, short salt) where T0 : ListViewItem
            {
                return item.Tag;
            }

            /// <summary>
            /// Control.Focus returns false when the control cannot take focus, for example when it
            /// is hidden or disabled.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static bool FocusControl<T0>(T0 control, short key, short salt) where T0 : Control
            {
                return control.Focus();
            }

            /// <summary>
            /// Auto layout lets the runtime order these fields. Copying the struct copies the
            /// references, so copies still share the same menus, container and slider.
            /// </summary>
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
            internal struct ChartViewState
            {
                internal Color LineColor;
                internal EventHandler<EventArgs> ChangedHandler;
                internal IContainer Container;
                internal ContextMenuStrip ContextMenu;
                internal ToolStripMenuItem MenuItem;
                internal ToolStripMenuItem SubMenuItem;
                internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;
            }
        }
        
        /// <summary>
        /// Flags for adding Series that we wish to see in the chart.
        /// </summary>
        [Flags]
        public enum HistoryChartSeries
        {
            /// AtNowUnAccounted
            AtNowUnAccounted            = 1,
            
            /// AtNow
            AtNow                       = 2,

            /// UnRealized
            UnRealized                  = 4,
            /// Realized
            Realized                    = 8,
            /// MarkToMarket
            MarkToMarket                = 16,
            /// Commitment
            Commitment                  = 32,
            ///  Delta
            Delta                       = 64,
            ///  Gamma
            Gamma                       = 128,
            ///  Theta
            Theta                       = 256,
            ///  Vega
            Vega                        = 512,
            ///  Rho
            Rho                         = 1024,
            /// ValueAtRisk
            ValueAtRisk                 = 2048,

            /// AtNowUnAccountedAverage
            AtNowUnAccountedAverage     = 4096,
        }

        
        /// <summary>
        /// The values have no explicit numbers, so PORTFOLIO is 0, STRATEGY 1 and GREEKS 2.
        /// </summary>
        public enum ChartType
        {
            PORTFOLIO, STRATEGY, GREEKS
        }

        /// <summary>
        /// Holds one Changed handler as a value type, so each copy keeps its own reference to the
        /// handler.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct EventHolder
        {
            internal EventHandler<EventArgs> Changed;
        }
    }
}
