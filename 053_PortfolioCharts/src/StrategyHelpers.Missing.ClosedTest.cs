using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The closed test GridPartControl.StrategyActions skips closed strategies with (as its
    // comment says) and the gradient angle GridPartControl.ControlBuilding gives the detail panel's style; no file holds them.
    internal static partial class StrategyHelpers
    {
        internal static bool IsStrategyClosed<T0>(T0 context, char key1, int key2) where T0 : StrategyContext => context.IsClosed;

        internal static void SetGradientAngle<T0>(T0 style, int angle, int key1, int key2) where T0 : DevComponents.DotNetBar.ItemStyle => style.GradientAngle = angle;
    }
}
