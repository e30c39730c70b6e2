/*
 * Builds per-trade chart data for a backtest report. Each GetValue and GetCellValue method returns
 * one figure taken from a trade and rounded with numdig. Each GetTag method joins string pieces
 * into the text of a new TagPerPoints. The A, B and C tags join a rounded figure, the trade
 * number, a start date and trade.EndDate. The E, F and G tags instead join the trade number, start
 * and end dates, a rounded cell figure and the rounded RunUp. The methods read only the trade and
 * the shared numdig and controller members, and keep no state of their own.
 */
using System;
using fenviLin;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
	public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
	{
		#region Method

		/// <summary>
		/// Returns the helper's figure for the trade rounded with numdig. Every GetValue and
		/// GetCellValue method has this shape, differing only in the helper called and its constant
		/// arguments.
		/// </summary>
		private double GetValueA(Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(trade, 114, '\u0006'), numdig);
		}

		/// <summary>
		/// Builds the label from eight pieces in a fixed order, so each index sets that piece's
		/// place in the text. string.Concat adds no separators and treats a null piece as an empty
		/// string.
		/// </summary>
		private TagPerPoints GetTagA(Trade trade)
		{
			string[] parts = new string[8];
			parts[0] = global::ႷႷ.ႼႠ.Ⴀ(1376374719, 0, typeof(BackTestReport_Daily));
			// Rounded with numdig first, then passed by ref to the formatting call that fills
			// parts[1].
			double value = global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(trade, 405, 'ǡ'), numdig);
			parts[1] = controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608575, 3, 1L), 45, '6');
			parts[2] = global::ႷႷ.ႼႠ.Ⴀ(1376374172, 6, typeof(MyNTreeNode_RootSignal));
			// The trade number uses the parameterless ToString, with no format string.
			parts[3] = global::ႷႷ.ႼႠ.GetTradeNum<Trade>(trade, 502, 444).ToString();
			parts[4] = Informative.Ⴈ(0, 1284041288, null);
			// The start date comes from GetStartDate. The end date in parts[7] is read straight
			// from trade.EndDate and formatted with DateTime.ToString, which follows the current
			// culture.
			DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(trade, 152, 159);
			parts[5] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276932, 24, 6, 5), 951, 1023);
			parts[6] = BackTestReport_Summary.ႳႷ(531601360, 8, 12L);
			parts[7] = trade.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276931, 22, 1, 9));
			// A new TagPerPoints is built on every call; nothing is cached, so repeated calls for
			// one trade give separate objects.
			return new TagPerPoints(string.Concat(parts));
		}

		private double GetValueB(Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(trade, 843, '̿'), numdig);
		}

		/// <summary>
		/// Same eight-piece layout as GetTagA, with different constants passed to each helper.
		/// </summary>
		private TagPerPoints GetTagB(Trade trade)
		{
			string[] parts = new string[8];
			parts[0] = global::ႷႷ.ႼႠ.Ⴀ(1376374716, 3, typeof(controller.ႣႷႨႼ));
			double value = global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(trade, 224, '\u0094'), numdig);
			parts[1] = controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608575, 3, 3L), 1018, 'ϡ');
			parts[2] = global::ႷႷ.ႼႠ.Ⴀ(1376374174, 4, typeof(controller));
			parts[3] = global::ႷႷ.ႼႠ.GetTradeNum<Trade>(trade, 297, 355).ToString();
			parts[4] = Informative.Ⴈ(0, 1284041288, null);
			DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(trade, 263, 256);
			parts[5] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276929, 10, 3, 3), 9, 65);
			parts[6] = BackTestReport_Summary.ႳႷ(531601374, 6, 5L);
			parts[7] = trade.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276934, 11, 4, 11));
			return new TagPerPoints(string.Concat(parts));
		}

		/// <summary>
		/// Same rounding pattern as GetValueA, with its own helper arguments.
		/// </summary>
		private double GetValueC(Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(trade, 883, '̇'), numdig);
		}

		/// <summary>
		/// Same eight-piece layout as GetTagA and GetTagB, with its own constants.
		/// </summary>
		private TagPerPoints GetTagC(Trade trade)
		{
			string[] parts = new string[8];
			parts[0] = global::ႷႷ.ႼႠ.Ⴀ(1376374713, 6, typeof(BackTestReport_ChartDotNet.ႣႷႨႠ));
			double value = global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(trade, 53, 'A'), numdig);
			parts[1] = controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608564, 8, 7L), 557, 'ȶ');
			parts[2] = global::ႷႷ.ႼႠ.Ⴀ(1376374170, 0, typeof(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari));
			parts[3] = global::ႷႷ.ႼႠ.GetTradeNum<Trade>(trade, 798, 852).ToString();
			parts[4] = Informative.Ⴈ(7, 1284041295, null);
			DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(trade, 368, 375);
			parts[5] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276930, 20, 0, 8), 895, 823);
			parts[6] = BackTestReport_Summary.ႳႷ(531601360, 8, 13L);
			parts[7] = trade.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276934, 2, 4, 0));
			return new TagPerPoints(string.Concat(parts));
		}

		private double GetValueD(Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(trade, 632, 'Ȍ'), numdig);
		}

		/// <summary>
		/// Reads its figure from a different helper than the GetValue methods. The E, F and G tags
		/// use that same helper for their parts[7] figure.
		/// </summary>
		private double GetCellValueE(Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(trade, 63, 43), numdig);
		}

		/// <summary>
		/// Builds a ten-piece label in this order: a string, trade number, string, start date,
		/// string, end date, string, rounded cell figure, string, and the rounded RunUp.
		/// </summary>
		private TagPerPoints GetTagE(Trade trade)
		{
			string[] parts = new string[10];
			parts[0] = Informative.Ⴈ(5, 1284038973, null);
			parts[1] = global::ႷႷ.ႼႠ.GetTradeNum<Trade>(trade, 874, 800).ToString();
			parts[2] = Informative.Ⴈ(3, 1284041291, null);
			DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(trade, 602, 605);
			parts[3] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276928, 20, 2, 14), 992, 936);
			parts[4] = BackTestReport_Summary.ႳႷ(531601374, 6, 4L);
			// date is reused for the end date. It is reassigned before the second formatting call,
			// so anything the first call wrote back through ref is discarded.
			date = BackTestReport_Annual.GetEndDate<Trade>(trade, 444, 509);
			parts[5] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276935, 13, 5, 14), 773, 845);
			parts[6] = Informative.Ⴈ(0, 1284038955, null);
			double value = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(trade, 441, 429), numdig);
			parts[7] = controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608573, 1, 0L), 917, 'Ύ');
			parts[8] = BackTestresult_Example.Ⴀ(1975275780, 29, 7, 13);
			// value is overwritten with the rounded RunUp, so any change the formatting call above
			// made to it through ref has no effect here. RunUp is then formatted with
			// double.ToString and a format string, under the current culture.
			value = global::ႷႷ.ႼႥ.Round(trade.RunUp, numdig);
			parts[9] = value.ToString(BackTestReport_Summary.ႳႷ(531608568, 4, 5L));
			return new TagPerPoints(string.Concat(parts));
		}

		private double GetValueF(Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(trade, 194, '¶'), numdig);
		}

		/// <summary>
		/// Same pattern as GetCellValueE, with its own constant arguments.
		/// </summary>
		private double GetCellValueF(Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(trade, 654, 666), numdig);
		}

		/// <summary>
		/// Same ten-piece layout as GetTagE; only the constants given to each helper differ.
		/// </summary>
		private TagPerPoints GetTagF(Trade trade)
		{
			string[] parts = new string[10];
			parts[0] = Informative.Ⴈ(0, 1284038968, null);
			parts[1] = global::ႷႷ.ႼႠ.GetTradeNum<Trade>(trade, 64, 10).ToString();
			parts[2] = Informative.Ⴈ(5, 1284041293, null);
			DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(trade, 723, 724);
			parts[3] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276929, 26, 3, 11), 815, 871);
			parts[4] = BackTestReport_Summary.ႳႷ(531601373, 5, 14L);
			// As in GetTagE, the end date comes from GetEndDate rather than trade.EndDate.
			date = BackTestReport_Annual.GetEndDate<Trade>(trade, 200, 137);
			parts[5] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276934, 28, 4, 11), 187, 243);
			parts[6] = Informative.Ⴈ(5, 1284038958, null);
			double value = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(trade, 752, 740), numdig);
			parts[7] = controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608569, 5, 0L), 618, 'ɱ');
			parts[8] = BackTestresult_Example.Ⴀ(1975275783, 9, 4, 4);
			value = global::ႷႷ.ႼႥ.Round(trade.RunUp, numdig);
			parts[9] = value.ToString(BackTestReport_Summary.ႳႷ(531608569, 5, 5L));
			return new TagPerPoints(string.Concat(parts));
		}

		private double GetValueG(Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(trade, 113, '\u0005'), numdig);
		}

		/// <summary>
		/// Same pattern as GetCellValueE and GetCellValueF, with its own constant arguments.
		/// </summary>
		private double GetCellValueG(Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(trade, 338, 326), numdig);
		}

		/// <summary>
		/// Same ten-piece layout as GetTagE and GetTagF, with its own constants.
		/// </summary>
		private TagPerPoints GetTagG(Trade trade)
		{
			string[] parts = new string[10];
			parts[0] = Informative.Ⴈ(0, 1284038968, null);
			parts[1] = global::ႷႷ.ႼႠ.GetTradeNum<Trade>(trade, 225, 171).ToString();
			parts[2] = Informative.Ⴈ(7, 1284041295, null);
			DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(trade, 681, 686);
			parts[3] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276934, 0, 4, 6), 63, 119);
			parts[4] = BackTestReport_Summary.ႳႷ(531601360, 8, 8L);
			date = BackTestReport_Annual.GetEndDate<Trade>(trade, 51, 114);
			parts[5] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276935, 31, 5, 9), 764, 692);
			parts[6] = Informative.Ⴈ(7, 1284038956, null);
			// The cell figure is rounded with numdig before formatting, matching the rounding in
			// GetCellValueG.
			double value = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(trade, 972, 984), numdig);
			parts[7] = controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608573, 1, 11L), 919, 'Ό');
			parts[8] = BackTestresult_Example.Ⴀ(1975275781, 15, 6, 8);
			value = global::ႷႷ.ႼႥ.Round(trade.RunUp, numdig);
			parts[9] = value.ToString(BackTestReport_Summary.ႳႷ(531608568, 4, 6L));
			return new TagPerPoints(string.Concat(parts));
		}

		#endregion
	}
}
