/*
 * Applies designer actions and element or link types to the document that GetDocument returns for
 * designerState.Designer, and swaps the side panel between three editor views. ApplyElementType,
 * RefreshDocumentView and RaiseDesignerAction act only while isDirty is set, and ChooseLinkType
 * calls RaiseDesignerAction after setting a link type. SetPanelVisibility stores the collapsed
 * flag isInitialized2, and LayoutDesignerControls checks it before swapping any view. Every method
 * catches any exception and logs it through Logger.Iceberg.Error instead of passing it to the
 * caller.
 */
using zalneBex;
using beeUI;
using IxroLio.Workflow.Diagram;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner : UserControl
    {
        /// <summary>
        /// While isDirty is set, marks the document with the Add action and then sets its
        /// ElementType to m; when isDirty is false, nothing changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyElementType(ElementType m)
        {
            try
            {
                if (isDirty)
                {
                    // If SetAction throws, the ElementType assignment below is skipped and the
                    // exception is only logged, so the document can be left without the new type.
                    StrategyAlertEditors.StrategyAlertEditor.SetAction(IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetDocument(designerState.Designer, 323, 272), DesignerAction.Add, '\u0140', 350);
                    IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetDocument(designerState.Designer, 790, 837).ElementType = m;
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Its one effect is calling DeleteSelected on the current document, and only while isDirty
        /// is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RefreshDocumentView()
        {
            try
            {
                if (isDirty)
                {
                    IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DeleteSelected(IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetDocument(designerState.Designer, 1008, 931), 118, 30);
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Marks the current document with the Connect action; runs only while
        /// isDirty is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RaiseDesignerAction()
        {
            try
            {
                if (isDirty)
                {
                    StrategyAlertEditors.StrategyAlertEditor.SetAction(IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetDocument(designerState.Designer, 710, 661), DesignerAction.Connect, '\u02AC', 690);
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Maps a palette choice to a link type, sets it on the current document and then raises
        /// the Connect action. For example, YesLink sets LinkType.Yes and NoLink sets LinkType.No.
        /// </summary>
        private void ChooseLinkType(PaletteItem m)
        {
            try
            {
                // The default value is never applied, because each matching case overwrites it and
                // every other case returns first.
                IxroLio.Workflow.Diagram.LinkType tt = default(IxroLio.Workflow.Diagram.LinkType);
                switch (m)
                {
                    case PaletteItem.GenericLink:
                        tt = IxroLio.Workflow.Diagram.LinkType.Straight;
                        break;
                    case PaletteItem.YesLink:
                        tt = IxroLio.Workflow.Diagram.LinkType.Yes;
                        break;
                    case PaletteItem.NoLink:
                        tt = IxroLio.Workflow.Diagram.LinkType.No;
                        break;
                    default:
                        // Any other PaletteItem leaves here, so neither SetLinkType nor
                        // RaiseDesignerAction runs for it.
                        return;
                }
                // Unlike the Connect action, the link type is set whether or not isDirty is true.
                IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.SetLinkType(IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetDocument(designerState.Designer, 1005, 958), tt, 251, 192);
                // Runs after the link type is set, but RaiseDesignerAction marks Connect only
                // while isDirty is set.
                RaiseDesignerAction();
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Swaps the side editor panel to one of its three views; the target view is made visible,
        /// docked to fill and added to SidePanel, and the other two are hidden and removed.
        /// </summary>
        private void LayoutDesignerControls(ctlFlowChartDesigner.EditorState m)
        {
            try
            {
                // While SetPanelVisibility(true) has collapsed the side panel, no view is swapped,
                // so the panel contents stay as they were.
                if (isInitialized2)
                {
                    return;
                }
                // If any of the three views is null, the method returns without hiding or removing
                // anything.
                if (actionEditor == null)
                {
                    return;
                }
                if (designerState.layoutInfo == null)
                {
                    return;
                }
                if (designerState.resourceCache == null)
                {
                    return;
                }
                // An EditorState outside these three cases matches no case and leaves the panel
                // unchanged.
                switch (m)
                {
                    case ctlFlowChartDesigner.EditorState.Properties:
                        actionEditor.Visible = false;
                        designerState.layoutInfo.Visible = false;
                        designerState.resourceCache.Visible = true;
                        // Each Contains check makes Remove and Add run only when needed, so asking
                        // for the current state again never adds a control twice. The Visible
                        // flags are still set on every call.
                        if (designerState.SidePanel.Controls.Contains(actionEditor))
                        {
                            designerState.SidePanel.Controls.Remove(actionEditor);
                        }
                        if (designerState.SidePanel.Controls.Contains(designerState.layoutInfo))
                        {
                            designerState.SidePanel.Controls.Remove(designerState.layoutInfo);
                        }
                        if (!designerState.SidePanel.Controls.Contains(designerState.resourceCache))
                        {
                            // Dock is set only on the call that adds the view, just before it
                            // enters the panel.
                            designerState.resourceCache.Dock = DockStyle.Fill;
                            designerState.SidePanel.Controls.Add(designerState.resourceCache);
                        }
                        // This case has no SaveToItem call, since resourceCache is the view being
                        // shown here.
                        break;
                    case ctlFlowChartDesigner.EditorState.Condition:
                        actionEditor.Visible = false;
                        designerState.layoutInfo.Visible = true;
                        designerState.resourceCache.Visible = false;
                        if (designerState.SidePanel.Controls.Contains(actionEditor))
                        {
                            designerState.SidePanel.Controls.Remove(actionEditor);
                        }
                        // SaveToItem runs before the view is removed from SidePanel, so edits
                        // made in it are written back before it leaves the panel.
                        if (designerState.SidePanel.Controls.Contains(designerState.resourceCache))
                        {
                            designerState.resourceCache.SaveToItem();
                            designerState.SidePanel.Controls.Remove(designerState.resourceCache);
                        }
                        if (!designerState.SidePanel.Controls.Contains(designerState.layoutInfo))
                        {
                            designerState.layoutInfo.Dock = DockStyle.Fill;
                            designerState.SidePanel.Controls.Add(designerState.layoutInfo);
                        }
                        // Runs after every Condition swap, even when layoutInfo was already in the
                        // panel; the Properties case does not call it.
                        DisableEditorPanel();
                        break;
                    case ctlFlowChartDesigner.EditorState.Action:
                        actionEditor.Visible = true;
                        designerState.layoutInfo.Visible = false;
                        designerState.resourceCache.Visible = false;
                        if (designerState.SidePanel.Controls.Contains(designerState.layoutInfo))
                        {
                            designerState.SidePanel.Controls.Remove(designerState.layoutInfo);
                        }
                        if (designerState.SidePanel.Controls.Contains(designerState.resourceCache))
                        {
                            // Same write-back as in the Condition case: resourceCache saves to its
                            // item before it is removed.
                            designerState.resourceCache.SaveToItem();
                            designerState.SidePanel.Controls.Remove(designerState.resourceCache);
                        }
                        if (!designerState.SidePanel.Controls.Contains(actionEditor))
                        {
                            actionEditor.Dock = DockStyle.Fill;
                            designerState.SidePanel.Controls.Add(actionEditor);
                            // Posted only when actionEditor is newly added, not when it is already
                            // in the panel.
                            UIExtensions.PostMessage(handleRef, 1025u, IntPtr.Zero, IntPtr.Zero);
                        }
                        DisableEditorPanel();
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        private void SetPanelVisibility(bool m)
        {
            try
            {
                // The flag is stored before the panel changes, so later LayoutDesignerControls
                // calls see the collapsed state at once.
                isInitialized2 = m;
                if (isInitialized2)
                {
                    // Collapsing sets the side panel width to 0 and hides the splitter and
                    // bottom panel; restoring shows them again with a width of 350.
                    StrategyAlertEditors.StrategyAlertPanel.SetControlWidth(designerState.SidePanel, 0, 46, 42);
                    leftSplitter.Visible = false;
                    designerState.BottomPanel.Visible = false;
                }
                else
                {
                    // The splitter is made visible again before the side panel gets its width
                    // back, and the bottom panel follows.
                    leftSplitter.Visible = true;
                    StrategyAlertEditors.StrategyAlertPanel.SetControlWidth(designerState.SidePanel, 350, 51, 55);
                    designerState.BottomPanel.Visible = true;
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        private void HandleDesignerMouseDown(object m, MouseEventArgs x)
        {
            try
            {
                // Only the right mouse button is handled; any other button does nothing.
                if (x.Button == MouseButtons.Right)
                {
                    // Without a current workflow there is nothing to save, so the click is
                    // ignored.
                    if (currentWorkflow != null)
                    {
                        // The save runs only when CheckAdminAccess returns true. The string passed
                        // with the workflow comes from DecodeString.
                        if (frmEditStrategyAlert.CheckAdminAccess(884, '\u0329'))
                        {
                            frmEditStrategyAlert.SaveWorkflowItem<string, WorkflowItem>(currentWorkflow, IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465019304, 0), 634, 547);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }
    }
}
