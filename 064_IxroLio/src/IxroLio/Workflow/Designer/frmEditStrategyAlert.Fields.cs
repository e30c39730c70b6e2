using DevComponents.Editors;

namespace IxroLio.Workflow.Designer
{
    public partial class frmEditStrategyAlert : DevComponents.DotNetBar.Metro.MetroForm
    {
        private Resources.ctlStrategyQuickAlerts.DesignerControls alertOptions = new Resources.ctlStrategyQuickAlerts.DesignerControls();
        private IntegerInput repeatCountInput;
    }
}
