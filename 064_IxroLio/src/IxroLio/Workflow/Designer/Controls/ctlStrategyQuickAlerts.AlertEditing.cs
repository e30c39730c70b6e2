/*
 * Drives the quick-alert grid and its alert dialogs. A cell click either opens the Instrument cell
 * for integer editing or flips the Active flag of the row's WorkflowItem in the Sound column. New
 * alerts are built from a pattern workflow file, given a fresh ID, the current strategy and a
 * suggested name, then edited in frmEditStrategyAlert. On OK they are stored in the extension
 * manager's QuickAlerts and m_fullRedrawRequired is set; on cancel they are disposed. Editing an
 * existing alert opens the same dialog for the first selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Workflow.DataModel.Logic;
using IxroLio.Workflow.Executors;
using galdaLio;
using beeUI.Convertors;
using beeUI;

namespace IxroLio.Workflow.Designer.Controls
{
  public partial class ctlStrategyQuickAlerts : IxroLio.UI.AbstractPartControl
  {
    /// <summary>
    /// Clicks without a row, a column, or a GenericColumnTag on the column are ignored; the tag's
    /// columnID picks the action.
    /// </summary>
    private void OnGridCellClick(object o, GridCellClickEventArgs e)
    {
      if ((e == null) || (e.GridCell == null))
        return;
      if (e.GridCell.GridRow == null)
        return;
      if (e.GridCell.GridColumn == null)
        return;
      var columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
      if (columnTag == null)
        return;
      // Columns other than Instrument and Sound fall through with no action.
      switch ((AlertColumn)columnTag.columnID)
      {
        case AlertColumn.Instrument:
          // Editing is enabled at panel, row and cell level before BeginEdit(true) starts the
          // editor on this one cell.
          e.GridPanel.AllowEdit = true;
          e.GridPanel.ReadOnly = false;
          e.GridCell.GridRow.AllowEdit = true;
          e.GridCell.GridRow.ReadOnly = false;
          e.GridCell.AllowEdit = true;
          e.GridCell.ReadOnly = false;
          e.GridCell.BeginEdit(true);
          return;
        case AlertColumn.Sound:
          // The Sound column toggles Active straight on the row's WorkflowItem without entering
          // edit mode; rows whose Tag is not a WorkflowItem are left unchanged.
          var workflow = e.GridCell.GridRow.Tag as WorkflowItem;
          if (workflow is WorkflowItem)
            workflow.Active = !workflow.Active;
          break;
      }
    }
    private void InitializeColumns()
    {
      // Each tag carries alignment, header, read-only flag and optional editor or render types;
      // only Instrument (integer editor) and Sound (check box) are writable.
      object list = new List<GenericColumnTag>
      {
        //Workflow pattern columns:
        new GenericColumnTag
        {
          Alignment = Alignment.MiddleCenter,
          columnID = AlertColumn.Nr,
          HeaderText = $"Nr.",
          AutoSize = true,
          ReadOnly = true
        },
        new GenericColumnTag
        {
          Alignment = Alignment.MiddleCenter,
          columnID = AlertColumn.Name,
          HeaderText = $"Pattern",
          AutoSize = true,
          ReadOnly = true
        },
        new GenericColumnTag
        {
          Alignment = Alignment.MiddleCenter,
          columnID = AlertColumn.IndicatorCount,
          HeaderText = $"#Ind.",
          AutoSize = true,
          ReadOnly = true
        },
        new GenericColumnTag
        {
          Alignment = Alignment.MiddleLeft,
          columnID = AlertColumn.IndicatorInterval,
          HeaderText = $"Interval",
          AutoSize = true,
          ReadOnly = true
        },
        new GenericColumnTag
        {
          Alignment = Alignment.MiddleRight,
          columnID = AlertColumn.Instrument,
          HeaderText = $"Instrument",
          AutoSize = true,
          ReadOnly = false,
          EditorType = typeof(GridIntegerInputEditControl)
        },
        new GenericColumnTag
        {
          Alignment = Alignment.MiddleCenter,
          columnID = AlertColumn.Sound,
          HeaderText = $"Sound",
          AutoSize = true,
          EditorType = typeof(GridCheckBoxXEditControl),
          RenderType = typeof(GridCheckBoxXEditControl),
          ReadOnly = false
        }
      };
      GenericColumnTag.CreateColumns(alertEditor.superGrid.PrimaryGrid, list as List<GenericColumnTag>, this.Font);
    }
    private WorkflowItem CreateWorkflowItem(out WorkflowCondition newCondition, out ExecWorkflowTextAndSound newActivity)
    {
      // Both outputs are cleared first, so every early return leaves the caller with nulls to
      // test.
      newCondition = null;
      newActivity = null;
      //If the strategy not exists - exit:
      if (strategy == null)
        return null;
      // The pattern is read from
      // CommonApplicationData\IxroLio\Workflow\Workflow.Pattern.DailyChannelBreak.xml.
      object rUserAlertDefaultWorkflow = LoadWorkflowItem(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), $"IxroLio", $"Workflow", $"Workflow.Pattern.DailyChannelBreak.xml"), '\0', 0);
      WorkflowItem.GetItemElements(rUserAlertDefaultWorkflow as WorkflowItem, out newCondition, out newActivity);
      // The item is returned only when it holds both a condition and an activity, so a null item
      // always comes with at least one null output.
      if (newCondition == null)
        return null;
      if (newActivity == null)
        return null;
      (rUserAlertDefaultWorkflow as WorkflowItem).ID = Guid.NewGuid();
      //...Set the strategy first!!!
      (rUserAlertDefaultWorkflow as WorkflowItem).SetStrategy(ref strategy);
      // After the fresh Guid and the strategy are set, the item takes the strategy's suggested
      // name.
      if (strategy != null)
        (rUserAlertDefaultWorkflow as WorkflowItem).Name = strategy.GetSuggestedName();
      return (rUserAlertDefaultWorkflow as WorkflowItem);
    }
    private void OnEditStrategyClick(object sender, EventArgs e)
    {
      //Special variables:
      WorkflowItem rUserAlertWorkflow;
      WorkflowCondition condition;
      ExecWorkflowTextAndSound activity;
      // Nothing happens unless the strategy has a WorkflowExtension whose Manager and QuickAlerts
      // exist.
      if (strategy == null)
        return;
      //Check for the QuickAlert extension existence!
      var myExt = (strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension);
      if (myExt == null)
        return;
      if (myExt.Manager == null)
        return;
      if (myExt.Manager.QuickAlerts == null)
        return;
      //Now we are ready to run the Quick Alerts form:
      rUserAlertWorkflow = CreateWorkflowItem(out condition, out activity);
      // Testing the outputs is enough: CreateWorkflowItem returns a non-null item exactly when
      // both are set.
      if (condition == null)
        return;
      if (activity == null)
        return;
      using (frmEditStrategyAlert oForm = new frmEditStrategyAlert())
      {
        oForm.Condition = condition;
        oForm.Executor = activity;
        if (oForm.ShowDialog() == DialogResult.OK)
        {
          rUserAlertWorkflow.Active = true;
          // The new Guid makes this normally an add; if the key were present, the update delegate
          // would replace the entry with this item.
          myExt.Manager.QuickAlerts.AddOrUpdate(rUserAlertWorkflow.ID, rUserAlertWorkflow, (id, existing) => rUserAlertWorkflow);
          this.m_fullRedrawRequired = true;
        }//...on OK
        else
          rUserAlertWorkflow.Dispose();
      }//...using
    }
    /// <summary>
    /// Only the first GridRow among the selected rows is handled; every path inside the loop
    /// returns after it.
    /// </summary>
    private void ApplyAlertsToRows(object sender, EventArgs e)
    {
      WorkflowCondition condition;
      ExecWorkflowTextAndSound activity;
      if (alertEditor.superGrid.PrimaryGrid.GetSelectedRows() == null)
        return;
      //Edit the first selected Quick Alert!
      foreach (GridElement oElement in alertEditor.superGrid.PrimaryGrid.GetSelectedRows())
      {
        var oRow = oElement as GridRow;
        if (!(oRow is GridRow))
          continue;
        object tag = oRow.Tag as WorkflowItem;
        WorkflowItem.GetItemElements((tag as WorkflowItem), out condition, out activity);
        // A row whose item lacks a condition or activity ends the method without a dialog.
        if (condition == null)
          return;
        if (activity == null)
          return;
        using (frmEditStrategyAlert oForm = new frmEditStrategyAlert())
        {
          oForm.Condition = condition;
          oForm.Executor = activity;
          // The dialog result is ignored and no redraw flag is set.
          oForm.ShowDialog();
        }//...using - end of Alert edit
        return;
      }
    }

  }//...partial class
}//...namespace
