/*
 * Part of a user control that hosts a flow-chart designer and its side editors, covering teardown,
 * custom window messages and the edit and arrange commands its hosts call. Dispose detaches this
 * control's handlers from the designer and disposes the action editor, layout info and resource
 * cache held in designerState. WndProc handles five message numbers just above WM_USER itself and
 * passes every other message to the base class. Each public command method acts on
 * designerState.Designer or a side editor, and each catches exceptions and logs them through
 * Logger.Iceberg instead of letting them reach the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;
using IxroLio.Workflow.Designer.Controls;
using IxroLio.Workflow.Designer.Editors;
using IxroLio.Workflow.Diagram;
using StrategyAlertEditors;
using beeUI;
using zalneBex;

namespace IxroLio.Workflow.Designer
{
	public partial class ctlFlowChartDesigner : UserControl
	{
		#region Designer Events

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Designer handlers are detached only when a designer exists; each call passes a
				// delegate for one of this control's handlers (connect, select, add, delete, mouse
				// and status), so the designer keeps no delegate pointing back here.
				if (designerState.Designer != null)
				{
					StrategyAlertEditor.UpdateElementConnected(designerState.Designer, new IxroLio.Workflow.Diagram.Designer.ElementConnectEventHandler(OnElementConnected), 504, 399);
					IxroLio.Workflow.Designer.Resources.ctlConditionEditor.RemoveElementSelection(designerState.Designer, new IxroLio.Workflow.Diagram.Designer.ElementSelectionEventHandler(OnElementSelected), 1014, '\u03ED');
					StrategyAlertPanel.RemoveElementAddedHandler(designerState.Designer, new IxroLio.Workflow.Diagram.Designer.ElementCreatedEventHandler(OnElementActivated), '\u00B5', 197);
					IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.UnsubscribeElementDeleted(designerState.Designer, new IxroLio.Workflow.Diagram.ElementDeletedEventHandler(OnElementRemoved), 131, 133);
					IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.RemoveMouseUpHandler(designerState.Designer, new MouseEventHandler(HandleDesignerMouseDown), '5', 88);
					StrategyAlertEditor.DetachStatusMessage(designerState.Designer, new IxroLio.Workflow.Diagram.StatusMessageDelegate(SetStatusText), 707, 704);
				}

				// The action editor is unhooked from the designer and from OnDiscardChanges and
				// OnSaveCompleted before it is disposed, and the field is nulled so a second
				// Dispose call skips this block.
				if (actionEditor != null)
				{
					actionEditor.Designer = null;
					actionEditor.OnCancel -= OnDiscardChanges;
					actionEditor.OnSubmit -= OnSaveCompleted;
					actionEditor.Dispose();
					actionEditor = null;
				}

				// The layout info's reference to the designer is cleared before the layout info is
				// disposed, and the field is nulled like the others.
				if (designerState.layoutInfo != null)
				{
					designerState.layoutInfo.DiagramDesigner = null;
					designerState.layoutInfo.AddValueChanged(new EventHandler<EventArgs>(OnPropertiesCleared));
					designerState.layoutInfo.AddStatusChanged(new EventHandler<EventArgs>(OnPropertiesChanged));
					designerState.layoutInfo.Dispose();
					designerState.layoutInfo = null;
				}

				if (designerState.resourceCache != null)
                {
					designerState.resourceCache.Dispose();
					designerState.resourceCache = null;
                }

				if (components != null)
				{
					components.Dispose();
					components = null;
				}
			}

			// This runs on both the disposing and finalizer paths, because it only drops a managed
			// reference and disposes nothing.
			if (currentWorkflow != null)
			{
				currentWorkflow = null;
			}

			base.Dispose(disposing);
		}

		#endregion
		#region WndProc
		protected override void WndProc(ref Message m)
		{
			// Message numbers 1025 to 1029 lie just above WM_USER (1024); each handled case
			// returns without calling base.WndProc, so the base control never sees them.
			switch ((uint)m.Msg)
			{
				case 1025:
					IxroLio.Workflow.Designer.Resources.ctlConditionEditor.RepaintControl(actionEditor, 537, '\u024F');
					StrategyAlertPanel.RefreshControl(actionEditor, 577, 559);
					return;
				case 1026:
					ShowStatus(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetLocalizedText(), true);
					return;
				case 1027:
					ShowStatus(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetLocalizedTextWithKeyUpdate(), true);
					return;
				// The first click goes to a designer point converted to screen coordinates; 1029
				// is posted rather than sent, so the click at the current cursor position runs
				// only after this message has finished and the queue reaches it.
				case 1028:
					frmEditStrategyAlert.ClickAtPosition(IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.ToScreenPoint(designerState.Designer, new Point(1, 1), 899, '\u03F8'), 307, '\u012B');
					UIExtensions.PostMessage(handleRef, 1029u, IntPtr.Zero, IntPtr.Zero);
					return;
				case 1029:
					UIExtensions.MouseClickAtPosition(Cursor.Position);
					return;
				default:break;
			}

			// All other messages get normal UserControl processing.
			base.WndProc(ref m);
		}
		#endregion

		#region situation interval panel to be changed
		// AutoSizePanels
		public void AutoSizePanels()
		{
			try
			{
				// The resource cache is shrunk by one pixel, the control is refreshed, and the
				// width is restored, so 300 becomes 299 and then 300 again; the temporary change
				// makes the panels lay out again before Invalidate and Update repaint.
				int sWidth = designerState.resourceCache.Width;

				designerState.resourceCache.Width = sWidth - 1;

				StrategyAlertPanel.RefreshControl(this, 301, 322);
				StrategyAlertPanel.RefreshControl(this, 538, 618);

				designerState.resourceCache.Width = sWidth;
				Invalidate();
				Update();
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		#endregion

		#region situation to be changed

		// TerminateEdit
		public void TerminateEdit()
		{
			try
			{
				// Nothing happens when no workflow is being edited.
				if (currentWorkflow != null)
				{
					// The resource cache is saved only while it is hosted in the side panel.
					if (designerState.SidePanel.Controls.Contains(designerState.resourceCache))
						designerState.resourceCache.SaveToItem();

					// After any save, the workflow is marked as no longer being edited and the
					// designer's chart name is reloaded from the workflow's item name.
					frmEditStrategyAlert.SetItemEditing(currentWorkflow, false, '\u01E0', '\u01D7');
					designerState.Designer.ChartName = IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetItemName(currentWorkflow, 821, 852);
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		// SaveChanges
		public void SaveChanges()
		{
			try
			{
				// Each editor is committed only if IsControlActive reports it active, in the order
				// action editor, layout info, resource cache; an exception in one skips the later
				// ones, because the single catch ends the method.
				if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive(actionEditor, 791, '\u0302'))
					actionEditor.RaiseSubmit();

				if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive(designerState.layoutInfo, 635, '\u026E'))
					designerState.layoutInfo.RefreshCondition();
				if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive(designerState.resourceCache, 993, '\u03F4'))
					designerState.resourceCache.SaveToItem();
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		// CancelChanges
		public void CancelChanges()
		{
			try
			{
				// Unlike SaveChanges, this never touches the resource cache; only the action
				// editor and layout info receive their cancel or value-changed calls, each only
				// when active.
				if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive(actionEditor, 307, '\u0126'))
					actionEditor.RaiseCancel();

				if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive(designerState.layoutInfo, 93, 'H'))
					designerState.layoutInfo.RaiseValueChanged();
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		#endregion

		#region Workflow Actions
		//Bring to front
		//
		// logger added for error checking
		//
		public void Action_BringToFrontElements()
		{
			try
			{
				// if nothing is selected - nothing to do here
				if (designerState.Designer.Document.SelectedElements.Count == 1)
				{
					// The block runs only when exactly one element is selected, so with none or
					// several selected nothing is moved.
					designerState.Designer.Document.BringToFrontElement(designerState.Designer.Document.SelectedElements[0]);

					// Refresh repaints the designer so the new stacking order shows at once.
					designerState.Designer.Refresh();
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		// Send to back
		//
		// logger added for error checking
		//
		public void Action_SendToBackElements()
		{
			try
			{
				// if nothing is selected - nothing to do here
				if (designerState.Designer.Document.SelectedElements.Count == 1)
				{
					// Same single-selection rule as bring to front.
					designerState.Designer.Document.SendToBackElement(designerState.Designer.Document.SelectedElements[0]);

					designerState.Designer.Refresh();
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		// Move Up
		//
		// logger added for error checking
		//
		public void Action_MoveUp()
		{
			try
			{
				// if nothing is selected - nothing to do here
				if (designerState.Designer.Document.SelectedElements.Count == 1)
				{
					// Same single-selection rule; only the one selected element moves.
					designerState.Designer.Document.MoveUpElement(designerState.Designer.Document.SelectedElements[0]);

					designerState.Designer.Refresh();
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		// Move Down
		//
		// logger added for error checking
		//
		public void Action_MoveDown()
		{
			try
			{
				// if nothing is selected - nothing to do here
				if (designerState.Designer.Document.SelectedElements.Count == 1)
				{
					// Same single-selection rule; only the one selected element moves.
					designerState.Designer.Document.MoveDownElement(designerState.Designer.Document.SelectedElements[0]);

					designerState.Designer.Refresh();
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		// Cut
		//
		// logger added for error checking
		//
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public void Action_Cut()
		{
			try
			{
				// Cut, Paste and Delete all go through ProcessEditCommand on the designer and
				// differ only in the numeric arguments, while Copy calls the designer's Copy
				// directly.
				IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.ProcessEditCommand(designerState.Designer, 573, 553);
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		// Copy
		//
		// logger added for error checking
		//
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public void Action_Copy()
		{
			try
			{
				designerState.Designer.Copy();
			}
			catch (Exception e)
			{
				// A failed copy is only logged, so the caller cannot tell whether anything was
				// copied.
				Logger.Iceberg.Error(e);
			}
		}

		// Paste
		//
		// logger added for error checking
		//
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public void Action_Paste()
		{
			try
			{
				IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.ProcessEditCommand(designerState.Designer, 691, 678);
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		// Delete
		//
		// logger added for error checking
		//
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public void Action_DeleteSelected()
		{
			try
			{
				IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.ProcessEditCommand(designerState.Designer, 872, 894);
			}
			catch (Exception e)
			{
				// A failure is logged and swallowed, so the caller gets no signal that the delete
				// did not happen.
				Logger.Iceberg.Error(e);
			}
		}
		#endregion
		#endregion
	}
}
