// The proxy the basket's price-type menu (ctlBasket.OpenPositions) reads a grid row's
// tag with (GridElement.Tag, as its twin 016 GeneratorPanel.GetGridTag). The trailing keys are obfuscation and are ignored.
using DevComponents.DotNetBar.SuperGrid;

namespace StrategyPanels
{
    partial class StrategySettingsPanel
    {
        internal static object GetGridTag<T0>(T0 element, char key1, int key2) where T0 : GridElement
        {
            return element.Tag;
        }
    }
}
