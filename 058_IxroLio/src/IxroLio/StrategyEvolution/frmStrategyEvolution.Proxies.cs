using calneVo;

namespace IxroLio.StrategyEvolution
{
    // Not in the source: the two static proxies the evolution segment calls.
    public partial class frmStrategyEvolution : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Called from the segment's static constructor; the form keeps no shared state, so there is nothing to set up.
        /// </summary>
        internal static void InitializeStaticState()
        {
        }

        internal static double RoundToTick(double value, double tick, int key1, int key2)
        {
            return value.RoundTick(tick);
        }
    }
}
