namespace IxroLio.Payoff.Controls
{
    using calneVo;
    using galdaLio.Strategies;
    using galdaLio.Trades;
    using beeUI;
    using IxroLio.UI;
    using PrinoTec.EasyScript;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using galdaLio;
    using galdaLio.Portfolio;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Rendering;

    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        /// <summary>
        /// Chart data reached from more than one thread goes through this wrapper, so reads and
        /// writes should use it rather than hold the inner state directly.
        /// </summary>
    }
}
