/*
 * Builds a synthetic underlying quoted at 100 with a generated option chain, so a search strategy
 * can be run without market data. The static Search creates a preview, sets the underlying,
 * applies the strategy and runs a clearing search, in that order. SetUnderlying generates 15
 * expiries: 5 weekly Fridays, 6 monthly and 4 quarterly third Fridays. For each expiry,
 * PopulateContractRow adds calls and puts on strikes 50 to 150 and one futures symbol. The chain
 * then gets a flat volatility of 20 and is saved to the database, and the engine's expiry and
 * strike lists are rebuilt from it.
 */
using calneVo;
using renlaVel;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;
using IxroLio.UI;
using OpenInterest;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace IxroLio.Search.Engine
{
    public partial class SearchEnginePreview : SearchEngine
    {
        //**************************************************************
        private List<int> m_daysToExpiries = new List<int>();

        /// <summary>
        /// Filled by SetUnderlying with one day count per generated expiry (15 entries, sorted
        /// ascending), and exposed read-only.
        /// </summary>
        public IReadOnlyList<int> DaysToExpiries { get { return m_daysToExpiries.AsReadOnly(); } }

        //**************************************************************
        static public SearchEnginePreview Search(SearchStrategy strategy)
        {
            // Returns null for a null strategy or when the synthetic underlying cannot be built;
            // otherwise the preview is returned whatever Search reports.
            if (strategy == null)
                return null;

            SearchEnginePreview preview = new SearchEnginePreview();

            if (!preview.SetUnderlying(new DataFeed.SymbolSelection() { Symbol = "SSMI", OptionsData = new DataFeed.OptionsSymbol() { PointValue = 1.0, LotSize = 100 } }))
                return null;

            // The strategy needs the underlying from the step above; Search(true) clears any
            // earlier results before it starts.
            preview.SetStrategy(strategy, true);
            preview.Search(true);

            return preview;
        }

        //**************************************************************
        public SearchEnginePreview() : base()
        {
            // The window of 1 to 365 days covers every generated expiry except a weekly one
            // falling on today, which gives 0 days.
            MinExpiryDays = 1;
            MaxExpiryDays = 365;

            NumStrikes = 64;
            m_useMinAverageAmountFilter = false;
        }

        //**************************************************************
        protected override bool SetUnderlying(DataFeed.SymbolSelection underlying, Dictionary<string, Dividends> dividendsMap = null, Dictionary<string, double> baseQuantity = null, ConcurrentDictionary<DataFeed.SymbolSelection, Underlying> underlyings = null, Dictionary<string, TradingClassFilter> tradingClassFilters = null, int maxNumExpiries = Int32.MaxValue)
        {
            // The optional maps and maxNumExpiries are not read here; only the symbol selection is
            // used.
            try
            {
                m_underlyingSymbol = underlying;

                DateTime today = DateTime.Now.Date;

                if (m_dummyStrategy != null)
                    m_dummyStrategy.Dispose();

                Security x = new UnderlyingStock(null, underlying);
                if (!(x is Underlying))
                    return false;

                m_dummyUnderlying = x as Underlying;

                m_dummyStrategy.Initialize(m_dummyUnderlying, true);
                m_dummyStrategy.CalculationMode = StrategyCalculationMode.CALCULATE_NORMAL;

                // Bid, last and ask are all 100, so the generated strikes of 50 to 150 span half
                // to one and a half times the price.
                m_underlyingPrice = 100;
                m_dummyUnderlying.Ask = m_dummyUnderlying.Last = m_dummyUnderlying.Bid = m_underlyingPrice;

                m_daysToExpiries.Clear();
                m_futuresList = new List<SymbolSelection>();

                OptionChain optionChain = new OptionChain();
                DateTime iExpiry = today;
                HashSet<DateTime> hsExpiries = new HashSet<DateTime>();

                // Steps back at least one day to the last Friday before today; if today is a
                // Friday, it lands a week earlier.
                do
                {
                    iExpiry = iExpiry.AddDays(-1);
                } while (iExpiry.DayOfWeek != DayOfWeek.Friday);

                DateTime zExpiry = iExpiry;
                for (int j = 0; j < 5; j++) // W
                {
                    // zExpiry plus 7(j+1)+1 days is a Saturday and the step back gives the Friday,
                    // so the weeklies are the 5 Fridays after zExpiry; if today is a Friday, the
                    // first weekly is today with 0 days.
                    DateTime wExpiry = zExpiry.AddDays(7 * (j + 1) + 1);
                    iExpiry = wExpiry.AddDays(-1);
                    hsExpiries.Add(iExpiry);

                    m_daysToExpiries.Add((iExpiry - today).Days);

                    PopulateContractRow(iExpiry, optionChain);
                }

                // From the Saturday after the last weekly, each pass moves forward day by day to
                // the next Friday falling on day 15 to 21, which is the third Friday of a month.
                iExpiry = iExpiry.AddDays(1);
                for (int j = 0; j < 6; j++) // M
                {
                    do
                    {
                        iExpiry = iExpiry.AddDays(1);
                    } while (iExpiry.DayOfWeek != DayOfWeek.Friday || iExpiry.Day < 15 || iExpiry.Day > 21);

                    hsExpiries.Add(iExpiry);

                    m_daysToExpiries.Add((iExpiry - today).Days);

                    PopulateContractRow(iExpiry, optionChain);

                    iExpiry = iExpiry.AddDays(1);
                }

                // Moves to day 1 of the next month, then forward to a month divisible by 3, e.g.
                // after a monthly in month 7 this gives month 9.
                iExpiry = iExpiry.AddMonths(1);
                iExpiry = new DateTime(iExpiry.Year, iExpiry.Month, 1, iExpiry.Hour, iExpiry.Minute, iExpiry.Second, iExpiry.Millisecond);
                while (iExpiry.Month % 3 != 0)
                    iExpiry = iExpiry.AddMonths(1);

                for (int iIndex = 0; iIndex < 4; iIndex++) // Q
                {
                    while (iExpiry.DayOfWeek != DayOfWeek.Friday || iExpiry.Day < 15 || iExpiry.Day > 21)
                        iExpiry = iExpiry.AddDays(1);

                    hsExpiries.Add(iExpiry);

                    m_daysToExpiries.Add((iExpiry - today).Days);
                    PopulateContractRow(iExpiry, optionChain);

                    // After adding 3 months to a quarter month, the month is already divisible by
                    // 3, so the loop below only guards the alignment.
                    iExpiry = iExpiry.AddMonths(3);
                    iExpiry = new DateTime(iExpiry.Year, iExpiry.Month, 1, iExpiry.Hour, iExpiry.Minute, iExpiry.Second, iExpiry.Millisecond);
                    while (iExpiry.Month % 3 != 0)
                        iExpiry = iExpiry.AddMonths(1);
                }

                m_dummyUnderlying.SetOptionsChain(optionChain);
                m_daysToExpiries.Sort();

                TheoreticalSurfacesCollection surfaces = m_dummyUnderlying.VolatilitySurfaces;
                // Every volatility surface is flattened to 20 before the chain is saved, so the
                // stored prices use that single level.
                if (surfaces != null)
                    surfaces.FlatAll(20);

                SaveChainToDB(m_dummyUnderlying);

                m_strikesPerExpiry.Clear();

                m_expiries = m_dummyUnderlying.OptionsChain.GetAllTradingClassExpiries();

                // strikes
                m_strikes.Clear();
                // The set merges strikes shared by several expiries; lists of expiries without
                // strikes are skipped, leaving the sorted values 50 to 150.
                HashSet<double> hsStrikes = new HashSet<double>();
                foreach (DateTime dtExp in m_expiries)
                {
                    List<double> strikes = m_dummyUnderlying.OptionsChain.GetStrikes(dtExp);
                    if (strikes == null)
                        continue;
                    foreach (double dblStrike in strikes)
                        hsStrikes.Add(dblStrike);
                }
                m_strikes = hsStrikes.ToList();
                m_strikes.Sort();

                return true;
            }
            catch (Exception e)
            {
                // Any failure is logged and reported as false; state set before the failure is
                // left in place.
                Logger.Iceberg.Error(e);
                return false;
            }
        }

        //**************************************************************
        private void PopulateContractRow(DateTime expiry, OptionChain optionChain)
        {
            if (optionChain == null)
                return;

            // 101 integer strikes (50 through 150 inclusive), each with one call and one put, give
            // 202 chain elements per expiry.
            for (int strike = 50; strike < 151; strike++)
            {
                OptionChainElement call = new OptionChainElement() { Expiry = expiry, Strike = strike, Series = OptionSeries.CALL, Symbol = new SymbolSelection() { PointValue = 1.0, LotSize = 100, CategoryID = 4, TickID = 1, Symbol = string.Format("", strike.ToString(), expiry.ToString("")) } };
                optionChain.Add(call);

                OptionChainElement put = new OptionChainElement() { Expiry = expiry, Strike = strike, Series = OptionSeries.PUT, Symbol = new SymbolSelection() { PointValue = 1.0, LotSize = 100, CategoryID = 4, TickID = 1, Symbol = string.Format("", strike.ToString(), expiry.ToString("")) } };
                optionChain.Add(put);
            }

            // One futures symbol per expiry is added alongside the options; with a null chain the
            // method returns early and adds no future.
            m_futuresList.Add(new SymbolSelection() { PointValue = 1.0, LotSize = 100, CategoryID = 2, TickID = 1, Symbol = string.Format("", expiry.ToString("")), Expiry = expiry });
        }
    }
}
