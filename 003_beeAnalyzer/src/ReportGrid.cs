using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace beeAnalyzer
{
    // The grid helper of the report controls that are not in the source (BackTestReport_Daily, _Weekly, _Annual,
    // _WinLoss, _Analysis, _Settings, _Params, _AGGREGATE_Daily, _AGGREGATE_Comparision): each shows one
    // part of the backtest report in a MySuperGrid, as BackTestReport_Monthly does.
    internal static class ReportGrid
    {
        internal static MySuperGrid Create(Control owner)
        {
            MySuperGrid grid = new MySuperGrid();
            grid.Dock = DockStyle.Fill;
            grid.PrimaryGrid.ReadOnly = true;
            grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            owner.Controls.Add(grid);
            return grid;
        }

        internal static void Fill(MySuperGrid grid, string[] headers, IEnumerable<object[]> rows)
        {
            GridPanel panel = grid.PrimaryGrid;
            panel.Clear();
            foreach (string header in headers)
                panel.Columns.Add(new GridColumn(header));
            if (headers == FigureHeaders)
                panel.Columns[0].Width = 340;
            foreach (object[] row in rows)
                panel.Rows.Add(new GridRow(row));
        }

        // Period rows (daily, weekly, annual analyses): period, net profit, % gain, profit factor, trades, % profitable.
        // Column titles are texts of the part's string table, which is not in the source: the columns are untitled.
        internal static readonly string[] PeriodHeaders = new string[6];

        internal static void FillPeriods<T>(MySuperGrid grid, IEnumerable<T> periods, Func<T, object[]> row)
        {
            Fill(grid, PeriodHeaders, (periods ?? Enumerable.Empty<T>()).Select(row));
        }

        // The report's figures whose names start with prefix: one row with the rest of the name and the value.
        internal static IEnumerable<object[]> Figures(object report, string prefix)
        {
            return report.GetType().GetProperties()
                .Where(p => p.Name.StartsWith(prefix) && p.GetIndexParameters().Length == 0 && !(typeof(IEnumerable).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(string)))
                .Select(p => new object[] { p.Name.Substring(prefix.Length).Trim('_'), p.GetValue(report, null) });
        }

        internal static readonly string[] FigureHeaders = new string[2];
    }
}
