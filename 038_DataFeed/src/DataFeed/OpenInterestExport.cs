/*
 * Flattens the option chain held by the base class into a list of chart rows, one per chain
 * element, sorted by trading class, then expiry, then strike, then series. ChartDataItem carries
 * only the five fields a chart needs.
 */
using System;
using System.Collections.Generic;
using DataFeed.Selections;
using System.Linq;

namespace DataFeed
{
    public partial class OpenInterestExport : OpenInterest
    {
        public OpenInterestExport(OptionChain chain) : base(chain)
        {
        }


        public List<ChartDataItem> GetChartData()
        {
            var  data= new List<ChartDataItem>();
            // If there is no chain, or it returns no element list, the method returns an empty
            // list rather than null.
            var elements = m_chain?.GetElementsAsList();
            if (elements != null)
            {
                // Later keys only break ties. For example, two elements with the same class and
                // expiry and strikes 100 and 95 come out as 95 first. LINQ's OrderBy is stable, so
                // fully equal keys keep the chain's order.
                foreach (var element in elements.OrderBy(e => e.TradingClass).ThenBy(e => e.Expiry).ThenBy(e => e.Strike).ThenBy(e => e.Series))
                {
                    var record = new ChartDataItem
                    {
                        TradingClass = element.TradingClass, Expiry = element.Expiry, Strike = element.Strike,
                        Series = element.Series, OpenInterest = element.OpenInterest
                    };

                    data.Add(record);
                }
            }
            return data;
        }

        public partial class ChartDataItem
        {
            string m_tradingClass;

            DateTime m_expiry;

            double m_strike;

            double m_openInterest;

            OptionSeries m_series;


            public string TradingClass { get => m_tradingClass; set => m_tradingClass = value; }

            public DateTime Expiry { get => m_expiry; set => m_expiry = value; }

            public double Strike { get => m_strike; set => m_strike = value; }

            public OptionSeries Series { get => m_series; set => m_series = value; }

            public double OpenInterest { get => m_openInterest; set => m_openInterest = value; }
        }
    }
}
