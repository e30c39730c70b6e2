/*
 * Builds a grid panel showing an account's benchmark instrument: the constructor applies the
 * shared panel setup, adds one named row for each instrument value that is set, then passes the
 * rows and this panel to FillRows.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;
using AccountDetailRow = App.Streaming.BenchmarkRow;

namespace App.Streaming
{
    internal sealed class BenchmarkInstrumentGridPanel : GridPanel
    {
        public BenchmarkInstrumentGridPanel(AccountBenchmarkInstrument ampBenchmarkInstrument, string s)
        {
            // Setup runs before the null check, so a null instrument still yields a configured but
            // empty panel.
            GridPanelConfigurator.ConfigureGridPanel(this);

            if (ampBenchmarkInstrument == null) return;

            List<AccountDetailRow> rows = new List<AccountDetailRow>();

            // A value without HasValue adds no row instead of a blank one, so the list may hold
            // zero, one or two rows.
            if (ampBenchmarkInstrument.BenchmarkInstrumentAssetType.HasValue)
                rows.Add(new AccountDetailRow() {Name = "BenchInstrAssetType", Text = ampBenchmarkInstrument.BenchmarkInstrumentAssetType.Value.ToString(), Description = ""});
            if (ampBenchmarkInstrument.BenchmarkInstrumentUic.HasValue)
                rows.Add(new AccountDetailRow() {Name = "BenchInstrUic", Text = ampBenchmarkInstrument.BenchmarkInstrumentUic.Value.ToString(), Description = ""});

            AccountDetailRow.FillRows(rows, this);
        }

    }
}
