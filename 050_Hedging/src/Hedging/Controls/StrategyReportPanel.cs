using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.UI;

namespace Hedging.Controls
{
    /// <summary>
    /// The arming-conditions part of the hedging settings subview. No file of the tree holds this class; it is written
    /// from its callers (ctlSubviewSettings, HedgeFrequencyPanel2 and the proxy calls of the hedging controls): a part
    /// control that follows the strategy it is given, its header's controls, and the proxy wrappers named on it.
    /// </summary>
    public partial class StrategyReportPanel : AbstractPartControl
    {
        /// <summary>
        /// The strategy the settings subview works on; the panel shows it.
        /// </summary>
        public StrategyContext ActiveStrategy
        {
            get { return Strategy; }
            set { Strategy = value; }
        }

        internal sealed class HeaderControls
        {
            internal System.ComponentModel.IContainer Components;

            internal Label HeaderLabel;
        }

        internal sealed class SecurityFilters { }

        internal static galdaLio.Trades.Trade CloneTrade(galdaLio.Trades.Trade trade, int key1, char key2)
        {
            return trade.CreateCopy();
        }

        internal static TickMark GetMajorTickMark(Axis axis, int key1, int key2)
        {
            return axis.MajorTickMark;
        }

        internal static bool RemoveSecurityFromContext(StrategyContext strategy, Guid securityID, bool dispose, int key1, char key2)
        {
            return strategy.RemoveSecurity(securityID, dispose);
        }

        internal static void SetSecurityId(Security security, Guid securityID, char key1, int key2)
        {
            security.ID = securityID;
        }

        /// <summary>
        /// The nearest "nice" number (1, 2, 5 or 10 times a power of ten) to the given range: rounded when
        /// <paramref name="round"/> is set, else the smallest nice number not below it.
        /// </summary>
        internal static double RoundToNiceNumber(double range, bool round, char key1, int key2)
        {
            if (range <= 0.0)
                return 0.0;
            double exponent = Math.Floor(Math.Log10(range));
            double fraction = range / Math.Pow(10.0, exponent);
            double niceFraction;
            if (round)
            {
                if (fraction < 1.5) niceFraction = 1.0;
                else if (fraction < 3.0) niceFraction = 2.0;
                else if (fraction < 7.0) niceFraction = 5.0;
                else niceFraction = 10.0;
            }
            else
            {
                if (fraction <= 1.0) niceFraction = 1.0;
                else if (fraction <= 2.0) niceFraction = 2.0;
                else if (fraction <= 5.0) niceFraction = 5.0;
                else niceFraction = 10.0;
            }
            return niceFraction * Math.Pow(10.0, exponent);
        }
    }
}
