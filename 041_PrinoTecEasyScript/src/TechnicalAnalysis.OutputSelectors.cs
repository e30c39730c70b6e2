/*
 * Helper types nested in TechnicalAnalysis that either hold series references and hand one back on
 * request, or compute one value per bar index and write it into an output series. The selector
 * classes keep TaSdkField references in public fields, and each Select or Resolve method returns
 * one of them whatever its arguments are, so those fields must be assigned before the methods run.
 * The per-index workers read their inputs at an index and write their result at that same index of
 * an output series's Data array. Between calls, only ObservationBuffer (PositionState),
 * SignalState (mark state and prices) and BollingerLowerSeries (its level pair) keep any state.
 */
using System;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Technical Analysis SDK class
    /// </summary>
    public static partial class TechnicalAnalysis
    {
        private sealed partial class ObservationBuffer
        {
            /// <summary>
            /// Scans Observations from slot 0 up to Capacity and stops at the first null slot. With
            /// a Capacity of zero the loop never runs, so the result is true.
            /// </summary>
            internal bool HasAllSegments()
            {
                bool result = true;
                for (int i = 0; i < Capacity; i++)
                {
                    if (Observations[i] == null)
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }

            /// <summary>
            /// Same scan as HasAllSegments, but over Buffers: false at the first null slot among
            /// the first Capacity entries, true otherwise, including when Capacity is zero.
            /// </summary>
            internal bool HasAllBuffers()
            {
                bool result = true;
                for (int i = 0; i < Capacity; i++)
                {
                    if (Buffers[i] == null)
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }

            internal void SignalLong(int index)
            {
                // The callback runs before PositionState is reassigned, so any read of
                // PositionState inside it sees the previous value.
                LongCallback();
                PositionState = 1;
                // Each Signal method writes its own code at the given index: 1 here, 2 for short,
                // 4 for close and 5 for exit. SignalClose and SignalExit both leave PositionState
                // at 0, so only the written code and the callback tell them apart.
                PositionSeries.Data[index] = 1d;
            }

            internal void SignalShort(int index)
            {
                // SignalShort and SignalClose call OnSecondaryCleared, while SignalLong and
                // SignalExit call LongCallback. In every case the call comes before the state
                // change.
                OnSecondaryCleared();
                PositionState = -1;
                PositionSeries.Data[index] = 2d;
            }

            internal void SignalClose(int index)
            {
                OnSecondaryCleared();
                PositionState = 0;
                PositionSeries.Data[index] = 4d;
            }

            internal void SignalExit(int index)
            {
                LongCallback();
                PositionState = 0;
                PositionSeries.Data[index] = 5d;
            }
        }

        /// <summary>
        /// Records a mark code per index together with the current mark state and entry price. Each
        /// Mark method overwrites all of the state fields, so the last call decides the state, and
        /// ExitPrice is never set to a number in these methods.
        /// </summary>
        internal sealed class SignalState
        {
            public TaSdkField Marks;
            public int MarkState;
            public double EntryPrice;
            public double ExitPrice;

            internal void MarkEntryLong(int index, double price)
            {
                Marks.Data[index] = 1d;
                MarkState = 1;
                EntryPrice = price;
                // Entering resets ExitPrice to NaN, so it never holds a value from an earlier
                // trade.
                ExitPrice = double.NaN;
            }

            internal void MarkEntryShort(int index, double price)
            {
                Marks.Data[index] = 2d;
                MarkState = -1;
                EntryPrice = price;
                ExitPrice = double.NaN;
            }

            /// <summary>
            /// MarkFlat and MarkNeutral both set MarkState to 0 and clear both prices to NaN. They
            /// differ only in the code written: 8 here and 7 in MarkNeutral.
            /// </summary>
            internal void MarkFlat(int index)
            {
                Marks.Data[index] = 8d;
                MarkState = 0;
                EntryPrice = ExitPrice = double.NaN;
            }

            internal void MarkNeutral(int index)
            {
                Marks.Data[index] = 7d;
                MarkState = 0;
                EntryPrice = ExitPrice = double.NaN;
            }
        }

        internal sealed class StateHolder
        {
        }

        /// <summary>
        /// Levels holds a pair that the crossing checks update as they go, so calls must come in
        /// index order for the pair to track the series. With Levels null, or Direction not
        /// matching, both checks return false and change nothing.
        /// </summary>
        private sealed class BollingerLowerSeries
        {
            public int Direction;
            public Tuple<double, double> Levels;
            public TaSdkField Primary;
            public TaSdkField Secondary;
            public TaSdkField Upper;
            public TaSdkField Value;
            public double Margin;

            internal bool IsBreakout(int index)
            {
                if (Direction != 1)
                    return false;
                if (Levels == null)
                    return false;
                double value = Primary.Data[index];
                // Ratchets the pair upward. When Primary rises above Item1, the pair becomes (that
                // value, Secondary at the same index). For example, with Levels (10, 8), Primary
                // 12 and Secondary 11, Levels becomes (12, 11) and 12 < 11 gives false. A later
                // Primary of 10.5 leaves Levels as it is and returns true, since 10.5 < 11.
                if (value > Levels.Item1)
                    Levels = new Tuple<double, double>(value, Secondary.Data[index]);
                // The comparison uses Item2 after any update in this call, not the value held
                // before it.
                return value < Levels.Item2;
            }

            internal bool IsBreakdown(int index)
            {
                if (Direction != -1)
                    return false;
                if (Levels == null)
                    return false;
                double value = Primary.Data[index];
                // Mirror of IsBreakout. A new low in Primary replaces the pair with (that value,
                // Upper at the same index), and the result is true when Primary is above the
                // stored second level.
                if (value < Levels.Item1)
                    Levels = new Tuple<double, double>(value, Upper.Data[index]);
                return value > Levels.Item2;
            }

            internal bool IsAboveBand(int index)
            {
                // Strict comparisons: a value exactly at Primary plus or minus Margin counts as
                // neither above nor below. With Margin 0 this is a plain comparison against
                // Primary.
                return Value.Data[index] > Primary.Data[index] + Margin;
            }

            internal bool IsBelowBand(int index)
            {
                return Value.Data[index] < Primary.Data[index] - Margin;
            }
        }

        /// <summary>
        /// Both Select arguments are ignored. Each method returns its stored field as it stands,
        /// which is null until that field is assigned.
        /// </summary>
        private sealed class FieldResolver
        {
            public TaSdkField PriceField;
            public TaSdkField VolumeField;
            public TaSdkField OpenField;
            public TaSdkField HighField;
            public TaSdkField LowField;

            internal TaSdkField SelectPrice(string name, TaSdkField field)
            {
                return PriceField;
            }

            internal TaSdkField SelectVolume(string name, TaSdkField field)
            {
                return VolumeField;
            }

            internal TaSdkField SelectOpen(string name, TaSdkField field)
            {
                return OpenField;
            }

            internal TaSdkField SelectHigh(string name, TaSdkField field)
            {
                return HighField;
            }

            internal TaSdkField SelectLow(string name, TaSdkField field)
            {
                return LowField;
            }
        }

        /// <summary>
        /// Like FieldResolver, the name and field arguments play no part in the result.
        /// </summary>
        private sealed class BollingerMiddleSeries
        {
            public TaSdkField FirstSeries;
            public TaSdkField SecondSeries;

            internal TaSdkField SelectFirst(string name, TaSdkField field)
            {
                return FirstSeries;
            }

            internal TaSdkField SelectSecond(string name, TaSdkField field)
            {
                return SecondSeries;
            }
        }

        /// <summary>
        /// ResolvePrimary and ResolveSecondary return the stored outputs without looking at either
        /// argument.
        /// </summary>
        private sealed class MacdState2
        {
            public TaSdkField PrimaryOutput;
            public TaSdkField SecondaryOutput;

            internal TaSdkField ResolvePrimary(string name, TaSdkField field)
            {
                return PrimaryOutput;
            }

            internal TaSdkField ResolveSecondary(string name, TaSdkField field)
            {
                return SecondaryOutput;
            }
        }

        /// <summary>
        /// Six independent slots, each with one selector. None of them falls back to another slot
        /// when its own field is null.
        /// </summary>
        internal sealed class DirectionalMovementOutputs
        {
            public TaSdkField FirstField;
            public TaSdkField SecondField;
            public TaSdkField ThirdField;
            public TaSdkField FourthField;
            public TaSdkField FifthField;
            public TaSdkField SixthField;

            internal TaSdkField SelectFirstValue(string name, TaSdkField field)
            {
                return FirstField;
            }

            internal TaSdkField SelectSecondValue(string name, TaSdkField field)
            {
                return SecondField;
            }

            internal TaSdkField SelectThirdValue(string name, TaSdkField field)
            {
                return ThirdField;
            }

            internal TaSdkField SelectFourthValue(string name, TaSdkField field)
            {
                return FourthField;
            }

            internal TaSdkField SelectFifthValue(string name, TaSdkField field)
            {
                return FifthField;
            }

            internal TaSdkField SelectSixthValue(string name, TaSdkField field)
            {
                return SixthField;
            }
        }

        /// <summary>
        /// Returns one of three stored columns. The arguments do not affect which one.
        /// </summary>
        internal sealed class AroonOutputs
        {
            public TaSdkField FirstColumn;
            public TaSdkField SecondColumn;
            public TaSdkField ThirdColumn;

            internal TaSdkField SelectFirstColumn(string name, TaSdkField field)
            {
                return FirstColumn;
            }

            internal TaSdkField SelectSecondColumn(string name, TaSdkField field)
            {
                return SecondColumn;
            }

            internal TaSdkField SelectThirdColumn(string name, TaSdkField field)
            {
                return ThirdColumn;
            }
        }

        /// <summary>
        /// SelectLower and SelectUpper just return whatever LowerField and UpperField hold. Nothing
        /// checks that the two are ordered.
        /// </summary>
        private sealed class RangeSelector
        {
            public TaSdkField LowerField;
            public TaSdkField UpperField;

            internal TaSdkField SelectLower(string name, TaSdkField field)
            {
                return LowerField;
            }

            internal TaSdkField SelectUpper(string name, TaSdkField field)
            {
                return UpperField;
            }
        }

        /// <summary>
        /// Three stored fields, each returned unchanged by its selector whatever the arguments are.
        /// </summary>
        private sealed class ChannelSelector
        {
            public TaSdkField CenterField;
            public TaSdkField WidthField;
            public TaSdkField BasisField;

            internal TaSdkField SelectCenter(string name, TaSdkField field)
            {
                return CenterField;
            }

            internal TaSdkField SelectWidth(string name, TaSdkField field)
            {
                return WidthField;
            }

            internal TaSdkField SelectBasis(string name, TaSdkField field)
            {
                return BasisField;
            }
        }

        /// <summary>
        /// The selectors return AlphaField, BetaField or GammaField directly.
        /// </summary>
        internal sealed class BollingerOutputs
        {
            public TaSdkField AlphaField;
            public TaSdkField BetaField;
            public TaSdkField GammaField;

            internal TaSdkField SelectAlpha(string name, TaSdkField field)
            {
                return AlphaField;
            }

            internal TaSdkField SelectBeta(string name, TaSdkField field)
            {
                return BetaField;
            }

            internal TaSdkField SelectGamma(string name, TaSdkField field)
            {
                return GammaField;
            }
        }

        /// <summary>
        /// Header and footer selectors ignore their inputs and return the stored field.
        /// </summary>
        private sealed class EnvelopeState
        {
            public TaSdkField HeaderField;
            public TaSdkField FooterField;

            internal TaSdkField SelectHeader(string name, TaSdkField field)
            {
                return HeaderField;
            }

            internal TaSdkField SelectFooter(string name, TaSdkField field)
            {
                return FooterField;
            }
        }

        /// <summary>
        /// Returns LeftField or RightField, unaffected by the name or field passed in.
        /// </summary>
        private sealed class FisherState
        {
            public TaSdkField LeftField;
            public TaSdkField RightField;

            internal TaSdkField SelectLeft(string name, TaSdkField field)
            {
                return LeftField;
            }

            internal TaSdkField SelectRight(string name, TaSdkField field)
            {
                return RightField;
            }
        }

        /// <summary>
        /// SelectStart and SelectEnd hand back the stored fields as is.
        /// </summary>
        internal sealed class ElderRayState
        {
            public TaSdkField StartField;
            public TaSdkField EndField;

            internal TaSdkField SelectStart(string name, TaSdkField field)
            {
                return StartField;
            }

            internal TaSdkField SelectEnd(string name, TaSdkField field)
            {
                return EndField;
            }
        }

        /// <summary>
        /// Three stored fields. The Backup selector returns BackupField only and does not consult
        /// MainField or AuxField.
        /// </summary>
        private sealed class BandsState
        {
            public TaSdkField MainField;
            public TaSdkField AuxField;
            public TaSdkField BackupField;

            internal TaSdkField SelectMain(string name, TaSdkField field)
            {
                return MainField;
            }

            internal TaSdkField SelectAux(string name, TaSdkField field)
            {
                return AuxField;
            }

            internal TaSdkField SelectBackup(string name, TaSdkField field)
            {
                return BackupField;
            }
        }

        /// <summary>
        /// Title and caption selectors return their stored field, which may be null.
        /// </summary>
        private sealed class LabelSelector
        {
            public TaSdkField TitleField;
            public TaSdkField CaptionField;

            internal TaSdkField SelectTitle(string name, TaSdkField field)
            {
                return TitleField;
            }

            internal TaSdkField SelectCaption(string name, TaSdkField field)
            {
                return CaptionField;
            }
        }

        /// <summary>
        /// SelectName returns NameField and SelectAlias returns AliasField, whatever the name
        /// argument says.
        /// </summary>
        internal sealed class FractalChaosState
        {
            public TaSdkField NameField;
            public TaSdkField AliasField;

            internal TaSdkField SelectName(string name, TaSdkField field)
            {
                return NameField;
            }

            internal TaSdkField SelectAlias(string name, TaSdkField field)
            {
                return AliasField;
            }
        }

        /// <summary>
        /// Returns the stored reference or baseline field, ignoring both arguments.
        /// </summary>
        internal sealed class RandomWalkState
        {
            public TaSdkField ReferenceField;
            public TaSdkField BaselineField;

            internal TaSdkField SelectReference(string name, TaSdkField field)
            {
                return ReferenceField;
            }

            internal TaSdkField SelectBaseline(string name, TaSdkField field)
            {
                return BaselineField;
            }
        }

        /// <summary>
        /// The minimum and maximum selectors do not compare the two fields. They just return what
        /// was assigned.
        /// </summary>
        private sealed class BollingerBandSeries
        {
            public TaSdkField MinimumField;
            public TaSdkField MaximumField;

            internal TaSdkField SelectMinimum(string name, TaSdkField field)
            {
                return MinimumField;
            }

            internal TaSdkField SelectMaximum(string name, TaSdkField field)
            {
                return MaximumField;
            }
        }

        /// <summary>
        /// Clamps one input value per index between two bound series and writes the result to
        /// OutputField.
        /// </summary>
        private sealed class BoundsTracker
        {
            public TaSdkField TargetField;
            public Variable LowerBound;
            public Variable UpperBound;
            public TaSdkField OutputField;

            internal void OrderAndStore(int index)
            {
                double value = TargetField[index];
                double lower = LowerBound[index];
                double upper = UpperBound[index];
                // Swaps the bounds only when both are finite numbers and reversed. For example,
                // value 15 with lower 10 and upper 5 becomes bounds 5 and 10, and the output is
                // 10.
                if (!double.IsNaN(lower) && !double.IsNaN(upper) && !double.IsInfinity(lower) && !double.IsInfinity(upper) && lower > upper)
                {
                    double swap = lower;
                    lower = upper;
                    upper = swap;
                }
                // A NaN or infinite bound is skipped, so that side is left open. A NaN value
                // passes through unchanged, because both comparisons with NaN are false.
                if (!double.IsNaN(lower) && !double.IsInfinity(lower))
                    value = value < lower ? lower : value;
                if (!double.IsNaN(upper) && !double.IsInfinity(upper))
                    value = value > upper ? upper : value;
                OutputField.Data[index] = value;
            }
        }

        private sealed class ClampedSeries
        {
            public TaSdkField SourceField;
            public Variable ThresholdValue;
            public TaSdkField TargetSeries;

            internal void ClampSeries(int index)
            {
                double value = SourceField[index];
                // Caps the value at index - 1 whenever it reaches the index. For example, index 5
                // with a value of 7 gives 4. A NaN value is not capped, because the comparison is
                // false.
                value = value >= index ? index - 1 : value;
                double threshold = ThresholdValue[index];
                if (!double.IsNaN(threshold) && !double.IsInfinity(threshold))
                    value = value < threshold ? Math.Round(threshold, 0) : value;
                TargetSeries.Data[index] = value;
            }
        }

        /// <summary>
        /// Call, put and strike selectors return their stored fields without using their arguments.
        /// </summary>
        private sealed class ForexGridState
        {
            public TaSdkField CallField;
            public TaSdkField PutField;
            public TaSdkField StrikeField;

            internal TaSdkField SelectCall(string name, TaSdkField field)
            {
                return CallField;
            }

            internal TaSdkField SelectPut(string name, TaSdkField field)
            {
                return PutField;
            }

            internal TaSdkField SelectStrike(string name, TaSdkField field)
            {
                return StrikeField;
            }
        }

        private sealed class TupleSelector
        {
            public TaSdkField TupleField;

            /// <summary>
            /// The key tuple and the field argument are both ignored. Every call returns the same
            /// TupleField.
            /// </summary>
            internal TaSdkField SelectFromTuple(Tuple<int, double> key, TaSdkField field)
            {
                return TupleField;
            }
        }

        internal sealed class SquareCalculator
        {
            public TaSdkField InputField;
            public TaSdkField OutputField;

            internal void ComputeSquare(int index)
            {
                double value = InputField[index];
                // Squaring drops the sign, so -3 and 3 both give 9. NaN stays NaN, and values
                // large enough overflow to positive infinity.
                value *= value;
                OutputField.Data[index] = value;
            }
        }

        private sealed class PositiveMapper
        {
            public TaSdkField SourceSeries;
            public TaSdkField TargetSeries;

            internal void MapPositive(int index)
            {
                double value = SourceSeries[index];
                // Only values above zero get written. For zero, negative or NaN inputs the target
                // slot keeps whatever it already held, so the caller must initialise TargetSeries
                // if those slots need a defined value.
                if (value > 0d)
                    TargetSeries.Data[index] = Math.Sqrt(value);
            }
        }

        private sealed partial class FieldBag
        {
            /// <summary>
            /// Holds plain series references. Nothing here fills or checks them, so they are null
            /// until assigned.
            /// </summary>
            public TaSdkField OpenSeries;
            public TaSdkField CloseSeries;
            public TaSdkField HighSeries;
            public TaSdkField LowSeries;
            public TaSdkField Source3;
            public TaSdkField Source4;
            public TaSdkField SignalSeries;
            public TaSdkField MomentumSeries;
            public TaSdkField RangeSeries;
        }
    }
}
