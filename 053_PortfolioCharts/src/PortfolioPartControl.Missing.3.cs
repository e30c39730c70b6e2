using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;
using IxroLio.UI;

namespace PortfolioCharts
{
    // The grid's begin-edit handler PortfolioPartControl wires, as its twin
    // PortfolioGridControl.2's OnBeginEdit (the same wiring order: scroll bar, key press, begin/end edit, double click): the
    // manually entered amount column's editor shows one more decimal digit than the portfolio's currency; no file holds it.
    internal sealed partial class PortfolioPartControl
    {
        private void OnGridBeginEdit(object sender, GridEditEventArgs gea)
        {
            if (Portfolio == null || gea?.GridCell?.GridColumn == null || gea.EditControl == null)
                return;
            if (!(gea.GridCell.GridColumn.Tag is GenericColumnTag tag) || (PortfolioData.Properties)tag.columnID != PortfolioData.Properties.UserDefinedRealized)
                return;
            if (gea.EditControl is GridDoubleInputEditControl control)
                control.DisplayFormat = "#,###0." + new string('0', Portfolio.CurrencyDecimalDigits + 1);
        }
    }
}
