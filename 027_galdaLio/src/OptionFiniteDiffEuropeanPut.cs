/*
 * Defines a put security whose three constructors each set the security type to
 * SecurityType.FDEPut, create a European put calculator with method FDE_EU through
 * GammaScalpingSeries.CreateOptionCalc, and then subscribe the inherited exotic-alive handler to
 * that calculator. WriteBinary hands SaveBinaryWriter a fixed integer, and the nested
 * PricingContext only holds values.
 */
using System;
using System.Runtime.CompilerServices;
using DataFeed;
using beeBook;
using beeCorrelation;
using elbeRen;
using galdaLio;

namespace galdaLio
{    
    public class OptionFiniteDiffEuropeanPut : OptionPut
    {
        public OptionFiniteDiffEuropeanPut() : base()
        {
            m_securityType = SecurityType.FDEPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.FDE_EU, 423, 494);
            // The subscription has to follow the assignment so that the handler attaches to the
            // calculator just created.
            Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
         }
        public OptionFiniteDiffEuropeanPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.FDEPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.FDE_EU, 998, 943);
            Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
        }
        /// <summary>
        /// This copy constructor does not reuse a calculator from rhs: after base(rhs) it builds
        /// its own and subscribes to that one.
        /// </summary>
        public OptionFiniteDiffEuropeanPut(OptionFiniteDiffEuropeanPut rhs) : base(rhs)
        {
            m_securityType = SecurityType.FDEPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.FDE_EU, 395, 450);
            Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
        }
        
        internal override void WriteBinary(System.IO.BinaryWriter writer) { SaveBinaryWriter(writer, 502811505); } 

        /// <summary>
        /// None of these fields has an initializer, so the doubles start at 0 and Callback stays
        /// null until a caller sets them.
        /// </summary>
        internal sealed class PricingContext
        {
            internal EventHandler<string> Callback;
            internal OptionSeries Series;
            internal double Minimum;
            internal double Maximum;
            internal double Step;
            internal double Tolerance;

            internal PricingContext()
            {
            }
        }
    }
}
