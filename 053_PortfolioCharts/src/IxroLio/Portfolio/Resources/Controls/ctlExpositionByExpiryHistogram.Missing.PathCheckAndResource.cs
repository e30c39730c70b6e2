using System.Resources;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The empty-path check GridPartControl.StrategyActions and the resource read
    // SimulationAnalysisView.Simulation's designer call, which no file holds.
    internal static partial class ctlExpositionByExpiryHistogram
    {
        internal static bool IsNullOrEmpty<T0>(T0 text, char key1, char key2) where T0 : class => string.IsNullOrEmpty(text as string);

        internal static object GetResourceObject<T0, T1>(T0 resources, T1 name, int key1, char key2) where T0 : ResourceManager where T1 : class => resources.GetObject(name as string);
    }
}
