using elbeRen;
using beeTheoreticals;
using beeUI;
using Edf=EasyScript.NET;

using DataFeed;

using Montecarlo;
using Newtonsoft.Json;
using SymbolManagerConnector;
using calneVo;
using beeSettings;
using beeCorrelation;
using renlaVel;
using beeNetwork;

namespace galdaLio
{
    /// <summary>
    /// Always reports CanTrade as false, whatever the data feed or symbol selection.
    /// </summary>
    public class UnderlyingCurrencyCrossFendetixLinear : UnderlyingCurrencyCross
    {
        public UnderlyingCurrencyCrossFendetixLinear() { }
        public 
        UnderlyingCurrencyCrossFendetixLinear(IDataFeed df, SymbolSelection ss) : base(df, ss) {}

        /// <summary>
        /// Copy constructor; all state is copied by the base class.
        /// </summary>
        public UnderlyingCurrencyCrossFendetixLinear(UnderlyingCurrencyCrossFendetixLinear rhs)
            : 
        base(rhs) {}

        /*We don not use CurrencyDescription in Fendetix style because we do not use 2 currencies. 
         * Instead we use the accounting currency (called settlement currency in fendetix style) i.e. the cross denominator because this does not raise problems
         */ 
        public override string CurrencySymbol
        {
            get
            {
                // With no symbol selected there is no currency to look up, so an empty string is
                // returned instead of null.
                if (m_symbol == null)
                  return string.Empty;
                     CurrencyDescription describedCurrency;
                // Connection.currencies is keyed by the symbol's CurrencyId; a missing entry
                // leaves describedCurrency null rather than failing.
                if (!Connection.currencies.TryGetValue(m_symbol.CurrencyId, out describedCurrency))
                    describedCurrency = null;
                    
                string symbol;
                if (describedCurrency != null)
                     symbol = describedCurrency.Symbol;
                 else symbol = null;
                   // An empty registered symbol is treated the same as no registered currency, so
                   // the instrument's own currency symbol is used in both cases.
                   if (string.IsNullOrEmpty(symbol))
                        return m_symbol.CurrencySymbol;
                    else return describedCurrency.Symbol;
             }
        }
        /// <summary>
        ///  Trading is not available for this underlying.
        /// </summary>
        public override bool CanTrade
        {

            get
            {
                
                return false;
               
            }
        }


    }
}
