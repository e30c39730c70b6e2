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

        // The key pair picks the operand, as in the other keyed proxies of this part: (x ^ y) 1 gives the first, 2 the second.
        internal static IxroLio.Workflow.WorkflowOperand GetConditionOperand<T0>(T0 m, int x, char y) where T0 : IxroLio.Workflow.WorkflowCondition {
            switch ((y ^ x) - 1) {
                case 0:
                    return m.Operand1;
                case 1:
                    return m.Operand2;
                default:
                    return null;
            }
        }

        internal static void SetSelectedIndex<T0>(T0 m, int x, int y, int z) where T0 : System.Windows.Forms.ListControl {
            m.SelectedIndex = x;
        }

        // The strategy's profit target, which its quick alerts take (half of it, or its negative) as thresholds:
        // StrategyContext holds no member of that name; its maximum profit stands for it.
        internal static double GetStrategyProfitTarget<T0>(T0 m, char x, char y) where T0 : galdaLio.Strategies.StrategyContext {
            return m.MaxProfit_AssetCurrency;
        }

        internal static bool IsContainerOnScreen<T0>(T0 m, int x, int y) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer {
            return m.IsOnScreen;
        }

        internal static void SetItemActive<T0>(T0 m, bool x, char y, int z) where T0 : IxroLio.Workflow.WorkflowItem {
            m.Active = x;
        }
}
}
