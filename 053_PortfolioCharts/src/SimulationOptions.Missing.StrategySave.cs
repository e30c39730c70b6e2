namespace PortfolioCharts
{
    // The strategy save proxy GallalorImportPhysical and GallalorImport.StrategyFiles call,
    // which no file holds (StrategyContext.SaveToFile); the trailing keys are obfuscation.
    internal static partial class SimulationOptions
    {
        internal static bool SaveStrategyToFile<T0, T1>(T0 context, T1 fileName, bool verify, bool compressed, bool fileSystemLock, char key1, char key2) where T0 : galdaLio.Strategies.StrategyContext where T1 : class
        {
            return context.SaveToFile(fileName as string, verify, compressed, fileSystemLock);
        }
    }
}
