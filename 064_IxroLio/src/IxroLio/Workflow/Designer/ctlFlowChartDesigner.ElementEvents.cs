/*
 * Handles the flow chart's element events and the outcomes of its two side-panel editors: the
 * action editor for rectangle nodes and designerState.layoutInfo for rhomboid condition nodes. On
 * selection, any edit still open in a side editor is first submitted or cancelled, and then the
 * first selected element decides which editor opens. Activation attaches a new condition or a
 * default text-message executor to a fresh node. The save, discard, change and clear handlers
 * write the result back to the node's Tag and label, set the editor's Node to null and collapse
 * the panel with EditorState.None.
 */
using zalneBex;
using beeUI;
using IxroLio.UI;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Executors;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FlowChartResources = IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner;

namespace IxroLio.Workflow.Designer
{
	public partial class ctlFlowChartDesigner : UserControl
	{
		private void OnElementSelected(object m, ElementSelectionEventArgs x)
		{
			try
			{
				ShowStatus(string.Empty, true);
				if (designerState.SidePanel.Controls.Contains(actionEditor))
				{
					// The user is asked only when the action editor has changes and isInitialized
					// is false. A dialog result of 100 submits the edits; any other result, or no
					// dialog at all, cancels them.
					if (actionEditor.Changed && !isInitialized && beeDialogs.ShowTaskDialog(FlowChartResources.GetLocalizedTooltip(), FlowChartResources.GetLocalizedMessage(), new string[2] { FlowChartResources.GetLocalizedLabel(), FlowChartResources.GetLocalizedCaption() }, null, "Warning", "Do you want to apply changes to the Strategy?", false, "Never show this message") == 100)
					{
						actionEditor.RaiseSubmit();
					}
					else
					{
						actionEditor.RaiseCancel();
					}
				}
				if (designerState.SidePanel.Controls.Contains(designerState.layoutInfo))
				{
					// Follows the same pattern for the condition editor: a result of 100 calls
					// RefreshCondition, and every other path calls RaiseValueChanged.
					if (designerState.layoutInfo.IsReady && !isInitialized && beeDialogs.ShowTaskDialog(FlowChartResources.GetLocalizedTooltip(), FlowChartResources.GetLocalizedMessage(), new string[2] { FlowChartResources.GetLocalizedLabel(), FlowChartResources.GetLocalizedCaption() }, null, "Warning", "Do you want to apply changes to the Strategy?", false, "Never show this message") == 100)
					{
						designerState.layoutInfo.RefreshCondition();
					}
					else
					{
						designerState.layoutInfo.RaiseValueChanged();
					}
				}
				// An empty or null selection only closes the side panel.
				if (x.Elements == null || x.Elements.Count < 1)
				{
					LayoutDesignerControls(EditorState.None);
					return;
				}
				// Only the first selected element is used. Rectangles need a WorkflowExecutor Tag
				// that has a Strategy; rhomboids take whatever WorkflowCondition their Tag holds,
				// even null.
				RectangleNode rectangleNode = x.Elements[0] as RectangleNode;
				if (rectangleNode != null)
				{
					WorkflowExecutor executor = rectangleNode.Tag as WorkflowExecutor;
					if (executor == null || executor.Strategy == null)
					{
						LayoutDesignerControls(EditorState.None);
						return;
					}
					// An executor without a Manager leaves the layout as it is and also skips the
					// isActive message below.
					if (executor.Manager == null)
					{
						return;
					}
					actionEditor.Node = rectangleNode;
					actionEditor.OriginalExecutor = executor;
					LayoutDesignerControls(EditorState.Action);
				}
				else
				{
					RhomboidNode rhomboidNode = x.Elements[0] as RhomboidNode;
					if (rhomboidNode == null)
					{
						LayoutDesignerControls(EditorState.None);
						return;
					}
					designerState.layoutInfo.Node = rhomboidNode;
					designerState.layoutInfo.Condition = rhomboidNode.Tag as WorkflowCondition;
					LayoutDesignerControls(EditorState.Condition);
				}
				// Reached only after an editor has opened. Clearing the flag posts message 1028
				// once, until isActive is set again.
				if (designerState.isActive)
				{
					designerState.isActive = false;
					UIExtensions.PostMessage(handleRef, 1028u, IntPtr.Zero, IntPtr.Zero);
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// After a connection is made, the palette goes back to Pointer, so the next click does not
		/// draw another connector.
		/// </summary>
		private void OnElementConnected(object m, ElementConnectEventArgs x)
		{
			try
			{
				ShowStatus(string.Empty, true);
				SetPaletteItem(PaletteItem.Pointer);
				RaisePaletteItemSelected(selectedPaletteItem);
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		private void OnElementActivated(object m, BaseElement x)
		{
			try
			{
				ShowStatus(string.Empty, true);
				RhomboidNode rhomboidNode = x as RhomboidNode;
				if (rhomboidNode != null)
				{
					// The new condition is built from currentWorkflow, which is passed by
					// reference.
					rhomboidNode.Tag = new WorkflowCondition(ref currentWorkflow);
					rhomboidNode.OnTooltipNeeded += ConditionTooltipProvider.Instance.GetTooltipText;
				}
				else
				{
					RectangleNode rectangleNode = x as RectangleNode;
					if (rectangleNode != null)
					{
						// The same executor instance is stored as Tag and as WorkflowCounter, so
						// OnElementSelected later finds it. Elements of other types get nothing
						// attached.
						WorkflowExecutor execution = new ExecWorkflowTextMessage(ref currentWorkflow);
						rectangleNode.Tag = execution;
						rectangleNode.WorkflowCounter = execution;
					}
				}
				CurrentItem = PaletteItem.Pointer;
				RaisePaletteItemSelected(PaletteItem.Pointer);
			}
			catch (Exception error)
			{
				zalneBex.Logger.Iceberg.Error(error);
			}
		}

		private void OnElementRemoved(object m, BaseElement x)
		{
			try
			{
				ShowStatus(string.Empty, true);
				if (designerState.SidePanel.Controls.Contains(actionEditor))
				{
					// When the action editor is shown, it closes whichever element was removed;
					// its Node is set to null only when it was the removed node. The condition
					// editor closes only for its own node.
					if (actionEditor.Node == x)
					{
						actionEditor.Node = null;
					}
					LayoutDesignerControls(EditorState.None);
				}
				if (designerState.SidePanel.Controls.Contains(designerState.layoutInfo) && designerState.layoutInfo.Node == x)
				{
					designerState.layoutInfo.Node = null;
					LayoutDesignerControls(EditorState.None);
				}
			}
			catch (Exception error)
			{
				zalneBex.Logger.Iceberg.Error(error);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void SetStatusText(string text)
		{
			try
			{
				ShowStatus(text, false);
			}
			catch (Exception error)
			{
				zalneBex.Logger.Iceberg.Error(error);
			}
		}

		private void OnSaveCompleted(object sender, EventArgs e)
		{
			try
			{
				actionEditor.Save();
				// The saved result replaces both Tag and WorkflowCounter, and its ToString becomes
				// the node label before the node is detached.
				actionEditor.Node.Tag = actionEditor.Result;
				actionEditor.Node.WorkflowCounter = actionEditor.Result;
				actionEditor.Node.setText(actionEditor.Result.ToString());
				actionEditor.Node = null;
				// The editor panel stays enabled only for executor types listed in
				// ExecutorsWithTrades.
				if (actionEditor.Result != null)
				{
					if (WorkflowExecutorClass.ExecutorsWithTrades.Contains(actionEditor.Result.GetType()))
					{
						EnableEditorPanel();
					}
					else
					{
						DisableEditorPanel();
					}
				}
				LayoutDesignerControls(EditorState.None);
			}
			catch (Exception error)
			{
				zalneBex.Logger.Iceberg.Error(error);
			}
		}

		/// <summary>
		/// The label is restored from OriginalExecutor, and the node's Tag is not changed.
		/// </summary>
		private void OnDiscardChanges(object sender, EventArgs e)
		{
			try
			{
				actionEditor.Node.setText(actionEditor.OriginalExecutor.ToString());
				actionEditor.Node = null;
				DisableEditorPanel();
				LayoutDesignerControls(EditorState.None);
				// Message 1026 is posted only when isInitialized is false, matching the condition
				// for the prompt in OnElementSelected.
				if (!isInitialized)
				{
					UIExtensions.PostMessage(handleRef, 1026u, IntPtr.Zero, IntPtr.Zero);
				}
			}
			catch (Exception error)
			{
				zalneBex.Logger.Iceberg.Error(error);
			}
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			try
			{
				// The reload runs first, so Tag and label take the condition as it stands after
				// ReloadCondition.
				designerState.layoutInfo.ReloadCondition();
				designerState.layoutInfo.Node.Tag = designerState.layoutInfo.Condition;
				designerState.layoutInfo.Node.setText(designerState.layoutInfo.Condition.ToString());
				designerState.layoutInfo.Node = null;
				LayoutDesignerControls(EditorState.None);
			}
			catch (Exception error)
			{
				zalneBex.Logger.Iceberg.Error(error);
			}
		}

		private void OnPropertiesCleared(object sender, EventArgs e)
		{
			try
			{
				// Only the label is restored from Condition, and Tag is not reassigned.
				designerState.layoutInfo.Node.setText(designerState.layoutInfo.Condition.ToString());
				designerState.layoutInfo.Node = null;
				LayoutDesignerControls(EditorState.None);
				if (!isInitialized)
				{
					UIExtensions.PostMessage(handleRef, 1027u, IntPtr.Zero, IntPtr.Zero);
				}
			}
			catch (Exception error)
			{
				zalneBex.Logger.Iceberg.Error(error);
			}
		}

		private string GetWorkflowName()
		{
			string empty = string.Empty;
			try
			{
				empty = ((currentWorkflow != null) ? currentWorkflow.Name : string.Empty);
				// While resourceCache is in the side panel, its Title wins over the workflow name.
				// With no workflow, or on an exception, the result is an empty string.
				if (designerState.SidePanel.Controls.Contains(designerState.resourceCache))
				{
					return designerState.resourceCache.Title;
				}
				return empty;
			}
			catch (Exception error)
			{
				zalneBex.Logger.Iceberg.Error(error);
				return string.Empty;
			}
		}
	}
}
