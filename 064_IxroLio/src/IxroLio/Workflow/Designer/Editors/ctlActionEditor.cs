/*
 * Builds the action editor control and manages the lifetime of its executors. The constructor
 * configures the actions grid and adds one row per entry of WorkflowExecutorClass.execTypes,
 * sorted by display text, with the entry's value in each row's Tag for the selection logic to read
 * back as a Type. WndProc finishes the deferred scroll posted by ShowExecutor, and Save hands the
 * current editor frame to SaveItem. RaiseSubmit and RaiseCancel notify subscribers and release
 * executors: submit keeps the edited one and disposes a replaced original, while cancel disposes
 * the edited one.
 */
namespace IxroLio.Workflow.Designer.Editors {
    using beeUI;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Workflow.Edit.Frames;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class ctlActionEditor : UserControl {
        public ctlActionEditor()
        {
            InitializeComponent();
            Resources.ctlConditionEditor.RepaintControl<Control>(this, 516, 'ɑ');
            // The handle is forced to exist here so that windowHandle is valid for posting
            // messages even before the control is first shown.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            windowHandle = new HandleRef(this, Handle);
            actionsGrid.Font = Font;
            // Rows are selected whole, and the group-by row, column header and grid lines are
            // hidden, so the grid shows as a plain list of action names.
            actionsGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            StrategyAlertEditors.StrategyAlertPanel.SetFilterImageVisibility<GridGroupByRow>(actionsGrid.PrimaryGrid.GroupByRow, ImageVisibility.Auto, '̂', 873);
            actionsGrid.PrimaryGrid.GroupByRow.Visible = false;
            IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.ApplyGridFlags<GridContainer>(actionsGrid.PrimaryGrid, true, 63, 100);
            Resources.ctlWorkflowProperties.ApplyGridPanelSettings<GridPanel>(actionsGrid.PrimaryGrid, false, 'ʳ', 684);
            Resources.ctlFlowChartDesigner.SetGridPanelOptions<GridPanel>(actionsGrid.PrimaryGrid, false, 986, 961);
            actionsGrid.PrimaryGrid.ColumnHeader.Visible = false;
            Resources.ctlFlowChartDesigner.SetGridPanelOptions<GridPanel>(actionsGrid.PrimaryGrid, false, 14, 19);
            actionsGrid.PrimaryGrid.GridLines = GridLines.None;
            Resources.ctlStrategyQuickAlerts.ConfigureGridPanel<GridPanel>(actionsGrid.PrimaryGrid, 18, 'ƥ', 425);
            actionsGrid.SelectionChanged += ActionsGrid_SelectionChanged;

            // Row additions are batched between BeginDataUpdate and EndDataUpdate.
            actionsGrid.PrimaryGrid.BeginDataUpdate();

            foreach (ComboItem c in WorkflowExecutorClass.execTypes.OrderBy(d => d.Text))
            {
                GridRow row = new GridRow(new object[] { c.Text })
                {
                    Tag = c.Value
                };
                actionsGrid.PrimaryGrid.Rows.Add(row);
            }

            actionsGrid.PrimaryGrid.EndDataUpdate();

            editorGroupPanel.BackColor = Color.Transparent;
            gridGroupPanel.BackColor = Color.Transparent;

            editorGroupPanel.CanvasColor = Color.Transparent;
            gridGroupPanel.CanvasColor = Color.Transparent;

            Resize += OnEditorResize;
        }

        /// <summary>
        /// Only the editor frame and components are disposed here. The executors, strategy, owner,
        /// node and designer references are set to null, not disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (editor != null)
                {
                    editor.Dispose();
                    editor = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                strategy = null;
                owner = null;

                originalExecutor = null;
                editedExecutor = null;

                node = null;
                designer = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Message 0x401 is handled here and not passed to the base procedure. Every other message
        /// goes to base.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 0x401)
            {
                GridRow row = null;

                // The lambdas copy the row stored by ShowExecutor into row, and the second one
                // returns null.
                selectedRow.TestAndSet(x => true, x => { row = x; return null; });
                if (row != null)
                {
                    row.EnsureVisible(true);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Save()
        {
            try
            {
                // Nothing happens when no editor frame is shown. Exceptions from SaveItem are
                // logged, not rethrown.
                ctlWorkflowItemBaseEditor currentEditor = editor;

                if (currentEditor != null)
                {
                    IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.SaveItem<WorkflowExecutor, ctlWorkflowItemBaseEditor>(currentEditor, null, 252, '¶');
                }
            }
            catch (Exception e)
            {
                Resources.ctlFlowChartDesigner.GetLogger(815, 822).Error(e);
            }
        }

        public event EventHandler<EventArgs> OnSubmit;

        public event EventHandler<EventArgs> OnCancel;

        public void RaiseSubmit()
        {
            // submitted is set before handlers run, so a ShowExecutor call made from a handler
            // will not dispose the edited executor.
            submitted = true;
            OnSubmit?.Invoke(this, EventArgs.Empty);

            // The original is disposed only when it is a different object from the edited one.
            // editedExecutor is then set to null without being disposed.
            if (originalExecutor != null && originalExecutor != editedExecutor)
            {
                originalExecutor.Dispose();
                originalExecutor = null;
            }

            editedExecutor = null;
        }

        public void RaiseCancel()
        {
            // The executor is disposed before OnCancel fires, so handlers see editedExecutor as
            // null. Clearing submitted lets a later ShowExecutor dispose executors again.
            if (editedExecutor != null)
            {
                editedExecutor.Dispose();
                editedExecutor = null;
            }

            submitted = false;
            OnCancel?.Invoke(this, EventArgs.Empty);
        }
    }
}
