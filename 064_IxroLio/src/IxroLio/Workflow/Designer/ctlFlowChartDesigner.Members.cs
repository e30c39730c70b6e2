// The designer's fields, state holder, constructor and public members (not in the source), written from its
// InitializeComponent (.6), Dispose (.cs) and callers.
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using IxroLio.Workflow.Core;
using IxroLio.Workflow.Designer.Editors;

namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner : System.Windows.Forms.UserControl
    {
        // None (what the callers pass when no element is selected, and after a workflow is set) and Properties (what
        // LayoutDesignerControls switches on) name one state: the side panel then shows the workflow's properties panel.
        internal enum EditorState { Properties, None = Properties, Condition, Action }

        // The designer's panels and editors: HeaderPanel is the title bar, SidePanel (350 wide) hosts the action editor, the condition
        // editor (layoutInfo) and the properties panel (resourceCache).
        // BottomPanel: the callers name the palette panel both bottomPanel and designerState.BottomPanel (two versions); both stay.
        internal sealed class DesignerState
        {
            internal IxroLio.Workflow.Diagram.Designer Designer;
            internal PanelEx MainPanel;
            internal PanelEx HeaderPanel;
            internal PanelEx SidePanel;
            internal PanelEx BottomPanel;
            internal StrategyAlertEditors.StrategyAlertEditor layoutInfo;
            internal StrategyAlertEditors.StrategyAlertPanel resourceCache;
            internal bool isActive;
        }

        private readonly DesignerState designerState = new DesignerState();
        private System.ComponentModel.IContainer components;
        private ctlActionEditor actionEditor;
        private WorkflowItem currentWorkflow;
        private System.Windows.Forms.Label titleLabel;
        private Nevron.UI.WinForm.Controls.NTreeList treeList;
        private System.Windows.Forms.ImageList imageList;
        private PanelEx toolPanel;
        private ExpandableSplitter leftSplitter;
        private ExpandableSplitter rightSplitter;
        private PanelEx bottomPanel;
        private PaletteItem selectedPaletteItem;
        private bool isDirty = true;
        private bool isInitialized;
        private bool isInitialized2;
        private HandleRef handleRef;
    }
}
namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner
    {
        // Palette captions by group (filled by the static constructor in .7).
        private static System.Collections.Generic.SortedDictionary<string, System.Collections.Generic.SortedDictionary<string, PaletteItem>> paletteGroups;

        public event OnPaletteItemSelectedDelegate OnPaletteItemSelected;
        public event OnStatusMessageDelegate OnStatusMessage;
        public event IxroLio.Workflow.Diagram.ZoomChangedEvent ZoomChanged;

        private void RaisePaletteItemSelected(PaletteItem item)
        {
            OnPaletteItemSelectedDelegate handler = this.OnPaletteItemSelected;
            if (handler == null)
            {
                return;
            }
            handler(item);
        }

        private void RaiseZoomChanged(float zoom)
        {
            this.ZoomChanged?.Invoke(zoom);
        }
    }
}
namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner
    {
        // The palette pick as set from code (SetPaletteItem: the OnTreeNotify dispatch without the event).
        public PaletteItem CurrentItem
        {
            get { return selectedPaletteItem; }
            set { SetPaletteItem(value); }
        }

        // The status line text goes to OnStatusMessage; the callers pass true for their own texts, false for the diagram's.
        private void ShowStatus(string message, bool x)
        {
            this.OnStatusMessage?.Invoke(message);
        }
    }
}

namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner
    {
        public ctlFlowChartDesigner()
        {
            InitializeComponent();
            handleRef = new HandleRef(this, Handle);
            // The six diagram handlers Dispose removes.
            designerState.Designer.ElementConnected += OnElementConnected;
            designerState.Designer.ElementSelection += OnElementSelected;
            designerState.Designer.ElementCreated += OnElementActivated;
            designerState.Designer.ElementDeleted += OnElementRemoved;
            designerState.Designer.MouseUp += HandleDesignerMouseDown;
            designerState.Designer.StatusMessage += SetStatusText;
            actionEditor = new ctlActionEditor();
            actionEditor.Designer = designerState.Designer;
            actionEditor.OnCancel += OnDiscardChanges;
            actionEditor.OnSubmit += OnSaveCompleted;
            designerState.layoutInfo = new StrategyAlertEditors.StrategyAlertEditor();
            designerState.layoutInfo.DiagramDesigner = designerState.Designer;
            designerState.layoutInfo.AddValueChanged(OnPropertiesCleared);
            designerState.layoutInfo.AddStatusChanged(OnPropertiesChanged);
            designerState.resourceCache = new StrategyAlertEditors.StrategyAlertPanel();
            PopulateTree();
        }

        public WorkflowItem Workflow
        {
            get { return currentWorkflow; }
            set { SetWorkflow(value); }
        }

        public IxroLio.Workflow.Diagram.Document Document
        {
            get { return designerState.Designer.Document; }
        }

        public bool ReadOnly
        {
            get { return designerState.Designer.ReadOnly; }
            set { ApplyReadOnly(value); }
        }
    }
}
