/*
 * Carries portfolio figures and option Greeks as event data; each numeric field starts as NaN, so
 * a value never set stays distinct from a real zero.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IxroLio.UI.Controls
{
    /// <summary>
    /// Fields are public and mutable, so any subset can be filled and the rest left at their
    /// defaults.
    /// </summary>
    public class PortfolioHistoryInfoPanelDataEventArgs : EventArgs
    {
        public double AtNow = double.NaN;
        public double AtNowUnAccounted = double.NaN;
        public double Commitment = double.NaN;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public String DateTimeString = string.Empty;
        public double Delta = double.NaN;
        public double Gamma = double.NaN;
        public double MarkToMarket = double.NaN;
        public double Realized = double.NaN;
        public double Rho = double.NaN;
        public double Theta = double.NaN;
        public double UnRealized = double.NaN;
        public double ValueAtRisk = double.NaN;
        public double Vega = double.NaN;
    }
}
