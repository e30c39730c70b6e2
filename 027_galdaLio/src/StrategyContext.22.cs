/*
 * Creates, finds and registers option securities for the underlyings held by a strategy context.
 * The identifier-based CreateOption first tries to reuse an existing option. Otherwise it resolves
 * the underlying and its chain element, then hands off to the element-based overload. That
 * overload checks for reuse again, builds the option, copies broker settings and pricing defaults
 * onto it, links it to its underlying and registers it with this context. The AddOption overloads
 * wrap CreateOption, hand the option to the underlying again and start real-time data if asked.
 * FindOption scans snapshots of the underlyings' visible and hidden options.
 */
using System;
using System.Collections.Generic;
using elbeRen;
using DataFeed;

namespace galdaLio
{
    /// <summary>
    ///     StrategyContext class contains Underlyings and Options.
    /// </summary>
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        ///     Creates the option.
        /// </summary>
        /// <param name="underlyingIdentifier">The underlying identifier.</param>
        /// <param name="tradingClass">The trading class.</param>
        /// <param name="optionType">Type of the option.</param>
        /// <param name="strike">The strike.</param>
        /// <param name="expiry">The expiry.</param>
        /// <param name="autoStartReatTime">If true, starts option real time data.</param>
        /// <param name="hidden">Hidden.</param>
        /// <returns>beeOption.Option.</returns>
        public Option CreateOption(string underlyingIdentifier, string tradingClass, OptionSeries optionType,
            double strike, DateTime expiry, bool autoStartReatTime, bool hidden)
        {
            // A null or empty identifier returns null before any lookup.
            if (string.IsNullOrEmpty(underlyingIdentifier)) return null;

            // If an option with the same trading class, series, strike and expiry already exists,
            // it is updated and returned instead of being created again.
            var optionObject = FindOption(underlyingIdentifier, tradingClass, optionType, strike, expiry);
            if (optionObject != null)
            {
                Option existingOption = optionObject as Option;
                // Hidden only moves from true to the requested value, so a visible option stays
                // visible even when hidden is true.
                if (existingOption.Hidden)
                    existingOption.Hidden = hidden;
                // Real-time data is started only on request and only if the option is not already
                // connected.
                if (autoStartReatTime && existingOption.Connected == false)
                    existingOption.StartRealTime(true);
                // Listeners are notified even though no new option was created.
                FireOnSecurityChanged(existingOption);

                return existingOption;
            }

            // The underlying must exist, be an Underlying, not be disposed and have an options
            // chain, or the result is null.
            var underLyingObject = FindUnderlying(underlyingIdentifier);
            if (underLyingObject is Underlying == false) return null;
            if ((underLyingObject as Underlying).IsDisposed) return null;
            if ((underLyingObject as Underlying).OptionsChain == null) return null;

            // Looks up the chain element matching trading class, expiry, strike and series; the
            // two numeric arguments are passed as they stand.
            var element = PayoffChartTemplate.FindOptionElement((underLyingObject as Underlying).OptionsChain,
                tradingClass, expiry, strike, optionType, 749, 727);
            if (element is OptionChainElement == false) return null;
            // The element-based overload repeats the existing-option check with the element's own
            // values.
            return CreateOption((underLyingObject as Underlying), element as OptionChainElement, autoStartReatTime, hidden);
        }

