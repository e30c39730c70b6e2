// StrategyViewOpener, which MainRibbonForm.PortfolioMenus.cs's ShowStrategyProperties
// calls and no file holds (no twin in any version).
namespace App.Ribbon
{
    internal static class StrategyViewOpener
    {
        /// <summary>Brings the strategy's view to the front; a null strategy does nothing.</summary>
        internal static void Open(IxroLio.Strategy.Controls.ctlStrategy strategy, bool option)
        {
            // Not pinned (no twin, no caller reads a result, the flag's meaning is named nowhere): the plainest body.
            if (strategy == null)
                return;
            strategy.Show();
            strategy.Focus();
        }
    }
}
