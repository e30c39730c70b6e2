/*
 * Fills the trade grid's footer with summary figures and offers two grid helpers: one filters rows
 * by trade number, the other reloads the grid and collects the positions of trades whose start
 * date falls in a range. Footer totals come from the report manager's meta info, with NaN treated
 * as zero, plus a sum of every trade's absolute max equity run-up. The range helper returns the
 * grid and the index list through its ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Editors.SuperGrid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using fenviLin.TradingObjects;
using Tools = fenviLin.Tools;
namespace beeAnalyzer
{
	public partial class BackTestReport_Trades : BackTestReportBase_Signal
	{
		private void TradesGridPanel(GridPanel panel1)
		{
			// The footer is created when missing so its RowHeight and Text can be set.
			if (panel1.Footer == null)
			{
				panel1.Footer = new GridFooter();
			}
			panel1.Footer.RowHeight = 25;

			double num;
			if (double.IsNaN(ReportManager1.MetaInfoManager1.AtCursorIndex_Summary_AllTrades_TotalNetProfit))
			{
				num = 0.0;
			}
			else
			{
				num = ReportManager1.MetaInfoManager1.AtCursorIndex_Summary_AllTrades_TotalNetProfit;
			}

			double num2;
			if (double.IsNaN(ReportManager1.MetaInfoManager1.AtCursorIndex_Summary_AllTrades_ToltaNumOfTrades))
			{
				num2 = 0.0;
			}
			else
			{
				num2 = ReportManager1.MetaInfoManager1.AtCursorIndex_Summary_AllTrades_ToltaNumOfTrades;
			}

			// DateDiff gives a negative count because the end date is passed first; Abs makes it
			// positive. From the 1st to the 11th of a month gives 10, so 5 trades show 0.50 a day.
			int value = (int)Math.Abs(DateAndTime.DateDiff(DateInterval.Day, ReportManager1.MetaInfoManager1.SettingsEndDate, ReportManager1.MetaInfoManager1.SettingsStartDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
			double num3 = 0.0;

			foreach (object item in MyStrategyPerformanceReport.Trades)
			{
				num3 += MathSupport.GetAbsoluteTradeMaxEquityRunUp(item as Trade);
			}

			GridFooter obj = panel1.Footer;

			string item2 = "Trades:    " + Tools.FormatAlignedText(10, num2.ToString(), Color.Empty, true, Tools.TextAlignment.left);
			// When start and end dates fall on the same day, value is 0 and this double division
			// gives Infinity, or NaN with no trades, rather than throwing.
			string item3 = "Trades Per Day:  " + Tools.FormatAlignedText(10, (num2 / value).ToString("F2"), Color.Empty, true, Tools.TextAlignment.left);
			// Net profit is shown in red when zero or negative.
			string item4 = "Net Profit:  " + Tools.FormatAlignedText(10, Tools.DoubleToString(num, "F2", DoubleToStringNaNSymbol.NA), (num > 0.0) ? Color.Empty : Color.Red, true, Tools.TextAlignment.left);
			string item6 = "Abs Equity MaxEquityRunUp:  " + Tools.FormatAlignedText(10, num3.ToString("F0"), Color.Empty, true, Tools.TextAlignment.left);
			// The four parts are joined with no separator, each padded to width 10.
			obj.Text = item2 + item3 + item4 + item6;
		}

		public void FiltraTuttiITRADEMinoriDi(int TradeNumValue_ZeroBased)
		{
			// Keeps rows whose TradeNumber is strictly below the value, so 5 keeps numbers 0 to 4.
			MyGridPanel.PrimaryGrid.FilterExpr = "TradeNumber<" + TradeNumValue_ZeroBased.ToString();
		}

		public void GetRowIndexOfSpecificDateRange(DateTime StartDate, DateTime End_date, ref GridPanel grid, ref List<int> lista)
		{
			try
			{
				object item = MyGridPanel.PrimaryGrid;
				grid = (GridPanel)item;
				grid.ExpandAll();
				List<int> list = new List<int>();
				LoadDataInSuperGrid(item as GridPanel);
				RefreshGridPanel(item as GridPanel);
				int num = 0;
				bool flag = false;
				foreach (object trade in MyStrategyPerformanceReport.Trades)
				{
					// Both ends are inclusive and only the trade's start date is compared.
					if (DateTime.Compare(StartDate, ((Trade)trade).StartDate) <= 0 && DateTime.Compare(((Trade)trade).StartDate, End_date) <= 0)
					{
						list.Add(num);
						if (!flag)
						{
							flag = true;
						}
					}
					// The counter advances for every trade, matched or not, so each stored index
					// is the trade's position in Trades.
					num++;
				}
				// The list is replaced only on success; on an exception the error is logged and
				// lista keeps its old contents.
				lista = list;
			}
			catch (Exception obj)
			{
				ProjectData.SetProjectError(obj);
				zalneBex.Logger.Main.Error(obj);
				ProjectData.ClearProjectError();
			}
		}
	}
}
