// Missing from the source: types the part names but no file holds, written from their callers. The empty classes
// are named only as the type argument of a string-decoder call.
using System;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    public enum SineWave { Sine, Lead }

    internal static class VariableName
    {
        internal const string SpecificUserId = "SpecificUserId";
        internal const string SpecificUserID = "SpecificUserID";
    }

    internal static class Resources
    {
        internal const string Catastrophe = Constants.Error;
    }

    internal static partial class StringTables
    {
        internal sealed class Entries { }
    }

    public partial class TaSdkField
    {
        internal sealed class SourceContext { }

        /// <summary>Facts on the series; [0] is the count of filled bars (the length of Data).</summary>
        public int[] MetaArray => new[] { DataLength };

        internal void Initialize(int index, double value = 0.0) { this[index] = value; }
    }

    public partial class Script
    {
        internal sealed class CharPredicates
        {
            internal static readonly CharPredicates Instance = new CharPredicates();

            internal bool IsOpenParenFlag(char c) { return c == '('; }

            internal bool IsCloseParenB(char c) { return c == ')'; }
        }

        internal sealed class ColorIndexWriter { }
        internal sealed class ConstantOperation { }
        internal sealed class TicksCountField { }
        internal sealed class VariableOperation { }
        internal sealed class VariableProvider { }
        internal sealed class VariableResolver { }
        internal sealed class ConstantAssigner { }
        internal sealed class DateTimeTicksField { }

        /// <summary>The broker-cost function a backtest run hands to the trade engine.</summary>
        private sealed class ExecutionState
        {
            public StrategyStatus Status;
            public Script Owner;

            internal double Evaluate(double qty, double price) { return Constants.CalculateCommisions(Status.settings, qty, price, Status.PointValue, Status.LotSize); }
        }

        private sealed class RunContext
        {
            public StrategyStatus Status;
            public Script Owner;

            internal double Optimize(double qty, double price) { return Constants.CalculateCommisions(Status.settings, qty, price, Status.PointValue, Status.LotSize); }
        }

        private sealed class VariableAccessor
        {
            public Variable Current;

            internal Variable Get(string name, Variable existing) { return Current; }
        }
    }

    public static partial class Constants
    {
        internal static double CalculateCommisions(calneVo.StrategySettings settings, double qty, double price, double pointValue, double lotSize)
        {
            return settings.CalculateBrokerCosts(qty, price, pointValue, lotSize);
        }
    }

    public static partial class TechnicalAnalysis
    {
        [Flags]
        internal enum SignalFlags { None = 0, Breakout = 1, AboveBand = 2, BelowBand = 4 }

        internal sealed class EnvelopeNameSource { }
        internal sealed class TypicalPriceCalculator { }
        internal sealed class WeightedMovingAverageState { }

        internal sealed partial class MomentumState
        {
            public TaSdkField Primary;
            public TaSdkField Secondary;
            public int Lag;
        }

        private sealed class StandardDeviationState
        {
            public double Factor;
            public TaSdkField Target;

            internal void Scale(int index) { Target.Data[index] = Math.Sqrt(Target.Data[index]) * Factor; }
        }

        /// <summary>Envelope trend: 1 above the upper band around the average, 2 below the lower band, 3 inside.</summary>
        private sealed class CommodityChannelSeries
        {
            public TaSdkField Source;
            public TaSdkField LaggedSource;
            public TaSdkField Output;
            public int Lag;
            public double UpperRatio;
            public double LowerRatio;

            internal void Classify(int index) { Output.Data[index] = Trend(Source.Data[index], Source.Data[0]); }

            internal void ClassifyRemaining(int index) { Output.Data[index] = Trend(Source.Data[index], LaggedSource.Data[index]); }

            private double Trend(double value, double reference)
            {
                if (value > reference * UpperRatio) return 1;
                if (value < reference * LowerRatio) return 2;
                return 3;
            }
        }

        private sealed class DelegateCache
        {
            internal static readonly DelegateCache Instance = new DelegateCache();

            internal bool IsPresent(Observation o) { return o != null; }
            internal bool IsPresentAndMark(Observation o) { return o != null; }
            internal bool IsPresentChecked(Observation o) { return o != null; }
            internal bool HasValue(Observation o) { return o != null; }
            internal double GetSecond(Observation o) { return o.Second; }
            internal double GetSecondValue(Observation o) { return o.Second; }
        }
    }
}

namespace Engine
{
    internal sealed class TradeJournal { }
    internal sealed class ScriptContext { }
    internal sealed class ႨႥႷ { }
}
