/*
 * Builds one read-only grid column for each value in a payoff range and appends it to the primary
 * grid of superGrid. Each header is a prefix chosen by the input parameter type followed by the
 * value formatted with the invariant culture. For analysis dates the header is replaced by the
 * formatted date and a whole-day count measured from a timestamp read once per call.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using galdaLio.Portfolio;
using galdaLio.Analysis;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using Nevron.Chart.WinForm;
using IxroLio.Portfolio.Resources;
namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : System.Windows.Forms.UserControl
    {
        private void DefSimColumns(galdaLio.Analysis.PayoffRange range, galdaLio.Analysis.InputParameterType inputType)
        {
            // Either null check returns before any column is added. Existing columns are never
            // removed, so each call appends to what is already there.
            if (this.Portfolio == null)
            {
                return;
            }
            if (range == null)
            {
                return;
            }
            // Read once, before the loop, so every date column counts its days from the same
            // moment.
            System.DateTime baseDate = PortfolioPanel3.GetTimestamp('Ʃ', 'Ʈ');
            object unit = string.Empty;
            switch (inputType)
            {
                case galdaLio.Analysis.InputParameterType.AnalisysDate:
                    {
                        unit = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(0, 692730234, null, 3);
                        break;
                    }
                case galdaLio.Analysis.InputParameterType.Volatility:
                    {
                        unit = PortfolioWorkspaceControl.LookupString(2016743311, 3, null, 'ú');
                        break;
                    }
                case galdaLio.Analysis.InputParameterType.RiskFreeRate:
                    {
                        unit = PortfolioRecord.DecodeString(null, 0, 491054450, 'â');
                        break;
                    }
                default:
                    {
                        unit = HedgeHistoryPanel.DecodeString(null, 6, 1728778830, '\u0088');
                        break;
                    }
            }
            foreach (double value in range.Range)
            {
                GridColumn column = new GridColumn();
                // Keeps the raw double so the column can be matched back to its range value.
                column.Tag = value;
                column.ReadOnly = true;
                column.HeaderText = (string)unit + value.ToString(GridFontHelper.ႭႳ(840861067, 5, null, typeof(RowDataType)), CultureInfo.InvariantCulture);
                column.AutoSizeMode = ColumnAutoSizeMode.None;
                column.Width = 100;
                column.ResizeMode = ColumnResizeMode.MoveFollowingElements;
                column.EditorType = typeof(GridLabelXEditControl);
                column.ReadOnly = true;
                column.AllowEdit = false;
                column.ColumnSortMode = ColumnSortMode.Single;
                column.Visible = true;

                if (inputType == galdaLio.Analysis.InputParameterType.AnalisysDate)
                {
                    // The range value is treated as an OLE Automation date, a count of days as a
                    // double.
                    System.DateTime date = System.DateTime.FromOADate(value);
                    System.TimeSpan span = date - baseDate;
                    // Ceiling rounds partial days up: a span of 1.2 days gives 2, and a span of
                    // -0.5 days gives 0.
                    column.HeaderText = string.Format(PortfolioWorkspaceControl.LookupStringB(')', 1, 864652393), date.ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(1, 1365469647, typeof(GreeksSettingsControl))), (int)System.Math.Ceiling(span.TotalDays));
                }
                // Columns are added in the order of range.Range.
                this.superGrid.PrimaryGrid.Columns.Add(column);
            }
        }
    }
}
