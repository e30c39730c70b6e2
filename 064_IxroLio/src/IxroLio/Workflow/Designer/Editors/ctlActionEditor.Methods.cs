/*
 * Drives the action editor at runtime. Choosing a row in the actions grid creates a new executor
 * of that row's type and hands it to ShowExecutor, which replaces the hosted editor frame and the
 * edited executor, then calls UpdatePreview to write the preview text onto the diagram node. The
 * flags selectionEnabled, submitted, changed and heightAdjusted are shared with the other half of
 * the class. selectionEnabled is switched off around programmatic grid selection so it does not
 * loop back into SelectionChanged. The button and grid handlers forward their work and log
 * exceptions instead of letting them escape.
 */
namespace IxroLio.Workflow.Designer.Editors {
    using zalneBex;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Workflow.Diagram;
    using IxroLio.Workflow.Edit.Frames;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ctlActionEditor : UserControl {
        /// <summary>
        /// The current editor frame is torn down first. When selectRow is true, the grid row whose
        /// Tag equals the executor's type is highlighted and scrolled into view.
        /// </summary>
        private void ShowExecutor(WorkflowExecutor executor, Boolean selectRow)
        {
            try
            {
                if (editor != null)
                {
                    if (editorGroupPanel.Controls.Contains(editor))
                    {
                        editorGroupPanel.Controls.Remove(editor);
                    }

                    editor.Dispose();

                    editor = null;
                }

                // The previous instance is kept when executor is that same object, so the instance
                // about to be shown is not disposed. The submitted check keeps an already
                // submitted executor alive.
                if (editedExecutor != null && executor != editedExecutor && !submitted)
                {
                    editedExecutor.Dispose();
                    editedExecutor = null;
                }

                // editedExecutor becomes whatever CloneExecutor returns for executor. A null
                // result stops here, so no editor frame is shown.
                editedExecutor = Resources.ctlFlowChartDesigner.CloneExecutor(ref executor, 1011, 959);

                if (editedExecutor == null)
                {
                    return;
                }

                if (selectRow)
                {
                    Type executorType = editedExecutor.GetType();

                    // This is switched off so that ActionsGrid_SelectionChanged ignores the
                    // programmatic selection below and does not create a new executor.
                    selectionEnabled = false;

                    foreach (GridElement element in actionsGrid.PrimaryGrid.Rows)
                    {
                        GridRow row = (GridRow)element;

                        // Rows carry the executor Type in Tag (set in the constructor), so the
                        // match is by exact type. A subclass would not match its base type's row.
                        if (row.Tag as Type == executorType)
                        {
                            Resources.ctlWorkflowProperties.ActivateContainer<GridContainer>(row, true, '̳', 810);
                            selectedRow.Value = row;

                            // Scrolling is deferred by posting message 0x401 to this control's own
                            // handle. WndProc handles it later and calls EnsureVisible on the row
                            // stored in selectedRow.
                            Resources.ctlStrategyQuickAlerts.PostWindowMessage(windowHandle, 0x401, IntPtr.Zero, IntPtr.Zero, '̧', '̂');
                        }
                    }

                    selectionEnabled = true;
                }

                editor = StrategyAlertEditors.StrategyAlertEditor.CreateEditorFrame<WorkflowExecutor>(editedExecutor, 772, '͇');

                if (editor == null)
                {
                    return;
                }

                // The new frame takes on the control's readOnly state before it is docked and
                // added.
                editor.ReadOnly = readOnly;
                editor.Dock = DockStyle.Fill;

                editorPanel.Controls.Add(editor);
                changed = true;

                // This is called directly with null arguments so the node text reflects the new
                // executor at once.
                UpdatePreview(null, null);
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }
        /// <summary>
        /// Preview text comes from the editor frame when one exists, otherwise from the executor's
        /// ToString. The designer is refreshed only when SetNodeText reports a change, which avoids
        /// a repaint on every call.
        /// </summary>
        private void UpdatePreview(Object sender, EventArgs e)
        {
            try
            {
                if (node != null && editedExecutor != null && designer != null)
                {
                    Boolean textChanged = false;

                    if (editor != null)
                    {
                        textChanged = Resources.frmEditStrategyAlert.SetNodeText<String, TextNodeElement>(node, Resources.ctlWorkflowProperties.GetPreview<ctlWorkflowItemBaseEditor>(editor, 890, 'ͦ'), 96, 87);
                    }
                    else
                    {
                        textChanged = Resources.frmEditStrategyAlert.SetNodeText<String, TextNodeElement>(node, editedExecutor.ToString(), 341, 354);
                    }

                    if (textChanged)
                    {
                        designer.Refresh();
                    }
                }

                // The grid panel is sized to 30% of the client height once per resize, because
                // OnEditorResize clears the flag. For a client height of 500 the grid becomes 150
                // pixels high.
                if (!heightAdjusted)
                {
                    heightAdjusted = true;

                    Size clientSize = ClientSize;
                    Int32 gridHeight = (Int32)Math.Round(clientSize.Height * 0.3);

                    gridGroupPanel.Height = gridHeight;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void SubmitButton_Click(Object sender, EventArgs e)
        {
            try
            {
                RaiseSubmit();
            }
            catch (Exception ex)
            {
                Resources.ctlFlowChartDesigner.GetLogger(1012, 1005).Error(ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void CancelButton_Click(Object sender, EventArgs e)
        {
            try
            {
                RaiseCancel();
            }
            catch (Exception ex)
            {
                Resources.ctlFlowChartDesigner.GetLogger(26, 3).Error(ex);
            }
        }

        /// <summary>
        /// Read-only mode disables the actions grid, so the action type cannot be changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void UpdateGridEnabled(Boolean isReadOnly)
        {
            try
            {
                actionsGrid.Enabled = !isReadOnly;
            }
            catch (Exception ex)
            {
                Resources.ctlFlowChartDesigner.GetLogger(998, 1023).Error(ex);
            }
        }

        /// <summary>
        /// Only selection made by the user is handled. The guard drops calls made while
        /// ShowExecutor or this handler is changing selection, and the finally block restores the
        /// flag on every exit path, including the early returns.
        /// </summary>
        private void ActionsGrid_SelectionChanged(Object sender, GridEventArgs e)
        {
            try
            {
                if (!selectionEnabled)
                {
                    return;
                }

                selectionEnabled = false;

                try
                {
                    try
                    {
                        if (StrategyAlertEditors.StrategyAlertEditor.GetSelectedRowCount<GridPanel>(actionsGrid.PrimaryGrid, 'ʪ', '˽') < 1)
                        {
                            return;
                        }

                        foreach (GridElement element in actionsGrid.PrimaryGrid.GetSelectedRows())
                        {
                            GridRow row = (GridRow)element;

                            if (row == null)
                            {
                                continue;
                            }

                            Type executorType = row.Tag as Type;

                            // A row without a Type tag ends the whole loop rather than skipping to
                            // the next selected row.
                            if (executorType == null)
                            {
                                return;
                            }

                            // Reselecting the type already being edited keeps the current executor
                            // and editor frame instead of replacing them.
                            if (editedExecutor != null && editedExecutor.GetType() == executorType)
                            {
                                return;
                            }

                            // The type needs a public constructor that accepts owner. Otherwise
                            // CreateInstance throws and the inner catch logs the exception.
                            WorkflowExecutor executor = (WorkflowExecutor)Activator.CreateInstance(executorType, new Object[] { owner });

                            if (!(executor is WorkflowExecutor))
                            {
                                return;
                            }

                            // selectRow is false because the user has already selected the row.
                            ShowExecutor(executor, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Iceberg.Error(ex);
                    }
                }
                finally
                {
                    selectionEnabled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Clearing the flag makes the next UpdatePreview recompute the grid height for the new
        /// size.
        /// </summary>
        private void OnEditorResize(Object sender, EventArgs e)
        {
            heightAdjusted = false;
        }
    }
}
