using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace IxroLio.Hedging.Resources
{
    /// <summary>
    /// Proxy holder of the hedging controls (the class is not in the source). Its
    /// string decoders read a table that is not in the source, so they return no text.
    /// </summary>
    internal static class ctlSettingsWizardOrders
    {
        internal static string GetLocalizedStringA() { return string.Empty; }
        internal static string GetLocalizedStringB() { return string.Empty; }
        internal static string GetLocalizedStringC() { return string.Empty; }
        internal static string GetLocalizedStringD() { return string.Empty; }
        internal static string GetLocalizedStringE() { return string.Empty; }
        internal static string GetLocalizedStringF() { return string.Empty; }
        internal static string GetLocalizedStringG() { return string.Empty; }
        internal static string GetLocalizedStringH() { return string.Empty; }

        // Key-switched: each call pair sets one grid option off and another on, and no call pins
        // which option a key stands for, so it does nothing.
        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, char key1, int key2) where T0 : GridPanel
        {
        }

        internal static DevComponents.DotNetBar.Rendering.SuperTabColorTable GetSuperTabColorTable<T0>(T0 tabControl, int key1, char key2) where T0 : SuperTabControl
        {
            return tabControl.TabStripColor;
        }

        internal static bool IsStrategyContextDisposed<T0>(T0 context, int key1, int key2) where T0 : StrategyContext
        {
            return context.IsDisposed;
        }

        internal static void SetAxisLineColor<T0>(T0 axis, Color color, int key1, int key2) where T0 : Axis
        {
            axis.LineColor = color;
        }

        internal static void SetControlName<T0>(T0 control, string name, int key1, char key2) where T0 : Control
        {
            control.Name = name;
        }
    }
}
