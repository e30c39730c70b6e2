/*
 * Shows, edits and stores the double values of a super grid's cells, and keeps two check boxes
 * from being enabled while the other is checked. The format handler and the edit-beginning handler
 * both unbox the cell value as a double and fall back to 0 if that fails. Editing goes through a
 * double input control whose value is written back to the cell when editing ends.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Globalization;

namespace SecurityGrid
{
    internal sealed partial class WizardForm : MetroForm
    {
        private void BeeSuperGrid1_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e?.GridCell != null && e.GridCell.Value != null)
            {
                double val = 0;
                try
                {
                    // The unboxing cast works only on a boxed double, so a boxed int or a string
                    // throws here and the cell is shown as 0.
                    val = (double)e.GridCell.Value;
                }
                catch { val = 0; }
                // Decimal places follow GetDecimalDigits for the value, and the invariant culture
                // keeps separators the same on every machine.
                e.FormattedValue = $"{val.ToString("N" + val.GetDecimalDigits(), CultureInfo.InvariantCulture)}";
            }
        }

        private void BeeSuperGrid1_GridEditBeginning(object sender, GridEditEventArgs e)
        {
            if (e?.GridCell != null && e.EditControl is beeGridDoubleInputEditControl control)
            {
                double val = 0;
                if (e.GridCell.Value != null)
                {
                    try
                    {
                        val = (double)e.GridCell.Value;
                    }
                    catch
                    {
                        val = 0;
                    }
                }
                control.MinValue = -1;
                control.MaxValue = double.PositiveInfinity;
                control.EditorValue = val;
                control.Value = val;
                // The editor shows one more decimal place than the formatted cell does.
                control.DisplayFormat = "N" + (val.GetDecimalDigits() + 1);
            }
        }

        private void BeeSuperGrid1_GridEditEnding(object sender, GridEditEventArgs e)
        {
            if (e?.EditControl?.EditorValue != null && e.GridCell != null && e.EditControl is beeGridDoubleInputEditControl control)
            {
                // The value is stored only when the control is the double input control and its
                // editor value is not null. Otherwise this handler leaves the cell unchanged.
                e.GridCell.Value = control.EditorValue;
                e.Cancel = false;
            }
        }

        private void CheckBoxXNonOttimale_CheckedChanged(object sender, EventArgs e)
        {
            // While ႳႰ is checked, ႳႷ is disabled. Its handler is detached only for the length of
            // this change.
            this.ႳႷ.CheckedChanged -= new EventHandler(this.checkBoxXTick_CheckedChanged);
            this.ႳႷ.Enabled = !ႳႰ.Checked;
            this.ႳႷ.CheckedChanged += new EventHandler(this.checkBoxXTick_CheckedChanged);
        }

        private void checkBoxXTick_CheckedChanged(object sender, EventArgs e)
        {
            this.ႳႰ.CheckedChanged -= new EventHandler(this.CheckBoxXNonOttimale_CheckedChanged);
            this.ႳႰ.Enabled = !ႳႷ.Checked;
            this.ႳႰ.CheckedChanged += new EventHandler(this.CheckBoxXNonOttimale_CheckedChanged);
        }

        protected override void Dispose(bool m)
        {
            // ႠႷ.Components is disposed only when m is true, meaning the call came from Dispose()
            // and not from a finalizer.
            if (m && ႠႷ.Components != null)
            {
                ႠႷ.Components.Dispose();
            }
            base.Dispose(m);
        }

    }
}
