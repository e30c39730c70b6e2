// The two switches the simulation's workflow tab (062 App.ForwardCurves.WorkflowPanel)
// sets on the designer. This version of the designer has no tool bar of its own (its layout, ctlFlowChartDesigner.6,
// holds the diagram, palette and side panels only), so they hold the setting and nothing reads it yet.
namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner
    {
        public bool ToolbarVisible { get; set; }

        public bool DesignerToolbarExpanded { get; set; }
    }
}
