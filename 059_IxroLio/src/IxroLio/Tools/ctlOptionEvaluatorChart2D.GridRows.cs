/*
 * Fills a shared array of 300 chart points for an option chart, either across a price range
 * (payoff rows) or across a date range held as OLE Automation dates (Greek rows). Both builders
 * first set up the X axis of the chart's first area and reset the series. They then get an
 * OptionCalc from the OnGetOptionCalcObject callback and read the range through TryApplyAxisRange.
 * They work on a disposable copy of the calculator and hand the filled points to FillGreekSeries.
 * An early return or an exception still reaches ResumeDataPointUpdates in the finally block, and
 * exceptions are only logged.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using elbeRen;
using galdaLio.Analysis;

namespace IxroLio.Tools;

public partial class ctlOptionEvaluatorChart2D : UserControl
{
	/// <summary>
	/// Returns false, with both outputs zeroed, when there is no input or either bound is NaN or
	/// infinite. d is the lower bound and e the upper, as the write-back to Minimum and Maximum
	/// below shows.
	/// </summary>
	private bool TryApplyAxisRange(out double d, out double e)
	{
		d = 0.0;
		e = 0.0;
		if (chartState.Input == null)
		{
			return false;
		}
		d = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.GetMinimum<OptionEvaluatorInput>(chartState.Input, 255, '®');
		e = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetMaximumValue<OptionEvaluatorInput>(chartState.Input, 920, '΄');
		if (DpdChartControl.IsNaNValue(d, 983, 903) || DpdChartControl.IsNaNValue(e, 576, 528))
		{
			return false;
		}
		if (SerializationSupport.IsInfiniteValue(d, 81, '\0') || SerializationSupport.IsInfiniteValue(e, 296, 'Ź'))
		{
			return false;
		}
		// A negative lower bound is clamped to zero and stored back into the input, so the chart
		// settings match what is drawn.
		if (d < 0.0)
		{
			d = 0.0;
			IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.SetMinimum<OptionEvaluatorInput>(chartState.Input, 0.0, 504, 'Ƴ');
		}
		// Reversed bounds are swapped and stored back, so callers always get d <= e; for example,
		// 20 and 10 become d = 10 and e = 20.
		if (e < d)
		{
			double num = e;
			e = d;
			d = num;
			chartState.Input.Minimum = d;
			chartState.Input.Maximum = e;
		}
		return true;
	}

	private void BuildPayoffRows()
	{
		try
		{
			IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.SetAxisTitle<Axis, string>(global::PremiumIntelligenceUi.AnalysisGridPanel.ReadAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Tools.LongShortPremiumIntelligence.PIEntry.GetChartAreas<Chart>(chart, 'ģ', 258))[0], 263, 333), IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(TriggerLevelsCalculator.PriceTypeEnum), 8, 518044594), '˾', 'ʲ');
			IxroLio.Tools.Resources.ctlMontecarlo.ApplyIsReversed<Axis>(global::PremiumIntelligenceUi.AnalysisGridPanel.ReadAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Tools.LongShortPremiumIntelligence.PIEntry.GetChartAreas<Chart>(chart, '´', 149))[0], 391, 461), false, '|', 114);
			IxroLio.Tools.Forms.frmVolatilityCalculator.SetSizeType<AxisScaleView>(IxroLio.Tools.Forms.frmVolatilityCalculator.GetScaleView<Axis>(global::PremiumIntelligenceUi.AnalysisGridPanel.ReadAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Tools.LongShortPremiumIntelligence.PIEntry.GetChartAreas<Chart>(chart, 'Ȯ', 527))[0], 700, 758), 'Ͼ', 1000), DateTimeIntervalType.Auto, 383, 278);
			// With a positive UnderlyingDecimals, that many '#' characters are appended to the
			// looked-up format, so 3 adds "###"; otherwise a fixed cached string is used.
			string title = ((chartState.UnderlyingDecimals > 0) ? SerializationSupport.JoinStrings<string, string>(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(global::PremiumIntelligenceUi.SymbolGridControl.ColumnIdVolatility), 8, 518045603), new string('#', chartState.UnderlyingDecimals), 27, 15) : ctlMontecarlo.GetCachedString(8, 15, 300327521));
			IxroLio.Tools.Forms.frmAnalysisChartSettings.SetLabelFormat<string, LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(global::PremiumIntelligenceUi.AnalysisGridPanel.ReadAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Tools.LongShortPremiumIntelligence.PIEntry.GetChartAreas<Chart>(chart, 'Ŋ', 363))[0], 123, 49), 168, 202), title, 998, 923);
			ResetSeries(false);
			OptionCalc optionCalc = null;
			if (OnGetOptionCalcObject != null)
			{
				optionCalc = OnGetOptionCalcObject();
			}
			// With no callback or a null calculator, nothing is computed; the finally block still
			// resumes updates.
			if (optionCalc == null)
			{
				return;
			}
			if (!TryApplyAxisRange(out double minPrice, out double maxPrice))
			{
				return;
			}
			// 300 samples start at the lower bound. A range of 100 to 130 gives a step of 0.1 and
			// points from 100 up to 129.9, so the upper bound itself is not sampled.
			double step = (maxPrice - minPrice) / 300.0;
			// The calculation runs on the object returned by CreateOptionCalcCopy, which the using
			// block disposes.
			using (OptionCalc calcCopy = FrmExportSettings.CreateOptionCalcCopy<OptionCalc>(optionCalc, 219, 184))
			{
				object result = PropertyAccessors.CalculatePayoff(calcCopy, minPrice, maxPrice, 300, global::PremiumIntelligenceUi.AnalysisGridPanel.ReadExpiryDate<OptionCalc>(calcCopy, 'ű', 'đ'), IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.GetAnalysisDate<OptionCalc>(calcCopy, 678, 'ʱ'), global::PremiumIntelligenceUi.AnalysisGridPanel.ReadExpiryDate<OptionCalc>(calcCopy, 'ȧ', 'ɇ'), 'Ώ', 1019);
				PayoffData payoff = result as PayoffData;
				// Every curve must be present before points is written; otherwise the method
				// leaves without calling FillGreekSeries.
				if (payoff == null || payoff.AtExpiry == null || payoff.AtNow == null || payoff.DeltaCurve == null || payoff.GammaCurve == null || payoff.ThetaCurve == null || payoff.VegaCurve == null || payoff.RhoCurve == null)
				{
					return;
				}
				// Each curve needs at least 300 values because the loop indexes 0 to 299 in all of
				// them.
				if (payoff.AtExpiry.Length < 300 || payoff.AtNow.Length < 300 || payoff.DeltaCurve.Length < 300 || payoff.GammaCurve.Length < 300 || payoff.ThetaCurve.Length < 300 || payoff.VegaCurve.Length < 300 || payoff.RhoCurve.Length < 300)
				{
					return;
				}
				double price = minPrice;
				for (int i = 0; i < 300; i++)
				{
					// In this mode the price goes into Tension, while BuildGreekRows puts its date
					// into Left.
					points[i] = new ChartPoint
					{
						Tension = price,
						Right = payoff.AtNow[i],
						Top = payoff.AtExpiry[i],
						Bottom = payoff.DeltaCurve[i],
						Width = payoff.GammaCurve[i],
						Spacing = payoff.ThetaCurve[i],
						Offset = payoff.VegaCurve[i],
						Height = payoff.RhoCurve[i]
					};
					price += step;
				}
			}
			FillGreekSeries();
		}
		catch (Exception ex)
		{
			// Errors are logged and not rethrown, so the control stays usable after a failed
			// calculation.
			Logger.Iceberg.Error(ex);
		}
		finally
		{
			ResumeDataPointUpdates();
		}
	}

	private void BuildGreekRows()
	{
		try
		{
			IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.SetAxisTitle<Axis, string>(global::PremiumIntelligenceUi.AnalysisGridPanel.ReadAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Tools.LongShortPremiumIntelligence.PIEntry.GetChartAreas<Chart>(chart, 'ȧ', 518))[0], 281, 339), ctlMontecarlo.GetCachedString(6, 27, 300328341), 'ó', '¿');
			IxroLio.Tools.Forms.frmAnalysisChartSettings.SetLabelFormat<string, LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(global::PremiumIntelligenceUi.AnalysisGridPanel.ReadAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Tools.LongShortPremiumIntelligence.PIEntry.GetChartAreas<Chart>(chart, '̡', 768))[0], 192, 138), 285, 383), IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlStrategyEvaluatorCompound.StrategyAnalysisView), 0, 518045360), 51, 78);
			IxroLio.Tools.Resources.ctlMontecarlo.ApplyIsReversed<Axis>(global::PremiumIntelligenceUi.AnalysisGridPanel.ReadAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Tools.LongShortPremiumIntelligence.PIEntry.GetChartAreas<Chart>(chart, 'Ȩ', 521))[0], 91, 17), false, 'Ƌ', 389);
			// The X axis is driven by dates here, so the scale view uses a Days interval type
			// instead of Auto.
			IxroLio.Tools.Forms.frmVolatilityCalculator.SetSizeType<AxisScaleView>(IxroLio.Tools.Forms.frmVolatilityCalculator.GetScaleView<Axis>(global::PremiumIntelligenceUi.AnalysisGridPanel.ReadAxisX<ChartArea>(((Collection<ChartArea>)IxroLio.Tools.LongShortPremiumIntelligence.PIEntry.GetChartAreas<Chart>(chart, 'Ô', 245))[0], 800, 874), 'ˬ', 762), DateTimeIntervalType.Days, 26, 115);
			ResetSeries(true);
			OptionCalc optionCalc = null;
			if (OnGetOptionCalcObject != null)
			{
				optionCalc = OnGetOptionCalcObject();
			}
			if (optionCalc == null)
			{
				return;
			}
			if (!TryApplyAxisRange(out double startDate, out double endDate))
			{
				return;
			}
			// The bounds are OLE Automation dates in days, so 45000 to 45030 gives a step of 0.1
			// day, about 2.4 hours.
			double step = (endDate - startDate) / 300.0;
			using (OptionCalc calcCopy = FrmExportSettings.CreateOptionCalcCopy<OptionCalc>(optionCalc, 341, 310))
			{
				double date = startDate;
				// The copy's analysis date starts at the lower bound, so the first point reflects
				// the start of the range.
				IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.SetAnalysisDate<OptionCalc>(calcCopy, PropertyAccessors.ConvertFromOADate(startDate, '̆', 890), 967, 'η');
				for (int i = 0; i < 300; i++)
				{
					ChartPoint point = new ChartPoint();
					point.Left = date;
					// Each point reads the value and Greeks at the copy's current analysis date
					// before the date advances.
					point.Right = global::PremiumIntelligenceUi.PremiumEntryList.GetOptionValue<OptionCalc>(calcCopy, 'ͼ', 791);
					point.Bottom = SkewCalculator.GetOptionGreek<OptionCalc>(calcCopy, 18, 106);
					point.Width = calcCopy.Gamma;
					point.Spacing = calcCopy.Theta;
					point.Offset = calcCopy.Vega;
					point.Height = calcCopy.Rho;
					points[i] = point;
					date += step;
					// The date is advanced only on the copy, so the callback's calculator keeps
					// its own analysis date.
					calcCopy.AnalysisDate = DateTime.FromOADate(date);
				}
			}
			FillGreekSeries();
		}
		catch (Exception ex)
		{
			// As in the payoff builder, failures are logged and swallowed, and data point updates
			// are still resumed.
			Logger.Iceberg.Error(ex);
		}
		finally
		{
			ResumeDataPointUpdates();
		}
	}
}
