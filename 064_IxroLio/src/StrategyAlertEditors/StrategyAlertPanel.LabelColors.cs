/*
 * Keeps the alert panel's editor controls and labels in step with their checkboxes and with the
 * workflow item's order place mode. Each checkbox-driven refresh paints its label in the condition
 * editor's ForeColor when the box is checked and in its BackColor when it is not, so an unchecked
 * condition's label blends into the background. SetEditorsEnabled locks or unlocks the inputs and,
 * on unlock, reruns two of these refreshes so dependent inputs follow their checkboxes.
 * OnPlaceModeSelected confirms a place mode change with a prompt and can roll the combo back.
 * Every method catches any exception and logs it through Logger.Iceberg.Error instead of letting
 * it escape a UI event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using IxroLio.Workflow.Designer.Resources;

namespace StrategyAlertEditors
{
    internal sealed partial class StrategyAlertPanel : UserControl
    {
        /// <summary>
        /// Passing true disables the editors. Unlocking does not set quantityInput and
        /// maxSpreadInput to true directly; the two refresh calls enable them only when their
        /// controlling checkbox is checked.
        /// </summary>
        private void SetEditorsEnabled(bool locked)
        {
            try
            {
                conditionEditor.NameTextBox.Enabled = !locked;
                firstLimitInput.Enabled = !locked;
                placeModeCombo.Enabled = !locked;
                conditionEditor.OnScreenCheckBox.Enabled = !locked;
                conditionEditor.VisibleCheckBox.Enabled = !locked;
                conditionEditor.EnabledCheckBox.Enabled = !locked;
                conditionEditor.ReadOnlyCheckBox.Enabled = !locked;
                bidAskCheck.Enabled = !locked;

                if (locked)
                {
                    quantityInput.Enabled = false;
                    maxSpreadInput.Enabled = false;
                }
                else
                {
                    RefreshConditionLabelColor(null, null);
                    RefreshPriceLabelColor(null, null);
                }
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        /// <summary>
        /// Returns early when the condition editor has no workflow item, because there is no
        /// current mode to compare against.
        /// </summary>
        private void OnPlaceModeSelected(object sender, EventArgs e)
        {
            try
            {
                if (conditionEditor.WorkflowItem == null)
                {
                    return;
                }

                ComboItem selected = placeModeCombo.SelectedItem as ComboItem;
                // With no selected item the combo is forced to index 1, and an item with a null
                // Value forces index 2, in both cases without prompting.
                if (selected == null)
                {
                    placeModeCombo.SelectedIndex = 1;
                    return;
                }
                if (selected.Value == null)
                {
                    placeModeCombo.SelectedIndex = 2;
                    return;
                }

                AutoOrdersPlaceMode mode = (AutoOrdersPlaceMode)selected.Value;
                // If the chosen mode already matches the workflow item's mode, there is nothing to
                // confirm.
                if (frmEditStrategyAlert.GetOrdersPlaceMode(conditionEditor.WorkflowItem, 'Ɏ', 'ɲ') == mode)
                {
                    return;
                }

                Logger.Iceberg.Info(frmEditStrategyAlert.DecodeString(null, 5, 1340963478));

                // A dialog result of 100 keeps the new selection and only logs; any other result
                // falls through and restores the previous selection.
                if (IxroLio.Workflow.Designer.Properties.Resources.PromptTaskDialog<string, string, IWin32Window, string, string, string>(
                        ctlWorkflowProperties.GetHeaderText(),
                        ctlWorkflowProperties.GetCaption(),
                        new string[] { ctlWorkflowProperties.GetTooltip(), ctlWorkflowProperties.GetTitle() },
                        null,
                        frmEditStrategyAlert.DecodeString(null, 8, 1340963031),
                        frmEditStrategyAlert.DecodeString(null, 7, 1340963032),
                        false,
                        frmEditStrategyAlert.DecodeString(null, 3, 1340963036),
                        141,
                        '\u008B') == 100)
                {
                    Logger.Iceberg.Info(ctlStrategyQuickAlerts.DecodeString(null, 465020864, 1));
                    return;
                }

                // Rolls the combo back to the workflow item's current mode, mapping mode values 0,
                // 1 and 2 to the same combo indices. Any other value leaves the new selection in
                // place.
                switch ((int)frmEditStrategyAlert.GetOrdersPlaceMode(conditionEditor.WorkflowItem, 'Ĥ', 'Ę'))
                {
                    case 0:
                        placeModeCombo.SelectedIndex = 0;
                        break;
                    case 1:
                        placeModeCombo.SelectedIndex = 1;
                        break;
                    case 2:
                        placeModeCombo.SelectedIndex = 2;
                        break;
                }
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RefreshConditionLabelColor(object sender, EventArgs e)
        {
            try
            {
                // quantityInput is usable only while VisibleCheckBox is checked, and
                // conditionLabel's colour follows the same box.
                quantityInput.Enabled = conditionEditor.VisibleCheckBox.Checked;
                conditionLabel.ForeColor = conditionEditor.VisibleCheckBox.Checked ? conditionEditor.ForeColor : conditionEditor.BackColor;
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RefreshPriceLabelColor(object sender, EventArgs e)
        {
            try
            {
                // maxSpreadInput and priceLabel follow bidAskCheck in the same way that
                // quantityInput and conditionLabel follow VisibleCheckBox.
                maxSpreadInput.Enabled = bidAskCheck.Checked;
                priceLabel.ForeColor = bidAskCheck.Checked ? conditionEditor.ForeColor : conditionEditor.BackColor;
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyStateColor(object sender, EventArgs e)
        {
            try
            {
                // MaximumLabel belongs to the condition editor itself but takes its colour from
                // OnScreenCheckBox.
                conditionEditor.MaximumLabel.ForeColor = conditionEditor.OnScreenCheckBox.Checked ? conditionEditor.ForeColor : conditionEditor.BackColor;
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RefreshVolumeLabelColor(object sender, EventArgs e)
        {
            try
            {
                // percentLabel follows EnabledCheckBox.
                percentLabel.ForeColor = conditionEditor.EnabledCheckBox.Checked ? conditionEditor.ForeColor : conditionEditor.BackColor;
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        private void RefreshTimeLabelColor(object sender, EventArgs e)
        {
            try
            {
                // secondsLabel follows ReadOnlyCheckBox.
                secondsLabel.ForeColor = conditionEditor.ReadOnlyCheckBox.Checked ? conditionEditor.ForeColor : conditionEditor.BackColor;
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(exc);
            }
        }

        /// <summary>
        /// Returns the enum's default value when nothing is selected, when the item's Value is null
        /// or when the cast throws. A caller therefore cannot tell these cases apart from a genuine
        /// selection of the default mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private AutoOrdersPlaceMode GetSelectedPlaceMode()
        {
            try
            {
                // A selected item that is not a ComboItem also yields null here and takes the
                // default path.
                ComboItem cbItem = placeModeCombo.SelectedItem as ComboItem;
                if (cbItem == null)
                {
                    return default(AutoOrdersPlaceMode);
                }
                if (cbItem.Value == null)
                {
                    return default(AutoOrdersPlaceMode);
                }
                else
                {
                    return (AutoOrdersPlaceMode)cbItem.Value;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return default(AutoOrdersPlaceMode);
            }
        }

        /// <summary>
        /// Reports whether at least one of the five condition checkboxes is checked: the four on
        /// the condition editor or bidAskCheck. An exception while reading them yields false.
        /// </summary>
        private bool IsAnyConditionChecked()
        {
            try
            {
                if (conditionEditor.OnScreenCheckBox.Checked ||
                    conditionEditor.VisibleCheckBox.Checked ||
                    conditionEditor.EnabledCheckBox.Checked ||
                    conditionEditor.ReadOnlyCheckBox.Checked)
                {
                    return true;
                }
                return bidAskCheck.Checked;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return false;
            }
        }
    }
}
