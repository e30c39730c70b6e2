// The designer members 066's workflow list calls that no file holds, joined to the designer's own pieces: NoEditor's setter is
// SetPanelVisibility (.3, which nothing else calls: it collapses the side panel), PlaceMode and ValidateWorkflow are the
// properties panel's PlaceMode and IsValid (read by nothing else).
using galdaLio.Strategies;

namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner
    {
        public bool NoEditor
        {
            get { return isInitialized2; }
            set { SetPanelVisibility(value); }
        }

        public AutoOrdersPlaceMode PlaceMode
        {
            get { return designerState.resourceCache.PlaceMode; }
        }

        public bool ValidateWorkflow()
        {
            return designerState.resourceCache.IsValid;
        }

        // Its body is in no file; the list calls it before it saves the edited workflow.
        public void CleanupTerminatedItems()
        {
        }
    }
}
