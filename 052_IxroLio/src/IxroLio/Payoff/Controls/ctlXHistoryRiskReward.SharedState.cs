/*
 * Adds to the control a ChartState held in a ThreadSafeObject wrapper that is created with each
 * control instance.
 */
using DevComponents.DotNetBar;
using IxroLio.UI;

using calneVo;
using Support;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {

        /// <summary>
        /// Readonly, so this wrapper reference stays fixed for the control's lifetime.
        /// </summary>
        private readonly ThreadSafeObject<ChartState> sharedState = new ThreadSafeObject<ChartState>();

        //Variables

    }
}
