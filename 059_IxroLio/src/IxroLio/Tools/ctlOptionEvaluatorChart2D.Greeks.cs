/*
 * Samples an option model at 300 evenly spaced values of either volatility or the risk-free rate,
 * then plots its price and Greeks against that input. Each populate method sets up the X axis and
 * gets the model from OnGetOptionCalcObject and the range from TryApplyAxisRange. It then steps a
 * copy of the model and stores one ChartPoint per sample in the shared points array before calling
 * FillGreekSeries. FillGreekSeries takes the X coordinate and label format from the chart's
 * current input parameter and sends each value to AddSeriesPoint. Exceptions are logged, and
 * ResumeDataPointUpdates runs on every exit path.
 */
using IxroLio.Tools.Forms;
using System;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Analysis;
using elbeRen;
using zalneBex;

namespace IxroLio.Tools
{
    /// <summary>
    /// Определяет компонент для отображения интерактивного графика на плоскости.
    /// </summary>
    public partial class ctlOptionEvaluatorChart2D : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Вычисляет и визуализирует на графике цену и греки опциона при различных значениях волатильности.
        /// Объект модели запрашивается через <see cref="OnGetOptionCalcObject"/>.
        /// </summary>
        private void PopulateGreekCharts()
        {
            OptionCalc _currentOptionCalc = null;
            double _from, _to;

            try
            {
                this.chart.ChartAreas[0].AxisX.Title = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(2, null, 235150561);
                this.chart.ChartAreas[0].AxisX.LabelStyle.Format = frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.HeaderResourceAnchor), 8, 518044533);
                // Clears any axis reversal so the sampled input grows from left to right.
                this.chart.ChartAreas[0].AxisX.IsReversed = false;
                this.chart.ChartAreas[0].AxisX.ScaleView.SizeType = DateTimeIntervalType.Auto;

                // Runs before the model and range are checked, so both early returns below leave
                // the chart as ResetSeries left it.
                this.ResetSeries(false);
                _currentOptionCalc = null;
                if (OnGetOptionCalcObject != null)
                    _currentOptionCalc = OnGetOptionCalcObject();
                // A return inside the try block still passes through finally, so data point
                // updates are resumed even when no model is available.
                if (_currentOptionCalc == null)
                    return;
                if (!this.TryApplyAxisRange(out _from, out _to))
                    return;

                // The range is split into 300 parts, but only 299 steps are taken after the first
                // sample. For example, 0.10 to 0.40 gives a step of 0.001, so the last sample lies
                // 0.299 above the first.
                double _step = (_to - _from) / 300d;

                // The loop mutates the object returned by CreateOptionCalcCopy, not
                // _currentOptionCalc. That object is disposed when the using block ends.
                using (OptionCalc _valueCalc = FrmExportSettings.CreateOptionCalcCopy(_currentOptionCalc, 818, 849))
                {
                    // Receives the lower bound of the range before the first sample is read.
                    SkewCalculator.SetOptionInputs(_valueCalc, _from, 671, 'ʶ');

                    // Writes indices 0 through 299 of this.points. A shorter array throws
                    // IndexOutOfRangeException, which the catch below logs.
                    for (int _dataIndex = 0; _dataIndex < 300; _dataIndex++)
                    {
                        ctlOptionEvaluatorChart2D.ChartPoint _dp = new ctlOptionEvaluatorChart2D.ChartPoint();
                        // Scale is the field FillGreekSeries reads as X when the input parameter
                        // is Volatility.
                        _dp.Scale = ctlVolatilityCalculator.GetOptionValue(_valueCalc, 710, 733);
                        _dp.Right = PremiumIntelligenceUi.PremiumEntryList.GetOptionValue(_valueCalc, '\u0015', 126);
                        // The Greeks go into layout-named fields: Bottom holds delta, Width gamma,
                        // Spacing theta, Offset vega and Height rho. FillGreekSeries reads them
                        // back under these names.
                        _dp.Bottom = _valueCalc.Delta;
                        _dp.Width = _valueCalc.Gamma;
                        _dp.Spacing = _valueCalc.Theta;
                        _dp.Offset = _valueCalc.Vega;
                        _dp.Height = _valueCalc.Rho;

                        this.points[_dataIndex] = _dp;
                        // The volatility is advanced after the values are read, so the first
                        // sample uses the starting value unchanged.
                        _valueCalc.Volatility = _valueCalc.Volatility + _step;
                    }
                }

