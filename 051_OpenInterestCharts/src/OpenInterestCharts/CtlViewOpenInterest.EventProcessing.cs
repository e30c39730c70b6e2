/*
 * Rebuilds a two-series open interest chart from the database's per-strike data for the selected
 * expiry, then lines the axis range up with a range slider. RebuildChart clears the call and put
 * series while their updates are suspended and adds one point per strike through AddStrikePoint.
 * It also positions price strip lines from the strategy's underlying and stores the sorted strike
 * list and smallest strike step on the chart view. Once the try block is entered, its finally
 * block resumes updates and calls UpdateAxisRange, which reads that stored strike list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;
using Nevron.GraphicsCore;
using static OpenInterest.OpenInterestByStrikeDB;
using ResourceView = IxroLio.OpenInterest.Resources.CtlViewOpenInterest;
using ViewHelpers = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

namespace OpenInterestCharts
{
   internal sealed partial class OpenInterestChartPanel : AbstractPartControl
   {
      /// <summary>
      /// Titles 2 and 3 are reset first, so a return before any data is plotted leaves placeholder
      /// text instead of values from the previous build.
      /// </summary>
      private void RebuildChart(object sender, EventArgs e)
      {
         chartView.Chart.Titles[2].Text = CtlTradingClassExpiry.IsItemEnabled(chartView.ApplyTemplateMenuItem, 863, 845) ? CtlStrikes.LastTitleEnabledText() : CtlStrikes.LastTitleDisabledText();
         chartView.Chart.Titles[3].Text = string.Empty;

         Series m_CallSeries = chartView.Chart.Series[0];
         Series m_PutSeries = chartView.Chart.Series[1];

         if((null == m_CallSeries) || (null == m_PutSeries))
            return;

         if(null == chartView.Database)
            return;

         // Returns inside this block still pass through the finally block, so series updates are
         // resumed and the axis range refreshed even when no chart data comes back.
         try
         {
            expirySelection = expiryComboBox.SelectedItem as OptionChainTradingClassExpirySelection;
            m_CallSeries.Points.SuspendUpdates();
            m_PutSeries.Points.SuspendUpdates();
            m_CallSeries.Points.Clear();
            m_PutSeries.Points.Clear();

            SortedDictionary<double, ChartDataItem> m_ChartData = chartView.Database.GetChartData(expirySelection);
            if((null == m_ChartData) || (m_ChartData.Count <= 0))
               return;

            chartView.Chart.Titles[2].Text = string.Format(CtlStrikes.LastTitleFormat(), titleText);
            chartView.Chart.Titles[3].Text = string.Format(CtlStrikes.DateTimeTitleFormat(), chartView.LastUpdate.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787431, null, 1)));

            foreach(KeyValuePair<double, ChartDataItem> item in m_ChartData)
            {
               // A null entry is skipped, but its strike still ends up in Strikes below, so a
               // strike can have no points.
               if(null == item.Value)
                  continue;

               AddStrikePoint(m_CallSeries, item.Key, item.Value.Call);
               AddStrikePoint(m_PutSeries, item.Key, item.Value.Put);
            }

            Underlying m_Underlying = strategy?.UserDefinedMainUnderlying;
            if(null != m_Underlying)
            {
               double m_Price = CtlTradingClassExpiry.GetSecurityPrice(m_Underlying, 917, 937);
               CtlTradingClassExpiry.GetChartAxis(chartView.Chart.ChartAreas[0], '\u030A', 824).StripLines[0].IntervalOffset = m_Price;

               DateTime m_AnalysisDate = CtlTradingClassExpiry.AssemblyResolver.GetAnalysisDate(strategy, '\u0198', '\u01BD');
               double m_NetPrice = CtlTradingClassExpiry.GetUnderlyingNetPrice(m_Underlying, ResourceView.GetCurrentTime('\u0336', 797), m_AnalysisDate, m_Price, 738, 753);

               // The second strip line moves only when the net price differs from the spot price
               // by more than a value read from the underlying; otherwise it keeps its previous
               // offset.
               if(Math.Abs(m_NetPrice - m_Price) > CtlTradingClassExpiry.GetSecurityPrice(m_Underlying, 979, 1006))
                  CtlTradingClassExpiry.GetChartAxis(chartView.Chart.ChartAreas[0], 'B', 112).StripLines[1].IntervalOffset = m_NetPrice;
            }

            // The SortedDictionary keys are already ascending; the List copy is what
            // UpdateAxisRange indexes at its first and last element. With one strike no step
            // exists, so StrikeStep and the label format keep their previous values.
            chartView.Strikes = m_ChartData.Keys.OrderBy(_ => _).ToList();
            if(chartView.Strikes.Count <= 1)
               return;

            // The loop starts at index 1, so the first strike's decimal digits are not counted.
            // For strikes 100, 102.5 and 105 both gaps are 2.5, so StrikeStep becomes 2.5.
            int m_Decimals = 0;
            double m_MinStep = double.PositiveInfinity;
            for(int i = 1; i < chartView.Strikes.Count; i++)
            {
               double m_Strike = chartView.Strikes[i];
               m_Decimals = Math.Max(ResourceView.GetDecimalDigits(m_Strike, 242, 129), m_Decimals);
               m_MinStep = Math.Min(m_MinStep, m_Strike - chartView.Strikes[i - 1]);
            }

            chartView.StrikeStep = m_MinStep;
            // One zero is appended to the base pattern for each decimal digit found.
            chartView.Chart.ChartAreas[0].AxisX.LabelStyle.Format = m_Decimals > 0
               ? CtlTradingClassExpiry.DecodeResourceString(1116786869, null, 3) + new string('0', m_Decimals)
               : CtlTradingClassExpiry.DecodeResourceString(1116786868, null, 6);
         }
         catch(Exception ex)
         {
            // Exceptions are logged and swallowed, so the series may be left partly filled.
            Logger.Iceberg.Error(ex);
         }
         finally
         {
            m_CallSeries.Points.ResumeUpdates();
            m_PutSeries.Points.ResumeUpdates();
            UpdateAxisRange();

            UIExtensions.AutoRecalculateYScale(chartView.Chart, 0, false, AxisType.Secondary, true, 0d, true);

            // Whenever the rescale has set an explicit secondary minimum, it is pinned to zero.
            if(!double.IsNaN(chartView.Chart.ChartAreas[0].AxisY2.Minimum))
               chartView.Chart.ChartAreas[0].AxisY2.Minimum = 0d;

            chartView.Chart.Titles[2].Visible = beeSettings.Iceberg.Charts.ShowLast;
            chartView.Chart.Titles[3].Visible = beeSettings.Iceberg.Charts.ShowDateTime;
         }
      }

      /// <summary>
      /// Adds one point and tags it with a tuple of strike, value and a three-line text: series
      /// name, strike with one decimal, and the formatted value. Points whose X fails the number
      /// check are not added.
      /// </summary>
      private static void AddStrikePoint(Series m_Series_Chart
         , double m_X
         , double m_Y)
      {
         if(null == m_Series_Chart)
            return;

         if(!ResourceView.ControlHelpers.IsValidNumber(m_X, 551, '\u023F'))
            return;

         object m_Format = ViewHelpers.FormatScaledValue(m_Y, 2, 1005, 1022);
         // AddXY returns the new point's index; a negative index is treated as failure and no tag
         // is set.
         int m_Index = m_Series_Chart.Points.AddXY(m_X, m_Y);
         if(m_Index < 0)
            return;

         DataPoint m_DataPoint = m_Series_Chart.Points[m_Index];

         if(null != m_DataPoint)
         {
            object m_Price = m_X.ToString("0.0", CtlTradingClassExpiry.AssemblyResolver.ResolveCulture('\u0199', '\u01F8'));
            string m_Text = m_Series_Chart.Name + "\n" + "S: " + (m_Price as string) + "\n" + "@: " + (m_Format as string);
            m_DataPoint.Tag = new Tuple<double, double, string>(m_X, m_Y, m_Text);
         }
      }

      /// <summary>
      /// Sets the slider limits from the first and last strike. Each end keeps a user-chosen
      /// position only when the current range end differs from the value GetRangeSliderValue
      /// returns; that position is then passed through ClampValue with the matching strike bound.
      /// </summary>
      private void UpdateAxisRange()
      {
         List<double> m_TempXSeries = chartView.Strikes;
         if((null == m_TempXSeries) || (m_TempXSeries.Count <= 0))
            return;

         double m_MinX = m_TempXSeries[0];
         double m_MaxX = m_TempXSeries[m_TempXSeries.Count - 1];

         double m_SliderLeft = double.NaN;
         double m_SliderRight = double.NaN;

         if(Math.Abs(CtlTradingClassExpiry.GetRangeSliderValue(chartView.RangeSlider, '\u01F2', 506) - chartView.RangeSlider.Range.Begin) > double.Epsilon)
            m_SliderLeft = CtlTradingClassExpiry.AssemblyResolver.ClampValue(chartView.RangeSlider.Range.Begin, m_MinX, 1021, 943);

         if(Math.Abs(CtlTradingClassExpiry.GetRangeSliderValue(chartView.RangeSlider, '\u027B', 626) - chartView.RangeSlider.Range.End) > double.Epsilon)
            m_SliderRight = CtlTradingClassExpiry.AssemblyResolver.ClampValue(chartView.RangeSlider.Range.End, m_MaxX, 642, 721);

         ViewHelpers.SetSliderRange(chartView.RangeSlider, m_MinX, 648, 688);
         ViewHelpers.SetSliderRange(chartView.RangeSlider, m_MaxX, 534, 559);

         // Slider event handling is switched off only around this programmatic Range assignment
         // and switched back on right after.
         chartView.HandleSliderEvents = false;
         chartView.RangeSlider.Range = new NRange1DD(ResourceView.ControlHelpers.IsValidNumber(m_SliderLeft, 441, '\u01AE') ? m_MinX : m_SliderLeft
            , double.IsNaN(m_SliderRight) ? m_MaxX : m_SliderRight);
         chartView.HandleSliderEvents = true;

         chartView.Chart.ChartAreas[0].AxisX.Minimum = m_SliderLeft;
         chartView.Chart.ChartAreas[0].AxisX.Maximum = m_SliderRight;
      }

   }
}
