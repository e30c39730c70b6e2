/*
 * Handles grid cell editing for the mixed-legs strategy control. ValidatePriceEdit reads an edited
 * value as a double and cancels the edit according to the field kind. HandleDecimalKeyPress turns
 * a typed comma or period into the current culture's decimal separator. ConfigureCellEditor, given
 * a cell's edit event, cancels edits that CanEditPrices, isReady or the row's Security disallow,
 * and sets the number display format.
 */
using System.Globalization;
using System.Windows.Forms;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;


namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        #region Misc Functions
        private static bool ValidatePriceEdit(GridEditEventArgs e, PriceFieldKind type, ref double value)
        {
            if (e == null || e.EditControl == null)
                return false;

            value = 0;
            try
            {
                // A value that is not a boxed double makes the cast throw; the edit is then
                // rejected and value stays 0.
                value = (double)e.EditControl.EditorValue;
            }
            catch
            {
                return false;
            }
            switch (type)
            {
                case PriceFieldKind.Quantity:
                    e.Cancel = false;
                    break;
                case PriceFieldKind.Price:
                    e.Cancel = false;
                    // Price must be strictly positive, so zero is cancelled, while Stop accepts
                    // zero and Quantity accepts anything.
                    if (value < double.Epsilon)
                        e.Cancel = true;
                    break;
                case PriceFieldKind.Stop:
                    e.Cancel = value < 0;
                    break;
            }
            return !e.Cancel;
        }

        private void HandleDecimalKeyPress(object sender, KeyPressEventArgs e)
        {
            // Either key enters the culture's separator, so '.' becomes ',' under a culture that
            // uses a comma.
            if (e.KeyChar == ',' || e.KeyChar == '.')
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        }

        private void ConfigureCellEditor(object sender, GridEditEventArgs e)
        {
            if (e == null || e.EditControl == null || e.EditControl.EditorPanel == null)
                return;

            // The column tag's columnID holds the Security.Properties value that the switches
            // below test.
            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null || columnTag.columnID == null)
                return;

            Security.Properties property = (Security.Properties)columnTag.columnID;
            Security security = e.GridCell.GridRow.Tag as Security;
            if (security == null)
            {
                return;
            }

            if (!this.CanEditPrices)
            {
                switch (property)
                {
                    case Security.Properties.BID:
                    case Security.Properties.ASK:
                    case Security.Properties.LAST:
                        e.Cancel = true;
                        return;
                    default:
                        break;
                }
            }
            if (property == Security.Properties.AMOUNT && !security.IsEditable)
            {
                e.Cancel = true;
                return;
            }
            // While not ready and prices are editable, every edit is cancelled.
            if (!this.isReady && this.CanEditPrices)
            {
                e.Cancel = true;
                return;
            }

            var editor = e.EditControl as GridDoubleInputEditControl;
            if (editor == null)
                return;

            int digits = 2;
            switch (property)
            {
                case Security.Properties.FillPrice:
                    // FillPrice shows two more digits than the security's price precision.
                    digits = security.PriceDecimalDigits + 2;
                    break;
                case Security.Properties.BID:
                case Security.Properties.ASK:
                case Security.Properties.LAST:
                    digits = security.PriceDecimalDigits;
                    break;
                default:
                    break;
            }
            editor.DisplayFormat = "#0.";
            // This appends digits + 1 zeros, so the default of 2 gives "#0.000" and a
            // PriceDecimalDigits of 4 on BID gives "#0.00000".
            editor.DisplayFormat += new string('0', digits + 1);
        }
        #endregion Misc Functions
    }
}
