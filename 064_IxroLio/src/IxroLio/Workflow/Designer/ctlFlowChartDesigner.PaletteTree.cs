/*
 * Builds and drives the flowchart designer's element palette and links it to the diagram document
 * being edited. PopulateTree turns the palette groups into a two-level tree, where each leaf
 * carries its PaletteItem in Tag. OnTreeNotify and SetPaletteItem route a chosen item to pointer
 * mode, node creation or link choice. SetWorkflow and SetDocument load the document and attach
 * OnDocumentChanged to it. The isDirty flag is shared between OnDocumentChanged and the Apply
 * methods, and stops them writing back to the document while a change is being handled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using zalneBex;
using IxroLio.Workflow.Diagram;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner : UserControl
    {
        /// <summary>
        /// Fill the palette tree with the element groups
        /// </summary>
        private void PopulateTree()
        {
            try
            {
                // Clearing first lets the tree be rebuilt without duplicate groups; if an
                // exception is logged part way through, the tree keeps only the groups added so
                // far.
                treeList.Nodes.Clear();

                foreach (var entry in paletteGroups)
                {
                    // Group nodes get no Tag; OnTreeNotify relies on this to tell group headers
                    // from selectable items.
                    Nevron.UI.WinForm.Controls.NTreeNode item = new Nevron.UI.WinForm.Controls.NTreeNode();

                    item.Text = GetDisplayName(entry.Key);

                    AddPaletteItems(item, entry.Value);

                    treeList.Nodes.Add(item);
                }

                // Expanding every group shows all palette items without extra clicks.
                treeList.ExpandAll();
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        private static void AddPaletteItems(Nevron.UI.WinForm.Controls.NTreeNode rootItem, SortedDictionary<string, PaletteItem> items)
        {
            try
            {
                // A null group node or item set is silently skipped, so a group can appear with no
                // children.
                if (rootItem == null || items == null)
                {
                    return;
                }

                foreach (var entry in items)
                {
                    Nevron.UI.WinForm.Controls.NTreeNode item = new Nevron.UI.WinForm.Controls.NTreeNode();

                    item.Text = GetDisplayName(entry.Key);
                    // The PaletteItem stored in Tag is what OnTreeNotify reads back when the node
                    // is selected.
                    item.Tag = entry.Value;
                    // The flag passed here is false only for the Pointer item and true for every
                    // other item.
                    Resources.ctlConditionEditor.SetItemVisible(item, entry.Value != PaletteItem.Pointer, 'ɠ', 550);

                    rootItem.Nodes.Add(item);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }

        }

        private static string GetDisplayName(string name)
        {
            object nameParts = null;
            
            string item = default(string);

            try
            {
                // Empty pieces are dropped, so leading, trailing or doubled dashes do not count as
                // parts.
                nameParts = name.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                // With two or more parts the second one is shown, so "01-Start" gives "Start" and
                // "a-b-c" gives "b". One part, as with "Start" or "-Start", shows the whole name
                // unchanged.
                if (nameParts is string[] && (nameParts as string[]).Length >= 2)
                {
                    item = (nameParts as string[])[1];
                }
                else
                {
                    item = name;
                }
            }
            catch (Exception ex)
            {
               Logger.Iceberg.Error(ex);
               // A null name throws in Split and ends up here, so null is logged and returned.
               item = name;
            }
            return item;

        }

        /// <summary>
        /// Palette tree notification handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeNotify(object sender, NLightUIItemNotifyData e)
        {
            try
            {
                // For notify code 12 on a node with no Tag, which means a group header, the
                // notification is cancelled and marked handled. No selection work is done, because
                // code 12 is not 11 and the check below returns.
                if (e.NotifyCode == 12)
                {
                    var node = e.Sender as Nevron.UI.WinForm.Controls.NTreeNode;

                    if (null == node || null == node.Tag)
                    {
                        e.Cancel = true;
                        e.Handled = true;
                    }
                }

                if (e.NotifyCode != 11)
                {
                    return;
                }

                // A sender that is not a tree node, or that has no Tag, falls back to Pointer, so
                // selecting a group header switches back to pointer mode.
                var item = e.Sender as Nevron.UI.WinForm.Controls.NTreeNode;

                if (null != item && null != item.Tag)
                {
                    selectedPaletteItem = (PaletteItem)item.Tag;
                }
                else
                {
                    selectedPaletteItem = PaletteItem.Pointer;
                }

                // PaletteItem values not listed here take no action, but the selection event is
                // still raised below.
                switch (selectedPaletteItem)
                {
                    case PaletteItem.Pointer:
                        ApplyStrategyAction();
                        break;
                    case PaletteItem.Start:
                    case PaletteItem.End:
                    case PaletteItem.Condition:
                    case PaletteItem.Action:
                    case PaletteItem.Junction:
                        ApplyElementType(selectedPaletteItem);
                        break;
                    case PaletteItem.GenericLink:
                    case PaletteItem.YesLink:
                    case PaletteItem.NoLink:
                        ChooseLinkType(selectedPaletteItem);
                        break;
                }

                // Listeners are told of every code-11 selection, including the Pointer fallback.
                RaisePaletteItemSelected(selectedPaletteItem);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Show the given workflow item in the designer
        /// </summary>
        /// <param name="workflow"></param>
        private void SetWorkflow(WorkflowItem workflow)
        {
            try
            {
                // The workflow is shared with the resource cache and the action editor before the
                // document is swapped, so they all refer to the same item.
                currentWorkflow = workflow;
                designerState.resourceCache.EditedItem = currentWorkflow;
                actionEditor.Owner = currentWorkflow;

                if (null != currentWorkflow)
                {
                    SetDocument(frmEditStrategyAlert.GetWorkflowDocument(currentWorkflow, 887, 800));
                    frmEditStrategyAlert.SetDesignerChartInfo(designerState.Designer, IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetItemName(currentWorkflow, 194, 163), 'Ž', 'ţ');
                    actionEditor.Strategy = Resources.ctlStrategyQuickAlerts.GetStrategyContext(currentWorkflow, 165, 147);
                }
                else
                {
                    // With no workflow, an empty document replaces the old one, the chart info
                    // gets an empty name and the action editor loses its strategy.
                    SetDocument(new Diagram.Document());
                    frmEditStrategyAlert.SetDesignerChartInfo(designerState.Designer, string.Empty, 'ġ', 'Ŀ');
                    actionEditor.Strategy = null;
                }

                // The layout is reset to EditorState.None on both paths.
                LayoutDesignerControls(EditorState.None);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Hook the document changed event on the new document
        /// </summary>
        /// <param name="document"></param>
        private void SetDocument(Diagram.Document document)
        {
            try
            {
                // A null document is ignored, so the current document and its handler stay in
                // place.
                if (null == document)
                {
                    return;
                }

                if (null != designerState.Designer.Document)
                {
                    // The handler is detached from the outgoing document so it stops reaching
                    // OnDocumentChanged after being replaced.
                    designerState.Designer.Document.PropertyChanged -= new EventHandler(OnDocumentChanged);
                }

                designerState.Designer.Document = document;
                designerState.Designer.Document.PropertyChanged += new EventHandler(OnDocumentChanged);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void SetPaletteItem(PaletteItem item)
        {
            try
            {
                // Does the same dispatch as OnTreeNotify, but with no tree lookup and no selection
                // event, for callers that set the palette item directly.
                selectedPaletteItem = item;

                switch (selectedPaletteItem)
                {
                    case PaletteItem.Pointer:
                        ApplyStrategyAction();
                        break;
                    case PaletteItem.Start:
                    case PaletteItem.End:
                    case PaletteItem.Condition:
                    case PaletteItem.Action:
                    case PaletteItem.Junction:
                        ApplyElementType(selectedPaletteItem);
                        break;
                    case PaletteItem.GenericLink:
                    case PaletteItem.YesLink:
                    case PaletteItem.NoLink:
                        ChooseLinkType(selectedPaletteItem);
                        break;
                }
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        /// <summary>
        /// Handle changes to the underlying document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDocumentChanged(object sender, EventArgs e)
        {
            try
            {
                if (null == designerState.Designer || null == designerState.Designer.Document)
                {
                    return;
                }

                // isDirty is cleared while the change is dispatched. ApplyStrategyAction and
                // ApplyElementType only write Action and ElementType while isDirty is true, so
                // during this handler they do not write back to the document that raised the
                // event.
                isDirty = false;

                switch (designerState.Designer.Document.Action)
                {
                    case DesignerAction.Select:
                        ApplyStrategyAction();
                        break;
                    case DesignerAction.Add:
                        // Passes the document's ElementType as the argument where ApplyElementType
                        // expects a PaletteItem.
                        ApplyElementType(designerState.Designer.Document.ElementType);
                        break;
                    case DesignerAction.Delete:
                        RefreshDocumentView();
                        break;
                    case DesignerAction.Connect:
                        RaiseDesignerAction();
                        break;
                }

                // isDirty becomes true only after a dispatch that finishes without an exception.
                isDirty = true;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void ApplyStrategyAction()
        {
            try
            {
                // Pointer mode is written to the document only outside OnDocumentChanged, that is,
                // when isDirty is true.
                if (isDirty)
                {
                    designerState.Designer.Document.Action = DesignerAction.Select;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Begin creating a new diagram element of the palette item's type
        /// </summary>
        /// <param name="item"></param>
        private void ApplyElementType(PaletteItem item)
        {

            try
            {
                // Returns early while OnDocumentChanged is running, so a document change never
                // starts a new Add.
                if (!isDirty)
                {
                    return;
                }

                // StartNode is the fallback for any PaletteItem the switch does not list, such as
                // Pointer.
                ElementType type = ElementType.StartNode;

                switch (item)
                {
                    case PaletteItem.Start:
                        type = ElementType.StartNode;
                        break;
                    case PaletteItem.End:
                        type = ElementType.EndNode;
                        break;
                    case PaletteItem.Condition:
                        type = ElementType.RhomboidNode;
                        break;
                    case PaletteItem.Action:
                        type = ElementType.RectangleNode;
                        break;
                    case PaletteItem.GenericLink:
                    case PaletteItem.YesLink:
                    case PaletteItem.NoLink:
                        // Link items leave the document unchanged; ChooseLinkType handles them
                        // instead.
                        return;
                    case PaletteItem.Junction:
                        type = ElementType.IntermediateNode;
                        break;
                }

                // Action is set to Add before ElementType, so the document is in add mode when the
                // element type is assigned.
                designerState.Designer.Document.Action = DesignerAction.Add;
                designerState.Designer.Document.ElementType = type;

            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }
    }
}
