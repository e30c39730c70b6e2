// DpdCalculator: the class its callers (DpdChartControl, 052's ctlXHistoryRiskReward) construct and read; no file of the
// part holds it. Written from those callers: it keeps the feed, symbol and strike step handed in, the per-expiry call and
// put results by strike (CallResults[i]/PutResults[i], i = 0..4 for the rows the chart pages through), and raises
// OnRedraw/OnError to the handlers its callers attach. The pass that fills the results from the feed is not in the source and is not written here:
// ValidData stays false and the result lists stay empty until it is.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DataFeed;

namespace IxroLio.Tools
{
    public partial class DpdCalculator : IDisposable
    {
        public delegate void OnRedrawDelegate(object sender);

        public delegate void OnErrorDelegate(object sender, string message);

        public event OnRedrawDelegate OnRedraw;

        public event OnErrorDelegate OnError;

        private double strikeStep;

        public DpdCalculator(IDataFeed datafeed, SymbolSelection symbol, bool start) : this(datafeed, symbol, start, 0d)
        {
        }

        public DpdCalculator(IDataFeed datafeed, SymbolSelection symbol, bool start, double strikeStep)
        {
            Datafeed = datafeed;
            Symbol = symbol;
            this.strikeStep = strikeStep;
            CallResults = new List<ConcurrentDictionary<double, double>>();
            PutResults = new List<ConcurrentDictionary<double, double>>();
            LastUpdate = DateTime.MinValue;
        }

        public IDataFeed Datafeed { get; private set; }

        public SymbolSelection Symbol { get; private set; }

        public List<ConcurrentDictionary<double, double>> CallResults { get; private set; }

        public List<ConcurrentDictionary<double, double>> PutResults { get; private set; }

        public bool ValidData { get; private set; }

        public DateTime LastUpdate { get; private set; }

        /// <summary>A new step drops the results of the old one (DpdChartControl clears its chart before setting it).</summary>
        public double StrikeStep
        {
            get => strikeStep;
            set
            {
                strikeStep = value;
                CallResults.Clear();
                PutResults.Clear();
                ValidData = false;
            }
        }

        /// <summary>The symbol's price decimals, read off its own price string (DpdChartControl.ChartSeries.cs formats the strike axis with them).</summary>
        public int NumDigits
        {
            get
            {
                string zero = Symbol.GetPriceString(0.0);
                int dot = zero.IndexOfAny(new[] { '.', ',' });
                return dot < 0 ? 0 : zero.Length - dot - 1;
            }
        }

        public void Dispose()
        {
            OnRedraw = null;
            OnError = null;
        }
    }
}
