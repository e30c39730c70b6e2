/*
 * Fills property pickers for an alert's two operands, reads each operand's current numeric value,
 * and colours that value's label by which way it moved. Each operand is a fixed set of controls
 * (source combo, item combo, property combo, manual value input, value label), and the
 * source-change handlers and RecalculateValues must pass the same set for the same operand.
 * ResolveOperandValue either reads the manual input or looks the chosen property up in a security,
 * the condition's strategy context, or a workflow item. ApplyValueColor compares the result with
 * the operand's last value, kept in firstValue or Threshold, and then stores the new one.
 */
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using StrategyAlertEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Workflow.Designer
{
	public partial class frmEditStrategyAlert : MetroForm
	{
		/// <summary>
		/// Only the numeric properties are listed, and the first entry is selected when any exist.
		/// For assets and strategies each entry is a ComboItem holding the cleaned header text and
		/// the enum key, sorted by header text. For workflows the raw enum values are added, sorted
		/// by enum name. A source with no case here, such as CustomValue, leaves the combo as it
		/// was, without clearing it.
		/// </summary>
		private void PopulateSourceItems(WorkflowItemSource source, ComboBoxEx itemCombo)
		{
			switch (source)
			{
			case WorkflowItemSource.AssetsProperties:
				{
					IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(itemCombo, 571, 'ɡ').Clear();
					// The headers are sorted by display text before filtering, so the list reads
					// alphabetically to the user rather than in enum order.
					IEnumerator<KeyValuePair<Security.Properties, string>> enumerator = Enumerable.OrderBy<KeyValuePair<Security.Properties, string>, string>(Security.PropertiesHeaders, (KeyValuePair<Security.Properties, string> pair) => pair.Value).GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							KeyValuePair<Security.Properties, string> keyValuePair = enumerator.Current;
							if (!Security.NumericProperties.Contains(keyValuePair.Key))
							{
								continue;
							}
							// The enum key is stored as the item's value; ResolveOperandValue
							// casts ComboItem.Value back to Security.Properties, so the two must
							// stay in step.
							beeUI.ComboItem comboItem = new beeUI.ComboItem(IxroLio.Workflow.Designer.Properties.Resources.CleanItemText<string>(keyValuePair.Value, 220, 223), keyValuePair.Key);
							IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(itemCombo, 806, 'ͼ').Add(comboItem);
						}
					}
					finally
					{
						if (enumerator != null)
						{
							enumerator.Dispose();
						}
					}
					if (IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(itemCombo, 843, '̑').Count > 0)
					{
						IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.SetSelectedIndex<ListControl>(itemCombo, 0, 503, 399);
					}
					return;
				}
			case WorkflowItemSource.StrategyProperties:
				{
					IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(itemCombo, 4, '^').Clear();
					IEnumerator<KeyValuePair<StrategyContext.Properties, string>> enumerator2 = Enumerable.OrderBy<KeyValuePair<StrategyContext.Properties, string>, string>(StrategyContext.PropertiesHeaders, (KeyValuePair<StrategyContext.Properties, string> pair) => pair.Value).GetEnumerator();
					try
					{
						while (enumerator2.MoveNext())
						{
							KeyValuePair<StrategyContext.Properties, string> keyValuePair2 = enumerator2.Current;
							if (!StrategyContext.NumericProperties.Contains(keyValuePair2.Key))
							{
								continue;
							}
							beeUI.ComboItem comboItem2 = new beeUI.ComboItem(IxroLio.Workflow.Designer.Properties.Resources.CleanItemText<string>(keyValuePair2.Value, 50, 49), keyValuePair2.Key);
							IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(itemCombo, 920, 'ς').Add(comboItem2);
						}
					}
					finally
					{
						if (enumerator2 != null)
						{
							enumerator2.Dispose();
						}
					}
					if (IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(itemCombo, 7, ']').Count > 0)
					{
						IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.SetSelectedIndex<ListControl>(itemCombo, 0, 136, 240);
					}
					return;
				}
			case WorkflowItemSource.WorkflowsProperties:
				{
					IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(itemCombo, 783, '͕').Clear();
					List<WorkflowItem.Properties> list = new List<WorkflowItem.Properties>();
					// Workflow properties are added as bare enum values, not ComboItems, because
					// ResolveOperandValue casts propertyCombo.SelectedItem straight to
					// WorkflowItem.Properties for this source.
					foreach (WorkflowItem.Properties item in (WorkflowItem.Properties[])StrategyAlertPanel.GetEnumValues<Type>(typeof(WorkflowItem.Properties), 'ȃ', 'Ȃ'))
					{
						if (WorkflowItem.NumericProperties.Contains(item))
						{
							list.Add(item);
						}
					}
					foreach (WorkflowItem.Properties item2 in Enumerable.OrderBy<WorkflowItem.Properties, string>(list, (WorkflowItem.Properties property) => property.ToString()))
					{
						itemCombo.Items.Add(item2);
					}
					if (itemCombo.Items.Count > 0)
					{
						itemCombo.SelectedIndex = 0;
					}
					return;
				}
			}
		}

		/// <summary>
		/// Passes the first operand's controls; RecalculateValues reads the same set through
		/// ResolveOperandValue.
		/// </summary>
		private void OnFirstSourceChanged(object sender, EventArgs e)
		{
			WorkflowItemSource source = (WorkflowItemSource)StrategyAlertEditor.GetSelectedItem<ComboBox>(SourceCombo, 162, 212);
			UpdateSourceOptions(source, SecurityCombo, PrimaryMarketCombo, alertOptions.minValueInput, alertOptions.buttonLayoutPanel);
		}

		/// <summary>
		/// Passes the second operand's controls, the set whose value is tracked in Threshold.
		/// </summary>
		private void OnSecondSourceChanged(object sender, EventArgs e)
		{
			WorkflowItemSource source = (WorkflowItemSource)StrategyAlertEditor.GetSelectedItem<ComboBox>(SourceTypeCombo, 1013, 899);
			UpdateSourceOptions(source, OptionCombo, ExpiryCombo, alertOptions.ResourceTools, alertOptions.valueLayoutPanel);
		}

		/// <summary>
		/// Returns NaN, leaving the label untouched, if any control is null. Otherwise it takes the
		/// manual input when that control is active, or reads the selected property from the
		/// selected source. The label shows the number, or is blanked when the result is NaN, such
		/// as when no security, property or owning strategy context is found.
		/// </summary>
		private static double ResolveOperandValue(WorkflowCondition workflowCondition, ComboBoxEx sourceCombo, ComboBoxEx itemCombo, ComboBoxEx propertyCombo, beeDoubleInput valueInput, Label valueLabel)
		{
			double num = double.NaN;
			if (sourceCombo == null || itemCombo == null || propertyCombo == null || valueInput == null || valueLabel == null)
			{
				return num;
			}
			// An active manual input takes priority over any source selection, whatever the combos
			// hold.
			if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<Control>(valueInput, 27, '\u000E'))
			{
				num = IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetDoubleValue<DoubleInput>(valueInput, 'ȥ', 592);
			}
			else
			{
				// With nothing selected, the source is treated as CustomValue, which matches no case
				// below, so the result stays NaN.
				WorkflowItemSource source = (StrategyAlertEditor.GetSelectedItem<ComboBox>(sourceCombo, 309, 323) != null) ? ((WorkflowItemSource)StrategyAlertEditor.GetSelectedItem<ComboBox>(sourceCombo, 1005, 923)) : WorkflowItemSource.CustomValue;
				switch (source)
				{
				case WorkflowItemSource.AssetsProperties:
					{
						beeUI.ComboItem propertyItem = StrategyAlertEditor.GetSelectedItem<ComboBox>(propertyCombo, 666, 748) as beeUI.ComboItem;
						if (propertyItem != null)
						{
							Security security = StrategyAlertEditor.GetSelectedItem<ComboBox>(itemCombo, 839, 817) as Security;
							if (security != null)
							{
								num = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.ConvertToDoubleValue<object>(security.PropertiesMap[(Security.Properties)propertyItem.Value](), '͆', 868);
							}
						}
						break;
					}
				case WorkflowItemSource.StrategyProperties:
					{
						beeUI.ComboItem propertyItem2 = StrategyAlertEditor.GetSelectedItem<ComboBox>(propertyCombo, 601, 559) as beeUI.ComboItem;
						// Strategy values need the condition, because the strategy context comes
						// from the workflow item that owns it; a null condition yields NaN.
						if (propertyItem2 != null && workflowCondition != null)
						{
							WorkflowItem ownerItem = IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOwnerItem<WorkflowCondition>(workflowCondition, 815, 821);
							if (ownerItem != null)
							{
								StrategyContext strategyContext = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(ownerItem, 271, 313);
								if (strategyContext != null)
								{
									num = calneVo.Extensions.ConvertToDouble(strategyContext.PropertiesMap[(StrategyContext.Properties)propertyItem2.Value]());
								}
							}
						}
						break;
					}
				case WorkflowItemSource.WorkflowsProperties:
					{
						WorkflowItem workflowItem = itemCombo.SelectedItem as WorkflowItem;
						if (workflowItem != null)
						{
							WorkflowItem.Properties property = (WorkflowItem.Properties)propertyCombo.SelectedItem;
							num = calneVo.Extensions.ConvertToDouble(workflowItem.PropertiesMap[property]());
						}
						break;
					}
				}
			}
			if (double.IsNaN(num))
			{
				valueLabel.Text = string.Empty;
			}
			else
			{
				// Invariant culture keeps the decimal separator the same whatever the user's
				// locale.
				valueLabel.Text = num.ToString("R2", CultureInfo.InvariantCulture);
			}
			return num;
		}

		/// <summary>
		/// Rising values get normalColor and falling ones accentColor. An unchanged value, or one
		/// where either number is reported invalid, gets alertOptions.borderColor. For example, a
		/// previous 10 and a new 12 give normalColor, and a following 12 gives borderColor.
		/// </summary>
		private void ApplyValueColor(Label label, double value, ref double previousValue)
		{
			if (label == null)
			{
				return;
			}
			Color color = alertOptions.borderColor;
			if (!IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsInvalidNumber(previousValue, 'ƽ', 'ǀ') && !IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsInvalidNumber(value, '\u0083', 'þ'))
			{
				if (value > previousValue)
				{
					color = normalColor;
				}
				else if (value < previousValue)
				{
					color = accentColor;
				}
			}
			label.ForeColor = color;
			// The new value is stored even when it is invalid, so the first reading after an
			// invalid one always shows the default colour.
			previousValue = value;
		}

		private void MarkChanged(object sender, EventArgs e)
		{
			alertOptions.isEnabled = true;
		}

		private void RecalculateValues(object sender, EventArgs e)
		{
			double num = default(double);
			double num2 = default(double);
			// The refresh timer is stopped while both operands are read and restarted in the
			// finally block, so a failing read never leaves it off.
			IxroLio.Workflow.Designer.Resources.ctlConditionEditor.SetTimerEnabled<Timer>(alertOptions.refreshTimer, false, 'ɝ', 614);
			try
			{
				num = ResolveOperandValue(condition, SourceCombo, SecurityCombo, PrimaryMarketCombo, alertOptions.minValueInput, alertOptions.titleLabel);
				num2 = ResolveOperandValue(condition, SourceTypeCombo, OptionCombo, ExpiryCombo, alertOptions.ResourceTools, secondValueLabel);
				// Colours are applied only after both values resolve; if either read throws, the
				// catch swallows it and both labels keep their previous colours.
				ApplyValueColor(alertOptions.titleLabel, num, ref firstValue);
				ApplyValueColor(secondValueLabel, num2, ref Threshold);
			}
			catch
			{
			}
			finally
			{
				alertOptions.refreshTimer.Enabled = true;
			}
		}

		/// <summary>
		/// Focuses the first of SecurityCombo and PrimaryMarketCombo that IsControlActive reports,
		/// passing it to IsControlReady; if neither is active, the manual value input takes focus.
		/// </summary>
		private void FocusFirstOperand(object sender, EventArgs e)
		{
			if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<Control>(SecurityCombo, 6, '\u0012'))
			{
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(SecurityCombo, 88, 17);
				return;
			}
			if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<Control>(PrimaryMarketCombo, 468, 'ǁ'))
			{
				IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(PrimaryMarketCombo, 412, 469);
				return;
			}
			alertOptions.minValueInput.Focus();
		}
	}
}
