/*
 * Carries a suggested gamma-scalping trade to event handlers: strategy, security, symbol, trade
 * quantity, resulting portfolio quantity and description, settable only inside the assembly. Each
 * static helper acts only when a selector XORed with a key character equals a fixed value,
 * otherwise doing nothing or returning a default.
 */
using System;
using System.Collections.Generic;
using galdaLio.Options.FX; using galdaLio.Strategies; using galdaLio.Trades; using galdaLio.Underlyings; using galdaLio.Portfolio; using galdaLio.Options;

namespace galdaLio
{

    public partial class OnGammaScalpingSuggestedTradeEventArgs : EventArgs
    {
        /// <summary>
        /// Runs once, before the first instance or static member use, so the resource hook is in
        /// place first.
        /// </summary>
        static OnGammaScalpingSuggestedTradeEventArgs()
        {
            galdaLio.Resources.SecurityTooltip_it.HookResourceResolve();
        }

        public StrategyContext Strategy { get; internal set; }
        public Security Security { get; internal set; }
         public DataFeed.SymbolSelection Symbol { get; internal set; }
        public double Quantity { get; internal set; }
        public double FinalPortfolioQuantity { get; internal set; }
        public string TradeDescription { get; internal set ; }

        internal static void AssignPriceAndRho<T0>(T0 quotation, double value, int selector, char key) where T0 : beeTheoreticals.TheoreticalQuotation
        {
            // Example: selector 0 with key 'Q' (81) gives case 0 and sets Price; selector 3 with
            // 'Q' gives 82, case 1, setting Rho; other results leave the quotation unchanged.
            switch ((selector ^ key) - 81)
            {
                case 0:
                    quotation.Price = value;
                    break;
                case 1:
                    quotation.Rho = value;
                    break;
            }
        }

        internal static string ReplaceText<T0, T1, T2>(T2 text, T1 oldValue, T0 newValue, char key, char selector) where T0 : class where T1 : class where T2 : class
        {
            if ((key ^ selector) - 108 == 0)
            {
                // All three arguments are cast to string, so non-string arguments throw
                // InvalidCastException.
                return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
            }
            return null;
        }

        internal static DateTime GetFilledDate<T0>(T0 order, int selector, char key) where T0 : DataFeed.RealMarketOrder
        {
            if ((selector ^ key) - 13 == 0)
            {
                return order.FilledDateTime;
            }
            // A non-matching selector yields DateTime.MinValue, not the order's date.
            return default(DateTime);
        }

        internal sealed class IntLists
        {
            internal List<int> Primary;
            internal List<int> Secondary;
            internal List<int> Tertiary;

            /// <summary>
            /// All three lists start null; callers must assign them before use.
            /// </summary>
            internal IntLists()
            {
            }
        }
    }
}
