using beeAnalyzer.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace beeAnalyzer
{
	public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
	{
		public void ResetChart()
		{
			ႰႠႠ();
			BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'ȝ', 630).Clear();
			FORM_AggregateChart_SettingsForm.GetChartAreas<Chart>(ႨႼ(), 675, 735).Clear();

			ChartArea chartArea = new ChartArea();
			global::ႷႷ.ႼႨ.SetEnable3D<ChartArea3DStyle>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.GetArea3DStyle<ChartArea>(chartArea, 639, 577), true, 'ʢ', 686);
			BackTestReport_ChartDotNet.TagPerPoints.SetLightStyle<ChartArea3DStyle>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.GetArea3DStyle<ChartArea>(chartArea, 496, 462), LightStyle.Realistic, 5, 18);
			ChartDataTableHelper.SetBackColor<ChartArea>(chartArea, My.MyApplication.FromArgb(131, 131, 131, 'Š', 316), '̺', 'ͭ');
			BackTestReport_Analysis.SetBackImageAlignment<ChartArea>(chartArea, ChartImageAlignmentStyle.BottomLeft, 583, 605);
			ChartDataTableHelper.SetBackImageWrapMode<ChartArea>(chartArea, ChartImageWrapMode.Unscaled, 'ʦ', 711);
			BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.SetName<ChartArea, string>(chartArea, BackTestReport_Summary.ႳႷ(531607705, 8, 0L), 176, 'ª');
			FORM_AggregateChart_SettingsForm.GetChartAreas<Chart>(ႨႼ(), 609, 541).Add(chartArea);

			Series series = new Series();
			beeAnalyzer.My.Resources.Images.SetChartArea<Series, string>(series, BackTestReport_Summary.ႳႷ(531607705, 8, 15L), 650, '˥');
			BackTestReport_ChartDotNet.ႣႷႨႥ.SetLegend<Series, string>(series, BackTestReportBase_Aggregate.Ⴓ(null, 286985284, 2), 356, 322);
			global::ႷႷ.ႼႥ.SetName<Series, string>(series, global::ႷႷ.ႼႠ.Ⴀ(1376381510, 5, typeof(Tools.ag)), 793, '̃');
			BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), '¸', 211).Add(series);

			if (BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), '̟', 884).Count > 1)
			{
				for (int index = BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'Ǧ', 397).Count - 1; index >= 1; index--)
				{
					BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'µ', 222).RemoveAt(index);
				}
			}

			if (BackTestReport_ChartDotNet_SingleNewMeasure.GetLegends<Chart>(ႨႼ(), 102, 57).Count > 0)
			{
				ႨႼ().Legends[0].CustomItems.Clear();
			}
			ႨႼ().Series[0].Points.Clear();
			ႨႼ().Series[0].ResetIsValueShownAsLabel();
			if (ႨႼ().Series.Count > 0)
			{
				ႨႼ().Series[0].MarkerSize = 8;
			}
			ႨႼ().ChartAreas[0].AxisX.StripLines.Clear();
			ႨႼ().ChartAreas[0].AxisY.StripLines.Clear();
			ႨႼ().ChartAreas[0].AxisY.Crossing = double.NaN;
			ႨႼ().Titles.Clear();
		}

		private void ႰႠႳ(object sender, EventArgs e)
		{
		}

		[SpecialName]
		private double fl(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(
				global::ႷႷ.ႼႥ.Round(BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 734, 751), numdig) + 
				MyStrategyPerformanceReport.SettingsInitialCapital, 
				numdig);
		}

		[SpecialName]
		private BackTestReport_ChartDotNet.TagPerPoints fm(fenviLin.TradingObjects.Trade trade)
		{
			string prefix = BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 20, 1061743379);
			double value = BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 684, 669) + MyStrategyPerformanceReport.SettingsInitialCapital;
			string equityText = BackTestReport_ChartDotNet.TagPerPoints.Concat<string, string, string>(prefix, controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608568, 4, 6L), 821, '̮'), BackTestReport_Summary.ႳႷ(531600867, 4, 8L), 'ȯ', 'ɚ');
			bool isWinning = BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 956, 909) >= 0d;
			string profitLabel = BackTestReport_Summary.ႳႳ(3, 1568498722, typeof(beeAnalyzerUI.ႣႷႤႤ));
			value = BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 413, 428);
			string profitText = BackTestReport_Daily.Concat<string, string>(profitLabel, controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608573, 1, 14L), 199, 'Ü'), 249, 136);
			value = BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 734, 751);
			object text = MyNTreeNode_AGGREGATE.AddObject<object, object>(equityText, controller.Ⴍ<object, object>(isWinning, profitText, controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608574, 2, 10L), 398, 'ƕ'), 853, 'ͺ'), '̝', 'ͥ');
			text = MyNTreeNode_AGGREGATE.AddObject<object, object>(text, BackTestReport_Summary.ႳႳ(8, 1568490188, typeof(BackTestReport_AGGREGATE_Comparision.AggregateRowTAG)), 'ƶ', 'ǎ');
			text = MyNTreeNode_AGGREGATE.AddObject<object, object>(text, Informative.Ⴈ(3, 1284040420, null), 'ƈ', 'ǰ');
			text = Operators.AddObject(text, global::ႷႷ.ႼႠ.GetTradeNum<fenviLin.TradingObjects.Trade>(trade, 719, 645).ToString());
			text = Operators.AddObject(text, Informative.Ⴈ(1, 1284041289, null));
			text = Operators.AddObject(text, trade.StartDate.ToString(BackTestresult_Example.Ⴀ(1975276935, 12, 5, 10)));
			text = Operators.AddObject(text, BackTestReport_Summary.ႳႷ(531601369, 1, 8L));
			text = Operators.AddObject(text, trade.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276928, 17, 2, 6)));
			return new BackTestReport_ChartDotNet.TagPerPoints(Conversions.ToString(text));
		}

		[SpecialName]
		private double fn(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(global::ႷႷ.ႼႥ.Round(BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 801, 784), numdig) + MyStrategyPerformanceReport.SettingsInitialCapital, numdig);
		}

		[SpecialName]
		private BackTestReport_ChartDotNet.TagPerPoints fo(fenviLin.TradingObjects.Trade trade)
		{
			string prefix = BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 18, 1061743387);
			double value = BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 25, 40) + MyStrategyPerformanceReport.SettingsInitialCapital;
			string equityText = BackTestReport_ChartDotNet.TagPerPoints.Concat<string, string, string>(prefix, controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608569, 5, 2L), 730, 'ˁ'), BackTestReport_Summary.ႳႷ(531600865, 6, 8L), 'χ', 'β');
			bool isWinning = BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 2, 51) >= 0d;
			string profitLabel = BackTestReport_Summary.ႳႳ(8, 1568498729, typeof(BackTestReport_Trades.TagPerCell));
			value = BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 386, 435);
			string profitText = BackTestReport_Daily.Concat<string, string>(profitLabel, controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608564, 8, 7L), 302, 'ĵ'), 424, 473);
			value = BackTestReport_ChartDotNet.ႣႷႨႥ.GetTradeValue<fenviLin.TradingObjects.Trade>(trade, 593, 608);
			object text = MyNTreeNode_AGGREGATE.AddObject<object, object>(equityText, controller.Ⴍ<object, object>(isWinning, profitText, controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608570, 6, 15L), 776, '̓'), 940, '\u0383'), 'V', '.');
			text = MyNTreeNode_AGGREGATE.AddObject<object, object>(text, BackTestReport_Summary.ႳႳ(1, 1568490181, typeof(MyPropertygridForm)), 'Ƣ', 'ǚ');
			text = MyNTreeNode_AGGREGATE.AddObject<object, object>(text, Informative.Ⴈ(2, 1284040421, null), 'Ρ', 'ϙ');
			text = Operators.AddObject(text, global::ႷႷ.ႼႠ.GetTradeNum<fenviLin.TradingObjects.Trade>(trade, 592, 538).ToString());
			text = Operators.AddObject(text, Informative.Ⴈ(5, 1284041293, null));
			text = Operators.AddObject(text, trade.StartDate.ToString(BackTestresult_Example.Ⴀ(1975276928, 8, 2, 3)));
			text = Operators.AddObject(text, BackTestReport_Summary.ႳႷ(531601369, 1, 0L));
			text = Operators.AddObject(text, trade.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276929, 6, 3, 9)));
			return new BackTestReport_ChartDotNet.TagPerPoints(Conversions.ToString(text));
		}

		[SpecialName]
		private double fp(fenviLin.TradingObjects.Order order)
		{
			return MyStrategyPerformanceReport.BackTestResult._001_2_EquityLine[MyStrategyPerformanceReport.Orders.IndexOf(order)];
		}

		[SpecialName]
		private double fq(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<fenviLin.TradingObjects.Trade>(trade, 800, 820), numdig);
		}

		[SpecialName]
		private double fr(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<fenviLin.TradingObjects.Trade>(trade, 75, 95), numdig);
		}

		[SpecialName]
		private double fs(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<fenviLin.TradingObjects.Trade>(trade, 665, 653), numdig);
		}

		[SpecialName]
		private double ft(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<fenviLin.TradingObjects.Trade>(trade, 439, 419), numdig);
		}

		[SpecialName]
		private double fu(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<fenviLin.TradingObjects.Trade>(trade, 632, 620), numdig);
		}

		[SpecialName]
		private double fv(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.ႰႣ<fenviLin.TradingObjects.Trade>(trade, 1020, 970), numdig);
		}

		[SpecialName]
		private double fw(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.ႰႣ<fenviLin.TradingObjects.Trade>(trade, 835, 885), numdig);
		}

		[SpecialName]
		private double fx(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.ႰႣ<fenviLin.TradingObjects.Trade>(trade, 102, 80), numdig);
		}

		[SpecialName]
		private double fy(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<fenviLin.TradingObjects.Trade>(trade, '˥', 725), numdig);
		}

		[SpecialName]
		private double fz(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<fenviLin.TradingObjects.Trade>(trade, 'R', 98), numdig);
		}

		[SpecialName]
		private double ga(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<fenviLin.TradingObjects.Trade>(trade, '̨', 792), numdig);
		}

		[SpecialName]
		private double gb(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_ChartDotNet_SingleNewMeasure.ႤႼ<fenviLin.TradingObjects.Trade>(trade, '\u00AD', 216), numdig);
		}

		[SpecialName]
		private double gc(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_ChartDotNet_SingleNewMeasure.ႤႼ<fenviLin.TradingObjects.Trade>(trade, '.', 91), numdig);
		}

		[SpecialName]
		private double gd(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_ChartDotNet_SingleNewMeasure.ႤႼ<fenviLin.TradingObjects.Trade>(trade, 'Ç', 178), numdig);
		}

		[SpecialName]
		private double ge(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<fenviLin.TradingObjects.Trade>(trade, '̫', 772), numdig);
		}

		[SpecialName]
		private BackTestReport_ChartDotNet.TagPerPoints gf(fenviLin.TradingObjects.Trade trade)
		{
			string[] array = new string[8];
			array[0] = Informative.Ⴈ(4, 1284040398, null);
			double value = global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<fenviLin.TradingObjects.Trade>(trade, 'ŋ', 356), numdig);
			array[1] = controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608571, 7, 5L), 137, '\u0092');
			array[2] = global::ႷႷ.ႼႠ.Ⴀ(1376374174, 4, typeof(BackTestReport_AGGREGATE_GANTT));
			array[3] = global::ႷႷ.ႼႠ.GetTradeNum<fenviLin.TradingObjects.Trade>(trade, 211, 153).ToString();
			array[4] = Informative.Ⴈ(4, 1284041292, null);
			DateTime date = global::ႷႷ.ႼႷ.GetStartDate<fenviLin.TradingObjects.Trade>(trade, 701, 698);
			array[5] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276928, 24, 2, 1), 937, 993);
			array[6] = BackTestReport_Summary.ႳႷ(531601369, 1, 7L);
			array[7] = trade.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276938, 27, 8, 4));
			return new BackTestReport_ChartDotNet.TagPerPoints(string.Concat(array));
		}

		[SpecialName]
		private double gg(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<fenviLin.TradingObjects.Trade>(trade, '¹', 150), numdig);
		}

		[SpecialName]
		private BackTestReport_ChartDotNet.TagPerPoints gh(fenviLin.TradingObjects.Trade trade)
		{
			string[] array = new string[8];
			array[0] = Informative.Ⴈ(5, 1284040399, null);
			double value = global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<fenviLin.TradingObjects.Trade>(trade, '³', 156), numdig);
			array[1] = controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608569, 5, 0L), 478, 'ǅ');
			array[2] = global::ႷႷ.ႼႠ.Ⴀ(1376374173, 7, typeof(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval));
			array[3] = global::ႷႷ.ႼႠ.GetTradeNum<fenviLin.TradingObjects.Trade>(trade, 145, 219).ToString();
			array[4] = Informative.Ⴈ(4, 1284041292, null);
			DateTime date = global::ႷႷ.ႼႷ.GetStartDate<fenviLin.TradingObjects.Trade>(trade, 740, 739);
			array[5] = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276938, 12, 8, 0), 481, 425);
			array[6] = BackTestReport_Summary.ႳႷ(531601374, 6, 2L);
			array[7] = trade.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276930, 26, 0, 4));
			return new BackTestReport_ChartDotNet.TagPerPoints(string.Concat(array));
		}

		[SpecialName]
		private double gi(fenviLin.TradingObjects.Trade trade)
		{
			return global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<fenviLin.TradingObjects.Trade>(trade, 'Ò', 253), numdig);
		}
	}
}
