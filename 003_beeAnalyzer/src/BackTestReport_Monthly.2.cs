/*
 * Fills the monthly grid with one row per entry of c, starting from six formatted values per row:
 * description, net profit, percentage on start equity, mean profit, trading days and percent
 * profitable. Once a row is in the grid, its two percentage columns become progress bars, or plain
 * labels when the value is NaN. Its net profit cell is then rewritten with a sign-dependent prefix
 * and colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
	public partial class BackTestReport_Monthly : BackTestReportBase_Signal
	{
		private void Grid_Monthly()
		{
			// A null collection leaves the grid untouched, and an empty one adds no rows.
			if (c == null)
				return;
			foreach (var analysis in c)
			{
				GridRow row = new GridRow(new object[]
					{
						Conversions.ToString(analysis.Description),
						Tools.DoubleToString(analysis.NetProfit, Informative.Ⴈ(2, 1284034449, null), DoubleToStringNaNSymbol.NA),
						Tools.DoubleToString(analysis.NetProfitPercOnStarEquity, "##.##", DoubleToStringNaNSymbol.NA),
						Tools.DoubleToString(analysis.MeanProfit, "#,##0.00", DoubleToStringNaNSymbol.NA),
						Conversions.ToInteger(analysis.TotalTradingDays),
						Tools.DoubleToString(analysis.PercProfitable, Informative.Ⴈ(2, 1284034449, null), DoubleToStringNaNSymbol.NA)
					});
				GetGrid().PrimaryGrid.Rows.Add(row);

				// NaN means there is no start equity percentage, so the cell stays a label showing
				// the NA text from the row values.
				if (double.IsNaN(analysis.NetProfitPercOnStarEquity))
				{
					row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985411, 1).ToLower()].EditorType = typeof(GridLabelXEditControl);
				}
				else
				{
					row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985408, 2).ToLower()].EditorType = typeof(GridProgressBarXEditControl);
					// The bar value is an integer taken from another cell's current value, rounded
					// to the nearest whole number rather than truncated.
					row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985411, 1).ToLower()].Value = (object)Conversions.ToInteger(row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985410, 0).ToLower()].Value);
					GridProgressBarXEditControl equityBar = (GridProgressBarXEditControl)row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985414, 4).ToLower()].RenderControl;
					decimal equityPerc = new decimal(analysis.NetProfitPercOnStarEquity);
					equityBar.Text = equityPerc.ToString(Informative.Ⴈ(5, 1284034454, null)) + global::ႷႷ.ႼႠ.Ⴀ(1376381640, 7, typeof(Tools.ButtonItem_Click));
					equityBar.TextVisible = true;
				}

				if (double.IsNaN(analysis.PercProfitable))
				{
					row.Cells["percprofit"].EditorType = typeof(GridLabelXEditControl);
				}
				else
				{
					row.Cells[Informative.Ⴈ(6, 1284034450, null).ToLower()].EditorType = typeof(GridProgressBarXEditControl);
					// For example, a PercProfitable of 62.7 gives bar value 63 and text "62.7 %",
					// while an exact 0 formats as an empty number under "##.##", leaving only "
					// %".
					row.Cells["percprofit"].Value = ((object)Conversions.ToInteger(analysis.PercProfitable));
					GridProgressBarXEditControl T = (GridProgressBarXEditControl)row.Cells["percprofit"].RenderControl;
					decimal decimal1 = new decimal(analysis.PercProfitable);
					T.Text = decimal1.ToString("##.##") + " %";
					T.TextVisible = true;
				}

				// Overwrites the value formatted for the row, so 1234.5 shows as "$ 1,234.50" and
				// -1234.5 shows as "-1,234.50" with no dollar sign.
				row.Cells["netprofit"].Value = (analysis.NetProfit >= 0.0 ? "$ " + analysis.NetProfit.ToString("#,##0.00") : analysis.NetProfit.ToString("#,##0.00"));
				row.Cells["netprofit"].CellStyles.Default.TextColor = Tools.GetColorByValue(analysis.NetProfit, Color.Empty);
			}
		}
	}
}
