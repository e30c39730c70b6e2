/*
 * Builds derived securities (forwards, options, futures and ETFs) on an existing underlying from
 * the fields of an option panel state. Each builder first runs guard checks and returns null if
 * any fails. It then composes a text symbol and a data-feed symbol selection, and fixes the price
 * precision at eight digits. Finally it registers the security with its underlying, or with the
 * strategy context for ETFs. The remaining overrides return null unconditionally.
 */
using galdaLio;
using DataFeed;
using System;
using System.Globalization;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Options;

namespace PortfolioCharts
{
    internal sealed partial class BloombergSecurityImporter : SecurityPricer
    {
        /// <summary>
        /// The forward symbol is "FWD", then the formatted strike from StepSize, then "-", then the
        /// expiry as yyMMdd; a strike of 101.5 with two price digits gives "FWD101.5-" plus the
        /// date digits.
        /// </summary>
        public override Security CreateForwardSecurity(ref Underlying underlying, ref OptionPanelState info)
        {
            // Check Parameters

            if (underlying == null)
                return null;

            if (underlying.IsDisposed)
                return null;

            if (info == null)
                return null;

            DateTime now = DateTime.Now;

            if (!IsValidNumber(info.StepSize))
                return null;

            if (!IsValidNumber(info.LowerBound))
                return null;

            // EndDate is compared with the current local time including time of day, so an expiry
            // at midnight today is already rejected once the day has started.
            if (info.EndDate < now)
                return null;

            // Set strike format
            string columns = "0";

            // The format keeps one more optional digit than the underlying's precision: with 2
            // digits it becomes "0.###", so 12.3456 prints "12.346" and 12.5 prints "12.5"; with 0
            // digits the strike is rounded to an integer.
            if (underlying.PriceDecimalDigits > 0)
                columns = columns + "." + new String('#', underlying.PriceDecimalDigits + 1);

            string symbol = "FWD";
            symbol = symbol + info.StepSize.ToString(columns, CultureInfo.InvariantCulture) + "-";
            // Unlike the strike, the date is formatted with the current culture.
            symbol = symbol + info.EndDate.ToString("yyMMdd");

            // Datafeed settings
            DataFeed.SymbolSelection sym = new SymbolSelection();
            sym.Symbol = symbol;
            sym.LotSize = 1;
            // Taking the absolute value means a negative LowerBound still yields a positive point
            // value.
            sym.PointValue = Math.Abs(info.LowerBound);
            sym.ImportTicker = info.Label;

            UnderlyingForward newSec = new UnderlyingForward();

            // Forward name
            newSec.Name = symbol;
            newSec.ExpiryDate = info.EndDate;

            // Forward parameters
            newSec.Strike = info.StepSize;
            // Both rates are set to the same constant instead of being taken from info.
            newSec.RiskFreeRate = 4;
            newSec.ForeignRiskFreeRate = 4;

            // Assign the symbol and the underlying
            newSec.Symbol = sym;
            newSec.Underlying = underlying;

            if (newSec != null)
            {
                newSec.AbortDownloadThread();

                // Eight fixed digits and a minimum tick of 1e-08 agree: one tick is one unit in
                // the last fixed digit.
                newSec.SetFixedPriceDecimalDigits(8);

                newSec.SetFixedMinTick(1e-08);

                // The forward already points to its underlying, so after this call the link exists
                // in both directions.
                underlying.AddForward(newSec);

                return newSec;
            }

            return null;
        }

        /// <summary>
        /// The option symbol has no "-" separator: a call struck at 50 on an underlying with no
        /// decimals becomes "C50" followed by the yyMMdd expiry.
        /// </summary>
        public override Security CreateOptionSecurity(ref Underlying underlying, ref OptionPanelState info, double initialDelta)
        {
            // Check Parameters

            if (underlying == null)
                return null;

            if (underlying.IsDisposed)
                return null;

            if (info == null)
                return null;

            DateTime now = DateTime.Now;

            if (!IsValidNumber(info.StepSize))
                return null;

            if (!IsValidNumber(info.LowerBound))
                return null;

            if (info.EndDate < now)
                return null;

            // Set strike format
            string columns = "0";

            if (underlying.PriceDecimalDigits > 0)
                columns = "0." + new String('#', underlying.PriceDecimalDigits + 1);

            Option option = null;

            string optionSymbol = "";

            // Only CALL and PUT produce an option; any other series leaves option null and the
            // method returns null below.
            switch (info.Series)
            {
                // Call
                case OptionSeries.CALL:
                    optionSymbol = "C" + info.StepSize.ToString(columns, CultureInfo.InvariantCulture) +
                                   info.EndDate.ToString("yyMMdd");
                    option = new OptionBlackScholesCall();
                    break;

                // Put
                case OptionSeries.PUT:
                    optionSymbol = "P" + info.StepSize.ToString(columns, CultureInfo.InvariantCulture) +
                                   info.EndDate.ToString("yyMMdd");
                    option = new OptionBlackScholesPut();
                    break;
            }

            if (option == null)
                return null;

            // A finite initialDelta takes precedence as the point value; otherwise LowerBound,
            // already validated above, is used.
            double pointValue = IsValidNumber(initialDelta) ? initialDelta : info.LowerBound;

            // Datafeed settings
            DataFeed.SymbolSelection sym = new SymbolSelection();
            sym.Symbol = optionSymbol;
            sym.LotSize = 1;
            sym.PointValue = Math.Abs(pointValue);
            sym.ImportTicker = info.Label;

            // Option name
            option.Name = optionSymbol;

            // Parameters initialization
            option.Strike = info.StepSize;
            // The underlying price is a snapshot of the last price at creation time, and
            // Underlying is not assigned on the option here.
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = info.EndDate;

            // Assign the symbol, the underlying and return
            option.Symbol = sym;

            option.SetFixedPriceDecimalDigits(8);

            option.SetFixedMinTick(1e-08);

            // The option is passed by ref, so the value returned is whatever reference AddOption
            // leaves in it.
            underlying.AddOption(ref option);

            return option;
        }

