/*
 * Provides small static pass-through helpers and several state objects that split a run of chart
 * points into slices, each priced with its own copy of the option calculator. For a given index,
 * the copy method must run before the slice method, because the slice method reads Calcs[index].
 * Each slice method walks its points, sets the analysis date and a spot of Spot + Step * i,
 * switches the copy back on and adds its scaled price into a target array. AtNowState also stores
 * scaled Greek curves. ChainLoopB and AtNowState share one ChainLoopA as their common context.
 */
using System;
using System.IO;
using System.Security.Permissions;
using System.Security.Policy;
using zalneBex;
using elbeRen;
using galdaLio;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using Loader;

namespace galdaLio.Options.FX
{
    public partial class FXOptionDoubleTouchWindow : Option
    {
        /// <summary>
        /// Writes only the double through the BinaryWriter, as eight bytes; key1 and key2 play no
        /// part.
        /// </summary>
        internal static void WriteValue<T0>(T0 writer, double value, short key1, int key2) where T0 : BinaryWriter
        {
            writer.Write(value);
        }

        /// <summary>
        /// Converts through Convert.ToUInt64, so a negative or too-large numeric value throws
        /// OverflowException, and a fractional double is rounded to the nearest integer, with ties
        /// going to the even one.
        /// </summary>
        internal static ulong ToUInt64Value<T0>(T0 value, int key1, int key2)
        {
            return Convert.ToUInt64(value);
        }

        internal static void SetAnalysisDate<T0>(T0 calc, DateTime analysisDate, short key1, short key2) where T0 : OptionCalc
        {
            calc.AnalysisDate = analysisDate;
        }

        /// <summary>
        /// Returns whatever Decrement on the given counter returns.
        /// </summary>
        internal static long DecrementValue<T0>(T0 value, short key1, char key2) where T0 : calneVo.ThreadSafeLong
        {
            return value.Decrement();
        }

        /// <summary>
        /// Holds the inputs for one price-curve pass. Deltas is summed into, not assigned, so it
        /// must already be sized to TotalCount and start from the caller's base values.
        /// </summary>
        private sealed class CurvePayoffState
        {
            public FXOptionDoubleTouchWindow Window;
            public int TotalCount;
            public DateTime AnalysisDate;
            public double Spot;
            public double Step;
            public double[] Deltas;
            public double Scale;
            public OptionCalc[] Calcs;
            public int Stride;

            /// <summary>
            /// Stores a fresh calculator copy for this slice and leaves it switched off, ready for
            /// ComputeGreeks to change its inputs.
            /// </summary>
            internal void CreateCopyAt(int index)
            {
                Calcs[index] = Window.CreateOptionCalcCopy();
                FXOptionCallWindowBarrierUpIn.SetCalcEnabled(Calcs[index], false, 'z', 71);
            }

