/*
 * Handles inline editing of security cells in a grid. ConfigureCellEditor runs when a cell editor
 * opens. It reads the property id from the column tag and the security from the row tag, cancels
 * the edit when the editing rules forbid it, and sets the editor's display format.
 * ValidateEditedPrice checks an entered value against an EditValueKind and reports acceptance
 * through args.Cancel. FilterDecimalKey turns a typed comma or period into the current culture's
 * decimal separator.
 */
namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        private static bool ValidateEditedPrice(DevComponents.DotNetBar.SuperGrid.GridEditEventArgs args, CtlStrategyMixedLegs.EditValueKind kind, ref double value)
        {
            if (args == null || args.EditControl == null)
            {
                return false;
            }

            // Zeroed first so that a failed cast leaves the caller's value at 0 when false is
            // returned.
            value = 0.0d;
            try
            {
                value = (double)args.EditControl.EditorValue;
            }
            catch
            {
                return false;
            }

            // Cleared before the kind checks, so any earlier cancel does not carry over.
            args.Cancel = false;

            if (kind == EditValueKind.Unrestricted)
            {
                args.Cancel = false;
            }

            if (kind == EditValueKind.Positive)
            {
                // Zero and anything below double.Epsilon are rejected: 0.0 cancels the edit, while
                // 0.01 passes.
                args.Cancel = value < double.Epsilon;
            }

            if (kind == EditValueKind.NonNegative)
            {
                args.Cancel = value < 0.0d;
            }

            // Returns true only when the value was read and no kind check cancelled the edit.
            return !args.Cancel;
        }

        private void FilterDecimalKey(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                // Uses the first character of the culture's separator, so in a comma-decimal
                // culture a typed '.' becomes ','.
                e.KeyChar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }
        }

        private void ConfigureCellEditor(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
        {
            if (e == null || e.EditControl == null || e.EditControl.EditorPanel == null)
            {
                return;
            }

            beeUI.GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
            if (columnTag == null || columnTag.columnID == null)
            {
                return;
            }

            galdaLio.Security.Properties property = (galdaLio.Security.Properties)columnTag.columnID;
            galdaLio.Security security = e.GridCell.GridRow.Tag as galdaLio.Security;
            if (security == null)
            {
                return;
            }

            // Without CanEditPrices, Bid, Ask and Last cells cannot be edited.
            if (!CanEditPrices && (property == galdaLio.Security.Properties.Bid || property == galdaLio.Security.Properties.Ask || property == galdaLio.Security.Properties.Last))
            {
                e.Cancel = true;
                return;
            }

            if (property == galdaLio.Security.Properties.Volatility)
            {
                if (!IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.GetCanTrade<galdaLio.Security>(security, 534, 'ɬ'))
                {
                    e.Cancel = true;
                    return;
                }

                // Volatility stays editable if either allowGridEdits or CanEditPrices is set.
                if (!allowGridEdits && !CanEditPrices)
                {
                    e.Cancel = true;
                    return;
                }
            }

            DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl editor = e.EditControl as DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl;
            if (editor == null)
            {
                return;
            }

            // Other properties use 2 digits. With PriceDecimalDigits of 3, TheoreticalPrice gets
            // 5.
            int digits = 2;
            if (property == galdaLio.Security.Properties.TheoreticalPrice || property == galdaLio.Security.Properties.Bid || property == galdaLio.Security.Properties.Ask || property == galdaLio.Security.Properties.Last)
            {
                digits = security.PriceDecimalDigits;
                if (property == galdaLio.Security.Properties.TheoreticalPrice)
                {
                    digits += 2;
                }
            }

            // Appends digits + 1 zeros to the prefix, so 2 digits give "000".
            editor.DisplayFormat = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463269272, 15, 7) + new string('0', digits + 1);
        }
    }
}
