/*
 * Small state holders whose methods take (key, existing value) pairs and either return a stored
 * fallback or update a PriceLevel in place. Fields are assigned first, then the method reads them
 * on each call. The accumulator methods add an amount to one PriceLevel total and bump a paired
 * counter. The bar and trade holders ignore their arguments and return a stored depth level's
 * volume.
 */
namespace ChartRendering
{
    using System.Collections.Concurrent;

    using DataFeed;

    using StockChartDX;

    internal sealed partial class ChartPanelRenderer : DrawingObject2
    {

        internal sealed partial class DelegateCache
        {
            /// <summary>
            /// Passes a non-null map straight through; null gets a fresh empty map.
            /// </summary>
            internal ConcurrentDictionary<double, PriceLevel> CreateLevelMap(int a, ConcurrentDictionary<double, PriceLevel> c)
            {
                return c != null ? c : new ConcurrentDictionary<double, PriceLevel>();
            }
        }

        private sealed class TickContext
        {
            public Tick Tick;

            public TickContext()
            {
            }

            /// <summary>
            /// A null tick falls back to the stored Tick field.
            /// </summary>
            internal Tick FilterTick(Tick a)
            {
                return a != null ? a : this.Tick;
            }
        }

        private sealed class LevelAccumulator
        {
            public PriceLevel Levels;
            public double Amount;

            public LevelAccumulator()
            {
            }

            /// <summary>
            /// A null level returns Levels as is; otherwise, with Lower 5 and Amount 2, Lower
            /// becomes 7 and Level rises by one. The key argument is not read.
            /// </summary>
            internal PriceLevel AddToLevel(double a, PriceLevel c)
            {
                if (c == null)
                    return this.Levels;
                c.Lower(c.Lower() + this.Amount);
                c.Level(c.Level() + 1);
                return c;
            }
            internal PriceLevel AddVolumeToLevel(double a, PriceLevel c)
            {
                if (c == null)
                    return this.Levels;
                c.Upper(c.Upper() + this.Amount);
                c.StyleCode(c.StyleCode() + 1);
                return c;
            }
        }

        private sealed class BuildState
        {
            public int Increment;
            public double Size;
            public LevelAccumulator Accumulator;

            public BuildState()
            {
            }

            /// <summary>
            /// Accumulator must be assigned before a null level arrives. Otherwise both totals and
            /// both counters grow, for example Upper 10 with Increment 3 becomes 13.
            /// </summary>
            internal PriceLevel UpdateLevel(double a, PriceLevel c)
            {
                if (c == null)
                    return this.Accumulator.Levels;
                c.Upper(c.Upper() + this.Increment);
                c.StyleCode(c.StyleCode() + 1);
                c.Lower(c.Lower() + this.Size);
                c.Level(c.Level() + 1);
                return c;
            }
        }

        private sealed class BarState
        {
            public DepthLevel Source;

            public BarState()
            {
            }

            /// <summary>
            /// Both arguments are ignored, so Source must be set before this is called.
            /// </summary>
            internal double GetValue(double a, double c)
            {
                return this.Source.Volume;
            }
        }

        private sealed class TradeState
        {
            public DepthLevel Reader;

            public TradeState()
            {
            }

            /// <summary>
            /// Reader must be set before this is called.
            /// </summary>
            internal double ReadValue(double a, double c)
            {
                return this.Reader.Volume;
            }
        }
    }
}
