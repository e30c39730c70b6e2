/*
 * Computes two point sets for a volatility-curve adjustment chart and plots them.
 * CalculateInitialCurve evaluates m_curve at the underlying's theoretical price for each value in
 * m_values and stores the results in DrawingPoints. It then calls DrawInitialCurve and
 * DrawCurveSeries. DrawCurveSeries evaluates the saved curve around m_centered into
 * RestorePreviousPoints and calls FillChart. FillChart copies both dictionaries into chart series
 * 0 and 1, colours points outside a band derived from the saved curve's x values, records the key
 * range in m_settings and hands it to FormatCurveChart.
 */
using beeTheoreticals;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeTheoreticalsUI.Controls
{
    public partial class ctlAdjustVolatilityCurve : UserControl
    {
        /// <summary>
        /// create the initial curve values.
        /// </summary>
        public void CalculateInitialCurve()
        {
            if (m_settings.Underlying is null)
            {
                return;
            }

            double underlyingValue = m_settings.Underlying.GetPrice(ProfitLossPrice.Theoretical);
            double volatility = m_settings.Underlying.Volatility;

            // A zero or negative price or volatility ends the method before DrawingPoints is
            // touched, so the points from the previous call stay in place.
            if (underlyingValue < double.Epsilon)
            {
                return;
            }

            if (volatility < double.Epsilon)
            {
                return;
            }

            TheoreticalCurve curve = m_curve;

            if (curve is null)
            {
                return;
            }

            object values = m_values;

            if (!(values is List<double> _valueList))
            {
                return;
            }
            else if (_valueList.Count > m_scenarios)
            {
                values = _valueList.OrderBy(x => x).ToList();
                values = (values as List<double>).Take(m_scenarios).ToList();
            }
            else
            {
                _valueList.Sort();
            }

            if (m_settings.DrawingPoints is null)
            {
                // Clearing reuses the existing dictionary, so anything else holding DrawingPoints
                // sees the new contents.
                m_settings.DrawingPoints = new SortedDictionary<double, double>();
            }
            else
            {
                m_settings.DrawingPoints.Clear();
            }
            foreach (var value in (List<double>)values)
            {
                // SortedDictionary.Add throws ArgumentException on a repeated key, so the values
                // must be distinct. Each key is an x value and its entry is the curve's value at
                // the current price and volatility.
                m_settings.DrawingPoints.Add(value, curve.GetValueFromSecuritiesGraph(underlyingValue, value, volatility, usePrivateValues: true));
            }

            // DrawingPoints must be filled before this, because DrawCurveSeries ends in FillChart,
            // which plots it.
            DrawInitialCurve();
            DrawCurveSeries();
        }

        /// <summary>
        /// Calculates the points of the saved curve and draws the curve series.
        /// </summary>
        private void DrawCurveSeries()
        {
            if (m_settings.Underlying is null)
            {
                return;
            }

            // The saved curve is evaluated around m_centered rather than the live underlying
            // price, and a non-positive m_centered skips it.
            double centered = m_centered;
            double volatility = m_settings.Underlying.Volatility;

            if (centered < double.Epsilon)
            {
                return;
            }

            if (volatility < double.Epsilon)
            {
                return;
            }

            TheoreticalCurve savedCurve = m_settings.SavedCurve;

            if (savedCurve is null)
            {
                return;
            }

            object values = m_values;

            if (!(values is List<double> _valueList))
            {
                return;
            }
            else if (_valueList.Count > m_scenarios)
            {
                // The cap mirrors CalculateInitialCurve. Key order needs no sort, since the
                // SortedDictionary orders keys itself.
                values = _valueList.OrderBy(x => x).ToList();
                values = (values as List<double>).Take(m_scenarios).ToList();
                (values as List<double>).Sort();
            }

            if (m_settings.RestorePreviousPoints is null)
            {
                m_settings.RestorePreviousPoints = new SortedDictionary<double, double>();
            }
            else
            {
                m_settings.RestorePreviousPoints.Clear();
            }
            foreach (var value in (List<double>)values)
            {
                m_settings.RestorePreviousPoints.Add(value, savedCurve.GetValueFromSecuritiesGraph(centered, value, volatility, usePrivateValues: true));
            }

            FillChart();
        }

        /// <summary>
        /// Fill the curve's scenario chart with the curve 's points  
        /// </summary>
        private void FillChart()
        {
            // Series 0 holds the current curve and series 1 the saved one. Indexing assumes the
            // chart already has both.
            var curveSerie = m_chart.Series[0];
            var savedSerie = m_chart.Series[1];
            double min = double.PositiveInfinity,
                   max = double.NegativeInfinity;

            if (curveSerie is null)
            {
                return;
            }

            if (!(savedSerie is Series))
            {
                return;
            }

            ((curveSerie as Series).Points).SuspendUpdates();
            (savedSerie as Series).Points.SuspendUpdates();
            // Updates are suspended while points are rebuilt, and the finally block resumes them
            // on every exit from the try.
            try
            {
                // NaN limits make every comparison below false, so no point is coloured when
                // m_centered is not positive or XValues is empty.
                double xlimit = double.NaN;
                double alimit = double.NaN;
                object values = m_settings.SavedCurve.XValues;

                if (m_centered > double.Epsilon)
                {
                    object _xValues = values;
                    if (!(_xValues is List<double> _values))
                    {
                        // Returning here also skips storing min and max and FormatCurveChart.
                        return;
                    }
                    else if (_values.Count > 0)
                    {
                        // XValues are read as percentage offsets from m_centered. With m_centered
                        // 50, a minimum of -20 gives -20/100*50+50 = 40, and a maximum of 30 gives
                        // 65.
                        xlimit = (_values.Min() / 100 * m_centered) + m_centered;
                        alimit = (_values.Max() / 100 * m_centered) + m_centered;
                    }
                }

                (curveSerie as Series).Points.Clear();
                (savedSerie as Series).Points.Clear();

                if (m_settings.DrawingPoints is null)
                {
                    return;
                }

                if (m_settings.RestorePreviousPoints is null)
                {
                    return;
                }

                // min and max span the keys of both dictionaries, not only the current curve's.
                foreach (var point in m_settings.DrawingPoints)
                {
                    if (point.Key > max)
                    {
                        max = point.Key;
                    }
                    if (point.Key < min)
                    {
                        min = point.Key;
                    }
                    int index = (curveSerie as Series).Points.AddXY(point.Key, point.Value);

                    // Points below xlimit or above alimit get the out-of-range colour and keep the
                    // series default otherwise.
                    if (point.Key < xlimit)
                    {
                        (curveSerie as Series).Points[index].Color = m_settings.OutOfRangeColor;
                    }
                    else if (point.Key > alimit)
                    {
                        (curveSerie as Series).Points[index].Color = m_settings.OutOfRangeColor;
                    }
                }
                foreach (var point in m_settings.RestorePreviousPoints)
                {
                    if (point.Key > max)
                    {
                        max = point.Key;
                    }
                    if (point.Key < min)
                    {
                        min = point.Key;
                    }
                    int index = (savedSerie as Series).Points.AddXY(point.Key, point.Value);

                    if (point.Key < xlimit || point.Key > alimit)
                    {
                        (savedSerie as Series).Points[index].Color = m_settings.SavedOutOfRangeColor;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                (curveSerie as Series).Points.ResumeUpdates();
                (savedSerie as Series).Points.ResumeUpdates();
            }
            // Any exception in the block is swallowed and execution reaches here. With no points
            // added, min stays +infinity and max stays -infinity.
            m_settings.MinimumMoneyness = min;
            m_settings.MaximumMoneyness = max;
            FormatCurveChart(min, max);
        }

    }
}
