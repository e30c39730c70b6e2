/*
 * Drives the operand editors of a strategy alert condition. UpdateSourceOptions reacts to a chosen
 * source kind: it refills the first list and puts either the second combo box or the numeric input
 * into the shared table cell. It then fills the second list through PopulateSourceItems.
 * LoadOperandEditors then selects the entries that match a saved operand, so it expects
 * UpdateSourceOptions to have filled the lists first. Both methods read the form's condition
 * field.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using StrategyAlertEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using beeUI;

namespace IxroLio.Workflow.Designer
{
  public partial class frmEditStrategyAlert : MetroForm
  {
		#region Methods (2) 

    /// <summary>
    /// Rebuilds cbx1 and swaps the cell editor for the chosen source. If any editor is null it
    /// returns early and changes nothing.
    /// </summary>
    private void UpdateSourceOptions(WorkflowItemSource operandSource, ComboBoxEx cbx1, ComboBoxEx cbx2, beeDoubleInput ctlDoubleInput, beeTableLayoutPanel tlpOperand)
    {
      if ((cbx1 == null) ||
          (cbx2 == null) ||
          (ctlDoubleInput == null) ||
          (tlpOperand == null))
      {
        return;
      }

      // Only the CustomValue case sets this flag, and the flag decides which control occupies the
      // operand cell below.
      bool isDoubleValue = false;
      switch (operandSource)
      {
        case WorkflowItemSource.AssetsProperties:
          {
            cbx1.Items.Clear();
            if ((condition != null) && (condition.Owner != null))
            {
              StrategyContext context = Resources.ctlStrategyQuickAlerts.GetStrategyContext(condition.Owner, 70, 112);
              if ((context != null) && (context.Securities != null))
              {
                foreach (object securityObj in context.Securities)
                {
                  if (securityObj is Security)
                  {
                    cbx1.Items.Add(securityObj as Security);
                  }
                }

                // Added after the securities only when a context with a Securities collection
                // exists. This entry is not a Security, so code that reads cbx1.SelectedItem can
                // receive either type.
                cbx1.Items.Add(Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020697, 0));
              }
            }

            // Selecting the first entry keeps a valid selection after a refill. An empty list is
            // left with no selection.
            if (cbx1.Items.Count > 0)
            {
              cbx1.SelectedIndex = 0;
            }
            cbx1.Enabled = true;
          }
          break;
        // Strategy properties need no source item, so the list is emptied and disabled.
        case WorkflowItemSource.StrategyProperties:
          cbx1.Items.Clear();
          cbx1.Enabled = false;
          break;
        case WorkflowItemSource.WorkflowsProperties:
          {
            cbx1.Items.Clear();
            if ((condition != null) &&
                (condition.Owner != null) &&
                (condition.Owner.Manager != null) &&
                (condition.Owner.Manager.Items != null))
            {
              // Iterates over a copy rather than the manager's own dictionary. Null entries and
              // the owner itself are skipped, so a workflow is never offered as its own source.
              // For example, a manager holding the owner, one null entry and two others lists two
              // items.
              Dictionary<Guid, WorkflowItem> strategies = new Dictionary<Guid, WorkflowItem>(condition.Owner.Manager.Items);
              foreach (KeyValuePair<Guid, WorkflowItem> strategyKvp in strategies)
              {
                if (strategyKvp.Value == null)
                {
                  continue;
                }

                if (strategyKvp.Value == condition.Owner)
                {
                  continue;
                }

                cbx1.Items.Add(strategyKvp.Value);
              }
            }

            if (cbx1.Items.Count > 0)
            {
              cbx1.SelectedIndex = 0;
            }
          }
          break;
        case WorkflowItemSource.CustomValue:
          isDoubleValue = true;
          cbx1.Items.Clear();
          cbx1.Enabled = false;
          break;
      }

      // The unused editor is hidden, taken out of tlpOperand and parked in the form's Controls.
      // The used editor goes the opposite way. The Contains checks let this run repeatedly without
      // adding a control twice.
      if (isDoubleValue)
      {
        cbx2.Visible = false;
        if (tlpOperand.Controls.Contains(cbx2))
        {
          tlpOperand.Controls.Remove(cbx2);
        }
        if (!Controls.Contains(cbx2))
        {
          Controls.Add(cbx2);
        }
        if (Controls.Contains(ctlDoubleInput))
        {
          Controls.Remove(ctlDoubleInput);
        }
        if (!tlpOperand.Controls.Contains(ctlDoubleInput))
        {
          // Column 1, row 2 is the cell that both editors share, so exactly one of them sits there
          // after the swap.
          tlpOperand.Controls.Add(ctlDoubleInput, 1, 2);
        }
        ctlDoubleInput.Dock = DockStyle.Fill;
        ctlDoubleInput.Visible = true;
      }
      else
      {
        ctlDoubleInput.Visible = false;
        if (tlpOperand.Controls.Contains(ctlDoubleInput))
        {
          tlpOperand.Controls.Remove(ctlDoubleInput);
        }
        if (!Controls.Contains(ctlDoubleInput))
        {
          Controls.Add(ctlDoubleInput);
        }
        if (Controls.Contains(cbx2))
        {
          Controls.Remove(cbx2);
        }
        if (!tlpOperand.Controls.Contains(cbx2))
        {
          tlpOperand.Controls.Add(cbx2, 1, 2);
        }
        cbx2.Visible = true;
      }

      // Runs for every source kind, including CustomValue, after the layout swap.
      PopulateSourceItems(operandSource, cbx2);
      alertOptions.isEnabled = true;
    }

    /// <summary>
    /// Selects the editors to match a saved operand. The lists should already be filled for
    /// operand.SourceType, because these lookups only select existing entries. Does nothing if the
    /// operand or any editor is null.
    /// </summary>
    private void LoadOperandEditors(WorkflowOperand operand, ComboBoxEx cbxSource, ComboBoxEx cbxWorkflowItems, ComboBoxEx cbxProperty, beeDoubleInput ctlDoubleInput)
    {
      if ((operand == null) ||
          (cbxSource == null) ||
          (cbxWorkflowItems == null) ||
          (cbxProperty == null) ||
          (ctlDoubleInput == null))
      {
        return;
      }

      // The source combo is assumed to hold WorkflowItemSource values directly, since the enum
      // itself is assigned as the selection.
      cbxSource.SelectedItem = operand.SourceType;
      switch (operand.SourceType)
      {
        case WorkflowItemSource.AssetsProperties:
          {
            Security.Properties securityProperty = (Security.Properties)operand.Property;
            if ((condition != null) && (condition.Owner != null))
            {
              StrategyContext context = Resources.ctlStrategyQuickAlerts.GetStrategyContext(condition.Owner, 169, 159);
              if (context != null)
              {
                // Finds the saved security by id in the current context. If no security matches,
                // the list's existing selection is kept.
                Security workflowOperandSecurity = StrategyAlertPanel.FindSecurityInContext(context, StrategyAlertEditor.GetSourceSecurityId(operand, 730, 697), 682, 744);
                if (workflowOperandSecurity != null)
                {
                  cbxWorkflowItems.SelectedItem = workflowOperandSecurity;
                }
              }
            }

            // Property entries are ComboItem wrappers, so the loop matches on the wrapped enum
            // value and then selects the wrapper itself.
            foreach (ComboItem item in cbxProperty.Items)
            {
              if ((item != null) && ((Security.Properties)item.Value == securityProperty))
              {
                cbxProperty.SelectedItem = item;
                break;
              }
            }
          }
          break;
        case WorkflowItemSource.StrategyProperties:
          {
            StrategyContext.Properties strategyProperty = (StrategyContext.Properties)operand.Property;
            foreach (ComboItem item in cbxProperty.Items)
            {
              if ((item != null) && ((StrategyContext.Properties)item.Value == strategyProperty))
              {
                cbxProperty.SelectedItem = item;
                break;
              }
            }
          }
          break;
        case WorkflowItemSource.WorkflowsProperties:
          {
            WorkflowItem workflow = null;
            if ((condition != null) &&
                (condition.Owner != null) &&
                (condition.Owner.Manager != null) &&
                (condition.Owner.Manager.Items != null) &&
                (condition.Owner.Manager.Items.TryGetValue(operand.SourceWorkflowID, out workflow)) &&
                (workflow != null))
            {
              cbxWorkflowItems.SelectedItem = workflow;
            }

            // Unlike the other cases, the value is assigned directly, so this only selects
            // something if cbxProperty holds the operand's Property object itself.
            cbxProperty.SelectedItem = operand.Property;
          }
          break;
        case WorkflowItemSource.CustomValue:
          // Property must hold a boxed double for this unboxing cast to succeed. A NaN value is
          // shown as 0: NaN gives 0, while 12.5 gives 12.5.
          double doubleValue = (double)operand.Property;
          if (double.IsNaN(doubleValue))
          {
            ctlDoubleInput.Value = 0d;
          }
          else
          {
            ctlDoubleInput.Value = doubleValue;
          }
          break;
      }
    }

    #endregion Methods 
  }
}
