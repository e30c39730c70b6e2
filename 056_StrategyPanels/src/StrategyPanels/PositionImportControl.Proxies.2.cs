// The layout and release proxies its set-up and Dispose
// (PositionImportControl.2) call and no file holds, in the classes the calls name, each the step its twin
// StrategyPanel3.2 takes at the same place: the panels' and chains' Dock, the chain's tab index 7 and the parts
// disposed on release. The trailing keys are obfuscation and are ignored.
using System.ComponentModel;
using System.Windows.Forms;

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static void ႥႳ<T0>(T0 control, DockStyle dock, int key1, int key2) where T0 : Control
        {
            control.Dock = dock;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal sealed partial class ctlGeneral
    {
        internal static void ႤႥ<T0>(T0 component, int key1, int key2) where T0 : Component
        {
            component.Dispose();
        }
    }
}

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static void ႠႰ<T0>(T0 control, int index, int key1, int key2) where T0 : Control
        {
            control.TabIndex = index;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategy
    {
        // PositionImportControl.5's layout save and load end when the chosen path is empty, as their twin StrategyPanel.Layout
        // through ctlGeneral.IsNullOrEmptyText.
        internal static bool Ⴗ<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }
    }
}
