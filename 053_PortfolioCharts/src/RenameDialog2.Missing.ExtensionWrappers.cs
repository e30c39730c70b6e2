// The strategy's extension of a type and the grid's tooltip, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal static partial class RenameDialog2
    {
        internal static object FindStrategyExtension<T0, T1>(T1 context, T0 type, int key1, int key2) where T0 : System.Type where T1 : galdaLio.Strategies.StrategyContext => context.FindExtension(type);
        internal static object GetSuperTooltipInfo<T0, T1>(T1 tooltip, T0 component, int key1, int key2) where T0 : System.ComponentModel.IComponent where T1 : DevComponents.DotNetBar.SuperTooltip => tooltip.GetSuperTooltip(component);
    }
}
