/*
 * Handles value-cell formatting, the refresh-and-close action and disposal for the import form.
 * The refresh handler hides the form, fetches currencies and then loads rates, and closes with OK
 * only if both steps succeed.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;


using calneVo;
using zalneBex;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    sealed partial class BloombergImportForm : MetroForm
    {
        private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e is null || e.GridCell is null || e.GridCell.GridRow is null || e.GridCell.GridPanel is null || e.GridCell.GridColumn is null)
            {
                return;
            }

            // Only cells of the value column get custom text; other columns keep the grid's
            // default formatting.
            if (e.GridCell.GridColumn != this.valueColumn)
            {
                return;
            }

            double value = e.GridCell.Value.ConvertToDouble();
            // A cell whose value converts to NaN keeps its default text.
            if (double.IsNaN(value))
            {
                return;
            }

            e.FormattedValue = value.ToString(ctlGreeksHistogram.ႷႷ(null, 1713410004, 4, 3), System.Globalization.CultureInfo.InvariantCulture);
        }

        private void RefreshAndClose(object sender, System.EventArgs e)
        {
            try
            {
                // If either load throws, the error is logged, DialogResult stays unset and the
                // form remains hidden rather than closed.
                Hide();
                FetchCurrencies();
                LoadRatesFromBloomberg();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The chart is disposed only on an explicit dispose and only when one exists.
            if (disposing && chartHost.Chart is object)
            {
                chartHost.Chart.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
