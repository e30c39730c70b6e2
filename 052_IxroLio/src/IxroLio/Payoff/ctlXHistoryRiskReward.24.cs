/*
 * Adds to the partial control class a nested three-value enum for info bar zones, with a "none"
 * value listed first.
 */
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.UI;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        public enum InfoBarZone
        {
            /// <summary>
            /// As the first member, this has the value zero, so it is what an unset InfoBarZone
            /// field or variable holds.
            /// </summary>
            ZONE_NONE,
            ZONE_HISTORY,
            ZONE_PAYOFF
        }
    }
}
