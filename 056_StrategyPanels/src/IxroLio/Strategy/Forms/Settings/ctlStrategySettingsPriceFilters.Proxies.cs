// Proxy members of IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters
// that ctlStrategy's pieces call and no file holds, each the plain member its arguments name: ctlStrategy.ViewBuilding copies the
// strategy chain's NumExpiries to the what-if and comparison chains (beside ExposureGridControl.SetStrikesFromAtm for
// NumStrikesFromATM), ctlStrategy.WindowCommands reads the chain settings' NumExpiries (beside frmPendingOrdersWarning.GetNumStrikes).
// GetPrimaryGrid (below, for SecurityPickerForm): the grid's PrimaryGrid, as its twin 006 beeBook's GetPrimaryGrid.
using galdaLio.Strategies;
using IxroLio.Chain.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsPriceFilters
    {
        internal static void SetChainNumExpiries<T0>(T0 chain, int numExpiries, int key1, int key2) where T0 : ctlChain
        {
            chain.NumExpiries = numExpiries;
        }

        internal static int GetNumExpiries<T0>(T0 settings, int key1, int key2) where T0 : ChainViewSettings
        {
            return settings.NumExpiries;
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsPriceFilters
    {
        internal static GridPanel GetPrimaryGrid<T0>(T0 grid, int key1, int key2) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }
    }
}
