namespace IxroLio.Workflow.Designer.Resources {
    internal sealed partial class ctlFlowChartDesigner {
        // ResourceResolve handler hooked by Controls.ctlStrategyQuickAlerts.RegisterResourceResolver:
        // answers with this assembly when it holds the requested manifest resource.
        internal static System.Reflection.Assembly ResolveAssembly(object sender, System.ResolveEventArgs args) {
            System.Reflection.Assembly assembly = typeof(ctlFlowChartDesigner).Assembly;
            return System.Array.IndexOf(assembly.GetManifestResourceNames(), args.Name) >= 0 ? assembly : null;
        }
    }
}
