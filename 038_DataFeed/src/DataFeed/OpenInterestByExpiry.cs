/*
 * Sums open interest from an option chain into call and put totals per expiry date, for charting.
 * The constructor builds the chart once: each trading class and expiry pair from the chain is
 * walked strike by strike, and positive open interest is added into a call map and a put map keyed
 * by expiry. The expiries found in either map are then merged into sorted rows that hold both
 * totals.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace DataFeed;

public partial class OpenInterestByExpiry : OpenInterest
{
    /// <summary>
    /// Sorted by expiry, so enumeration yields rows in ascending date order.
    /// </summary>
    public SortedDictionary<DateTime, ChartDataItem> ChartData => this.chartData;
    private readonly SortedDictionary<DateTime, ChartDataItem> chartData = new SortedDictionary<DateTime, ChartDataItem>();

    public OpenInterestByExpiry(OptionChain chain)
      : base(chain)
    {
        // The chart reflects the chain's state at construction only.
        this.LoadChartData();
    }

    private void LoadChartData()
    {
        // Running call totals per expiry; the second dictionary holds the put totals.
        ConcurrentDictionary<DateTime, double> concurrentDictionary1 = new ConcurrentDictionary<DateTime, double>();
        ConcurrentDictionary<DateTime, double> concurrentDictionary2 = new ConcurrentDictionary<DateTime, double>();
        List<OptionChainTradingClassExpirySelection> selections = this.m_chain.GetTradingClassesAndExpiries();
        // With no selections the chart stays empty.
        if (selections == null)
            return;
        this.chartData.Clear();
        using (List<OptionChainTradingClassExpirySelection>.Enumerator enumerator = selections.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current != null)
                    this.AccumulateOpenInterest(concurrentDictionary1, concurrentDictionary2, enumerator.Current);
            }
        }
        // The union of both key sets ensures that an expiry with only call or only put interest
        // still gets a row.
        HashSet<DateTime> dates = new HashSet<DateTime>();
        using (IEnumerator<DateTime> enumerator = concurrentDictionary1.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                DateTime current = enumerator.Current;
                dates.Add(current);
            }
        }
        using (IEnumerator<DateTime> enumerator = concurrentDictionary2.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                DateTime current = enumerator.Current;
                dates.Add(current);
            }
        }
        using (HashSet<DateTime>.Enumerator enumerator = dates.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                DateTime current = enumerator.Current;
                ChartDataItem chartDataItem = new ChartDataItem() { Expiry = current };
                // A side with no accumulated interest keeps its default of 0.
                if (concurrentDictionary1.TryGetValue(current, out double num))
                    chartDataItem.Call = num;
                if (concurrentDictionary2.TryGetValue(current, out double num2))
                {
                    chartDataItem.Put = num2;
                }
                // Keys come from a set, so Add never meets a duplicate here.
                this.chartData.Add(current, chartDataItem);
            }
        }
    }

    private void AccumulateOpenInterest(
      ConcurrentDictionary<DateTime, double> callchain,
      ConcurrentDictionary<DateTime, double> putchain,
      OptionChainTradingClassExpirySelection selection)
    {
        if (callchain == null || putchain == null || this.m_chain == null || selection == null)
            return;
        // Strikes are fetched per trading class and expiry, so several classes sharing an expiry
        // add into the same key.
        object obj = this.m_chain.GetStrikes(selection.TradingClass, selection.Expiry);
        if (obj == null)
            return;
        using (List<double>.Enumerator enumerator = (obj as List<double>).GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                double current = enumerator.Current;
                OptionChainElement chainElement1;
                OptionChainElement chainElement2;
                // The first element is summed as the call and the second as the put.
                this.m_chain.GetElements(selection.TradingClass, selection.Expiry, current, out chainElement1, out chainElement2);
                // Values at or below double.Epsilon are skipped, so they never create an expiry
                // entry. For example, strike 100 with call interest 50 and strike 105 with 30 give
                // 80 for that expiry.
                if (chainElement1 != null && chainElement1.OpenInterest > double.Epsilon)
                    callchain.AddOrUpdate(selection.Expiry, chainElement1.OpenInterest, (deliverydate, val) => val + chainElement1.OpenInterest);
                if (chainElement2 != null && chainElement2.OpenInterest > double.Epsilon)
                    putchain.AddOrUpdate(selection.Expiry, chainElement2.OpenInterest, (deliverydate, val) => val + chainElement2.OpenInterest);
            }
        }
    }

    public partial class ChartDataItem
    {
        /// <summary>
        /// Defaults to MinValue until LoadChartData sets it.
        /// </summary>
        public DateTime Expiry = DateTime.MinValue;
        public double Call;
        public double Put;
    }
}
