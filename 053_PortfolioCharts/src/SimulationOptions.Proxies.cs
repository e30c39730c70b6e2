namespace PortfolioCharts
{
    internal static partial class SimulationOptions
    {
        // Hooks the embedded-resource resolver once; its handler (TextDecoder.ResolveAssembly) is in a
        // file left out of the build, so there is nothing to hook yet.
        internal static void RegisterResourceResolver()
        {
        }
    }
}
