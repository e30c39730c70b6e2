/*
 * Defines a call option valued by a European-class calculator that uses the binomial method. Every
 * constructor first delegates to the matching OptionCall constructor. It then replaces the
 * security type and calculator and subscribes OnExoticAliveChangedHandler to the new calculator's
 * exotic-alive event. This order means the subclass's values override anything the base assigned.
 * Serialization goes through the inherited SaveBinaryWriter with a class-specific integer.
 */
using System;
using DataFeed;

namespace galdaLio.Options {
    public partial class OptionBinomialEuropeanCall : OptionCall {

        public OptionBinomialEuropeanCall()
            : base() {
            {
                // Overrides any security type OptionCall assigned during base().
                m_securityType = global::DataFeed.SecurityType.OPTION_BINOMIAL_EUROPEAN_CALL;
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.EUROPEAN, global::DataFeed.OptionSeries.CALL, global::DataFeed.OptionCalcMethod.BINOMIAL, 667, 734);
                // The handler is attached only to the calculator just created, not to any earlier
                // one.
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        public OptionBinomialEuropeanCall(IDataFeed df, SymbolSelection ss)
            : base(df, ss) {
            {
                m_securityType = global::DataFeed.SecurityType.OPTION_BINOMIAL_EUROPEAN_CALL;
                // Only the last two factory arguments differ from the default constructor's call.
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.EUROPEAN, global::DataFeed.OptionSeries.CALL, global::DataFeed.OptionCalcMethod.BINOMIAL, 984, 925);
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        public OptionBinomialEuropeanCall(OptionBinomialEuropeanCall rhs) : base(rhs) 
        {
            {
                m_securityType = global::DataFeed.SecurityType.OPTION_BINOMIAL_EUROPEAN_CALL;
                // Replaces any calculator copied by base(rhs), so this object gets a calculator
                // and subscription of its own.
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.EUROPEAN, global::DataFeed.OptionSeries.CALL, global::DataFeed.OptionCalcMethod.BINOMIAL, 302, 363);
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        internal override void WriteBinaryState(System.IO.BinaryWriter writer) {
            // The constant passed here is not used by any other option class in this document.
            SaveBinaryWriter(writer, 877190316);
        }
    }//public class OptionBinomialEuropeanCall 
}
