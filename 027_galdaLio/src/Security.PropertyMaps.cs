/*
 * Maps display properties of a security to the currency their values are shown in, and exposes the
 * shared lookup tables for reading, formatting and labelling those properties. Currency lookup
 * starts from the security's own symbol and switches to the owning strategy's exchange-info symbol
 * only for the listed monetary and sensitivity amounts. Headers can be listed sorted by label, and
 * a fixed starting layout of properties is offered.
 */
using System.Linq;
using calneVo;

namespace galdaLio
{
    public partial class Security : System.IDisposable
    {
        /// <summary>
        /// Properties not listed below, such as Strike or Bid, always keep the security's own
        /// CurrencySymbol. The listed position, contract, realized and unrealized amounts and their
        /// Greeks fall through to one shared branch.
        /// </summary>
        public string GetPropertyCurrencySymbol(Properties property)
        {
            string currencySymbol = CurrencySymbol;
            switch (property)
            {
                case Properties.Commitment:
                case Properties.TotalAmount:
                case Properties.UnRealized:
                case Properties.UnRealizedPercent:
                case Properties.TotalHedge:
                case Properties.Realized:
                case Properties.PositionDelta:
                case Properties.PositionGamma:
                case Properties.PositionTheta:
                case Properties.PositionVega:
                case Properties.PositionRho:
                case Properties.DeltaPercent:
                case Properties.GammaPercent:
                case Properties.ThetaPercent:
                case Properties.VegaPercent:
                case Properties.RhoPercent:
                case Properties.PaperTradingRealized:
                case Properties.RealMarketRealized:
                case Properties.DebitCredit:
                case Properties.ResidualValue:
                case Properties.AverageAmount:
                case Properties.ContractTimeValue:
                case Properties.ContractExerciseValue:
                case Properties.NotionalExposure:
                case Properties.MarkToMarket:
                case Properties.RealizedDelta:
                case Properties.RealizedTheta:
                case Properties.RealizedVega:
                case Properties.RealizedRho:
                case Properties.RealizedGamma:
                case Properties.UnRealizedDelta:
                case Properties.UnRealizedTheta:
                case Properties.UnRealizedVega:
                case Properties.UnRealizedRho:
                case Properties.UnRealizedGamma:
                case Properties.ContractDelta:
                case Properties.ContractGamma:
                case Properties.ContractTheta:
                case Properties.ContractVega:
                case Properties.ContractRho:
                case Properties.DeltaCorrectionAmount:
                case Properties.PositionTimeValue:
                case Properties.PositionVanna:
                case Properties.PositionVomma:
                case Properties.PositionCharm:
                case Properties.PositionVeta:
                case Properties.PositionColor:
                case Properties.PositionSpeed:
                case Properties.PositionUltima:
                case Properties.PositionZomma:
                case Properties.ContractVanna:
                case Properties.ContractVomma:
                case Properties.ContractCharm:
                case Properties.ContractVeta:
                case Properties.ContractColor:
                case Properties.ContractSpeed:
                case Properties.ContractUltima:
                case Properties.ContractZomma:
                case Properties.ExpectedDividends:
                case Properties.RealizedDividends:
                case Properties.ExoticPayout:
                case Properties.NotionalDelta:
                case Properties.AccruedBondRateo:
                case Properties.UnRealizedBondRateo:
                case Properties.ContractIntrinsicValue:
                case Properties.PositionIntrinsicValue:
                case Properties.DailyPL:
                    // If there is no strategy, or it has no MonetaryExchangeInfo, the security's
                    // own symbol is returned unchanged instead of failing.
                    if (m_strategy != null && m_strategy.MonetaryExchangeInfo != null)
                        currencySymbol = m_strategy.MonetaryExchangeInfo.CurrencySymbol;
                    break;
            }
            return currencySymbol;
        }

        /// <summary>
        /// Static, so one set of categories is shared by every Security instance.
        /// </summary>
        public static PropertyCategory<Properties> Categories
        {
            get { return categories; }
        }

        /// <summary>
        /// Returns the stored dictionary itself, not a copy, so entries added or removed through it
        /// are seen by every later caller on this instance; subclasses may override to supply their
        /// own getters.
        /// </summary>
        public virtual System.Collections.Generic.Dictionary<Properties, System.Func<object>> PropertiesMap
        {
          get { return m_propertiesMap; }
        }

        /// <summary>
        /// Returns the stored dictionary directly, the string-producing counterpart of
        /// PropertiesMap, keyed by the same Properties values.
        /// </summary>
        public virtual System.Collections.Generic.Dictionary<Properties, System.Func<string>> FormattedPropertiesMap
        {
          get { return m_formattedPropertiesMap; }
        }

    /// <summary>
    /// Builds a new list on each call, ordered ascending by header text with the default string
    /// comparer, pairing each boxed Properties key with its label; for example headers {Bid:"Bid",
    /// Ask:"Ask"} yield [(Ask,"Ask"), (Bid,"Bid")]. An empty header table gives an empty list.
    /// </summary>
    public static System.Collections.Generic.List<System.Tuple<object, string>> GetAvailableProperties()
        {
            return (m_propertiesHeaders.OrderBy(i => i.Value).Select(kvp => new System.Tuple<object, string>(kvp.Key, kvp.Value))).ToList();
        }

        /// <summary>
        /// Static dictionary shared by all instances; GetAvailableProperties reads from the same
        /// table.
        /// </summary>
        public static System.Collections.Generic.Dictionary<Properties, string> PropertiesHeaders
        {
            get { return m_propertiesHeaders; }
        }

    /// <summary>
    /// Returns a fresh list on every call, so a caller can reorder or trim it without changing what
    /// later calls get; entries keep the order written here.
    /// </summary>
    public static System.Collections.Generic.List<Properties> GetDefaultLayout()
        {
            return new System.Collections.Generic.List<Properties>
           {
               Properties.Enabled,
               Properties.Name,
               Properties.LegColor,
               Properties.Type,
               Properties.Strike,
               Properties.ExpiryDate,
               Properties.ContractMultiplier,
               Properties.Quantity,
               Properties.Bid,
               Properties.BidStatus,
               Properties.Ask,
               Properties.AskStatus,
               Properties.Last,
               Properties.LastStatus,
               Properties.AveragePrice,
               Properties.Volatility,

               Properties.Delta,
               Properties.UnRealized,
               Properties.Realized,
               Properties.NotionalExposure,
               Properties.TotalAmount
           };

        }
    }
}
