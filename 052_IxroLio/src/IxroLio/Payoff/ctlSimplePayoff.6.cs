/*
 * Builds the values behind the payoff chart's info bar and offers helpers for reading and
 * flattening curve arrays. CalculateInfoBar copies a price under a lock and may round it to the
 * underlying's tick table. It then derives a percent change from a reference price and either
 * samples two curves at that price through GetValueFromCurve or fills history-based figures
 * instead. Each result gets a sign-based color from GetResultColor, and the finished record is
 * stored and a window message is posted. CanDrawDPDForecast only checks that strategy, underlying
 * and option expiries are present.
 */
using System;
using System.Drawing;
using System.Linq;
using zalneBex;
using beeUI;
using DataFeed;
using IxroLio.UI;
using galdaLio;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        #region Protected Methods

        /// <summary>
        /// Overwrites the array in place when its spread is under two ticks; null or empty arrays
        /// are left untouched. Example: tick 0.01 and points {5.00, 5.015} give a spread of 0.015,
        /// which is under 0.02, so both become 5.00.
        /// </summary>
        protected static void FlatLine( ref double[] points,
                                        double tick )
        {
            if (points == null) return;
            int count = points.Length;
            if (count < 1) return;

            //
            // Here we check whether this curve is a flat line, that is
            // its values are closer to each other than two ticks;
            // in such cases we set every point to the curve's minimum
            // so that it is always drawn as a flat line.
            //

            double max = points.Max();
            double min = points.Min();

            if (Math.Abs(max - min) < 2 * tick)
            {
                int id = 0;
                while (id < count)
                {
                    points[id] = min;
                    id++;
                }
            }
        }

        protected void CalculateInfoBar()
        {
            try
            {
                // Bails out before touching any state, although the finally block still runs and
                // sets the flag back to true.
                if (IsDisposed || Disposing)
                {
                    return;
                }

                ႥႭ.Value = false;

                var infoBar = new ႨႤႤ();
                infoBar.bu = (strategy?.ChartParameters?.InfoBar).GetValueOrDefault();

                // The price is read under the same lock object that guards it, so a consistent
                // value is copied.
                lock (Ⴅ)
                {
                    infoBar.Ⴓ = ႥႰ;
                }

                // A NaN price stops the calculation before anything is stored or posted.
                if (double.IsNaN(infoBar.Ⴓ)) return;

                if (strategy != null && ႠႼ != null)
                {
                    infoBar.bs = Math.Abs(strategy.TotalQuantity) > double.Epsilon;

                    DateTime start = ႠႼ.ႭႤ();
                    // Missing or pre-1970 dates fall back to the strategy start date, and the end
                    // date falls back to the current time.
                    if (start == DateTime.MinValue || start.Year < 1970)
                        start = strategy.StartDate;

                    DateTime end = ႠႼ.ႭႨ();
                    if (end == DateTime.MinValue || end.Year < 1970)
                        end = DateTime.Now;

                    Security security = strategy.Underlying;
                    Underlying underlying = security as Underlying;
                    if (underlying != null)
                    {
                        if (underlying.SymbolSelection != null && underlying.TickTable != null)
                            infoBar.Ⴓ = underlying.TickTable.RoundTick(underlying.SymbolSelection, infoBar.Ⴓ);

                        double reference = underlying.GetReferencePrice(end, start, underlying.GetPrice(ProfitLossPrice.Last));
                        // The percent change is computed only for a positive reference, so the
                        // result stays NaN or unset otherwise. Example: price 105 and reference
                        // 100 give 5.
                        if (reference > double.Epsilon)
                            infoBar.Ⴅ = (infoBar.Ⴓ - reference) * 100 / reference;
                    }

                    // With the default info-bar setting the two curves are sampled at the price,
                    // while any other setting fills history-based figures instead.
                    if (infoBar.bu == default(PayoffChartTemplate.InfoBarData))
                    {
                        double xMin = ႠႼ.ႷႷ();
                        double xMax = ႠႼ.ႷႰ();
                        double[] curve = (double[])ႠႼ.ႣႤ();
                        double[] otherCurve = ႠႼ.ႣႰ() as double[];

                        infoBar.Ⴗ = GetValueFromCurve(infoBar.Ⴓ, xMin, xMax, curve);
                        infoBar.Ⴐ = GetValueFromCurve(infoBar.Ⴓ, xMin, xMax, otherCurve);
                    }
                    else
                    {
                        infoBar.Ⴄ = ႼႤ(underlying?.DailyHistory, infoBar.Ⴅ, end, start, out infoBar.bt);
                        infoBar.Ⴀ = underlying == null ? 0 : ((BarSerieInterface)underlying.HistoricalData)?.Count ?? 0;
                        infoBar.Ⴃ = ႼႷ(Strategy, infoBar.Ⴓ);
                    }
                }

                // Colors are assigned even when no strategy is loaded, and unset values produce
                // the neutral color.
                infoBar.Ⴈ = GetResultColor(infoBar.Ⴅ);
                infoBar.bq = GetResultColor(infoBar.Ⴗ);
                infoBar.br = GetResultColor(infoBar.Ⴐ);
                Ⴐ.Set(infoBar);

                // The message is posted rather than sent, so the window picks up the stored record
                // later on its own thread.
                UIExtensions.PostMessage(
                  HWND,
                  1025u,
                  IntPtr.Zero,
                  IntPtr.Zero);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed calculation leaves the previously
                // stored record in place.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                ႥႭ.Value = true;
            }
        }

        /// <summary>
        /// NaN and zero map to the neutral color, negatives to Ⴀ and positives to Ⴓ.
        /// </summary>
        static Color GetResultColor(double x)
        {
            if (double.IsNaN(x)) return Ⴃ;
            int sign = Math.Sign(x);
            if (sign == -1) return Ⴀ;
            return sign == 1 ? Ⴓ : Ⴃ;
        }

        /// <summary>
        /// Treats the array as equal-width buckets across [xMin, xMax] and returns the bucket
        /// containing x, or 0 when x is outside the range, the input is invalid, or an exception
        /// occurs.
        /// </summary>
        protected static double GetValueFromCurve( double x,
                                                   double xMin,
                                                   double xMax,
                                                   double[] values )
        {
            double dRet;

            try
            {
                if (xMin <= xMax &&
                    values != null &&
                    values.Length >= 1 &&
                    x >= xMin &&
                    x <= xMax)
                {
                    double delta = x - xMin;
                    // Example: xMin 0, xMax 10 and 5 values give an increment of 2, and x = 7
                    // gives floor(3.5) = 3, so values[3] is returned.
                    double increment = (xMax - xMin) / values.Length;
                    if (increment < double.Epsilon) return 0;

                    int i = (int)Math.Floor(delta / increment);
                    // x equal to xMax would index one past the end, since 10/2 = 5, so it is
                    // clamped to the last element.
                    i = i < 0 ? 0
                        : i >= values.Length ? values.Length - 1
                        : i;

                    dRet = values[i];
                }
                else dRet = 0;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                dRet = 0;
            }

            return dRet;
        }

        /// <summary>
        /// Also requires at least one expiry in the user-defined main underlying's options chain.
        /// </summary>
        protected virtual bool CanDrawDPDForecast() =>
          strategy != null &&
          strategy.ChartParameters != null &&
          strategy.ChartParameters.CurveDPDDatesEnabled &&
          strategy.Underlying != null &&
          !strategy.Underlying.IsEmpty &&
          strategy.UserDefinedMainUnderlying.OptionsChain != null &&
          strategy.UserDefinedMainUnderlying.OptionsChain.ExpiriesCount >= 1;

        #endregion
    }
}
