using System;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace galdaLio.Strategies
{
    // Members the option chain (047 ctlChain.WindowMessages, ctlChain.QuoteUpdates) calls and no version holds, written from their callers.
    public partial class StrategyContext
    {
        /// <summary>
        /// Runs the strategy once at the current time, then calls <paramref name="onExecuted"/> (the chain's what-if refresh).
        /// </summary>
        public void Execute(Action onExecuted)
        {
            CalculateAtNow();
            onExecuted?.Invoke();
        }

        /// <summary>
        /// Takes an option the chain added for its rows off its underlying again (the chain's clear walks its option list).
        /// </summary>
        public static void RemoveOptionPriceAdjustment(Underlying underlying, Option option, bool dispose)
        {
            underlying.RemoveOption(option, dispose);
        }
    }
}
