/*
 * Rebuilds the two selectors of a strategy alert input for the chosen source kind. The switch
 * clears, fills or disables the first combo box from the state reached through
 * alertState.PrimaryCondition. The layout step then puts either the second combo box or the
 * numeric value input into cell (1, 3) of the layout and parks the other control on this control.
 * After that, PopulateSourceItems fills the second selector and alertState.AllowEdit is set. Any
 * exception is logged and swallowed, so callers see no failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using beeUI;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using zalneBex;
using IxroLio.Workflow;
using QuickAlertControls = IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts;
using QuickAlertResources = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts;
using FlowChartResources = IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner;
using DesignerResources = IxroLio.Workflow.Designer.Properties.Resources;

namespace StrategyAlertEditors
{
    internal sealed partial class StrategyAlertEditor : UserControl
    {
        /// <summary>
        /// If any of the four controls is null, the method returns before touching anything. In
        /// that case AllowEdit is not set and PopulateSourceItems is not called.
        /// </summary>
        private void RefreshStrategyInputs(WorkflowItemSource eSourceType, ComboBoxEx XBox, ComboBoxEx YBox, beeDoubleInput ValueInput, beeTableLayoutPanel MainLayout)
        {
            try
            {
                if (XBox == null ||
                    YBox == null ||
                    ValueInput == null ||
                    MainLayout == null)
                    return;

                // Only the custom value case sets this, so every other source, including unknown
                // ones, places the second selector in the layout.
                bool bXIndIsSelected = false;

                // Written against another version's enum (XMLSecurityQuery, Indicator, StrategyPerformance_ProfitAll,
                // XMLFundamentalQuery): each case is mapped by its body, the old name kept in its section comment.
                switch(eSourceType)
                {
                    //Stock XML queries (XMLSecurityQuery: the strategy's securities)
                    case WorkflowItemSource.AssetsProperties:
                        QuickAlertResources.SetControlEnabled<Control>(XBox, !this.alertState.ShowBorder, 1005, 994);
                        // The list is cleared before it is refilled, so calling this again does
                        // not stack up duplicate entries.
                        QuickAlertControls.GetComboItems<ComboBoxEx>(XBox, 405, '\u01CF').Clear();

                        // Each step of the chain from PrimaryCondition to Securities is checked
                        // for null. If any step is null, the list stays empty and no item is
                        // selected.
                        if (this.alertState.PrimaryCondition != null &&
                            QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.PrimaryCondition, 476, 454) != null &&
                            QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.PrimaryCondition, 940, 950), 1016, 974) != null &&
                            QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.PrimaryCondition, 608, 634), 315, 269).Securities != null)
                        {
                            foreach (Object o in QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.PrimaryCondition, 803, 825), 257, 311).Securities)
                            {
                                // Only objects that are Security instances are added. Any other
                                // object in Securities is skipped.
                                if (o as Security != null)
                                    QuickAlertControls.GetComboItems<ComboBoxEx>(XBox, 552, '\u0272').Add(o as Security);
                            }

                            // One more entry, from a decoded string, is added after the
                            // securities. So the list holds at least one item whenever the chain
                            // above is non-null. For example, two securities give three entries.
                            QuickAlertControls.GetComboItems<ComboBoxEx>(XBox, 1012, '\u03AE').Add(QuickAlertResources.DecodeString(null, 465020700, 5));
                        }

                        // Index 0 is selected only when the list has items, so an empty list never
                        // gets an out-of-range selection. With two securities, the first security
                        // is selected.
                        if (QuickAlertControls.GetComboItems<ComboBoxEx>(XBox, 640, '\u02DA').Count > 0)
                            FlowChartResources.SetSelectedIndex<ListControl>(XBox, 0, 585, 561);

                        QuickAlertResources.SetControlEnabled<Control>(XBox, true, 1012, 1019);
                        break;
                    //Indicators (Indicator: the typed value)
                    case WorkflowItemSource.CustomValue:
                        // This flag is the only input that chooses the branch of the layout swap
                        // below.
                        bXIndIsSelected = true;
                        QuickAlertControls.GetComboItems<ComboBoxEx>(XBox, 995, '\u03B9').Clear();
                        QuickAlertResources.SetControlEnabled<Control>(XBox, false, 577, 590);
                        break;
                    //Trading systems (StrategyPerformance_ProfitAll: the strategy's properties)
                    case WorkflowItemSource.StrategyProperties:
                        // This source offers nothing in the first box, so the box is left empty
                        // and disabled.
                        QuickAlertControls.GetComboItems<ComboBoxEx>(XBox, 58, '`').Clear();
                        QuickAlertResources.SetControlEnabled<Control>(XBox, false, 912, 927);
                        break;
                    //Financial XML queries (XMLFundamentalQuery: the other workflow items)
                    case WorkflowItemSource.WorkflowsProperties:
                        QuickAlertResources.SetControlEnabled<Control>(XBox, !this.alertState.ShowBorder, 441, 438);
                        QuickAlertControls.GetComboItems<ComboBoxEx>(XBox, 612, '\u2C3E').Clear();

                        if (this.alertState.PrimaryCondition != null &&
                            QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.PrimaryCondition, 1016, 994) != null &&
                            StrategyAlertPanel.GetItemManager<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.PrimaryCondition, 43, 49), 994, '\u0399') != null &&
                            StrategyAlertPanel.GetItemManager<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.PrimaryCondition, 649, 659), 20, 'o').Items != null)
                        {
                            // The Items dictionary is copied into a new Dictionary, so the loop
                            // walks a snapshot of the entries as they are at this point.
                            Dictionary<Guid, WorkflowItem> dItems = new Dictionary<Guid, WorkflowItem>(StrategyAlertPanel.GetItemManager<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.PrimaryCondition, 562, 552), 930, '\u03D9').Items);

                            foreach(KeyValuePair<Guid, WorkflowItem> p in dItems)
                            {
                                // Null values and the item that owns PrimaryCondition are skipped,
                                // so the condition's own item is never offered. For example, with
                                // items A and B where A is the owner, only B is listed.
                                // Enumeration order of the dictionary is not guaranteed.
                                if (p.Value != null &&
                                    p.Value != QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.PrimaryCondition, 747, 753))
                                    QuickAlertControls.GetComboItems<ComboBoxEx>(XBox, 757, '\u02AF').Add(p.Value);
                            }
                        }

                        // The same guard as for securities: the first entry is selected only if
                        // anything was added.
                        if (QuickAlertControls.GetComboItems<ComboBoxEx>(XBox, 787, '\u0349').Count > 0)
                            FlowChartResources.SetSelectedIndex<ListControl>(XBox, 0, 605, 549);
                        break;
                    // An unknown source leaves the first box's items and enabled state as they
                    // were.
                    default:
                        break;
                } // END: SWITCH

                // For a custom value the value input takes cell (1, 3) and the second selector is
                // parked on this control. Otherwise the second selector takes the cell and the
                // value input is parked. The Contains checks make repeated calls safe to run, and
                // a control is taken out of one parent before it is added to the other.
                if (bXIndIsSelected)
                {
                    DesignerResources.SetControlState<Control>(YBox, false, '\u00E4', '\u0098');

                    if (QuickAlertControls.GetTableControls<TableLayoutPanel>(MainLayout, 599, 518).Contains(YBox))
                        QuickAlertControls.GetTableControls<TableLayoutPanel>(MainLayout, 932, 1013).Remove(YBox);

                    if (!this.Controls.Contains(YBox))
                        this.Controls.Add(YBox);

                    if (this.Controls.Contains(ValueInput))
                        this.Controls.Remove(ValueInput);

                    if (!MainLayout.Controls.Contains(ValueInput))
                        MainLayout.Controls.Add(ValueInput, 1, 3);

                    // Fill docking makes the value input take up the whole cell it was placed in.
                    ValueInput.Dock = DockStyle.Fill;
                    ValueInput.Visible = true;
                }
                else
                {
                    // The input is hidden before it moves to this control, so it does not show
                    // while parked outside the layout.
                    ValueInput.Visible = false;

                    if (MainLayout.Controls.Contains(ValueInput))
                        MainLayout.Controls.Remove(ValueInput);

                    if (!this.Controls.Contains(ValueInput))
                        this.Controls.Add(ValueInput);

                    if (this.Controls.Contains(YBox))
                        this.Controls.Remove(YBox);

                    if (!MainLayout.Controls.Contains(YBox))
                        MainLayout.Controls.Add(YBox, 1, 3);

                    // Only Visible is set here. YBox keeps whatever Dock value it already had.
                    YBox.Visible = true;
                }

                // This runs after the layout swap in every branch. So the second selector is
                // filled even when it has just been parked for a custom value.
                PopulateSourceItems(eSourceType, YBox);

                // This line is reached only when no exception was thrown. So editing is allowed
                // only after a complete refresh.
                this.alertState.AllowEdit = true;
            }
            catch(Exception e)
            {
                // The exception is logged and not rethrown. If the failure came before the line
                // above, AllowEdit keeps its previous value.
                Logger.Iceberg.Error(e);
            }
        }
    }
}
