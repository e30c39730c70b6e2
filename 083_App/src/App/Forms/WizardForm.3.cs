/*
 * Edits and displays double values in SuperGrid cells, keeps two option checkboxes in opposite
 * states, and disposes the form's components. The begin-edit handler seeds the double editor from
 * the cell and sets its bounds and currency display format. The end-edit handler writes the
 * editor's value back into the cell. The formatting handler renders stored values in fixed-point
 * form with the invariant culture.
 */
using System;
using System.Globalization;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Forms
{
    internal sealed partial class WizardForm : MetroForm
    {
        // edit a super grid cell
        private void OnGridDoubleEditBegin(object sender, GridEditEventArgs e)
        {
            if (e?.GridCell == null || e.EditControl == null)
            {
                return;
            }

            // Only the double input editor is configured; any other edit control is left
            // unchanged.
            if (e.EditControl is beeGridDoubleInputEditControl _tbEditController)
            {
                _tbEditController.MaxValue = double.PositiveInfinity; // set maximum value
                _tbEditController.MinValue = -1; // set minimum value

                var value = 0.0;
                if (e.GridCell.Value != null)
                {
                    try
                    {
                        // This is an unboxing cast, so a boxed value that is not exactly a double
                        // (an int, for instance) throws and the editor starts at 0.0.
                        value = (double)e.GridCell.Value;
                    }
                    catch
                    {
                        value = 0.0;
                    }
                }

                // Example: if GetDecimalDigits returns 2, the display format becomes "C3".
                _tbEditController.EditorValue = value;
                _tbEditController.Value = value;
                // and increment digits based on number of decimals already used
                _tbEditController.DisplayFormat = "C" + (value.GetDecimalDigits() + 1);
            }
        }

        private void OnGridDoubleEditEnd(object sender, GridEditEventArgs e)
        {
            if (e?.EditControl?.EditorValue == null || e.GridCell == null)
            {
                return;
            }

            if (e.EditControl is beeGridDoubleInputEditControl _tbEditController)
            {
                // The cell takes whatever object EditorValue holds, not a converted double.
                e.GridCell.Value = _tbEditController.EditorValue;
                e.Cancel = false;
            }
        }

        private void OnGridCellFormatting(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e?.GridCell == null)
            {
                return;
            }

            if (e.GridCell.Value == null)
            {
                return;
            }

            var value = 0.0;
            try
            {
                value = (double)e.GridCell.Value;
            }
            catch
            {
                value = 0.0;
            }

            int decimals = value.GetDecimalDigits();
            // Example: decimals of 2 gives "F2", so the text always uses a period as separator,
            // whatever the user's culture.
            e.FormattedValue = value.ToString("F" + decimals.ToString(), CultureInfo.InvariantCulture);
        }

        private void SyncFirstCheckWithSecond(object sender, EventArgs e)
        {
            // Detaching the opposite handler stops this assignment from re-entering it through its
            // CheckedChanged event.
            checkOptions.ApplyCheckBox.CheckedChanged -= SyncSecondCheckWithFirst;
            checkOptions.ApplyCheckBox.Checked = !checkOptions.EnableCheckBox.Checked;
            checkOptions.ApplyCheckBox.CheckedChanged += SyncSecondCheckWithFirst;
        }

        private void SyncSecondCheckWithFirst(object sender, EventArgs e)
        {
            checkOptions.EnableCheckBox.CheckedChanged -= SyncFirstCheckWithSecond;
            checkOptions.EnableCheckBox.Checked = !checkOptions.ApplyCheckBox.Checked;
            checkOptions.EnableCheckBox.CheckedChanged += SyncFirstCheckWithSecond;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // The components container is null when the designer created none.
                components?.Dispose();
            }
            base.Dispose(isDisposing);
        }
    }
}
