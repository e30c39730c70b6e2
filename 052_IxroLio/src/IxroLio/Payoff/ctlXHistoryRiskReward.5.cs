/*
 * Requests historical bars for the strategy's main underlying and hands them to a risk/reward
 * refresh. RequestHistoricalData can reuse a running history context whose selection still
 * matches. Otherwise it stops the old context and starts a new one with CalculateRiskReward and
 * CodeRequestedNewQuotes as callbacks. With no data provider, it uses the underlying's stored
 * daily history directly. The guid in cp.Ⴓ ties each callback to the current request, so callbacks
 * from older contexts are ignored.
 */
using System;

using zalneBex;

using beeUI;

using DataFeed;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : IxroLio.UI.AbstractPartControl
    {
        void RequestHistoricalData()
        {
            // A closed strategy that already has points in both series skips the data request
            // entirely and only calls ႭႭႰ.
            if ((strategy != null) &&
                strategy.IsClosed &&
                (Math.Min(Ⴐ.cv.Points.Count, Ⴐ.cw.Points.Count) > 0))
            {
                ႭႭႰ();
                return;
            }

            ႭႠႣ();

            // ႭႠႣ has already run, but nothing else happens without a symbol selection or cp.Ⴐ.
            if ((strategy == null) ||
                (strategy.UserDefinedMainUnderlying == null) ||
                (strategy.UserDefinedMainUnderlying.SymbolSelection == null) ||
                (cp.Ⴐ == null))
            {
                return;
            }

            // ႣႠ stays disabled until RefreshRiskReward re-enables it at its end.
            ႣႠ.Enabled = false;

            if (cp.Ⴓ != Guid.Empty)
            {
                ChartSelection current = HistoryContextManager.GetChartSelection(cp.Ⴓ);

                // When periodicity, interval and symbol all match, the existing bar series is fed
                // straight to CalculateRiskReward instead of restarting the context.
                if ((current != null) &&
                    (current.SymbolSelection != null) &&
                    (current.Periodicity == cp.Ⴐ.Periodicity) &&
                    (current.Interval == cp.Ⴐ.Interval) &&
                    (current.SymbolSelection.CompareTo(strategy.UserDefinedMainUnderlying.SymbolSelection) == 0))
                {
                    CalculateRiskReward(cp.Ⴓ, HistoryContextManager.GetBarSerie(cp.Ⴓ));
                    return;
                }

                // Clearing the id right after stopping makes late callbacks carrying the old guid
                // fail the guid checks. Quotes still queued for the old context are drained and Ⴅ
                // is disposed.
                HistoryContextManager.Stop(cp.Ⴓ);
                cp.Ⴓ = Guid.Empty;

                while (ႰႳ.Count > 0)
                {
                    ႰႳ.TryDequeue(out _);
                }

                if (Ⴅ != null)
                {
                    Ⴅ.Dispose();
                    Ⴅ = null;
                }
            }

            Ⴐ.dc.Text = "";

            if (strategy.UserDefinedMainUnderlying.DataProvider != null)
            {
                // Both callbacks compare their guid against this value.
                cp.Ⴓ = Guid.NewGuid();

                ChartSelection a =
                new ChartSelection()
                {
                    BarsCount = 1000,
                    Periodicity = cp.Ⴐ.Periodicity,
                    Interval = cp.Ⴐ.Interval
                };

                // HistorySymbolSelection takes priority over SymbolSelection when it is set.
                if (strategy.UserDefinedMainUnderlying.HistorySymbolSelection != null)
                {
                    a.SymbolSelection = strategy.UserDefinedMainUnderlying.HistorySymbolSelection;
                }
                else
                {
                    a.SymbolSelection = strategy.UserDefinedMainUnderlying.SymbolSelection;
                }

                HistoryContextEvents b = new HistoryContextEvents();
                b.OnDataAvailable += CalculateRiskReward;
                b.OnNewQuote += CodeRequestedNewQuotes;

                HistoryContextManager.Start(cp.Ⴓ, a, b);
            }
            else
            {
                // Without a provider, only stored history of 1-interval daily bars is used. In any
                // other case the label is cleared and the method returns before setting the label
                // format.
                if ((strategy.UserDefinedMainUnderlying.HistoricalData == null) ||
                    (strategy.UserDefinedMainUnderlying.HistoricalData.Count <= 0) ||
                    (TimeFrame == null) ||
                    (TimeFrame.Periodicity != DataFeed.Periodicity.Daily) ||
                    (TimeFrame.Interval != 1))
                {
                    Ⴐ.dc.Text = "";
                    return;
                }

                // cp.Ⴓ is Guid.Empty here because it was either already empty or reset above. The
                // guid check in CalculateRiskReward passes because both values are empty.
                CalculateRiskReward(cp.Ⴓ, strategy.UserDefinedMainUnderlying.HistoricalData);
            }

            string format = "";

            // For example, 2 decimal digits gives the format "##", which is applied to both the
            // label and the Y axis.
            if (strategy.UserDefinedMainUnderlying.PriceDecimalDigits > 0)
            {
                format = "" + new string('#', strategy.UserDefinedMainUnderlying.PriceDecimalDigits);
            }

            Ⴐ.df.LabelFormat = format;
            Ⴐ.ct.AxisY.LabelStyle.Format = format;
        }

        void CodeRequestedNewQuotes(Guid g, DataFeed.Tick t, int fromBarIndex)
        {
            if (IsDisposed || Disposing)
            {
                return;
            }

            // A quote is dropped when no context is active or when it belongs to an earlier
            // context.
            if (cp.Ⴓ == Guid.Empty)
            {
                return;
            }

            if (cp.Ⴓ != g)
            {
                return;
            }

            // The tick and its starting bar index are queued in ႰႳ rather than processed here.
            ႨႠႤ a =
            new ႨႠႤ()
            {
                Ⴗ = t,
                Ⴅ = fromBarIndex
            };

            ႰႳ.Enqueue(a);
        }

        void CalculateRiskReward(Guid g, DataFeed.BarSerie barSerie)
        {
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (g != cp.Ⴓ)
            {
                return;
            }

            // The bar series is stored in cp.Ⴗ because the posted message carries no data.
            cp.Ⴗ = barSerie;

            // Posts message 1025 with zero parameters to this control's own window handle.
            UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        void RefreshRiskReward()
        {
            try
            {
                // When ႭႥ is set, the name label is cleared. Otherwise it shows the underlying's
                // name, and ႭႭႭ and ႭႠႼ(Ⴅ) run; ႭႭႰ runs in both cases.
                if (ႭႥ)
                {
                    Ⴐ.dc.Text = "";
                }
                else
                {
                    if ((strategy != null) &&
                        (strategy.UserDefinedMainUnderlying != null))
                    {
                        Ⴐ.dc.Text = strategy.UserDefinedMainUnderlying.Name;
                    }

                    ႭႭႭ();
                    ႭႠႼ(Ⴅ);
                }

                ႭႭႰ();
                ႣႠ.Enabled = true;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. If it occurs before ႣႠ is re-enabled,
                // ႣႠ stays disabled.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