            /// <summary>
            /// Prices points start through end - 1. Example: with Stride 25 and TotalCount 103,
            /// index 0 covers 0 to 24. The slice whose index equals CountIterations minus one ends
            /// at 103 and so also takes the remainder. Different indices use separate calcs and
            /// separate ranges of Deltas.
            /// </summary>
            internal void ComputeGreeks(int index)
            {
                int start = index * Stride;
                int end = start + Stride;
                // The slice treated as last runs to TotalCount so no trailing points are skipped
                // when the count does not divide evenly.
                if (index == UnderlyingCommodity.CountIterations('ώ', 925) - 1)
                    end = TotalCount;
                OptionCalc calc = Calcs[index];
                for (int i = start; i < end; i++)
                {
                    FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, '\u0004', 57);
                    calc.AnalysisDate = AnalysisDate;
                    // Example: Spot 1.10 and Step 0.01 give a spot of 1.15 at i = 5.
                    ChainSelection.SetUnderlyingPrice(calc, Spot + Step * i, 410, 490);
                    // A volatility below double.Epsilon counts as unset. The underlying's
                    // historical volatility is then used, but only when an underlying exists;
                    // otherwise the zero is kept.
                    if (ChartState.ReadVolatility(calc, 'ʲ', 681) < double.Epsilon && Window.m_underlying != null)
                        FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(calc, Window.m_underlying.HistoricalVolatility, 860, 828);
                    FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, true, 'ĝ', 288);
                    // Scale weights this position's price, so several positions can add onto the
                    // same point.
                    Deltas[i] += calc.Price * Scale;
                }
            }
        }

        /// <summary>
        /// Matches CurvePayoffState, except that the stored Dividend value is applied to every
        /// point unconditionally.
        /// </summary>
        private sealed class CurvePayoffVolatilityState
        {
            public FXOptionDoubleTouchWindow Window;
            public int TotalCount;
            public DateTime AnalysisDate;
            public double Spot;
            public double Step;
            public double Dividend;
            public double[] Deltas;
            public double Scale;
            public OptionCalc[] Calcs;
            public int Stride;

            /// <summary>
            /// Only copies the calculator and switches it off; it does not touch Scale.
            /// </summary>
            internal void CreateCopyAndScale(int index)
            {
                Calcs[index] = Window.CreateOptionCalcCopy();
                FXOptionCallWindowBarrierUpIn.SetCalcEnabled(Calcs[index], false, '\u0004', 57);
            }

            internal void ComputeGreeksSlice(int index)
            {
                int start = index * Stride;
                int end = start + Stride;
                if (index == UnderlyingCommodity.CountIterations('ʍ', 734) - 1)
                    end = TotalCount;
                OptionCalc calc = Calcs[index];
                for (int i = start; i < end; i++)
                {
                    FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'ʩ', 660);
                    calc.AnalysisDate = AnalysisDate;
                    ChainSelection.SetUnderlyingPrice(calc, Spot + Step * i, 451, 435);
                    // Passes Dividend to the same ApplyCalculatorInputs call that the other slices
                    // use for historical volatility, and does so on every point regardless of the
                    // calc's volatility.
                    FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(calc, Dividend, 720, 688);
                    FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, true, '˵', 712);
                    Deltas[i] += calc.Price * Scale;
                }
            }
        }

        /// <summary>
        /// Holds the inputs shared by the at-expiry and at-now passes, including the chart whose
        /// arrays both passes write into.
        /// </summary>
        private sealed class ChainLoopA
        {
            public OptionCalc[] Calcs;
            public FXOptionDoubleTouchWindow Window;
            public double Volatility;
            public int Stride;
            public int Count;
            public double Spot;
            public double Step;
            public PayoffChartData Chart;
            public double Scale;

            /// <summary>
            /// Besides copying and switching off the calculator, it fixes the copy's Volatility to
            /// the shared value, so the zero-volatility fallback in the later passes applies only
            /// when that value is below double.Epsilon.
            /// </summary>
            internal void CopyAndSetVolatility(int index)
            {
                Calcs[index] = Window.CreateOptionCalcCopy();
                FXOptionCallWindowBarrierUpIn.SetCalcEnabled(Calcs[index], false, 'Ƽ', 385);
                Calcs[index].Volatility = Volatility;
            }
        }

        private sealed class ChainLoopB
        {
            public DateTime AnalysisDate;
            public ChainLoopA Context;

            /// <summary>
            /// Uses the same slicing as the other passes but bounds the final slice by
            /// Context.Count and adds scaled prices into AtExpiry.
            /// </summary>
            internal void ComputeExpiryGreeks(int index)
            {
                int start = index * Context.Stride;
                int end = start + Context.Stride;
                if (index == UnderlyingCommodity.CountIterations('\u0004', 87) - 1)
                    end = Context.Count;
                OptionCalc calc = Context.Calcs[index];
                for (int i = start; i < end; i++)
                {
                    FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'Ȁ', 573);
                    calc.AnalysisDate = AnalysisDate;
                    ChainSelection.SetUnderlyingPrice(calc, Context.Spot + Context.Step * i, 514, 626);
                    if (ChartState.ReadVolatility(calc, 't', 111) < double.Epsilon && Context.Window.m_underlying != null)
                        FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(calc, Context.Window.m_underlying.HistoricalVolatility, 716, 684);
                    FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, true, '˻', 710);
                    Context.Chart.AtExpiry[i] += calc.Price * Context.Scale;
                }
            }
        }

        private sealed class AtNowState
        {
            public DateTime AnalysisDate;
            public ChainLoopA Context;

            /// <summary>
            /// Adds the scaled price into AtNow, but assigns the Greek curves. For any point, those
            /// curves therefore hold only the values from whichever calculator wrote last, not a
            /// sum across positions.
            /// </summary>
            internal void ComputeCurveGreeks(int index)
            {
                int start = index * Context.Stride;
                int end = start + Context.Stride;
                if (index == UnderlyingCommodity.CountIterations('ƶ', 485) - 1)
                    end = Context.Count;
                OptionCalc calc = Context.Calcs[index];
                for (int i = start; i < end; i++)
                {
                    FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'ƻ', 390);
                    calc.AnalysisDate = AnalysisDate;
                    ChainSelection.SetUnderlyingPrice(calc, Context.Spot + Context.Step * i, 410, 490);
                    if (ChartState.ReadVolatility(calc, 'Ϩ', 1011) < double.Epsilon && Context.Window.m_underlying != null)
                        FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(calc, Context.Window.m_underlying.HistoricalVolatility, 713, 681);
                    FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, true, 'Č', 305);
                    Context.Chart.AtNow[i] += WhatIfPlanItem.GetPrice(calc, 241, '\u009A') * Context.Scale;
                    Context.Chart.DeltaCurve[i] = calc.Delta * Context.Scale;
                    Context.Chart.GammaCurve[i] = OptionVolatilitySnapshot.GetOptionValue(calc, 433, 'Ƭ') * Context.Scale;
                    Context.Chart.ThetaCurve[i] = WarrantPut.CalculateGreek(calc, 214, 150) * Context.Scale;
                    Context.Chart.VegaCurve[i] = calc.Vega * Context.Scale;
                    Context.Chart.RhoCurve[i] = calc.Rho * Context.Scale;
                }
            }
        }

        private sealed partial class ChainLoopContext
        {
            /// <summary>
            /// Carries the analysis date for a pass that reads the shared ChainLoopA context.
            /// </summary>
            public DateTime AnalysisDate;
            public ChainLoopA Context;
        }
    }
}
