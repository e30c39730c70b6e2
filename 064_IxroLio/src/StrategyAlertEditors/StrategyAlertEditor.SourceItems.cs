/*
 * Builds the condition rows of a strategy alert editor. When a source combo changes, the matching
 * handler reads the selected WorkflowItemSource and passes it, with that row's operator, item and
 * value controls, to RefreshStrategyInputs. PopulateSourceItems fills a property combo with the
 * numeric properties of the asset, strategy or workflow source. EvaluateConditionValue then reads
 * the chosen item and property, turns the current value into a double and shows it in a label.
 * Every method logs exceptions and does not rethrow them, so a failing event handler leaves the
 * form open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Workflow;
using DesignerControls = IxroLio.Workflow.Designer.Controls;
using DesignerProperties = IxroLio.Workflow.Designer.Properties;
using DesignerResources = IxroLio.Workflow.Designer.Resources;

namespace StrategyAlertEditors
{
    internal sealed partial class StrategyAlertEditor : UserControl
    {
        /// <summary>
        /// Fills the property combo with only the numeric properties of the chosen source, sorted
        /// by display text. A custom value has no case, so for it the combo is left as it was. Any
        /// exception is logged and the combo may be left partly filled.
        /// </summary>
        private void PopulateSourceItems(WorkflowItemSource source, ComboBoxEx combo)
        {
            try
            {
                switch (source)
                {
                    // Asset properties come from Security.PropertiesHeaders, a map from property
                    // key to header text, so each combo entry wraps the key and shows cleaned
                    // header text.
                    case WorkflowItemSource.AssetsProperties:
                        DesignerControls.ctlStrategyQuickAlerts.GetComboItems(combo, 211, '\u0089').Clear();

                        // Sorting happens before filtering, so the combo lists the numeric subset
                        // in header-text order.
                        foreach (KeyValuePair<Security.Properties, string> header in Security.PropertiesHeaders.OrderBy(r => r.Value))
                        {
                            if (Security.NumericProperties.Contains(header.Key))
                            {
                                // The ComboItem stores the Security.Properties key as its value,
                                // and EvaluateConditionValue later casts it back to index
                                // Security.PropertiesMap.
                                object obj = new beeUI.ComboItem(DesignerProperties.Resources.CleanItemText(header.Value, 45, 46), header.Key);

                                DesignerControls.ctlStrategyQuickAlerts.GetComboItems(combo, 28, 'F').Add(obj as beeUI.ComboItem);
                            }
                        }

                        // The first entry is selected only when at least one numeric property was
                        // added, which keeps an empty combo unselected.
                        if (DesignerControls.ctlStrategyQuickAlerts.GetComboItems(combo, 126, '$').Count > 0)
                        {
                            DesignerResources.ctlFlowChartDesigner.SetSelectedIndex<ListControl>(combo, 0, 692, 716);
                        }
                        break;
                    // This follows the asset branch but uses StrategyContext headers, so its items
                    // carry StrategyContext.Properties keys.
                    case WorkflowItemSource.StrategyProperties:
                        DesignerControls.ctlStrategyQuickAlerts.GetComboItems(combo, 743, '\u02BD').Clear();

                        foreach (KeyValuePair<StrategyContext.Properties, string> header in StrategyContext.PropertiesHeaders.OrderBy(r => r.Value))
                        {
                            if (StrategyContext.NumericProperties.Contains(header.Key))
                            {
                                object obj = new beeUI.ComboItem(DesignerProperties.Resources.CleanItemText(header.Value, 411, 408), header.Key);

                                DesignerControls.ctlStrategyQuickAlerts.GetComboItems(combo, 811, '\u0371').Add((beeUI.ComboItem)obj);
                            }
                        }

                        if (DesignerControls.ctlStrategyQuickAlerts.GetComboItems(combo, 681, '\u02F3').Count > 0)
                        {
                            DesignerResources.ctlFlowChartDesigner.SetSelectedIndex<ListControl>(combo, 0, 275, 363);
                        }
                        break;
                    // Unlike the other branches, this one adds raw WorkflowItem.Properties enum
                    // values rather than ComboItem wrappers, and EvaluateConditionValue reads them
                    // back by casting SelectedItem directly.
                    case WorkflowItemSource.WorkflowsProperties:
                        DesignerControls.ctlStrategyQuickAlerts.GetComboItems(combo, 22, 'L').Clear();
                        List<WorkflowItem.Properties> list = new List<WorkflowItem.Properties>();

                        // There is no header map for workflow items, so every enum value is tested
                        // against NumericProperties and the matches are collected first.
                        foreach (WorkflowItem.Properties property in Enum.GetValues(typeof(WorkflowItem.Properties)))
                        {
                            if (WorkflowItem.NumericProperties.Contains(property))
                            {
                                list.Add(property);
                            }
                        }

                        // Ordering uses each value's GetDescription() text, so the list is sorted
                        // by description and not by enum order.
                        foreach (WorkflowItem.Properties property in list.OrderBy(r => r.GetDescription()))
                        {
                            combo.Items.Add(property);
                        }

                        if (combo.Items.Count > 0)
                        {
                            // After the clear no item is selected, so setting index 0 changes the
                            // selection and raises the combo's SelectedIndexChanged event.
                            combo.SelectedIndex = 0;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Handles a change of the first condition row's source and rebuilds that row's operator,
        /// second combo, threshold input and layout for the new source.
        /// </summary>
        private void OnFirstSourceChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected item is unboxed as a WorkflowItemSource. If nothing is selected the
                // unboxing throws, and the catch below logs the exception.
                WorkflowItemSource workflowItemSource = (WorkflowItemSource)GetSelectedItem<ComboBox>(alertState.FirstCombo, 106, 28);
                RefreshStrategyInputs(workflowItemSource, OperatorComboBox, alertState.SecondCombo, ThresholdInput, alertState.SecondLayout);
            }
            catch (Exception ex)
            {
                DesignerResources.ctlFlowChartDesigner.GetLogger(822, 815).Error(ex);
            }
        }

        /// <summary>
        /// Handles a change of the second row's source, taken from ActionComboBox. It refreshes the
        /// third and fourth combos, the limit input and LayoutPanel.
        /// </summary>
        private void OnSecondSourceChanged(object sender, EventArgs e)
        {
            try
            {
                WorkflowItemSource workflowItemSource = (WorkflowItemSource)GetSelectedItem<ComboBox>(ActionComboBox, 104, 30);
                RefreshStrategyInputs(workflowItemSource, alertState.ThirdCombo, alertState.FourthCombo, LimitInput, LayoutPanel);
            }
            catch (Exception ex)
            {
                DesignerResources.ctlFlowChartDesigner.GetLogger(885, 876).Error(ex);
            }
        }

        /// <summary>
        /// Returns NaN when no value can be resolved. The label is cleared when the result is NaN
        /// and set to the formatted number when it is not. If an exception is thrown the label is
        /// left as it was.
        /// </summary>
        private static double EvaluateConditionValue(WorkflowCondition condition, ComboBoxEx sourceCombo, ComboBoxEx itemCombo, ComboBoxEx propertyCombo, beeDoubleInput valueInput, Label valueLabel)
        {
            double d;

            try
            {
                // NaN is the "no value" marker. Any branch that cannot resolve its item or
                // property leaves it unchanged, and the label is cleared at the end.
                double value = double.NaN;

                // All controls must exist and a source must be selected even for sources that
                // ignore some of them. The early return skips the label update entirely.
                if (sourceCombo == null
                    || GetSelectedItem<ComboBox>(sourceCombo, 261, 371) == null
                    || itemCombo == null
                    || propertyCombo == null
                    || valueInput == null
                    || valueLabel == null)
                {
                    return value;
                }

                switch ((WorkflowItemSource)GetSelectedItem<ComboBox>(sourceCombo, 606, 552))
                {
                    // The value comes from two combos: the property key from the ComboItem in
                    // propertyCombo, and the Security instance from itemCombo.
                    case WorkflowItemSource.AssetsProperties:
                        beeUI.ComboItem securityProperty = GetSelectedItem<ComboBox>(propertyCombo, 380, 266) as beeUI.ComboItem;

                        if (securityProperty != null)
                        {
                            Security security = GetSelectedItem<ComboBox>(itemCombo, 823, 833) as Security;

                            if (security != null)
                            {
                                // PropertiesMap returns a getter for the key, and calling it reads
                                // the security's current value before conversion. For example, a
                                // numeric property reading 12.5 gives 12.5.
                                value = DesignerResources.ctlStrategyQuickAlerts.ConvertToDoubleValue<object>(
                                    security.PropertiesMap[(Security.Properties)securityProperty.Value](), 'G', 101);
                            }
                        }
                        break;
                    // For a typed number, the input is read only when the helper reports it
                    // active. Otherwise the result stays NaN.
                    case WorkflowItemSource.CustomValue:
                        if (DesignerResources.frmEditStrategyAlert.IsControlActive<Control>(valueInput, 853, '\u0300'))
                        {
                            value = DesignerResources.ctlWorkflowProperties.GetDoubleValue<DoubleInput>(valueInput, '\u02AE', 731);
                        }
                        break;
                    // itemCombo is not consulted here. The strategy context is reached through the
                    // condition's owner workflow item, so a null condition, owner or context
                    // yields NaN.
                    case WorkflowItemSource.StrategyProperties:
                        beeUI.ComboItem strategyProperty = GetSelectedItem<ComboBox>(propertyCombo, 800, 854) as beeUI.ComboItem;

                        if (strategyProperty != null && condition != null)
                        {
                            var owner = DesignerControls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(condition, 709, 735);

                            if (owner != null)
                            {
                                var context = DesignerResources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(owner, 275, 293);

                                if (context != null)
                                {
                                    value = DesignerResources.ctlStrategyQuickAlerts.ConvertToDoubleValue<object>(
                                        context.PropertiesMap[(StrategyContext.Properties)strategyProperty.Value](), '\u033E', 796);
                                }
                            }
                        }
                        break;
                    case WorkflowItemSource.WorkflowsProperties:
                        WorkflowItem workflowItem = GetSelectedItem<ComboBox>(itemCombo, 655, 761) as WorkflowItem;

                        if (workflowItem != null)
                        {
                            // This cast expects the raw enum values that the workflow branch of
                            // PopulateSourceItems put in the combo.
                            WorkflowItem.Properties property = (WorkflowItem.Properties)propertyCombo.SelectedItem;
                            value = calneVo.Extensions.ConvertToDouble(workflowItem.PropertiesMap[property]());
                        }
                        break;
                }

                if (double.IsNaN(value))
                {
                    valueLabel.Text = string.Empty;
                }
                else
                {
                    // Formatting uses the invariant culture, so the separators do not depend on
                    // the user's regional settings.
                    valueLabel.Text = value.ToString(DesignerResources.ctlStrategyQuickAlerts.DecodeString(null, 465020648, 1), CultureInfo.InvariantCulture);
                }

                d = value;
            }
            catch (Exception ex)
            {
                // The exception is logged and NaN is returned, so callers treat a failed read the
                // same as a missing value.
                Logger.Iceberg.Error(ex);
                d = double.NaN;
            }

            return d;
        }
    }
}
