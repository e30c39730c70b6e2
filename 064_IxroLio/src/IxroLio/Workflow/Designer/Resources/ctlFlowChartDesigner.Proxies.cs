namespace IxroLio.Workflow.Designer.Resources {
    // Proxy wrappers called on this class; the trailing key arguments are obfuscation and are ignored.
    internal sealed partial class ctlFlowChartDesigner {
        internal static zalneBex.Logger GetLogger(int m, int x) {
            return zalneBex.Logger.Iceberg;
        }

        // Both callers hide a tree part of the actions list (flag not named by the caller).
        internal static void SetGridPanelOptions<T0>(T0 m, bool x, int y, int z) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
            m.ShowTreeLines = x;
            m.ShowTreeButtons = x;
        }
    }
}
