/*
 * Strategy status for the crypto-currency engine type: it reports CRYPTO_CURRENCIES, passes every
 * constructor argument unchanged to StrategyStatus, and returns a new Engine.TradeSimulator from
 * CreateStrategyEngine.
 */
using PrinoTec.EasyScript;

namespace PrinoTec.EasyScript
{
    public class StrategyStatusCryptoCurrencies : StrategyStatus
    {
        public override DataFeed.StrategyEngineType EngineType { get { return DataFeed.StrategyEngineType.CRYPTO_CURRENCIES; } }

        public StrategyStatusCryptoCurrencies() : base() { }

        /// <summary>
        /// Takes an explicit chart selection plus a separate symbol for effective orders, and adds
        /// nothing beyond the base.
        /// </summary>
        public StrategyStatusCryptoCurrencies(string buyScript, string sellScript, string exitLongScript, string exitShortScript,
            DataFeed.ChartSelection chartSelection,
            DataFeed.SymbolSelection effectiveOrdersSymbol,
            calneVo.StrategySettings settings,
            beeUserFunctionManager.UserFunctionManager Ufm) :
            base(buyScript, sellScript, exitLongScript, exitShortScript, chartSelection, effectiveOrdersSymbol, settings, Ufm)
        {
        }

        /// <summary>
        /// Variant that takes a chart source instead of a chart selection and order symbol.
        /// </summary>
        public StrategyStatusCryptoCurrencies(string buyScript, string sellScript, string exitLongScript, string exitShortScript,
            DataFeed.IChartSource source,  
            calneVo.StrategySettings settings,
            beeUserFunctionManager.UserFunctionManager Ufm) :
            base(buyScript, sellScript, exitLongScript, exitShortScript, source, settings, Ufm)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal override Engine.TradeSimulator2 CreateStrategyEngine()
        {
            // Each call builds a fresh simulator, returned as the TradeSimulator2 type the
            // override declares.
            return new Engine.TradeSimulator();
        }
    }
}