        /// <summary>
        ///     Creates the option.
        /// </summary>
        /// <param name="underlying">The underlying.</param>
        /// <param name="elem">The elem.</param>
        /// <param name="autoStartReatTime">If true, starts option real time data.</param>
        /// <param name="hidden">Hidden.</param>
        /// <returns>beeOption.Option.</returns>
        public Option CreateOption(Underlying underlying, OptionChainElement elem, bool autoStartReatTime,
            bool hidden)
        {
            Option option = null;

            // A null element, a null or disposed underlying, or an element without a symbol yields
            // null; only the missing symbol case is logged.
            if (elem == null) return null;
            if (underlying == null) return null;
            if (underlying.IsDisposed) return null;
            if (elem.Symbol == null)
            {
                zalneBex.Logger.Iceberg.ErrorFormat("No underlying symbol found for {0} that found for {1}?",
                    underlying.Name, elem.ToString());
                return null;
            }

            // Same reuse rule as the identifier overload, keyed by the chain element's trading
            // class, series, strike and expiry.
            option = FindOption(underlying, elem.Symbol.TradingClass, elem.Series, elem.Strike, elem.Expiry);
            if (option != null)
            {
                if (option.Hidden)
                    option.Hidden = hidden;
                if (autoStartReatTime && option.Connected == false)
                    option.StartRealTime(true);
                FireOnSecurityChanged(option);

                return option;
            }

            var dataSource = elem.Symbol.DataSource;

            // Defaults apply unless the underlying's symbol carries options data, whose style and
            // method then replace both.
            var optionClass = OptionClass.DefaultOption;
            var optionMethod = OptionCalcMethod.DefaultOption;
            // fix option class/method
            if (underlying != null && underlying.Symbol != null && underlying.Symbol.OptionsData != null)
            {
                optionClass = underlying.Symbol.OptionsData.Style;
                optionMethod = underlying.Symbol.OptionsData.Method;
            }

            option = Option.CreateOption(dataSource, elem.Symbol, elem.Series, optionClass, optionMethod);
            // A failed factory call returns before anything is attached to the underlying or this
            // context.
            if (option == null) return null;

            // обновляем данные с информацией по котируемой позиции
            option.Symbol.BrokerOrderParameters.Account =
                underlying.Symbol.BrokerOrderParameters.Account;
            // Deposit and order type, like the account above, are taken from the underlying's
            // broker order parameters, so the option carries the same order setup.
            option.Symbol.BrokerOrderParameters.Deposit =
                underlying.Symbol.BrokerOrderParameters.Deposit;
            option.Symbol.BrokerOrderParameters.OrderTypeIndex =
                underlying.Symbol.BrokerOrderParameters.OrderTypeIndex;

            option.Strike = elem.Strike;
            option.ExpiryDate = elem.Expiry;
            // Pricing starts from the default risk-free rate and a volatility of 20.0 until other
            // code changes them.
            option.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
            option.Volatility = 20.0;

            if (autoStartReatTime)
                option.StartRealTime(true);

            // The link to the underlying is set first. AddOption takes the option by ref, so the
            // later steps and the return value use whatever reference it leaves.
            option.Underlying = underlying;
            underlying.AddOption(ref option);
            option.Hidden = hidden;

            // Setting the owning strategy and registering the security with this context come
            // last, once the option is fully set up.
            option.Strategy = this;
            AddSecurity(option);

            return option;
        }

        /// <summary>
        /// Checks that the underlying exists and is not disposed, then creates or reuses the option
        /// through CreateOption. It passes the option to the underlying's AddOption and starts
        /// real-time data when requested and not yet connected.
        /// </summary>
        public Option AddOption(string underlyingIdentifier, string tradingClass, OptionSeries optionType, 
            double strike, DateTime expiry, bool autoStartReatTime, bool hidden)
        {
            var underLyingObject = FindUnderlying(underlyingIdentifier);
            if (underLyingObject == null) return null;
            if ((underLyingObject as Underlying).IsDisposed) return null;

            var option = CreateOption(underlyingIdentifier, tradingClass, optionType, strike, expiry, autoStartReatTime, hidden);
            if (option == null) return null;

            (underLyingObject as Underlying).AddOption(ref option);

            // Without the real-time request, or when already connected, the option is returned as
            // is.
            if (autoStartReatTime == false) return option;
            if (option.Connected) return option;

            option.StartRealTime(true);

            return option;
        }

        /// <summary>
        /// Adds the option to the underlying.
        /// </summary>
        /// <param name="underlying">The underlying.</param>
        /// <param name="elem">The elem.</param>
        /// <param name="autoStartReatTime">If true, starts option real time data.</param>
        /// <param name="hidden">Hidden.</param>
        /// <returns>beeOption.Option.</returns>
        public Option AddOption(Underlying underlying, OptionChainElement elem, bool autoStartReatTime, bool hidden)
        {
            if (underlying == null) return null;
            if (underlying.IsDisposed) return null;

            // CreateOption already handles reuse, linking and registration; this overload adds the
            // real-time check and the underlying's AddOption call.
            var option = CreateOption(underlying, elem, autoStartReatTime, hidden);
            if (option == null) return null;

            if (autoStartReatTime && option.Connected == false)
                option.StartRealTime(true);
            underlying.AddOption(ref option);

            return option;
        }

