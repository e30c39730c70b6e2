/*
 * Holds the editable trading settings of one cointegration pair. The constructor copies levels,
 * flags, order amount and stop loss from the pair's AssetsActions and optimized measure columns.
 * Apply writes them back according to a grid settings mode. The static helpers each forward one
 * call or property access to a WinForms, SuperGrid or charting object. The two nested classes only
 * group fields for chart marker and grid layout pieces.
 */
using lorriTix;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Cointegration
{
    internal sealed partial class PairSettings
    {
        public bool SendEmail;
        public bool IsActive;
        public double FlatLevel;
        /// <summary>
        /// Set only when the constructor receives a pair with AssetsActions; otherwise it stays
        /// null, as do FlatLevel and NextOrderAmount at zero and every flag at false.
        /// </summary>
        public CointegrationPair Pair;
        public bool RealMarketEnabled;
        public double NextOrderAmount;
        public double BuyLevel;
        public double DownLevel;
        public double UpLevel;
        public double RebalancePercent;
        public double SellLevel;
        public double StopLoss;

        /// <summary>
        /// When the pair or its AssetsActions is null, the defaults set first remain: buy -2, sell
        /// 2, down -2, up 2, rebalance 20 and stop loss NaN. The ref parameter is never reassigned.
        /// </summary>
        public PairSettings(ref CointegrationPair c)
        {
            this.BuyLevel = -2.0;
            this.DownLevel = -2.0;
            this.UpLevel = 2.0;
            this.RebalancePercent = 20.0;
            this.SellLevel = 2.0;
            this.StopLoss = double.NaN;
            if (((c != null) && (c.AssetsActions != null)))
            {
                this.Pair = c;
                this.IsActive = c.AssetsActions.Active;
                this.RealMarketEnabled = c.RealMarketEnabled;
                this.BuyLevel = c.AssetsActions.BuyLevel;
                this.SellLevel = c.AssetsActions.SellLevel;
                this.FlatLevel = c.AssetsActions.FlatLevel;
                this.RebalancePercent = c.AssetsActions.RebalancePercent;
                // Down and up levels come from the optimized measure columns rather than
                // AssetsActions, converted through CointegrationPanel.ConvertToDouble. Apply
                // writes neither of them back.
                this.DownLevel = CointegrationPanel.ConvertToDouble<object>(c.GetMeasureValue(TGridColumns.OPTIMIZED_DOWN_LEVEL), 834, '\u0338');
                this.UpLevel = CointegrationPanel.ConvertToDouble<object>(c.GetMeasureValue(TGridColumns.OPTIMIZED_UP_LEVEL), 904, '\u03F2');
                this.NextOrderAmount = c.RealMarketTotalAmountNextOrder;
                this.SendEmail = c.AssetsActions.EMail;
                this.StopLoss = c.AssetsActions.StopLoss;
            }
        }

        /// <summary>
        /// Does nothing without a pair and its AssetsActions. The levels, rebalance, order amount,
        /// email flag and stop loss are copied whatever the mode.
        /// </summary>
        public void Apply(CointegrationPair c, CointegrationMonitorForm.GridSettings e)
        {
            if ((c == null) || (c.AssetsActions == null))
            {
                return;
            }

            // Only modes 0 and 1 change the active and real-market flags; any other value leaves
            // both as they are on the pair.
            switch ((int)e)
            {
                case 0:
                    c.AssetsActions.Active = this.IsActive;
                    // In mode 0 real-market trading is always switched off, whatever
                    // RealMarketEnabled holds.
                    c.RealMarketEnabled = false;
                    break;

                case 1:
                    c.RealMarketEnabled = this.RealMarketEnabled;
                    if (this.RealMarketEnabled)
                    {
                        // In mode 1, enabling real-market trading forces the pair active even when
                        // IsActive is false.
                        c.AssetsActions.Active = true;
                    }
                    else
                    {
                        c.AssetsActions.Active = this.IsActive;
                    }
                    break;
            }

            c.AssetsActions.BuyLevel = this.BuyLevel;
            c.AssetsActions.SellLevel = this.SellLevel;
            c.AssetsActions.FlatLevel = this.FlatLevel;
            c.AssetsActions.RebalancePercent = this.RebalancePercent;
            c.RealMarketTotalAmountNextOrder = this.NextOrderAmount;
            c.AssetsActions.EMail = this.SendEmail;
            // Either infinity becomes NaN, also in this object, so the pair never receives an
            // infinite stop loss. NaN is the same value the constructor uses when no pair is
            // given.
            if (double.IsInfinity(this.StopLoss))
            {
                this.StopLoss = double.NaN;
            }
            c.AssetsActions.StopLoss = this.StopLoss;
        }

        [SecuritySafeCritical]
        internal static void AddToolStripItems<T0>(T0 c, ToolStripItem[] e, char p, short t) where T0 : ToolStripItemCollection
        {
            c.AddRange(e);
        }

        [SecuritySafeCritical]
        internal static void SetRowHeaderVisibility<T0>(T0 c, RowHeaderVisibility e, char p, char t) where T0 : GridTextRow
        {
            c.RowHeaderVisibility = e;
        }

        /// <summary>
        /// e and t are cast to string through object, so passing any non-string instance throws
        /// InvalidCastException.
        /// </summary>
        [SecuritySafeCritical]
        internal static void AddOrUpdateEntry<T0, T1, T2>(T0 c, T1 e, Color p, T2 t, int v, int x) where T0 : CrossHairHelper where T1 : class where T2 : class
        {
            c.AddOrUpdate((string)(object)e, p, (string)(object)t);
        }

        [SecuritySafeCritical]
        internal static GridVirtualRows GetVirtualRows<T0>(T0 c, char e, short p) where T0 : GridPanel
        {
            return c.VirtualRows;
        }

        /// <summary>
        /// The legend name is cast to string through object; a non-string argument throws
        /// InvalidCastException.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetSeriesLegend<T0, T1>(T1 c, T0 e, short p, short t) where T0 : class where T1 : Series
        {
            c.Legend = (string)(object)e;
        }

        [SecuritySafeCritical]
        internal static bool IsControlVisible<T0>(T0 c, int e, char p) where T0 : Control
        {
            return c.Visible;
        }

        [SecuritySafeCritical]
        internal static void SetRowCount<T0>(T0 c, int e, short p, int t) where T0 : TableLayoutPanel
        {
            c.RowCount = e;
        }

        [SecuritySafeCritical]
        internal static int GetControlWidth<T0>(T0 c, int e, char p) where T0 : Control
        {
            return c.Width;
        }

        /// <summary>
        /// Enum.HasFlag is true when every bit of e is set in c. For example, c = 6 and e = 2 gives
        /// true, and e = 0 always gives true. It throws ArgumentException when the two enum types
        /// differ.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool HasAllFlags<T0, T1>(T0 c, T1 e, int p, char t) where T0 : Enum where T1 : Enum
        {
            return c.HasFlag(e);
        }

        [SecuritySafeCritical]
        internal static void SetDefaultRowHeight<T0>(T0 c, int e, int p, int t) where T0 : GridPanel
        {
            c.DefaultRowHeight = e;
        }

        /// <summary>
        /// Groups the index, color, LastValueMarker and container for one chart marker.
        /// </summary>
        internal sealed class ChartMarkerComponents
        {
            internal int MarkerIndex;
            internal System.Drawing.Color MarkerColor;
            internal LastValueMarker LastValueMarker;
            internal System.ComponentModel.IContainer Components;


            internal ChartMarkerComponents()
            {
            }
        }
        /// <summary>
        /// Groups the table layout, labels, SuperGrid with two columns, style manager, header color
        /// and row count of one grid layout.
        /// </summary>
        internal sealed class GridLayoutComponents
        {

            internal Color HeaderColor;

            internal int RowCount;

            internal System.ComponentModel.IContainer Components;

            internal beeTableLayoutPanel TableLayout;

            internal System.Windows.Forms.Label TitleLabel;

            internal System.Windows.Forms.Label ValueLabel;

            internal beeSuperGrid SuperGrid;

            internal GridColumn FirstColumn;

            internal GridColumn SecondColumn;

            internal System.Windows.Forms.Label StatusLabel;

            internal DevComponents.DotNetBar.StyleManagerAmbient StyleManager;

            internal GridLayoutComponents()
            {
            }
        }
    }
}
