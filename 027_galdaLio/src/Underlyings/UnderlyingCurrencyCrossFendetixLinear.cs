/*
 * Defines a currency-cross underlying that can never be traded. Its currency symbol prefers the
 * quote currency registered with the symbol-manager connection over the symbol's own value.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using zalneBex;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Resources;
using DataFeed;
using Loader;
using SymbolManagerConnector;
using Security = galdaLio.Resources.Security;

namespace galdaLio.Underlyings
{
    public class UnderlyingCurrencyCrossFendetixLinear : UnderlyingCurrencyCross
    {
        public override string CurrencySymbol
        {
            get
            {
                CurrencyDescription currencyDesc = null;
                if ( m_symbol == null )
                {
                    return string.Empty;
                }

                // Falls back to the symbol's own CurrencySymbol when the quote currency id is
                // negative, missing from the connection's currencies, or mapped to null. For
                // example, id -1 short-circuits and returns m_symbol.CurrencySymbol without a
                // lookup.
                if ( BinaryTradeList.GetQuoteCurrencyId( m_symbol, 1022, 973 ) < 0 || !SymbolManagerConnector.Connection.currencies.TryGetValue( BinaryTradeList.GetQuoteCurrencyId( m_symbol, 253, 206 ), out currencyDesc ) || currencyDesc == null )
                {
                    return m_symbol.CurrencySymbol;
                }

                // A found description whose Symbol is empty also falls back to the symbol's own
                // value.
                return string.IsNullOrEmpty( currencyDesc.Symbol ) ? m_symbol.CurrencySymbol : currencyDesc.Symbol;
            }
        }

        public override bool CanTrade
        {
            // Always false, whatever the instance's data.
            get { return false; }
        }

        /// <summary>
        /// The constructors only chain to the base, which sets the security type.
        /// </summary>
        public UnderlyingCurrencyCrossFendetixLinear()
        {
        }

        public UnderlyingCurrencyCrossFendetixLinear( IDataFeed df, SymbolSelection ss )
            : base( df, ss )
        {

        }

        public UnderlyingCurrencyCrossFendetixLinear( UnderlyingCurrencyCrossFendetixLinear rhs ) : base( rhs )
        {
        }
    }
}
