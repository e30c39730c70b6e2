/*
 * Creates or reuses option securities for the strategy. The string-keyed CreateOption resolves the
 * underlying, picks a matching chain element and hands it to the element-based CreateOption. That
 * overload builds a new option from the element's symbol, copies order settings from the
 * underlying, links the option to it and registers it through AddSecurity. Both CreateOption
 * overloads first look for an existing option and, on a hit, unhide it if asked, start real-time
 * if requested and fire FireOnSimulationChanged. The AddOption overloads wrap CreateOption and
 * then pass the result to the underlying's AddOption.
 */
using System;
using System.Linq;
using galdaLio.Options;
using DataFeed;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Add Option

        public Options.Option CreateOption(string underlyingIdentifier, string tradingClass, OptionSeries optionType, double strike, DateTime expiry, bool autoStartReatTime, bool hidden)
        {
            // A null or empty identifier returns null before any lookup.
            if (string.IsNullOrEmpty(underlyingIdentifier))
                return null;

            var o = FindOption(underlyingIdentifier, tradingClass, optionType, strike, expiry);
            if (o != null)
            {
                // A reused option can only be unhidden here, never hidden, so a request with
                // hidden true leaves a visible option visible.
                if (o.Hidden && !hidden)
                    o.Hidden = hidden;
                if (autoStartReatTime && !o.Connected)
                    o.StartRealTime(true);
                // The event is raised on reuse as well, so listeners hear about the option even
                // when nothing new was built.
                FireOnSimulationChanged(o);
                return o;
            }

            Security s = FindUnderlying(underlyingIdentifier);
            if (s is galdaLio.Underlyings.Underlying u)
            {
                if (!u.IsDisposed)
                {
                    if (u.OptionsChain != null)
                    {
                        // All four of trading class, expiry, strike and series must be equal, and
                        // strike uses exact double equality, so 100.0 will not match 100.00001. If
                        // several elements match, the first one is used.
                        var element = (from k in u.OptionsChain.GetElementsAsList() where k.TradingClass == tradingClass && k.Expiry == expiry && k.Strike == strike && k.Series == optionType select k).FirstOrDefault();
                        if (element is OptionChainElement c)
                            return CreateOption(u, c, autoStartReatTime, hidden);
                    }
                }
            }
            // Null here means the underlying was missing, not an Underlying, disposed or without a
            // chain, or that no element matched.
            return null;
        }

        public Options.Option CreateOption(galdaLio.Underlyings.Underlying underlying, OptionChainElement elem, bool autoStartReatTime, bool hidden)
        {
            Options.Option o = null;
            if (elem != null && underlying != null)
            {
                if (!underlying.IsDisposed)
                {
                    // An element without a symbol cannot become an option, so the request is only
                    // logged at debug level.
                    if (elem.Symbol == null)
                    {
                        var f = underlying.Name;
                        zalneBex.Logger.Iceberg.DebugFormat("Request option add for underlying symbol '{0}' with option symbol {1}", f, elem);
                        return null;
                    }

                    if (underlying.Symbol == null)
                        return null;

                    o = FindOption(underlying, elem.TradingClass, elem.Series, elem.Strike, elem.Expiry);
                    if (o != null)
                    {
                        if (o.Hidden && !hidden)
                            o.Hidden = hidden;
                        if (autoStartReatTime && !o.Connected)
                            o.StartRealTime(true);
                        FireOnSimulationChanged(o);
                        return o;
                    }

                    // European style and BAW are used only when the underlying's symbol carries no
                    // OptionsData.
                    var optionStyle = OptionClass.EUROPEAN;
                    var optionMethod = OptionCalcMethod.BAW;

                    if (underlying != null && underlying.Symbol != null && underlying.Symbol.OptionsData != null)
                    {
                        optionStyle = underlying.Symbol.OptionsData.Style;
                        optionMethod = underlying.Symbol.OptionsData.Method;
                    }

                    // The data feed is chosen from the element's symbol.
                    o = galdaLio.Options.Option.CreateOption(global::DataFeed.AvailableDataFeeds.GetBySymbolSelection(elem.Symbol), elem.Symbol, elem.Series, optionStyle, optionMethod);
                    if (o == null)
                        return null;
                    // OrderTypeIndex is assigned again after CopyFrom, so the option ends up with
                    // the underlying's index either way.
                    o.Symbol.BrokerOrderParameters.CopyFrom(underlying.Symbol.BrokerOrderParameters);
                    o.Symbol.BrokerOrderParameters.OrderTypeIndex = underlying.Symbol.BrokerOrderParameters.OrderTypeIndex;
                    o.Strike = elem.Strike;
                    o.ExpiryDate = elem.Expiry;
                    o.RiskFreeRate = double.NaN;
                    o.Volatility = 20d;
                    if (autoStartReatTime)
                        o.StartRealTime(true);
                    // Underlying is set before AddOption, so the underlying receives an option
                    // that already points back to it. Because o is passed by ref, every later line
                    // works on whatever instance AddOption leaves in o.
                    o.Underlying = underlying;
                    underlying.AddOption(ref o);
                    o.Hidden = hidden;

                    // Strategy is set before AddSecurity registers the option with this context.
                    o.Strategy = this;
                    AddSecurity(o);

                    return o;
                }
            }
            // Reached with null when elem or underlying is null or the underlying is disposed.
            return o;
        }

        public Options.Option AddOption(string underlyingIdentifier, string tradingClass, OptionSeries optionType, double strike, DateTime expiry, bool autoStartReatTime, bool hidden)
        {
            Options.Option o;
            Security s = FindUnderlying(underlyingIdentifier);
            if (s is galdaLio.Underlyings.Underlying && !(s as galdaLio.Underlyings.Underlying).IsDisposed)
            {
                o = CreateOption(underlyingIdentifier, tradingClass, optionType, strike, expiry, autoStartReatTime, hidden);
                // The result goes to the underlying's AddOption even though CreateOption already
                // did this for a newly built option. Real-time is then started if the option is
                // still disconnected.
                if (o != null)
                {
                    (s as galdaLio.Underlyings.Underlying).AddOption(ref o);
                    if (autoStartReatTime && !o.Connected)
                        o.StartRealTime(true);
                    return o;
                }
            }
            return null;
        }

        public Options.Option AddOption(galdaLio.Underlyings.Underlying underlying, OptionChainElement elem, bool autoStartReatTime, bool hidden)
        {
            Options.Option o = null;
            if (underlying != null && !underlying.IsDisposed)
            {
                // As in the string overload, the created or reused option is passed to the
                // underlying's AddOption after CreateOption returns.
                o = CreateOption(underlying, elem, autoStartReatTime, hidden);
                if (o != null)
                {
                    if (autoStartReatTime && !o.Connected)
                        o.StartRealTime(true);
                    underlying.AddOption(ref o);
                    return o;
                }
            }
            return null;
        }
        #endregion
    }
}
