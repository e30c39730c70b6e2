namespace PortfolioCharts
{
    // The strategy rename GridPartControl.StrategyActions makes after its rename dialog, which
    // no file holds on this class: PortfolioData.RenameStrategy, giving back the new file name and the error text.
    internal sealed partial class VarSettingsControl
    {
        internal static bool TryRenameStrategy<T0, T1>(T1 context, string newName, ref string fileName, ref string error, int key1, int key2) where T1 : galdaLio.Strategies.StrategyContext
            => galdaLio.Portfolio.PortfolioData.RenameStrategy(context, newName, out fileName, out error);
    }
}
