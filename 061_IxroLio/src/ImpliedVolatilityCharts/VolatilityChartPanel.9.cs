/*
 * Turns loaded bar data into a list of VolatilityPoint entries and hands that list to the owning
 * panel. BuildSeries loads the bar arrays, derives a chain of TaSdkField series from them, and
 * fills Entries only when every derived series exists and has exactly Count values.
 * OnBuildFinished receives a Task it does not inspect; unless the owner is disposed or
 * ReadControlState reports true, it publishes Entries through pointsGuard, posts a message to the
 * owner's window handle and clears the busy flag. Entries is the state the two methods share, so
 * BuildSeries must finish before OnBuildFinished reads it.
 */
using PrinoTec.EasyScript;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class VolatilityChartPanel : IxroLio.UI.AbstractPartControl
    {
        private sealed partial class RefreshContext
        {
            /// <summary>
            /// Each guard below requires a non-null field with non-null Data whose length equals
            /// Count. If any check fails, the method returns without adding anything, so a mismatch
            /// leaves Entries unchanged.
            /// </summary>
            internal void BuildSeries()
            {
                double[] val = null;
                double[] val3 = null;
                double[] val4 = null;
                double[] val5 = null;
                double[] val6 = null;
                double[] by = null;
                // The arrays start as null and are filled through ref; val holds the per-bar dates
                // as tick counts, which the loop turns back into DateTime values.
                ChartHelpers.LoadBarArrays<DataFeed.BarSerieInterface>(Bars, -1, ref val, ref val3, ref val4, ref val5, ref val6, ref by, 224, 197);
                TaSdkField obj4 = new TaSdkField(val);
                TaSdkField val8 = new TaSdkField(val4);
                TaSdkField obj3 = new TaSdkField(val5);
                TaSdkField obj2 = new TaSdkField(val6);
                if (obj4 != null && obj4.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(obj4, 800, '\u0376') == Count)
                {
                    if (obj2 != null && obj2.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(obj2, 1016, '\u03AE') == Count)
                    {
                        // The field from GetIcebergField built from val8, obj3 and obj2 becomes
                        // the Bid column and is also the input of the percent-rank chain further
                        // down.
                        TaSdkField val9 = ChartStyleHelpers.GetIcebergField<TaSdkField, TaSdkField, TaSdkField>(val8, obj3, obj2, '\u036F', 818);
                        if (val9 != null && val9.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(val9, 973, '\u039B') == Count)
                        {
                            // Five calls on obj2 follow; they differ only in the first argument
                            // (30, 50, 75, 100, 150) and the trailing pair, and their results fill
                            // Ask, Spot, Strike, Rate and Dividend in that order.
                            TaSdkField val7 = IxroLio.Volatility.Controls.ctlVolatility.ComputeHistoricalVolatility<TaSdkField>(obj2, 30, 365, 1.0, 860, 864);
                            if (val7 != null && val7.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(val7, 31, 'I') == Count)
                            {
                                TaSdkField val10 = IxroLio.Volatility.Controls.ctlVolatility.ComputeHistoricalVolatility<TaSdkField>(obj2, 50, 365, 1.0, 109, 81);
                                if (val10 != null && val10.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(val10, 515, '\u0255') == Count)
                                {
                                    TaSdkField val11 = IxroLio.Volatility.Controls.ctlVolatility.ComputeHistoricalVolatility<TaSdkField>(obj2, 75, 365, 1.0, 140, 176);
                                    if (val11 != null && val11.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(val11, 488, '\u01BE') == Count)
                                    {
                                        TaSdkField val12 = IxroLio.Volatility.Controls.ctlVolatility.ComputeHistoricalVolatility<TaSdkField>(obj2, 100, 365, 1.0, 393, 437);
                                        if (val12 != null && val12.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(val12, 998, '\u03B0') == Count)
                                        {
                                            TaSdkField val13 = IxroLio.Volatility.Controls.ctlVolatility.ComputeHistoricalVolatility<TaSdkField>(obj2, 150, 365, 1.0, 269, 305);
                                            if (val13 != null && val13.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(val13, 376, '\u012E') == Count)
                                            {
                                                // The inner call ranks val9 with argument 30, and
                                                // the outer call ranks that result again with
                                                // argument 5; the outcome feeds Price.
                                                TaSdkField val14 = IxroLio.Volatility.Controls.ctlVolatility.ComputePercentRank<TaSdkField>(IxroLio.Volatility.Controls.ctlVolatility.ComputePercentRank<TaSdkField>(val9, 30, 806, '\u0362'), 5, 294, '\u0163');
                                                if (val14 != null && val14.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(val14, 788, '\u0342') == Count)
                                                {
                                                    // Moving average of val14 with argument 6; the
                                                    // outcome feeds Yield.
                                                    TaSdkField val16 = IxroLio.Volatility.Resources.ctlStockVolatility2.ComputeMovingAverage<TaSdkField>(val14, 6, 912, '\u03CB');
                                                    if (val16 != null && val16.Data != null && IxroLio.Volatility.Resources.ctlStockVolatility2.GetFieldLength<TaSdkField>(val16, 322, '\u0114') == Count)
                                                    {
                                                        // These flags latch: they start false and turn true
                                                        // at the first row whose value is above
                                                        // double.Epsilon, and nothing resets them. Rows
                                                        // skipped by a continue never reach the checks, so
                                                        // they cannot set a flag.
                                                        bool flag3 = false;
                                                        bool flag4 = false;
                                                        for (int num = 0; num < Count; num++)
                                                        {
                                                            VolatilityPoint item = new VolatilityPoint();
                                                            // Bar dates are stored in the double array as ticks,
                                                            // so the cast to long rebuilds the DateTime.
                                                            DateTime date = new DateTime((long)obj4.Data[num]);
                                                            item.LastUpdate = SkewnessSettingsForm.GetDatePart(ref date, 242, 181);
                                                            // Rows are skipped when the date falls on the
                                                            // MinValue day, on the MaxValue day, or has an OLE
                                                            // Automation value below 10000, so Entries can end
                                                            // up shorter than Count.
                                                            if (PriceLevelBook.IsSameDay(item.LastUpdate, DateTime.MinValue, 233, 172))
                                                            {
                                                                continue;
                                                            }

                                                            if (PriceLevelBook.IsSameDay(item.LastUpdate, DateTime.MaxValue, 120, 61))
                                                            {
                                                                continue;
                                                            }

                                                            if (BinarySerializationExtensions.ToOADateValue(ref item.LastUpdate, '\u00CE', 150) < 10000.0)
                                                            {
                                                                continue;
                                                            }

                                                            // Offset is copied unchanged; the columns below
                                                            // replace any value not above double.Epsilon (zero,
                                                            // negative) with NaN so it shows as a gap.
                                                            item.Offset = obj2.Data[num];
                                                            item.Bid = ((val9.Data[num] > double.Epsilon) ? val9.Data[num] : double.NaN);
                                                            item.Ask = ((val7.Data[num] > double.Epsilon) ? val7.Data[num] : double.NaN);
                                                            item.Spot = ((val10.Data[num] > double.Epsilon) ? val10.Data[num] : double.NaN);
                                                            item.Strike = ((val11.Data[num] > double.Epsilon) ? val11.Data[num] : double.NaN);
                                                            item.Rate = ((val12.Data[num] > double.Epsilon) ? val12.Data[num] : double.NaN);
                                                            item.Dividend = ((val13.Data[num] > double.Epsilon) ? val13.Data[num] : double.NaN);
                                                            if (val14.Data[num] > double.Epsilon)
                                                            {
                                                                flag3 = true;
                                                            }

                                                            if (val16.Data[num] > double.Epsilon)
                                                            {
                                                                flag4 = true;
                                                            }

                                                            // Before a flag latches the value is NaN; afterwards
                                                            // it is clamped to 0 to 100. Example for val14 = 0,
                                                            // 0, 12, 0, 150: Price becomes NaN, NaN, 12, 0, 100,
                                                            // because the zero after 12 comes after the latch.
                                                            item.Price = (flag3 ? Math.Min(Math.Max(val14.Data[num], 0.0), 100.0) : double.NaN);
                                                            item.Yield = (flag4 ? Math.Min(Math.Max(val16.Data[num], 0.0), 100.0) : double.NaN);
                                                            // ReferenceValue is read again on every kept row
                                                            // rather than once before the loop.
                                                            item.Reference = Owner.chartControls.ReferenceValue;
                                                            Entries.Add(item);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            internal void OnBuildFinished(Task task)
            {
                // Both early returns skip publishing and leave IsBusy as it was.
                if (IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.IsDisposedOrDisposing<Control>(Owner, '\u001C', 57))
                {
                    return;
                }

                if (BinarySerializationExtensions.ReadControlState<Control>(Owner, 324, 370))
                {
                    return;
                }

                // Entries is stored first, so the list is already in pointsGuard when the owner
                // handles the posted message.
                Owner.pointsGuard.Value = Entries;
                IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.PostWindowMessage(Owner.HWND, 1027u, IntPtr.Zero, IntPtr.Zero, 733, 719);
                // Clearing IsBusy comes last, after the result has been stored and the message
                // posted.
                Owner.chartControls.IsBusy.Value = false;
            }
        }
    }
}
