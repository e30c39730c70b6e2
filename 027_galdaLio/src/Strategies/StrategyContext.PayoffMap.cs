/*
 * Builds a payoff map for a strategy: one AnalysisPointData for every combination of underlying
 * price, analysis date, volatility shift, risk-free rate shift and foreign rate shift, each
 * holding the summed payoff and Greeks of all securities. Before the grid runs, each option's
 * volatility and rate state and each future's or forward's rates are saved into two dictionaries,
 * and the future and forward flags are switched on. Inside the grid, the main underlying's quotes
 * and each security's inputs are overwritten for the scenario, the security is recalculated, and
 * its results are added into the point. Afterwards the saved values are written back and the flags
 * switched off, so the order is always save, mutate per scenario, then restore. A cancellation
 * token can stop the grid early, and a callback reports progress.
 */
using zalneBex;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using Loader;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace galdaLio.Strategies
{
    // inside the namespace, so these names bind to galdaLio.Analysis and not to the root-namespace twins of galdaLio
    using galdaLio.Analysis;
    public partial class StrategyContext
    {
        /// <summary>
        /// Range 1 supplies underlying prices, absolute or percentage; range 2 supplies analysis
        /// dates as OLE automation doubles; ranges 3, 4 and 5 are shifts added to each option's
        /// volatility, risk-free rate and foreign risk-free rate. The result is never null. Every
        /// early exit returns the empty list before any security is changed, so nothing needs
        /// restoring on those paths. addMonetaryExchangeMoney set to false leaves fx as NaN.
        /// </summary>
        private List<AnalysisPointData> GenerateAnalysisPoints(PayoffRange analysisRange1, PayoffRange analysisRange2, PayoffRange analysisRange3, PayoffRange analysisRange4, PayoffRange analysisRange5, CancellationTokenSource cancellationTokenSource, Action<int, int> onPayoffMapProgress, bool addMonetaryExchangeMoney = true)
        {
            // Points are appended in loop-nesting order. The price is the outermost loop and the
            // foreign rate the innermost, so a caller can index the flat list as a
            // five-dimensional grid when it runs to completion.
            var list = new List<AnalysisPointData>();

            // Each null range ends the method here, before any snapshot is taken or any quote is
            // overwritten.
            if (analysisRange1 == null)
                return list;
            if (analysisRange2 == null)
                return list;
            if (analysisRange3 == null)
                return list;
            if (analysisRange4 == null)
                return list;
            if (analysisRange5 == null)
                return list;

            // The snapshot, restore and scenario loops below iterate Securities with no null check
            // of their own. They depend on this guard.
            if (Securities == null)
                return list;

            // The analysis date is chosen in this order: the template's fixed date if it is today
            // or later, then the preferred date, then the nearest expiry not in the past, then
            // today plus 30 days. For example, with a template date of yesterday, a preferred date
            // in the past and expiries at today minus 5 and today plus 12, the result is today
            // plus 12. The chosen date is only used when pricing plain underlyings in the AtNow
            // measure.
            DateTime today = DateTime.Today;
            // Starting at MinValue makes the first past-date test true when there is no template,
            // so the preferred date is consulted.
            DateTime date = DateTime.MinValue;

            if (PayoffTemplate != null)
                date = PayoffTemplate.FixedAnalysisDate;

            // GetPreferredAnalysisDate is called only when the template date is missing or already
            // past.
            if (date < today)
                date = GetPreferredAnalysisDate();

            if (date < today)
            {
                if (Expiries != null && Expiries.Count > 0)
                {
                    // Expired entries are dropped, and sorting ascending puts the nearest upcoming
                    // expiry first.
                    List<DateTime> expiries = Expiries.Select(selection => selection.Expiry).Where(expiry => expiry >= today).ToList();

                    if (expiries != null && expiries.Count > 0)
                    {
                        expiries.Sort();

                        date = expiries[0];
                    }
                }

                // This fallback covers an empty or null Expiries and the case where every expiry
                // is before today.
                if (date < today)
                    date = today.AddDays(30);
            }

            // The main underlying is the instrument whose quotes are overwritten at each price
            // step. Without it no scenario can be priced, so the method returns an empty list.
            Underlying underlying = MainUnderlying;

            if (underlying == null)
                return list;

            // The realized amount is the booked result minus broker costs plus the user-defined
            // adjustment. It is added to every point after the baseRealized cap, so that cap
            // limits only the unrealized part plus the initial exposure.
            double realized = Realized - BrokerCosts + UserDefinedRealized;
            // A non-NaN baseRealized becomes an upper bound on each point's payoff. NaN disables
            // the bound.
            double baseRealized = BaseRealized;

            // The median price is the reference for percentage price ranges and for securities
            // priced as a percentage offset. A NaN here means there is no usable quote, and the
            // method returns an empty list.
            double dc = underlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.MEDIAN);

            if (double.IsNaN(dc))
                return list;

            // Each range is materialised once. Their counts multiply into the grid size used for
            // progress reporting.
            List<double> goals = analysisRange1.GetRange();

            List<double> triggers = analysisRange2.GetRange();

            List<double> vol0_range = analysisRange3.GetRange();
            List<double> vol1_range = analysisRange4.GetRange();
            List<double> vol2_range = analysisRange5.GetRange();

            if (goals == null)
                return list;

            if (triggers == null)
                return list;

            if (vol0_range == null)
                return list;
            if (vol1_range == null)
                return list;
            if (vol2_range == null)
                return list;

            // An empty range would make the grid empty anyway. Returning here also skips the
            // snapshot and flag changes, which would otherwise run for no output.
            if (goals.Count < 1)
                return list;
            if (triggers.Count < 1)
                return list;
            if (vol0_range.Count < 1)
                return list;
            if (vol1_range.Count < 1)
                return list;
            if (vol2_range.Count < 1)
                return list;

            // map keys each option's saved volatility and rate values by ID. fxMap keys the saved
            // base rates of futures and forwards. Both are filled before the grid, read inside it
            // as the bases that the shifts are added to, and read again afterwards to restore the
            // securities. AddOrUpdate means a repeated ID keeps the last value saved.
            var map = new ConcurrentDictionary<Guid, OptionVolatilitySnapshot>();
            var fxMap = new ConcurrentDictionary<Guid, DeltaConventionHelper>();

            if (Options != null)
                foreach (Option option in Options)
                {
                    if (option == null)
                        continue;

                    if (option.IsDisposed)
                        continue;

                    // The snapshot is taken before ResetFixedVolatility runs, so it holds the
                    // option's values as they were before the reset. These are the values added to
                    // the shifts and later written back by ApplyTo.
                    OptionVolatilitySnapshot snapshot = OptionVolatilitySnapshot.FromOption(option);

                    map.AddOrUpdate(option.ID, snapshot, (id, existing) => snapshot);

                    OptionVolatilitySnapshot.ResetFixedVolatility(option);
                }

            // onlyLongOptions stays true only if every non-disposed security with non-zero
            // quantity is a long position that is not an Underlying. An empty list, all-zero
            // quantities, or a GetSecurities result that is not a List all leave it true. It
            // decides whether value at risk is capped by the summed TotalAmount.
            bool onlyLongOptions = true;

            if (GetSecurities() is List<Security> securities)
                foreach (Security security in securities)
                {
                    if (security == null) continue;
                    if (security.IsDisposed) continue;

                    // Flat positions have sign 0 and are skipped, so they neither set nor clear
                    // the flag.
                    int sign = Math.Sign(security.Quantity);

                    if (sign == 0) continue;

                    // Any Underlying position, long or short, or any short position of any kind
                    // clears the flag, and the loop stops at the first such security. For example,
                    // a long call followed by a short put clears the flag at the put.
                    if (security is Underlying || sign < 0)
                    {
                        onlyLongOptions = false;
                        break;
                    }
                }

            // The DeltaConventionHelper fields act as storage slots here. Volatility holds the
            // risk-free rate and Strike holds the foreign risk-free rate, and later reads use the
            // same slots.
            foreach (Security security in Securities)
            {
                UnderlyingFuture underlyingFuture = security as UnderlyingFuture;

                if (underlyingFuture != null)
                {
                    DeltaConventionHelper futureRates = new DeltaConventionHelper { Volatility = underlyingFuture.RiskFreeRate };

                    fxMap.AddOrUpdate(security.ID, futureRates, (id, existing) => futureRates);

                    // SetFixedFutureConstant(true) is paired with the false call in the restore
                    // loop, and SetStateFlag(true) below is paired with SetStateFlag(false). Both
                    // calls of each pair must stay matched on every path that reaches the grid.
                    underlyingFuture.SetFixedFutureConstant(true);
                }

                UnderlyingForward underlyingForward = security as UnderlyingForward;

                if (underlyingForward != null)
                {
                    DeltaConventionHelper forwardRates = new DeltaConventionHelper
                    {
                        Volatility = underlyingForward.RiskFreeRate,
                        Strike = underlyingForward.ForeignRiskFreeRate,
                        Multiplier = underlyingForward.ForwardConstant,
                    };

                    fxMap.AddOrUpdate(security.ID, forwardRates, (id, existing) => forwardRates);

                    underlyingForward.SetStateFlag(true);
                }
            }

            // The value-at-risk factor is computed once, before the price loop overwrites the
            // underlying's quotes, so it reflects the live market. Each point then scales it by
            // that point's absolute Commitment.
            double valueAtRisk = ComputeValueAtRisk(underlying);

            // For example, 21 prices, 5 dates, 3 volatility shifts and one value in each rate
            // range give 315 points.
            int total_count = goals.Count * triggers.Count * vol0_range.Count * vol1_range.Count * vol2_range.Count;

            // Progress fires every total_count / 200 points, and at least every point. For
            // example, 315 points give a step of 1, and 10,000 points give a step of 50, which is
            // 200 reports.
            int divBy100 = Math.Max(total_count / 200, 1);

            // The stopwatch only feeds the debug log written after the grid.
            var asd = new Stopwatch();
            asd.Start();

            // The finally block only stops the stopwatch. Restoring the options, futures and
            // forwards happens after the try, so it runs when the loops complete or are cancelled.
            try
            {
                // Prices form the outermost loop, so the underlying's quotes are written once per
                // price and shared by every inner combination.
                foreach (double ud in goals)
                {
                    // _ud is the effective price that the quotes and the initial exposure use. The
                    // raw ud is what the point records and what the percentage-offset securities
                    // use.
                    double _ud = ud;

                    if (analysisRange1.IsPercentage)
                        _ud = TradeList.ComputeEffectiveValue(dc, _ud, 391, 'Ǉ');

                    // Each loop level checks the token, and break leaves only the current loop.
                    // Each outer loop then checks the token on its next pass and breaks too, so a
                    // cancellation unwinds the whole grid and keeps the points already added.
                    if (cancellationTokenSource != null)
                        if (cancellationTokenSource.IsCancellationRequested)
                            break;

                    // Last, Ask and Bid all receive the same scenario price, so no bid/ask spread
                    // remains for the recalculation to see.
                    underlying.Last = _ud;
                    underlying.Ask = _ud;
                    underlying.Bid = _ud;

                    // The payoff terms below multiply by fx directly. The scaling of the Greeks
                    // after the security loop is skipped while fx stays NaN.
                    double fx = double.NaN;

                    if (addMonetaryExchangeMoney && MonetaryExchangeInfo != null)
                    {
                        // When the exchange rate is quoted by the main underlying itself, the
                        // conversion rate follows each scenario price. Otherwise the current rate
                        // is used unchanged across the whole grid, unless that rate is NaN.
                        if (MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING && MonetaryExchangeInfo.UnderlyingID == underlying.ID)
                            fx = _ud;

                        else
                        {
                            double currentRate = MonetaryExchangeInfo.CurrentExchangeRate;

                            if (!double.IsNaN(currentRate))
                                fx = currentRate;
                        }
                    }

                    foreach (double trigger in triggers)
                    {
                        if (cancellationTokenSource != null)
                            if (cancellationTokenSource.IsCancellationRequested)
                                break;

                        // The trigger is an OLE automation date, so its fractional part is the
                        // time of day. The raw double is stored as the point's AnalysisDate, and
                        // the converted value drives every Calculate call and pricing call.
                        DateTime scenarioDate = DateTime.FromOADate(trigger);

                        foreach (double volatilityShift in vol0_range)
                        {
                            if (cancellationTokenSource != null)
                                if (cancellationTokenSource.IsCancellationRequested)
                                    break;

                            foreach (double riskFreeRate in vol1_range)
                            {
                                if (cancellationTokenSource != null)
                                    if (cancellationTokenSource.IsCancellationRequested)
                                        break;

                                foreach (double foreignRiskFreeRate in vol2_range)
                                {
                                    if (cancellationTokenSource != null)
                                        if (cancellationTokenSource.IsCancellationRequested)
                                            break;

                                    // Each combination produces exactly one point, even when every
                                    // security is skipped. In that case the point still gets the
                                    // initial exposure and the realized amount.
                                    var scenario = new AnalysisPointData();

                                    scenario.UnderlyingPrice = ud;
                                    scenario.AnalysisDate = trigger;
                                    scenario.Volatility = volatilityShift;
                                    scenario.RiskFreeRate = riskFreeRate;
                                    scenario.ForeignRiskFreeRate = foreignRiskFreeRate;

                                    // total sums TotalAmount over the securities that pass the
                                    // checks below. It is used only to cap value at risk when
                                    // onlyLongOptions is true.
                                    double total = 0;

                                    foreach (Security security in Securities)
                                    {
                                        if (security == null)
                                            continue;

                                        if (security.IsDisposed)
                                            continue;

                                        // A security without a trade list is skipped entirely. It
                                        // adds nothing to total, the payoff or the Greeks, and it
                                        // is not recalculated.
                                        if (security.Trades == null)
                                            continue;

                                        // This overrides the derived price for the current
                                        // security only.
                                        double securityPrice = _ud;

                                        // The percentage-offset price is the reference plus the
                                        // raw range value times the security's multiplier. For
                                        // example, a reference of 100, ud of 5 and a multiplier of
                                        // 2 give 110.
                                        if (security.AnalysisPricePercent && analysisRange1.IsPercentage)
                                            securityPrice = dc + ud * security.AnalysisPriceMultiplier;

                                        // total is added before the zero-multiplier check, so a
                                        // security with a zero multiplier still counts toward the
                                        // value-at-risk cap.
                                        total += security.TotalAmount;

                                        UnderlyingFuture underlyingFuture = security as UnderlyingFuture;
                                        UnderlyingForward underlyingForward = security as UnderlyingForward;
                                        Option option = security as Option;

                                        if (option != null)
                                        {
                                            // All three volatilities start from the same shift and
                                            // add their own saved base only when that base is a
                                            // number. A NaN base leaves the bare shift, which the
                                            // clamp below then bounds.
                                            double volatility = volatilityShift;
                                            double fixedVolatility = volatilityShift;
                                            double whatIfVolatility = volatilityShift;
                                            double optionRiskFreeRate = riskFreeRate;
                                            double optionForeignRiskFreeRate = foreignRiskFreeRate;

                                            if (!map.TryGetValue(option.ID, out OptionVolatilitySnapshot snapshot))
                                                snapshot = null;

                                            if (snapshot != null)
                                            {
                                                if (!double.IsNaN(snapshot.GetVolatility()))
                                                    volatility += snapshot.GetVolatility();

                                                if (!double.IsNaN(snapshot.GetFixedVolatility()))
                                                    fixedVolatility += snapshot.GetFixedVolatility();

                                                if (!double.IsNaN(snapshot.GetFixedWhatIfVolatility()))
                                                    whatIfVolatility += snapshot.GetFixedWhatIfVolatility();

                                                if (!double.IsNaN(snapshot.GetRiskFreeRate()))
                                                    optionRiskFreeRate += snapshot.GetRiskFreeRate();

                                                if (!double.IsNaN(snapshot.GetForeignRiskFreeRate()))
                                                    optionForeignRiskFreeRate += snapshot.GetForeignRiskFreeRate();
                                            }

                                            // Volatilities are clamped to the range 0.2 to 1000.
                                            // For example, a base of 0.25 with a shift of -0.1
                                            // gives 0.15, which is raised to 0.2.
                                            if (volatility < 0.2)
                                                volatility = 0.2;
                                            if (volatility > 1000)
                                                volatility = 1000;

                                            if (fixedVolatility < 0.2)
                                                fixedVolatility = 0.2;
                                            if (fixedVolatility > 1000)
                                                fixedVolatility = 1000;

                                            if (whatIfVolatility < 0.2)
                                                whatIfVolatility = 0.2;
                                            if (whatIfVolatility > 1000)
                                                whatIfVolatility = 1000;

                                            // The rates keep their sign while their magnitude is
                                            // clamped to the range 0.001 to 1000. For example,
                                            // -0.0004 becomes -0.001. Math.Sign(0) is 0, so a rate
                                            // of exactly zero stays zero.
                                            if (Math.Abs(optionRiskFreeRate) < 0.001)
                                                optionRiskFreeRate = 0.001 * Math.Sign(optionRiskFreeRate);
                                            if (Math.Abs(optionRiskFreeRate) > 1000)
                                                optionRiskFreeRate = 1000 * Math.Sign(optionRiskFreeRate);

                                            if (Math.Abs(optionForeignRiskFreeRate) < 0.001)
                                                optionForeignRiskFreeRate = 0.001 * Math.Sign(optionForeignRiskFreeRate);
                                            if (Math.Abs(optionForeignRiskFreeRate) > 1000)
                                                optionForeignRiskFreeRate = 1000 * Math.Sign(optionForeignRiskFreeRate);

                                            // Volatility and both rates are always written. The
                                            // fixed volatilities are written only when the
                                            // snapshot held a number, so an option with no fixed
                                            // value does not gain one during the analysis.
                                            option.Volatility = volatility;

                                            if (snapshot != null && !double.IsNaN(snapshot.GetFixedVolatility()))
                                                option.FixedVolatility = fixedVolatility;

                                            if (snapshot != null && !double.IsNaN(snapshot.GetFixedWhatIfVolatility()))
                                                option.FixedWhatIfVolatility = whatIfVolatility;

                                            option.RiskFreeRate = optionRiskFreeRate;
                                            option.ForeignRiskFreeRate = optionForeignRiskFreeRate;
                                        }

                                        if (underlyingFuture != null)
                                        {
                                            // A future's rate is the scenario rate shift plus its
                                            // saved base rate. Unlike the option rates, it is not
                                            // clamped.
                                            double futureRate = riskFreeRate;

                                            if (!fxMap.TryGetValue(underlyingFuture.ID, out DeltaConventionHelper pair))
                                                pair = null;

                                            if (pair != null)
                                                futureRate += pair.Volatility;

                                            underlyingFuture.RiskFreeRate = futureRate;
                                        }

                                        if (underlyingForward != null)
                                        {
                                            // A forward gets the risk-free shift plus its saved
                                            // domestic rate, and the foreign shift plus its saved
                                            // foreign rate.
                                            double _rfr = riskFreeRate;
                                            double _frfr = foreignRiskFreeRate;

                                            if (!fxMap.TryGetValue(underlyingForward.ID, out DeltaConventionHelper _pair))
                                                _pair = null;

                                            if (_pair != null)
                                            {
                                                _rfr += _pair.Volatility;
                                                _frfr += _pair.Strike;
                                            }

                                            underlyingForward.RiskFreeRate = _rfr;
                                            underlyingForward.ForeignRiskFreeRate = _frfr;
                                        }

                                        // Calculate must run after every input write above. The
                                        // payoff and Greek reads in the measure loop use the state
                                        // it leaves for this scenario date.
                                        security.Calculate(scenarioDate, false);

                                        // A zero multiplier skips every measure for this security,
                                        // because the payoff divides by it.
                                        double multiplier = security.PositionMultiplier;

                                        if (Math.Abs(multiplier) < double.Epsilon)
                                            continue;

                                        // Each security is visited once for every enum value. An
                                        // enum value with no case in the switch adds nothing.
                                        foreach (AnalysisMeasureType type in Enum.GetValues(typeof(AnalysisMeasureType)))
                                        {
                                            switch (type)
                                            {
                                                case AnalysisMeasureType.AtNow:
                                                    {
                                                        // The AtNow price starts from the scenario price for
                                                        // this security and is then replaced according to
                                                        // the security's kind.
                                                        double underlyingPrice = securityPrice;

                                                        // A future is repriced theoretically only when it
                                                        // sits on the main underlying, and otherwise keeps
                                                        // the scenario price. A forward uses
                                                        // CalculateForwardPayoff with its scenario rates. A
                                                        // plain underlying uses its net price at the chosen
                                                        // analysis date.
                                                        if (underlyingFuture != null)
                                                        {
                                                            if (underlyingFuture.Underlying == underlying)
                                                                underlyingPrice = underlyingFuture.CalculateTheoreticalFuture(underlyingPrice, underlyingFuture.ExpiryDate, scenarioDate, underlyingFuture.FutureConstant, underlyingFuture.MinTick, underlyingPrice);
                                                        }

                                                        else if (underlyingForward != null)
                                                            underlyingPrice = UnderlyingForward.CalculateForwardPayoff(scenarioDate, underlyingForward.ExpiryDate, underlyingPrice, underlyingForward.RiskFreeRate, underlyingForward.ForeignRiskFreeRate, 1d);

                                                        else if (security is Underlying plainUnderlying)
                                                            underlyingPrice = plainUnderlying.GetNetPrice(scenarioDate, date, plainUnderlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.MEDIAN));

                                                        else if (option != null)
                                                        {
                                                            // An option starts from its own UnderlyingPrice as
                                                            // set by Calculate, adjusted for its trading class
                                                            // and expiry when it has an underlying.
                                                            underlyingPrice = option.UnderlyingPrice;

                                                            if (option.Underlying != null)
                                                                underlyingPrice = option.Underlying.GetNetPrice(scenarioDate, option.TradingClass, option.ExpiryDate, underlyingPrice);
                                                        }

                                                        // The payoff depends on the security's kind. A
                                                        // future adds its unrealized amount times fx. A
                                                        // forward adds its unrealized amount divided by the
                                                        // scenario price, times fx. Every other security
                                                        // compares its load value with its current value.
                                                        if (underlyingFuture != null)
                                                        {
                                                            scenario.Payoff += security.Trades.GetUnRealized_AssetCurrency(underlyingPrice) * fx;
                                                        }

                                                        else if (underlyingForward != null)
                                                        {
                                                            // For example, an unrealized amount of 500, a
                                                            // scenario price of 1.25 and fx of 1 add 400.
                                                            scenario.Payoff += security.Trades.GetUnRealized_AssetCurrency(underlyingPrice) / securityPrice * fx;
                                                        }

                                                        else
                                                        {
                                                            // GetPayoffAt is divided by the multiplier to get a
                                                            // per-unit figure, which is multiplied back below.
                                                            // For example, a load price of 2.0, a per-unit
                                                            // payoff of 0.5, a multiplier of 100, fx of 1.1 and
                                                            // a last fill rate of 1.0 give a load value of 200
                                                            // and a current value of 275. The payoff therefore
                                                            // rises by 75.
                                                            double payoffAt = security.GetPayoffAt(securityPrice, scenarioDate, underlyingPrice, true, TradeSelection.ALL);

                                                            payoffAt /= multiplier;

                                                            double avgMonetaryRate = fx;

                                                            // The cost side uses the exchange rate of the last
                                                            // trade in the list, so a move in the currency
                                                            // between that fill and the scenario shows up in the
                                                            // payoff. With no trades, a non-Trade entry, or a
                                                            // NaN fill rate, the scenario fx is used instead.
                                                            if (security.Trades != null && security.Trades.Trades != null && security.Trades.Trades.Count > 0)
                                                            {
                                                                object last = security.Trades.Trades[security.Trades.Trades.Count - 1];

                                                                if (last is Trade lastTrade)
                                                                    avgMonetaryRate = lastTrade.FilledExchangeRate;
                                                            }

                                                            if (double.IsNaN(avgMonetaryRate))
                                                                avgMonetaryRate = fx;

                                                            double loadValue = security.AverageLoadPrice * avgMonetaryRate * multiplier;
                                                            double currentValue = (security.AverageLoadPrice + payoffAt) * multiplier * fx;
                                                            double difference = loadValue - currentValue;

                                                            scenario.Payoff += -difference;
                                                        }

                                                        break;
                                                    }

                                                // Delta is scaled by the multiplier. In
                                                // NOTIONAL_NORMAL mode it is divided by the option
                                                // underlying's net price or by the forward's strike.
                                                // For example, a delta of 0.5 times a multiplier of
                                                // 100 gives 50, and a net price of 25 turns that
                                                // into 2.
                                                case AnalysisMeasureType.Delta:
                                                    {
                                                        double delta = security.Delta * multiplier;

                                                        if (security.NotionalMode == NotionalMode.NOTIONAL_NORMAL)
                                                        {
                                                            if (option != null && option.Underlying != null)
                                                            {
                                                                double vx = option.Underlying.GetNetPrice(scenarioDate, option.TradingClass, option.ExpiryDate, option.Underlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.MEDIAN));

                                                                if (!double.IsNaN(vx))
                                                                    delta /= vx;
                                                            }

                                                            if (underlyingForward != null && !double.IsNaN(underlyingForward.Strike))
                                                                delta /= underlyingForward.Strike;
                                                        }

                                                        // A NaN delta is skipped rather than added, so one
                                                        // security without a value cannot turn the whole
                                                        // point's sum into NaN. The Greek cases below follow
                                                        // the same rule.
                                                        if (!double.IsNaN(delta))
                                                            scenario.Delta += delta;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Gamma:
                                                    {
                                                        double gamma = security.Gamma * multiplier;

                                                        if (!double.IsNaN(gamma))
                                                            scenario.Gamma += gamma;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Theta:
                                                    {
                                                        double theta = security.Theta * multiplier;

                                                        if (!double.IsNaN(theta))
                                                            scenario.Theta += theta;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Vega:
                                                    {
                                                        double vega = security.Vega * multiplier;

                                                        if (!double.IsNaN(vega))
                                                            scenario.Vega += vega;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Rho:
                                                    {
                                                        double rho = security.Rho * multiplier;

                                                        if (!double.IsNaN(rho))
                                                            scenario.Rho += rho;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Vanna:
                                                    {
                                                        double vanna = security.Vanna * multiplier;

                                                        if (!double.IsNaN(vanna))
                                                            scenario.Vanna += vanna;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Charm:
                                                    {
                                                        double charm = security.Charm * multiplier;

                                                        if (!double.IsNaN(charm))
                                                            scenario.Charm += charm;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Speed:
                                                    {
                                                        double speed = security.Speed * multiplier;

                                                        if (!double.IsNaN(speed))
                                                            scenario.Speed += speed;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Zomma:
                                                    {
                                                        double zomma = security.Zomma * multiplier;

                                                        if (!double.IsNaN(zomma))
                                                            scenario.Zomma += zomma;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Color:
                                                    {
                                                        double colour = security.ColorGreek * multiplier;

                                                        if (!double.IsNaN(colour))
                                                            scenario.Color += colour;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Veta:
                                                    {
                                                        double veta = security.Veta * multiplier;

                                                        if (!double.IsNaN(veta))
                                                            scenario.Veta += veta;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Vomma:
                                                    {
                                                        double vomma = security.Vomma * multiplier;

                                                        if (!double.IsNaN(vomma))
                                                            scenario.Vomma += vomma;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.Ultima:
                                                    {
                                                        double ultima = security.Ultima * multiplier;

                                                        if (!double.IsNaN(ultima))
                                                            scenario.Ultima += ultima;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.TimeValue:
                                                    {
                                                        double timeValue = security.TimeValue * multiplier;

                                                        if (!double.IsNaN(timeValue))
                                                            scenario.TimeValue += timeValue;

                                                        break;
                                                    }

                                                // Commitment and the percent measures are summed
                                                // raw, without the multiplier. DeltaPercent adds the
                                                // security's plain Delta.
                                                case AnalysisMeasureType.Commitment:
                                                    {
                                                        double commitment = security.Commitment;

                                                        if (!double.IsNaN(commitment))
                                                            scenario.Commitment += commitment;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.DeltaPercent:
                                                    {
                                                        double delta = security.Delta;

                                                        if (!double.IsNaN(delta))
                                                            scenario.DeltaPercent += delta;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.GammaPercent:
                                                    {
                                                        double gamma = security.GammaPercent;

                                                        if (!double.IsNaN(gamma))
                                                            scenario.GammaPercent += gamma;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.ThetaPercent:
                                                    {
                                                        double theta = security.ThetaPercent;

                                                        if (!double.IsNaN(theta))
                                                            scenario.ThetaPercent += theta;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.VegaPercent:
                                                    {
                                                        double vega = security.VegaPercent;

                                                        if (!double.IsNaN(vega))
                                                            scenario.VegaPercent += vega;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.RhoPercent:
                                                    {
                                                        double rho = security.RhoPercent;

                                                        if (!double.IsNaN(rho))
                                                            scenario.RhoPercent += rho;

                                                        break;
                                                    }

                                                case AnalysisMeasureType.NotionalDelta:
                                                    {
                                                        double deltaNotional = security.NotionalDelta;

                                                        if (!double.IsNaN(deltaNotional))
                                                            scenario.NotionalDelta += deltaNotional;

                                                        break;
                                                    }
                                            }
                                        }
                                    }

                                    // The initial exposure is evaluated at the effective price
                                    // _ud, not at the raw range value.
                                    if (InitialExposure != null)
                                        scenario.Payoff += InitialExposure.Get(_ud);

                                    // For example, a payoff of 1200 with baseRealized at 1000
                                    // becomes 1000, and the realized amount is added only after
                                    // this cap.
                                    if (!double.IsNaN(baseRealized))
                                        scenario.Payoff = Math.Min(scenario.Payoff, baseRealized);

                                    // For example, a Commitment of 50 and a factor of 30 give
                                    // 1500. If onlyLongOptions is true and total is -800, the
                                    // value is cut to 800.
                                    scenario.ValueAtRisk = Math.Abs(scenario.Commitment) * valueAtRisk;

                                    if (onlyLongOptions)
                                        if (Math.Abs(scenario.ValueAtRisk) > Math.Abs(total))
                                            scenario.ValueAtRisk = Math.Abs(total);

                                    // Only these Greeks are converted by fx. The payoff already
                                    // carries fx from each security, and Commitment, NotionalDelta
                                    // and the percent measures stay in their own units.
                                    if (!double.IsNaN(fx))
                                    {
                                        scenario.Charm *= fx;
                                        scenario.Color *= fx;

                                        scenario.Delta *= fx;
                                        scenario.Gamma *= fx;

                                        scenario.Rho *= fx;
                                        scenario.Speed *= fx;

                                        scenario.Theta *= fx;
                                        scenario.TimeValue *= fx;

                                        scenario.Ultima *= fx;
                                        scenario.Vanna *= fx;

                                        scenario.Vega *= fx;
                                        scenario.Veta *= fx;

                                        scenario.Vomma *= fx;

                                        scenario.Zomma *= fx;
                                    }

                                    // The realized amount is added last, so it sits outside the
                                    // baseRealized cap.
                                    scenario.Payoff += realized;

                                    list.Add(scenario);

                                    // Progress counts points across the whole grid. For example,
                                    // 401 points give a step of 2, so the last report is at 400
                                    // and not at 401.
                                    int count = list.Count;

                                    if (count % divBy100 == 0)
                                        if (EventsEnabled)
                                            onPayoffMapProgress?.Invoke(count, total_count);
                                }
                            }
                        }
                    }
                }
            }

            finally
            {
                asd.Stop();
            }

            // This logs the number of points built and the elapsed milliseconds, using a format
            // string returned by DecodeString.
            Logger.Iceberg.DebugFormat(WarrantPut.DecodeString(5, 35489726, null), list.Count, asd.ElapsedMilliseconds);

            // Each option with a snapshot is restored by ApplyTo. An option that is not in map
            // keeps whatever the last scenario wrote.
            if (Options != null)
                foreach (Option option in Options)
                {
                    if (option == null)
                        continue;

                    if (option.IsDisposed)
                        continue;

                    if (!map.TryGetValue(option.ID, out OptionVolatilitySnapshot item))
                        item = null;

                    if (item != null)
                        item.ApplyTo(option);
                }

            // The base rates are written back from fxMap, and both flags are switched off even
            // when no saved pair is found, which keeps the true/false calls paired.
            foreach (Security security in Securities)
            {
                UnderlyingFuture underlyingFuture = security as UnderlyingFuture;

                if (underlyingFuture != null)
                {
                    if (!fxMap.TryGetValue(underlyingFuture.ID, out DeltaConventionHelper pair))
                        pair = null;

                    if (pair != null)
                        underlyingFuture.RiskFreeRate = pair.Volatility;

                    underlyingFuture.SetFixedFutureConstant(false);
                }

                UnderlyingForward underlyingForward = security as UnderlyingForward;

                if (underlyingForward != null)
                {
                    if (!fxMap.TryGetValue(underlyingForward.ID, out DeltaConventionHelper pair))
                        pair = null;

                    if (pair != null)
                    {
                        underlyingForward.RiskFreeRate = pair.Volatility;
                        underlyingForward.ForeignRiskFreeRate = pair.Strike;
                    }

                    underlyingForward.SetStateFlag(false);
                }
            }

            // After a cancellation the list is partial but still in nesting order, and the
            // securities have been restored all the same.
            return list;
        }
    }
}
