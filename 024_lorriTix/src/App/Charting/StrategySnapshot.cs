/*
 * Holds an editable copy of one cointegration pair's trading settings and writes them back to that
 * pair. The constructor reads the values from the pair and from its AssetsActions object. Later,
 * ApplySettings copies the public fields onto a pair, and the monitor state decides how the Active
 * and RealMarketEnabled flags are set. Any field that was never filled from a pair keeps the
 * default set on its declaration.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using beeSettings;

using DataFeed;


namespace App.Charting
{
    internal sealed class StrategySnapshot
    {
        /// <summary>
        /// Copies values only when both the pair and its AssetsActions are non-null; otherwise
        /// every field keeps its declared default and Pair stays null. The pair is taken by ref but
        /// never reassigned.
        /// </summary>
        public StrategySnapshot(ref lorriTix.CointegrationPair pair)
        {
            if (pair != null && pair.AssetsActions != null)
            {
                Pair = pair;

                Active = pair.AssetsActions.Active;

                RealMarketEnabled = pair.RealMarketEnabled;

                BuyLevel = pair.AssetsActions.BuyLevel;
                SellLevel = pair.AssetsActions.SellLevel;

                FlatLevel = pair.AssetsActions.FlatLevel;
                RebalancePercent = pair.AssetsActions.RebalancePercent;

                OptimizedDownLevel = CointegrationMonitorForm.ToDoubleValue<object>(pair.GetMeasureValue(lorriTix.TGridColumns.OPTIMIZED_DOWN_LEVEL), '\u021A', 589);
                OptimizedUpLevel = CointegrationMonitorForm.ToDoubleValue<object>(pair.GetMeasureValue(lorriTix.TGridColumns.OPTIMIZED_UP_LEVEL), '\u03BA', 1005);

                RealMarketNextOrderAmount = pair.RealMarketTotalAmountNextOrder;


                SendEmail = pair.AssetsActions.EMail;
                StopLoss = pair.AssetsActions.StopLoss;
            }
        }

        public bool SendEmail;

        public bool Active;

        /// <summary>
        /// These defaults remain whenever the constructor skips copying: buy at -2, sell at 2,
        /// rebalance at 20 percent and no stop loss (NaN).
        /// </summary>
        public double BuyLevel = -2d;
        public double OptimizedDownLevel = -2d;
        public double OptimizedUpLevel = 2d;
        public double FlatLevel;
        public double RebalancePercent = 20d;
        public double SellLevel = 2d;
        public double StopLoss = double.NaN;

        public double RealMarketNextOrderAmount;

        public bool RealMarketEnabled;

        public lorriTix.CointegrationPair Pair;


        /// <summary>
        /// Does nothing when the pair or its AssetsActions is null. Only the Simulated and
        /// RealMarket states touch Active and RealMarketEnabled; any other state leaves both flags
        /// as they are but still writes the levels, amount, email flag and stop loss.
        /// </summary>
        public void ApplySettings(lorriTix.CointegrationPair pair, CointegrationMonitorForm.MonitorState state)
        {
            if (pair != null)
            {
                if (pair.AssetsActions != null)
                {
                    if (state == CointegrationMonitorForm.MonitorState.Simulated)
                    {
                        pair.AssetsActions.Active = Active;

                        // Simulated mode turns real-market trading off whatever the snapshot
                        // holds.
                        pair.RealMarketEnabled = false;
                    }
                    else if (state == CointegrationMonitorForm.MonitorState.RealMarket)
                    {
                        pair.RealMarketEnabled = RealMarketEnabled;

                        // Enabling real-market trading forces the strategy active. For example,
                        // state RealMarket with RealMarketEnabled true and Active false leaves the
                        // pair with Active set to true.
                        if (RealMarketEnabled)
                        {
                            pair.AssetsActions.Active = true;
                        }
                        else
                        {
                            pair.AssetsActions.Active = Active;
                        }
                    }

                    pair.AssetsActions.BuyLevel = BuyLevel;
                    pair.AssetsActions.SellLevel = SellLevel;

                    pair.AssetsActions.FlatLevel = FlatLevel;
                    pair.AssetsActions.RebalancePercent = RebalancePercent;

                    pair.RealMarketTotalAmountNextOrder = RealMarketNextOrderAmount;


                    pair.AssetsActions.EMail = SendEmail;

                    // StopLoss becomes NaN when either of the two checks succeeds; otherwise it is
                    // replaced by the result of ComputeAbsoluteValue. The snapshot's own field is
                    // overwritten as well, so after this call it matches the value stored on the
                    // pair.
                    if (lorriTix.frmOverspreadNotification.IsNotNumber(StopLoss, 430, '\u01DA'))
                    {
                        StopLoss = double.NaN;
                    }
                    else
                    {
                        if (CointegrationGridPanel.IsInfiniteValue(StopLoss, 320, 301))
                        {
                            StopLoss = double.NaN;
                        }
                        else
                        {
                            StopLoss = lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(StopLoss, '\u0333', '\u035C');
                        }
                    }

                    pair.AssetsActions.StopLoss = StopLoss;
                }
            }
        }

    }
}
