/*
 * Builds a grid panel that shows a margin overview. It configures itself first, then collects rows
 * for the contributors, group type and total margin, adding each only when it is present. It
 * passes the list with this panel to BenchmarkRow.CreateTreeGridLayout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SaxoBank;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Streaming
{
    internal sealed partial class MarginOverviewPanel : GridPanel
    {
        public MarginOverviewPanel(MarginOverviewGroup instance, string locale)
        {
            GridPanelConfigurator.ConfigureGridPanel(this);
            // A null group leaves the panel configured but with no rows.
            if (instance == null)
                return;
            List<BenchmarkRow> items = new List<BenchmarkRow>();

            if (instance.Contributors != null)
            {
                // The nested grid goes into the list before its rows are filled. Each contributor
                // becomes one row with an empty second argument.
                GridPanel grid = new GridPanel();
                grid.Title.Text = "marginContributor";
                grid.Title.Visible = true;
                grid.Title.RowHeight = 28;

                items.Add(new BenchmarkRow { GridPanel = grid, Name = "Margin Contributors" });
                foreach (var instrument in instance.Contributors)
                {
                    grid.Rows.Add(new CharTableH(instrument, String.Empty));
                }
            }

            if (instance.GroupType != null)
                items.Add(new BenchmarkRow
                {
                    Name = "Group Type",
                    Value = instance.GroupType.Value.ToString(),
                    TagResource = DocumentRecord.DecodeString(151594929, locale, 2)
                });
            // The invariant culture keeps the total's decimal separator fixed whatever locale is
            // given. The locale only reaches DecodeString.
            if (instance.TotalMargin != null)
                items.Add(new BenchmarkRow
                {
                    Name = "Total Margin",
                    Value = instance.TotalMargin.Value.ToString(CultureInfo.InvariantCulture),
                    TagResource = DocumentRecord.DecodeString(151594978, locale, 2)
                });

            // Rows arrive in insertion order: contributors, group type, total margin.
            BenchmarkRow.CreateTreeGridLayout(items, this);
        }
    }
}