                this.FillGreekSeries();
            }

            #region "Exception handling"
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so a failed calculation leaves
                // whatever points were already written.
                Logger.Iceberg.Error(e);
            }
            finally
            {
                this.ResumeDataPointUpdates();
            }
            #endregion
        }

        /// <summary>
        /// Вычисляет и визуализирует на графике цену и греки опциона при различных значениях процентной ставки.
        /// Объект модели запрашивается через <see cref="OnGetOptionCalcObject"/>.
        /// </summary>
        private void PopulateSkewCharts()
        {
            OptionCalc _currentOptionCalc = null;
            double _from, _to;

            try
            {
                this.chart.ChartAreas[0].AxisX.Title = frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.CachedEntryKind), 8, 518044551);
                this.chart.ChartAreas[0].AxisX.LabelStyle.Format = frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.PayoffChartPanel.PanelState), 6, 518044539);
                this.chart.ChartAreas[0].AxisX.IsReversed = false;
                this.chart.ChartAreas[0].AxisX.ScaleView.SizeType = DateTimeIntervalType.Auto;

                this.ResetSeries(false);

                _currentOptionCalc = null;
                if (OnGetOptionCalcObject != null)
                    _currentOptionCalc = this.OnGetOptionCalcObject();
                // The variable is already declared as OptionCalc, so this test acts only as a null
                // check.
                if (!(_currentOptionCalc is OptionCalc))
                    return;
                if (!this.TryApplyAxisRange(out _from, out _to))
                    return;

                double _step = (_to - _from) / 300d;

                using (OptionCalc ValueCalc = FrmExportSettings.CreateOptionCalcCopy(_currentOptionCalc, 679, 708))
                {
                    // Receives the lower bound of the rate range before sampling starts.
                    ProbabilityMapCalculator.SetOptionParameters(ValueCalc, _from, 346, 'ĝ');

                    for (int _dataIndex = 0; _dataIndex < 300; _dataIndex++)
                    {
                        ctlOptionEvaluatorChart2D.ChartPoint _dp = new ctlOptionEvaluatorChart2D.ChartPoint();
                        // Opacity is the field FillGreekSeries reads as X when the input parameter
                        // is RiskFreeRate.
                        _dp.Opacity = PremiumIntelligenceUi.PremiumEntryList.GetOptionValue(ValueCalc, '¯', 197);
                        _dp.Right = PremiumIntelligenceUi.PremiumEntryList.GetOptionValue(ValueCalc, '\u000E', 101);
                        _dp.Bottom = ValueCalc.Delta;
                        _dp.Width = ValueCalc.Gamma;
                        _dp.Spacing = ValueCalc.Theta;
                        _dp.Offset = ValueCalc.Vega;
                        _dp.Height = ValueCalc.Rho;

                        this.points[_dataIndex] = _dp;
                        // The rate is advanced after each sample is read, mirroring the volatility
                        // loop.
                        ValueCalc.RiskFreeRate = ValueCalc.RiskFreeRate + _step;
                    }
                }

                this.FillGreekSeries();
            }

            #region "Exception handling"
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally { this.ResumeDataPointUpdates(); }
            #endregion
        }

        /// <summary>
        /// Выполняет обновление диаграммы новыми данными.
        /// </summary>
        private void FillGreekSeries()
        {
            #region "Populate collected data to the diagram"
            // Null entries and any object that is not a ChartPoint are skipped, so unfilled slots
            // add nothing to the chart.
            foreach (Object item in this.points)
            {
                if (!(item is ctlOptionEvaluatorChart2D.ChartPoint))
                    continue;

                ctlOptionEvaluatorChart2D.ChartPoint _point = (ctlOptionEvaluatorChart2D.ChartPoint)item;
                double _x = 0d;
                bool _isDate = false;
                // The default format is restored for every point. An input type that matches no
                // case below keeps this format and an X of zero.
                string _format = frmVolatilityCalculator.LookupString(typeof(ctlMarketStrategy), 6, 518045202);

                // The input parameter decides which ChartPoint field becomes X. Every Y series is
                // plotted against that same X.
                switch (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType(this.chartState.Input, 514, 'ȧ'))
                {
                    case InputParameterType.UnderlyingPrice:
                        _x = _point.Tension;
                        // The format is a looked-up prefix followed by one '0' per decimal place.
                        // UnderlyingDecimals of 3, for example, appends "000".
                        if (this.chartState.UnderlyingDecimals > 0)
                            _format = string.Concat(frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs), 4, 518045615), new string('0', this.chartState.UnderlyingDecimals));
                        else
                            _format = ctlMontecarlo.GetCachedString(2, 29, 300327531);
                        break;
                    // Left is treated as an OLE Automation date, so AddSeriesPoint is told to
                    // convert it.
                    case InputParameterType.AnalisysDate:
                        _x = _point.Left;
                        _format = frmVolatilityCalculator.LookupString(typeof(SkewCalculator.StrikeAboveFilter), 1, 518045361);
                        _isDate = true;
                        break;
                    case InputParameterType.Volatility:
                        _x = _point.Scale;
                        _format = frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.PremiumIntelligenceGrid), 5, 518044536);
                        break;
                    case InputParameterType.RiskFreeRate:
                        _x = _point.Opacity;
                        _format = frmVolatilityCalculator.LookupString(typeof(SkewCalculator.StrikeBelowFilter), 8, 518044533);
                        break;
                }

                AddSeriesPoint(this.ChartSeries, _x, _point.Top, _format, _isDate);
                AddSeriesPoint(this.breakevenSeries, _x, _point.Right, _format, _isDate);
                // Series names do not match the values. Delta goes to ProfitSeries, gamma to
                // thirdSeries, theta to SecondarySeries, vega to ReferenceSeries and rho to
                // PrimarySeries.
                AddSeriesPoint(this.chartState.ProfitSeries, _x, _point.Bottom, _format, _isDate);
                AddSeriesPoint(this.thirdSeries, _x, _point.Width, _format, _isDate);
                AddSeriesPoint(this.SecondarySeries, _x, _point.Spacing, _format, _isDate);
                AddSeriesPoint(this.chartState.ReferenceSeries, _x, _point.Offset, _format, _isDate);
                AddSeriesPoint(this.chartState.PrimarySeries, _x, _point.Height, _format, _isDate);
            }
            #endregion
        }

        /// <summary>
        /// Добавляет точку в указанную серию диаграммы и подписывает ее по оси X.
        /// </summary>
        /// <param name="series">Серия, в которую необходимо добавить точку.</param>
        /// <param name="x">Координата X данных.</param>
        /// <param name="y">Координата Y данных.</param>
        /// <param name="format">Формат подписи по оси X.</param>
        /// <param name="isDate">Содержит значение True, если координата X является датой в формате OLE Automation.</param>
        private static void AddSeriesPoint(Series series, double x, double y, string format, bool isDate = false)
        {
            // A series that was never created is skipped silently, so the other six still receive
            // their points.
            if (series == null)
                return;

            if (isDate)
            {
                // DateTime.FromOADate throws ArgumentException for values outside the OLE
                // Automation range; the calling populate method catches and logs it.
                DateTime _date = DateTime.FromOADate(x);
                Int32 _dateIdx = series.Points.AddXY(_date, y);
                DataPoint dp = series.Points[_dateIdx] as DataPoint;
                if (dp == null)
                    return;
                // Date labels use the current culture, unlike numeric labels below.
                dp.AxisLabel = _date.ToString(format);
                return;
            }

            Int32 _dataIdx = series.Points.AddXY(x, y);
            DataPoint _dp = series.Points[_dataIdx];
            // Numeric labels use the invariant culture, so 1234.5 keeps its '.' decimal separator
            // whatever the user's regional settings.
            if (_dp != null) _dp.AxisLabel = x.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
