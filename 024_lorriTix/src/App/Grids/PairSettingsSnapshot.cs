/*
 * Takes a copy of a cointegration pair's trading settings and later writes them back to a pair,
 * choosing which settings to write from the settings panel's state. The constructor reads the
 * pair's AssetsActions values, its real-market fields and two optimized-level measures. ApplyTo
 * writes them back. Each static helper in the "other" region passes a single call or property
 * access on to a data-feed lookup, a stream reader, a control or a chart object.
 */
using System.Security;

namespace App.Grids
{

    sealed class PairSettingsSnapshot
    {
        public bool EmailEnabled;
        public bool IsActive;
        public double FlatLevel;
        public lorriTix.CointegrationPair SourcePair;
        public bool RealMarketEnabled;
        public double RealMarketNextOrderAmount;
        /// <summary>
        /// These initial values stay in place when the constructor gets a null pair or a pair
        /// without AssetsActions, and SourcePair is then left null.
        /// </summary>
        public double BuyLevel = -2;
        public double OptimizedDownLevel = -2;
        public double OptimizedUpLevel = 2;
        public double RebalancePercent = 20;
        public double SellLevel = 2;
        public double StopLoss = double.NaN;

        public PairSettingsSnapshot(ref lorriTix.CointegrationPair c)
        {
            //make backup info
            if (c != null && c.AssetsActions != null)
            {
                SourcePair = c;
                IsActive = c.AssetsActions.Active;
                RealMarketEnabled = c.RealMarketEnabled;
                BuyLevel = c.AssetsActions.BuyLevel;
                SellLevel = c.AssetsActions.SellLevel;
                FlatLevel = c.AssetsActions.FlatLevel;
                RebalancePercent = c.AssetsActions.RebalancePercent;
                // Measure values come back as objects, so they are converted to double here.
                OptimizedDownLevel = System.Convert.ToDouble(c.GetMeasureValue(lorriTix.TGridColumns.OPTIMIZED_DOWN_LEVEL));
                OptimizedUpLevel = System.Convert.ToDouble(c.GetMeasureValue(lorriTix.TGridColumns.OPTIMIZED_UP_LEVEL));
                RealMarketNextOrderAmount = c.RealMarketTotalAmountNextOrder;
                EmailEnabled = c.AssetsActions.EMail;
                StopLoss = c.AssetsActions.StopLoss;
            }
        }
        public void ApplyTo
        (
            lorriTix.CointegrationPair c,
            RealMarketSettingsForm.PanelState e
        )
        {
            if (c != null && c.AssetsActions != null)
            {
                // In Backtest, only Active is restored and real-market trading is switched off,
                // while levels, amounts and stop loss on the pair stay as they are.
                if (e == RealMarketSettingsForm.PanelState.Backtest)
                {
                    c.AssetsActions.Active = IsActive;
                    c.RealMarketEnabled = false;
                }
                else
                {
                    if (e == RealMarketSettingsForm.PanelState.Optimization)
                    {
                        // In Optimization, the pair is always made active, whatever IsActive held,
                        // and RealMarketEnabled is left unchanged.
                        c.AssetsActions.Active = true;
                    }
                    else
                    {
                        c.RealMarketEnabled = RealMarketEnabled;
                        // The saved Active flag is written back only when real-market trading is
                        // enabled, otherwise the pair keeps its current Active value.
                        if (RealMarketEnabled)
                            c.AssetsActions.Active = IsActive;
                    }
                    // This block runs for Optimization and for every other state except Backtest.
                    c.AssetsActions.BuyLevel = BuyLevel;
                    c.AssetsActions.SellLevel = SellLevel;
                    c.AssetsActions.FlatLevel = FlatLevel;
                    c.AssetsActions.RebalancePercent = RebalancePercent;
                    c.RealMarketTotalAmountNextOrder = RealMarketNextOrderAmount;
                    c.AssetsActions.EMail = EmailEnabled;
                    // A stop loss whose magnitude is below 0.000001 counts as none, so 0 or
                    // 0.0000005 becomes NaN, and NaN stays NaN because Abs(NaN) < 0.000001 is
                    // false.
                    c.AssetsActions.StopLoss = (System.Math.Abs(StopLoss) < 0.000001) ? double.NaN : StopLoss;
                }
            }
        }
        #region other
        [SecuritySafeCritical]
        internal static DataFeed.IDataFeed ResolveDataFeed<T0>(T0 c, short e, int p) where T0 : DataFeed.SymbolSelection
        {
            object _ = default;
            // The selection is passed to the feed lookup, and the remaining arguments play no
            // part.
            _ = DataFeed.AvailableDataFeeds.GetBySymbolSelection(
                (DataFeed.SymbolSelection)c);
            // An "as" cast is used, so a lookup result that is not an IDataFeed comes back as
            // null.
            return _ as DataFeed.IDataFeed;
        }
        [SecuritySafeCritical]
        internal static void LoadFromStream<T0, T1>
        (T0 reader,
        T1 c,
        short p,
        short t)
        where T0 : System.IO.BinaryReader
        where T1 : System.IO.MemoryStream
        {
            calneVo.LoadSave.Read(reader,
                c);
        }
        [SecuritySafeCritical]
        internal static int GetControlWidth<T0>
        (T0 c, int e, char p) where T0 : System.Windows.Forms.Control
        {
            return (c.Width);
        }
        [SecuritySafeCritical]
        internal static void SetCursorPosition<T0>
        (T0 c,
        System.Drawing.PointF e,
        bool p,
        short t,
        char v)
        where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor
        {
            // The position and the flag are handed unchanged to the chart cursor's
            // SetCursorPixelPosition.
            c.SetCursorPixelPosition(e, p);
        }
        [SecuritySafeCritical]
        internal static void SetLegendBackColor<T0>
        (T0 c, System.Drawing.Color e, int p, int t)
        where T0 : System.Windows.Forms.DataVisualization.Charting.Legend
        {
            c.BackColor = e;
        }
        [SecuritySafeCritical]
        internal static void SetTabStop<T0>
        (T0 c, bool e, int p, char t)
        where T0 : System.Windows.Forms.PictureBox
        {
            c.TabStop = e;
        }
        #endregion
    }

}
