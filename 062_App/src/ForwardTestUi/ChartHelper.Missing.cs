// Wrappers the forward test panel (ControlHelpers) calls on ChartHelper that stand in no
// piece; the trailing key arguments are obfuscation and are ignored, except where a comment says the keys pick the
// member (as the other version's designer, frmSimulation.Design.cs, sets them by name in the same order).
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using galdaLio.Strategies;
using IxroLio.Workflow;

namespace ForwardTestUi
{
    internal static partial class ChartHelper
    {
        internal static void AddTickHandler<T0, T1>(T1 timer, T0 handler, int key1, int key2) where T0 : Delegate where T1 : System.Windows.Forms.Timer => timer.Tick += handler as EventHandler;
        internal static object FindStrategyExtension<T0, T1>(T0 strategy, T1 type, int key1, int key2) where T0 : StrategyContext where T1 : Type => strategy.FindExtension(type);
        internal static WorkflowManager GetWorkflowManager<T0>(T0 extension, int key1, int key2) where T0 : WorkflowExtension => extension.Manager;
        // Keys: 56 the second back colour, 57 the border colour.
        internal static ColorEx GetItemStyleColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle => (key1 ^ key2) switch { 56 => style.BackColor2, 57 => style.BorderColor, _ => null };
        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, int key2) where T0 : ColorEx => color.ColorSchemePart = part;
        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx => panel.DisabledBackColor = color;
    }

    internal sealed partial class ChartStyleHelper
    {
        // The string table of LookupString (ChartStyleHelper.ResourceLookup.cs) is not in the source: it is written as zeros, so the
        // decoder gives no text.
        static ChartStyleHelper()
        {
            _seriesNames = new char[636];
            _titleNames = new string[1];
            _axisNames = new char[1];
        }

        internal static void InvokeCallback(Action action, int key1, int key2) => action();
    }
}