        /// <summary>
        /// Only underlyings whose symbol compares equal (CompareSymbols returns 0) to the given one
        /// are searched. Their visible options are tried before their hidden ones. Any exception is
        /// logged and reported as not found.
        /// </summary>
        public Option FindOption(Underlying underlying, string tradingClass, OptionSeries type, double strike,
            DateTime expiry)
        {
            List<Underlying> underlyings = null;
            List<Option> options = null;
            List<Option> hoptions = null;
            try
            {
                if (underlying == null) return null;
                if (underlying.Symbol == null) return null;
                if (UnderlyingList == null) return null;

                // Iteration runs over a copy, so changes to UnderlyingList during the scan do not
                // affect the enumeration.
                underlyings = new List<Underlying>(UnderlyingList);
                foreach (var underlyingObj in underlyings)
                {
                    if (underlyingObj is Underlying == false) continue;
                    if ((underlyingObj as Underlying).IsDisposed) continue;
                    if ((underlyingObj as Underlying).Symbol == null) continue;
                    if ((underlyingObj as Underlying).Options == null) continue;
                    if (AutoHedgeNormal.CompareSymbols((underlyingObj as Underlying).Symbol, underlying.Symbol, 731, 645) != 0)
                        continue;

                    options = new List<Option>((underlyingObj as Underlying).Options);
                    foreach (var so in options)
                    {
                        if (so is Option == false) continue;
                        if ((so as Option).IsDisposed) continue;
                        if ((so as Option).Symbol == null) continue;
                        // Trading class must match by string equality.
                        if ((so as Option).Symbol.TradingClass != tradingClass)
                            continue;
                        if ((so as Option).Series != type) continue;
                        // Strikes match only when they differ by no more than double.Epsilon,
                        // which in practice means equal values.
                        if (Math.Abs((so as Option).Strike - strike) > double.Epsilon) continue;
                        var t = (so as Option).ExpiryDate;
                        // Expiry is compared by calendar date only, so expiries at 09:30 and 16:00
                        // on the same day match.
                        if (t.Date != expiry.Date) continue;
                        return (so as Option);
                    }

                    var hiddenOptions = (underlyingObj as Underlying).HiddenOptions;
                    // When the matching underlying has no hidden option list, the search ends with
                    // null.
                    if (hiddenOptions == null) return null;

                    hoptions = new List<Option>((underlyingObj as Underlying).HiddenOptions);
                    foreach (var o2 in hoptions)
                    {
                        if (o2 is Option == false) continue;
                        if ((o2 as Option).IsDisposed) continue;
                        if ((o2 as Option).Symbol == null) continue;
                        if ((o2 as Option).Symbol.TradingClass != tradingClass)
                            continue;
                        if ((o2 as Option).Series != type) continue;
                        if (Math.Abs((o2 as Option).Strike - strike) > double.Epsilon) continue;
                        var t = (o2 as Option).ExpiryDate;
                        if (t.Date != expiry.Date) continue;
                        (o2 as Option).UnderlyingPrice = (underlyingObj as Underlying).Last;
                        return (o2 as Option);
                    }

                    // The search stops after the first underlying with a matching symbol, whether
                    // or not an option was found.
                    return null;
                }

                return null;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                // Returning null here makes the CreateOption callers go on to build a new option.
                return null;
            }
            finally
            {
                // List<T> not IDisposable need to be cleared and set to null
                if (underlyings != null) underlyings.Clear();
                // Clearing affects only the local copies, not UnderlyingList or the underlyings'
                // option lists.
                underlyings = null;
                if (options != null) options.Clear();
                options = null;
                if (hoptions != null) hoptions.Clear();
                hoptions = null;
            }
        }
    }
}
