/*
 * Copies a cointegration pair's trading settings into a detached object and later writes them back
 * to a pair. The constructor reads the entry/exit levels, flags and stop loss from the pair's
 * AssetsActions and measure values. ApplyTo writes them back, with the form state deciding how the
 * Active and RealMarketEnabled flags are set. The remaining static members each do one property
 * read or write, or one call, on a UI, grid or chart object.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SpreadGridViews
{
    internal sealed class PairSettingsSnapshot
    {
        public bool EMailEnabled;
        public bool IsActive;
        public double FlatLevel;
        public lorriTix.CointegrationPair Pair;
        public bool RealMarketEnabled;
        public double RealMarketTotalAmount;
        /// <summary>
        /// These initial values stay in place when the constructor gets a null pair or a pair
        /// without AssetsActions.
        /// </summary>
        public double BuyLevel = -2.0;
        public double OptimizedDownLevel = -2.0;
        public double OptimizedUpLevel = 2.0;
        public double RebalancePercent = 20.0;
        public double SellLevel = 2.0;
        /// <summary>
        /// NaN is also the value ApplyTo stores when the stop loss fails its validity check.
        /// </summary>
        public double StopLoss = double.NaN;
        /// <summary>
        /// Reads every field from c only when both c and c.AssetsActions are non-null. Otherwise
        /// the object keeps its initial values, with Pair null and both flags false.
        /// </summary>
        public PairSettingsSnapshot(ref lorriTix.CointegrationPair c)
        {
            if (c != null)
            {
                if ((c != null ? c.AssetsActions : (object)null) != null)
                {
                    this.Pair = c;
                    this.IsActive = c.AssetsActions.Active;
                    this.RealMarketEnabled = c.RealMarketEnabled;
                    this.BuyLevel = c.AssetsActions.BuyLevel;
                    this.SellLevel = c.AssetsActions.SellLevel;
                    this.FlatLevel = c.AssetsActions.FlatLevel;
                    this.RebalancePercent = c.AssetsActions.RebalancePercent;
                    // The optimized levels come from the pair's measure columns rather than
                    // AssetsActions. ApplyTo never writes them back.
                    this.OptimizedDownLevel = lorriTix.Resources.Forms.frmNotifyOutOfMemory.ToDouble<object>(c.GetMeasureValue(lorriTix.TGridColumns.OPTIMIZED_DOWN_LEVEL), 878, '͂');
                    this.OptimizedUpLevel = lorriTix.Resources.Forms.frmNotifyOutOfMemory.ToDouble<object>(c.GetMeasureValue(lorriTix.TGridColumns.OPTIMIZED_UP_LEVEL), 481, 'Ǎ');
                    this.RealMarketTotalAmount = c.RealMarketTotalAmountNextOrder;
                    this.EMailEnabled = c.AssetsActions.EMail;
                    this.StopLoss = c.AssetsActions.StopLoss;
                }
            }
        }

        /// <summary>
        /// The levels, email flag, next-order amount and stop loss are copied back whatever e is.
        /// For a form state other than Simulation or RealMarket, Active and RealMarketEnabled are
        /// left unchanged.
        /// </summary>
        public void ApplyTo(lorriTix.CointegrationPair c, RealMarketSettingsForm.FormState e)
        {
            if (c != null && c.AssetsActions != null)
            {
                // Simulation mode always turns real-market trading off and applies the saved
                // Active flag.
                if (e == RealMarketSettingsForm.FormState.Simulation)
                {
                    c.AssetsActions.Active = this.IsActive;
                    c.RealMarketEnabled = false;
                }
                else if (e == RealMarketSettingsForm.FormState.RealMarket)
                {
                    c.RealMarketEnabled = this.RealMarketEnabled;
                    // Enabling real-market trading forces the pair active. For example,
                    // RealMarketEnabled true with IsActive false still sets Active to true.
                    if (this.RealMarketEnabled)
                        c.AssetsActions.Active = true;
                    else
                        c.AssetsActions.Active = this.IsActive;
                }
                c.AssetsActions.BuyLevel = this.BuyLevel;
                c.AssetsActions.SellLevel = this.SellLevel;
                c.AssetsActions.FlatLevel = this.FlatLevel;
                c.AssetsActions.RebalancePercent = this.RebalancePercent;
                c.RealMarketTotalAmountNextOrder = this.RealMarketTotalAmount;
                c.AssetsActions.EMail = this.EMailEnabled;
                // Overwrites this.StopLoss itself, so a second ApplyTo call starts from the
                // already replaced or transformed value.
                if (lorriTix.Resources.Classes.CointegrationPair_it.IsInvalidValue(this.StopLoss, 916, 1020))
                    this.StopLoss = double.NaN;
                else if (lorriTix.ctlSpreadViewComplete.ShouldTransformValue(this.StopLoss, 310, 340))
                    this.StopLoss = OverspreadForm.TransformValue(this.StopLoss, '#', '\u0006');
                c.AssetsActions.StopLoss = this.StopLoss;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetItemTag<T0, T1>(T1 c, T0 e, char p, int t)
          where T1 : BaseItem
        {
            c.Tag = (object)e;
        }

        [System.Security.SecuritySafeCritical]
        internal static IGridCellEditControl GetGridEditControl<T0>(
          T0 c,
          char e,
          char p)
          where T0 : GridEditEventArgs
        {
            return (IGridCellEditControl)c.EditControl;
        }

        [System.Security.SecuritySafeCritical]
        internal static Form ShowTaskMessage<T0, T1, T2>(
          T1 c,
          T0 e,
          bool p,
          T2 t,
          char v,
          char x)
          where T0 : class
          where T1 : class
          where T2 : IWin32Window
        {
            object obj1 = (object)beeUI.beeDialogs.ShowTaskMessage((string)(object)c, (string)(object)e, p, (IWin32Window)t);
            // Yields null when the dialog's result is not a Form.
            return obj1 as Form;
        }

        [System.Security.SecuritySafeCritical]
        internal static ElementStyle GetBackgroundStyle<T0>(T0 c, short e, int p) where T0 : ItemContainer
        {
            return c.BackgroundStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLabelAutoEllipsis<T0>(T0 c, bool e, int p, int t)
          where T0 : Label
        {
            c.AutoEllipsis = e;
        }

        [System.Security.SecuritySafeCritical]
        internal static int AddColumnStyle<T0, T1>(T0 c, T1 e, char p, char t)
          where T0 : TableLayoutColumnStyleCollection
          where T1 : ColumnStyle
        {
            int num2 = c.Add((ColumnStyle)e);
            return num2;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlVisible<T0>(T0 c, bool e, short p, int t)
          where T0 : Control
        {
            c.Visible = e;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetLastPrice2<T0>(T0 c, char e, char p) where T0 : BarSerieInterface
        {
            return c.GetLastPrice();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderColor<T0>(T0 c, Color e, char p, short t) where T0 : StripLine
        {
            c.BorderColor = e;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSplitterStyle<T0>(
          T0 c,
          eSplitterStyle e,
          short p,
          int t)
          where T0 : ExpandableSplitter
        {
            c.Style = e;
        }
    }
}