        /// <summary>
        /// This and the next five overrides produce no security for their cases.
        /// </summary>
        public override Security CreateNoSecurity(ref Underlying underlying, ref OptionPanelState info)
        {
            return null;
        }

        public override Security CreateEmptySecurity(ref Underlying underlying, ref OptionPanelState info)
        {
            return null;
        }

        public override Security CreateNullSecurityWithBuffer(ref Underlying underlying, ref OptionPanelState info)
        {
            return null;
        }

        public override Security CreateUnsupportedSecurity(ref Underlying underlying, ref OptionPanelState info)
        {
            return null;
        }

        public override Security CopyTableEntry(ref Underlying underlying, ref OptionPanelState info)
        {
            return null;
        }

        public override Security MaskTableEntry(ref Underlying underlying, ref OptionPanelState info)
        {
            return null;
        }

        /// <summary>
        /// When isNew is true, TotalValue is tried first and LowerBound is the fallback; otherwise
        /// the order is reversed. For example, with isNew true, TotalValue NaN and LowerBound 25,
        /// the point value is 25.
        /// </summary>
        public override Security CreateFutureSecurity(ref Underlying underlying, ref OptionPanelState info, bool isNew)
        {
            // Check Parameters

            if (underlying == null)
                return null;

            if (underlying.IsDisposed)
                return null;

            if (info == null)
                return null;

            // The MinValue-to-MaxValue substitution below writes into the caller's info before the
            // remaining checks, so it persists even if this method then returns null.
            DateTime now = DateTime.Now;

            // A missing maturity means a perpetual future
            if (info.EndDate == DateTime.MinValue)
                info.EndDate = DateTime.MaxValue;

            double pointValue = isNew ? info.TotalValue : info.LowerBound;

            if (!IsValidNumber(pointValue))
                pointValue = isNew ? info.LowerBound : info.TotalValue;

            if (!IsValidNumber(pointValue))
                return null;

            // A perpetual future with EndDate equal to MaxValue always passes this check.
            if (info.EndDate < now)
                return null;

            string symbol = "";

            // Perpetual futures get no date suffix, only "FUT-" plus the underlying symbol.
            if (info.EndDate == DateTime.MaxValue)
            {
                symbol = "FUT-" + underlying.Symbol;
            }
            else
            {
                symbol = "FUT-" + underlying.Symbol + info.EndDate.ToString("yyMMdd");
            }

            // Datafeed settings
            DataFeed.SymbolSelection sym = new SymbolSelection();
            sym.Symbol = symbol;
            sym.LotSize = 1;
            sym.PointValue = Math.Abs(pointValue);
            sym.ImportTicker = info.Label;

            UnderlyingFuture future = new UnderlyingFuture();

            // Future name
            future.Name = symbol;
            future.ExpiryDate = info.EndDate;

            // Future parameters
            future.RiskFreeRate = 4;

            // Assign the symbol and the underlying
            future.Symbol = sym;
            future.Underlying = underlying;

            if (future != null)
            {
                future.AbortDownloadThread();

                future.SetFixedPriceDecimalDigits(8);

                future.SetFixedMinTick(1e-08);

                underlying.AddFuture(future);
            }

            return future;
        }

        /// <summary>
        /// The ETF path runs no finite-number or expiry checks; the point value is the absolute
        /// value of LowerBound as given.
        /// </summary>
        public override Security CreateEtfSecurity(ref StrategyContext context, ref Underlying underlying, ref OptionPanelState info)
        {
            // Check Parameters

            if (context == null)
                return null;

            if (context.IsDisposed)
                return null;

            if (info == null)
                return null;

            if (underlying == null)
                return null;

            if (underlying.IsDisposed)
                return null;

            string symbol = "ETF-" + underlying.Symbol;

            // Datafeed settings
            DataFeed.SymbolSelection symbols = new SymbolSelection();
            symbols.Symbol = symbol;
            symbols.LotSize = 1;
            symbols.PointValue = Math.Abs(info.LowerBound);
            symbols.ImportTicker = info.Label;

            Security etf = new UnderlyingETF();

            etf.Name = symbol;
            etf.Symbol = symbols;
            (etf as UnderlyingETF).Underlying = underlying;

            if (etf as UnderlyingETF != null)
            {
                (etf as UnderlyingETF).AbortDownloadThread();

                etf.SetFixedPriceDecimalDigits(8);

                etf.SetFixedMinTick(1e-08);

                // ETFs are registered with the strategy context rather than with the underlying,
                // although they still reference it.
                context.AddSecurity(etf as UnderlyingETF);

                return etf as UnderlyingETF;
            }

            return null;
        }

        /// <summary>
        /// Returns false only for NaN and positive or negative infinity; zero and negative values
        /// pass.
        /// </summary>
        private static bool IsValidNumber(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }
    }
}
