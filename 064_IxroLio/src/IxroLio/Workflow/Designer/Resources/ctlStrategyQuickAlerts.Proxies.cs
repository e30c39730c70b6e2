namespace IxroLio.Workflow.Designer.Resources {
    // Proxy wrappers called on this class; the trailing key arguments are obfuscation and are ignored.
    internal sealed partial class ctlStrategyQuickAlerts {
        internal static void ConfigureGridPanel<T0>(T0 m, int x, char y, int z) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
            m.DefaultRowHeight = x;
        }

        internal static bool PostWindowMessage(System.Runtime.InteropServices.HandleRef m, int x, System.IntPtr y, System.IntPtr z, char a, char b) {
            return beeUI.UIExtensions.PostMessage(m, (uint)x, y, z);
        }
    }
}
