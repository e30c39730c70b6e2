using System.Drawing;
using System.Globalization;
using System.Resources;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.Chain.Controls
{
    public partial class ctlQuickComparison
    {
        // The colour table ResolveColor reads is not in the source: no colour.
        internal static Color ResolveColor(int key, char salt)
        {
            return Color.Empty;
        }

        internal static Underlying GetMainUnderlying<T0>(T0 context, int key, char salt) where T0 : StrategyContext
        {
            return context.MainUnderlying;
        }

        internal static string GetResourceString(ResourceManager resources, string name, CultureInfo culture, int key, char salt)
        {
            return resources.GetString(name, culture);
        }

        internal static OptionChain GetOptionsChain<T0>(T0 underlying, int key, char salt) where T0 : Underlying
        {
            return underlying.OptionsChain as OptionChain;
        }

        internal static CustomCollection<GridElement> GetGridRows<T0>(T0 container, char salt, int key) where T0 : GridContainer
        {
            return container.Rows;
        }

        internal static CultureInfo GetInvariantCulture(char salt, int key)
        {
            return CultureInfo.InvariantCulture;
        }
    }
}
