/*
 * Edits, formats and commits numeric cost values in a SuperGrid, and keeps two check boxes in
 * opposite states. When a cost cell enters edit mode, its value is loaded into a double input
 * editor whose display format is built from the value's decimal digits. When editing ends, the
 * editor's value is written back to the cell. Cell display uses the same format prefix but without
 * the extra digit. Each check box handler mirrors the other box while that box's handler is
 * briefly detached.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using SymbolManager;
using System;
using System.ComponentModel;
using System.Globalization;

namespace ComboEditing
{
	internal sealed partial class BrokerCostsWizardForm : MetroForm
	{
        private void OnCostCellEditBegin(object m, GridEditEventArgs @as)
		{
            object obj = null;

            // If any part of the event is missing, there is nothing to set up.
            if ((@as == null) || (@as.GridCell == null) || (@as.EditControl == null))
            {
                return;
            }
            obj = @as.EditControl as beeGridDoubleInputEditControl;
            if (obj != null)
            {
                beeGridDoubleInputEditControl obj2 = obj as beeGridDoubleInputEditControl;
                // Values down to -1 are accepted, with no upper bound.
                obj2.MinValue = -1.0;
                obj2.MaxValue = double.PositiveInfinity;
                double num = 0.0;
                if (@as.GridCell.Value != null)
                {
                    try
                    {
                        // Unboxing fails unless the cell holds a boxed double. For example, a
                        // boxed int 5 throws, and the editor starts at 0.
                        num = (double)@as.GridCell.Value;
                    }
                    catch
                    {
                        num = 0.0;
                    }
                }
                obj2.EditorValue = num;
                ((DoubleInput)(obj2)).Value = num;
                // The editor's format allows one more digit than the value currently has.
                obj2.DisplayFormat = FormSymbolManager.FormatCurrency + (num.GetDecimalDigits() + 1);
            }
        }


        private void OnCostCellEditEnd(object m, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs @as)
		{
            object obj = null;
            // Only double input editors are written back. Any other editor leaves the cell
            // unchanged.
            if (((@as != null) && (@as.EditControl != null) && (@as.EditControl.EditorValue != null) && (@as.GridCell != null)) && ((obj = (@as.EditControl as beeGridDoubleInputEditControl)) != null))
            {
                @as.GridCell.Value = ((DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl)(obj)).EditorValue;
                @as.Cancel = false;
            }
        }

        private void FormatCostCellValue(object m, DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs @as)
		{
            double num = 0.0;
            if ((@as != null) && (@as.GridCell != null) && (@as.GridCell.Value != null))
            {
                int num2 = 0;
                try
                {
                    num = (double)@as.GridCell.Value;
                }
                catch
                {
                    num = 0.0;
                }
                num2 = num.GetDecimalDigits();
                // The invariant culture keeps the decimal separator independent of the machine's
                // settings.
                @as.FormattedValue = num.ToString(FormSymbolManager.FormatCurrency + num2.ToString(), CultureInfo.InvariantCulture);
            }
        }


        private void OnPrimaryCheckChanged(object m, EventArgs @as)
		{
            // Detaching first stops the change on the other box from calling back into this pair
            // of handlers. For example, checking the active box unchecks the alternate one.
            this.brokerCosts.alternateCheckBox.CheckedChanged -= this.OnSecondaryCheckChanged;
            this.brokerCosts.alternateCheckBox.Checked = !this.activeCheckBox.Checked;
            this.brokerCosts.alternateCheckBox.CheckedChanged += this.OnSecondaryCheckChanged;
        }


        private void OnSecondaryCheckChanged(object m, EventArgs @as)
		{
            this.activeCheckBox.CheckedChanged -= this.OnPrimaryCheckChanged;
            this.activeCheckBox.Checked = !this.brokerCosts.alternateCheckBox.Checked;
            this.activeCheckBox.CheckedChanged += this.OnPrimaryCheckChanged;
        }

        protected override void Dispose(bool m)
		{
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (m)
            {
                IContainer container = this.components;
                if (container != null)
                {
                    container.Dispose();
                }
            }
            base.Dispose(m);
        }


    }
}
