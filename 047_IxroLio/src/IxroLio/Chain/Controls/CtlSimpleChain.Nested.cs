/*
 * Nested helpers for the chain control: generic wrappers that set a double input's auto-increment
 * flag or return a type's assembly, a state object that redraws its owner and then runs an
 * optional callback, and a holder for UI component references.
 */
using IxroLio.UI;

using System.Windows.Forms;

namespace IxroLio.Chain.Controls
{
public partial class CtlSimpleChain : IxroLio.UI.AbstractPartControl
{
internal static void SetAutoIncrement<T0>(T0 c, bool e, char m, short u) where T0 : beeUI.beeDoubleInput
{
c.AutoSetIncrement = e;
}

internal static System.Reflection.Assembly GetAssembly<T0>(T0 c, char e, int m) where T0 : System.Type
{
return c.Assembly;
}

private sealed class ChainUpdateState
{
public CtlSimpleChain Owner;
public System.Action Callback;

internal void InvokeWithCallback()
{
global::OptionChainGrid.OptionChainGridControl.RedrawControl<IxroLio.UI.AbstractPartControl>(Owner, 'Ś', 283);
// A null Callback is skipped, leaving only the redraw.
Callback?.Invoke();
}
}

internal sealed class ChainUiComponents
{
internal System.ComponentModel.IContainer Components;
internal beeUI.beeTableLayoutPanel LayoutPanel;
internal System.Windows.Forms.ImageList Images;
internal DevComponents.DotNetBar.ButtonItem ActionButton;
internal ctlWhatIfPlanner Planner;
}
}
}
