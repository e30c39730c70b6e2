/*
 * Exposes the editor's inputs and outputs as properties hidden from the designer's property grid
 * and serialization, and holds the private state that the other parts share. Setting
 * OriginalExecutor starts an edit through ShowExecutor and then clears changed, so loading is not
 * reported as a change. Result depends on whether a submit happened. ReadOnly is passed to the
 * editor frame and the grid. Changed combines the control's own flag with the editor frame's flag.
 */
namespace IxroLio.Workflow.Designer.Editors {
    using calneVo;
    using galdaLio.Strategies;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Workflow.Diagram;
    using IxroLio.Workflow.Edit.Frames;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class ctlActionEditor : UserControl {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext Strategy
        {
            get
            {
                return strategy;
            }

            set
            {
                strategy = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowItem Owner
        {
            get
            {
                return owner;
            }

            set
            {
                owner = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowExecutor OriginalExecutor
        {
            get
            {
                return originalExecutor;
            }

            set
            {
                originalExecutor = value;
                ShowExecutor(value, true);
                // Cleared after ShowExecutor, because ShowExecutor sets changed to true and would
                // otherwise mark a freshly loaded executor as edited.
                changed = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RectangleNode Node
        {
            get
            {
                return node;
            }

            set
            {
                node = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Designer Designer
        {
            get
            {
                return designer;
            }

            set
            {
                designer = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowExecutor Result
        {
            get
            {
                // RaiseSubmit sets submitted to true before invoking OnSubmit and nulls
                // editedExecutor afterwards. OnSubmit handlers therefore receive the edited copy,
                // but later reads return null until a cancel clears submitted.
                if (submitted)
                {
                    return editedExecutor;
                }

                return originalExecutor;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean ReadOnly
        {
            get
            {
                return readOnly;
            }

            set
            {
                readOnly = value;

                if (editor != null)
                {
                    editor.ReadOnly = value;
                }

                UpdateGridEnabled(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean Changed
        {
            // True after any executor swap; otherwise the editor frame's own Changed flag decides,
            // and the result is false when no frame is shown.
            get
            {
                if (changed)
                {
                    return true;
                }

                if (editor != null)
                {
                    return editor.Changed;
                }

                return false;
            }
        }

        #region Privete Vars
        /// <summary>
        /// Captured in the constructor after the handle is forced into existence; ShowExecutor uses
        /// it as the target for message 0x401.
        /// </summary>
        private readonly HandleRef windowHandle;
        private Boolean submitted;
        private WorkflowExecutor editedExecutor;
        private WorkflowExecutor originalExecutor;
        private RectangleNode node;
        private Designer designer;
        private Boolean readOnly;

        /// <summary>
        /// True means user selections in the grid are acted on; ShowExecutor and the selection
        /// handler set it to false around their own row changes.
        /// </summary>
        private Boolean selectionEnabled = true;

        /// <summary>
        /// Holds the row last matched by ShowExecutor until WndProc takes it through TestAndSet on
        /// 0x401.
        /// </summary>
        private readonly ThreadSafeObject<GridRow> selectedRow = new ThreadSafeObject<GridRow>((GridRow)null);

        private WorkflowItem owner;
        private StrategyContext strategy;
        private ctlWorkflowItemBaseEditor editor;
        private Boolean changed;
        /// <summary>
        /// Stays false until UpdatePreview sizes the grid panel, and each resize resets it.
        /// </summary>
        private Boolean heightAdjusted;
        #endregion
    }
}
