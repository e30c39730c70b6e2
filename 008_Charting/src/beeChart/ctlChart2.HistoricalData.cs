/*
 * Loads historical bars into the chart control, switches its drawing style and saves its template.
 * SetHistoricalData puts a bar list on the backtest source chart and then reloads the series from
 * that chart, and GetLastPrice reads from backtest.Series. PopulateChart and ClearSeries add or
 * remove an extra volume series in StockChartX1, and SetChartPriceStyle picks one of them by price
 * style before storing the style in priceStyle. ChangeStyle resets the price style and sets
 * several symbol-named series to candle or bar type, and SaveChart writes the chart template to a
 * file, asking for a name when none is given.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using STOCKCHARTXLib;

namespace beeChart
{
    public partial class ctlChart2 : System.Windows.Forms.UserControl
    {
        private void SetHistoricalData(List<DataFeed.Bar> c)
        {
            try
            {
                // A null bar list or a missing source chart leaves the chart as it is, and nothing
                // is logged.
                if (c == null)
                    return;
                if (backtest.SourceChart == null)
                    return;
                Charting.BacktestChartPanel.SleepWithBackoff(1000, '\u0366', 824);
                try
                {
                    var chartTemplate = GetChartTemplate();
                    // The template is replaced only when GetChartTemplate returns one, so a null
                    // result keeps the earlier template.
                    if (chartTemplate != null)
                        template = chartTemplate;
                    backtest.SourceChart.SetHistoricalDataFromList(c);
                    // The series is loaded only after the new bars are set on the source chart, so
                    // it is built from that data.
                    LoadSerieChart(Resources.ctlSidebarBacktest.GetSourceId<IChartSource>(backtest.SourceChart, 177, 151), Resources.frmSelectChartGroup.GetBarSeries<IChartSource>(backtest.SourceChart, '˘', 700));
                }
                catch (Exception ex)
                {
                    // Failures while loading are logged here, and anything else is logged to
                    // zalneBex.Logger.Main by the outer catch. Neither catch rethrows, so callers
                    // never see the error.
                    Resources.ctlSidebarBacktest.ResolveLogger(962, '\u03ce').Error(ex);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Get the Last Traded Price
        /// </summary>
        public double GetLastPrice()
        {
            try
            {
                // Returns 0 both when there is no series and when reading the price throws, so
                // callers cannot tell a failure apart from a price of zero.
                return backtest.Series == null ? 0 : Charting.ParameterInputForm.GetLastPriceOf<BarSerieInterface>(backtest.Series, '\u0328', 869);
            }
            catch (Exception exception)
            {
                Resources.ctlSidebarBacktest.ResolveLogger(1023, 'ϳ').Error(exception);
                return 0;
            }
        }

        private void ClearSeries()
        {
            // The returned count bounds the scan over series indices 0 to seriesCount - 1.
            int seriesCount = Charting.ChartExtensions.GetStockChartIndex<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, 116, '%');
            for (int index = 0; index < seriesCount; ++index)
            {
                string name = Charting.ExportHelpers.GetSeriesName<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, index, 901, 981) as string;
                if (Resources.ctlSidebarBacktest.TextMatches<string, string>(name, Charting.SignalColorEditor.DecodeString(4, 1637666700, 12, 6L), 898, 'Ώ'))
                {
                    Charting.ChartGroupForm.RemoveSeries2<AxSTOCKCHARTXLib.AxStockChartX, string>(StockChartX1, name, 'r', 57);
                    // The scan stops at the first matching name, so at most one series is removed
                    // per call.
                    return;
                }
            }
        }

        private void PopulateChart()
        {
            ClearSeries();
            // The new volume series is placed in the panel returned here, and it is then given a
            // colour from backtest.ChartColor and a weight of 3.
            int panelIndex = Resources.beeOptimizationDialogManager.ResolvePanelSize<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, 15, 107);
            string symbol = GetSymbol();
            Resources.ctlSidebarStrategy.AddChartSeries<AxSTOCKCHARTXLib.AxStockChartX, string>(StockChartX1, Resources.frmObjectProperties.ConcatStrings<string, string>(symbol, Charting.SignalColorEditor.DecodeString(1, 1637666697, 15, 1L), 903, 931), SeriesType.stVolumeChart, panelIndex, 504, 'Ư');
            Resources.frmStrategySettings.SetSeriesColor<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, Resources.frmObjectProperties.ConcatStrings<string, string>(symbol, Charting.SignalColorEditor.DecodeString(4, 1637666700, 0, 3L), 75, 111), (uint)Charting.TextWrapper.ToOleColor(backtest.ChartColor, 851, 840), 'ũ', 'ē');

            Charting.ChartGroupForm.SetSeriesWeight<AxSTOCKCHARTXLib.AxStockChartX, string>(StockChartX1, Resources.frmObjectProperties.ConcatStrings<string, string>(symbol, Charting.SignalColorEditor.DecodeString(6, 1637666702, 24, 6L), 632, 604), 3, 'ɸ', 615);

            // Each bar in backtest.Series is appended with its date as a Julian date and its
            // volume. Unlike GetLastPrice, this code does not check whether backtest.Series is
            // null.
            foreach (BarInterface bar in backtest.Series.GetList()) StockChartX1.AppendValue(symbol + Charting.SignalColorEditor.DecodeString(3, 1637666699, 24, 4L), DateTimeEx.ToJulianDate(Charting.StrategySettingsForm.GetBarDate<BarInterface>(bar, 400, 449)), bar.Volume);
        }

        public void SetChartPriceStyle(PriceStyle ps)
        {
            switch (ps)
            {
                // The three volume-based styles get the extra series filled, and every other style
                // clears it.
                case PriceStyle.psEquiVolume:
                case PriceStyle.psEquiVolumeShadow:
                case PriceStyle.psCandleVolume:
                    PopulateChart();
                    break;
                default:
                    ClearSeries();
                    break;
            }
            Charting.MainTabsControl.SetPriceStyle<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, ps, 726, 704);
            // priceStyle is recorded only after the chart control has been given the new style.
            priceStyle = ps;
        }

        public void ChangeStyle(bool BarStyle)
        {
            // Passing 0 resets the price style through SetChartPriceStyle before the series types
            // are changed.
            SetChartPriceStyle(0);
            // true gives candles and false gives stock bars, and the same type goes to all four
            // series.
            SeriesType seriesType = BarStyle ? SeriesType.stCandleChart : SeriesType.stStockBarChart;
            Charting.CodeEventArgs.SetSeriesType<AxSTOCKCHARTXLib.AxStockChartX, string>(StockChartX1, Resources.frmObjectProperties.ConcatStrings<string, string>(GetSymbol(), Resources.frmOrderCancelOrder.DecodeString(771366252, 5, 17), 937, 909), seriesType, 501, 392);
            Charting.CodeEventArgs.SetSeriesType<AxSTOCKCHARTXLib.AxStockChartX, string>(StockChartX1, Resources.frmObjectProperties.ConcatStrings<string, string>(GetSymbol(), Resources.frmOrderCancelOrder.DecodeCachedString(3, 12L, 1442577044, 6), 245, 209), seriesType, 201, 180);
            Charting.CodeEventArgs.SetSeriesType<AxSTOCKCHARTXLib.AxStockChartX, string>(StockChartX1, Resources.frmObjectProperties.ConcatStrings<string, string>(GetSymbol(), Charting.ControllerSelectionForm.LookupString('³', 8, 1681118151), 819, 791), seriesType, 721, 684);

            StockChartX1.set_SeriesType(GetSymbol() + Resources.frmOptimizeParameter.DecodeString(78271925, null, 3, 'í'), seriesType);
            // Update redraws the chart once, after all the type changes.
            StockChartX1.Update();
        }

        public void SaveChart(string FileName)
        {
            if (pendingOrders.Count > 0)
            {
                // Pending orders are cleared before the template is saved.
                ClearOrders(null, true);
            }
            if (Charting.ChartExtensions.IsStringEmpty<string>(FileName, 124, 58))
            {
                FileName = SaveDialog();
            }

            // An empty name opens SaveDialog, and if that also gives an empty name nothing is
            // saved.
            if (Charting.ChartExtensions.IsStringEmpty<string>(FileName, 385, 455))
                return;
            var chartTemplate = GetChartTemplate();
            // A template that is null or not a ChartTemplate ends the save silently.
            if (!(chartTemplate is ChartTemplate))
                return;
            ChartTemplate.Save(chartTemplate, FileName);
        }
    }
}
