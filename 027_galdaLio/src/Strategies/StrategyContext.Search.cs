// Not in the source: members the strategy search (054, IxroLio.Search.Engine) sets on the contexts and
// underlyings it builds, from its calls; nothing else in the tree holds them.
using System.Collections.Generic;
using galdaLio.Underlyings;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        /// <summary>Set on a context built off screen, e.g. for one candidate of a strategy search.</summary>
        public bool IsBackgroundContext { get; set; }

        /// <summary>How the search's working strategy is calculated.</summary>
        public StrategyCalculationMode CalculationMode { get; set; }

        /// <summary>Makes one of this context's underlyings its main underlying, adding it first when needed.</summary>
        public void SetUserDefinedMainUnderlying(Underlying underlying)
        {
            if (underlying == null)
                return;
            if (UnderlyingList == null || !UnderlyingList.Contains(underlying))
                AddSecurity(underlying);
            if (UnderlyingList != null && UnderlyingList.Contains(underlying))
                MainUnderlying = underlying;
        }

        /// <summary>
        /// Starts the context over (also after Dispose) with the given underlying as its only security; calculates it
        /// at once when asked.
        /// </summary>
        public void Initialize(Underlying underlying, bool calculate)
        {
            if (UnderlyingList == null)
                UnderlyingList = new List<Underlying>();
            else
                Clear();
            SetUserDefinedMainUnderlying(underlying);
            if (calculate)
                Calculate(AnalysisDate, CalculationMode);
        }
    }

    public partial class StrategySettings
    {
        /// <summary>Off on a context that is calculated only when its builder asks (the search's candidates).</summary>
        public bool AutoCalculate { get; set; } = true;
    }
}

namespace galdaLio.Underlyings
{
    /// <summary>The option pricing models an underlying's options can be priced with.</summary>
    public enum PricingModel
    {
        BlackScholes,
        ModifiedCorrado
    }

    /// <summary>How an underlying's options are priced.</summary>
    public sealed class UnderlyingPricingParameters
    {
        public PricingModel PricingModel { get; set; } = PricingModel.BlackScholes;
    }

    public partial class Underlying
    {
        public UnderlyingPricingParameters PricingParameters { get; } = new UnderlyingPricingParameters();
    }
}
