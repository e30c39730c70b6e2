/*
 * Defines a call security whose three constructors each set the security type to
 * SecurityType.FBCall, create an American call calculator with method FB through
 * GammaScalpingSeries.CreateOptionCalc, and then attach the inherited exotic-alive handler to it.
 * The parameterless constructor relies on the implicit base constructor. The others pass the data
 * feed and symbol selection, or the source object, to the base. WriteBinary delegates to
 * SaveBinaryWriter with a fixed integer.
 */
using System.Runtime.CompilerServices;
using DataFeed;
using beeBook;
using beeCorrelation;
using elbeRen;
using galdaLio.Portfolio;
using galdaLio.Underlyings;

namespace galdaLio
{    
    public class OptionFutureBinomialCall : OptionCall 
    {
        public OptionFutureBinomialCall()
        {
            m_securityType = SecurityType.FBCall;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.CALL, OptionCalcMethod.FB, 618, 547);
            // Each constructor repeats this subscription because each one builds a new calculator,
            // and a handler holds only on the object it was added to.
            Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
         }
        public OptionFutureBinomialCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FBCall;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.CALL, OptionCalcMethod.FB, 426, 483);
            Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
        }
        /// <summary>
        /// Once base(rhs) has run, a fresh calculator replaces whatever the base set up, so the
        /// copy gets its own calculator and its own subscription.
        /// </summary>
        public OptionFutureBinomialCall(OptionFutureBinomialCall rhs) : base(rhs)
        {
            m_securityType = SecurityType.FBCall;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.CALL, OptionCalcMethod.FB, 442, 499);
            Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
        }
        internal override void WriteBinary(System.IO.BinaryWriter writer) { SaveBinaryWriter(writer, 765557342); } 

        /// <summary>
        /// Groups payoff, cash-flow and commitment settings, three levels of greeks settings and a
        /// chart template, with no behaviour of its own.
        /// </summary>
        internal sealed class PortfolioViewSettings
        {
            internal PortfolioViewPayoffSettings PayoffSettings;
            internal PortfolioViewCashFlowSettings CashFlowSettings;
            internal PortfolioViewCommitmentSettings CommitmentSettings;
            internal PortfolioViewGreeksSettings PrimaryGreeks;
            internal PortfolioViewGreeksSettings SecondaryGreeks;
            internal PortfolioViewGreeksSettings TertiaryGreeks;
            internal PayoffChartTemplate ChartTemplate;

            /// <summary>
            /// No field has an initializer, so every settings reference stays null until a caller
            /// assigns it.
            /// </summary>
            internal PortfolioViewSettings()
            {
            }
        }
    }
}
