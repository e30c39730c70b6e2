/*
 * Defines a call option valued by an American-class calculator that uses the binomial method. The
 * default constructor, the data-feed constructor and the copy constructor all run the OptionCall
 * constructor first. Each then sets the security type and creates a fresh calculator, whose
 * exotic-alive event it subscribes to. The last two factory arguments differ from one constructor
 * to the next. Binary state is written through the inherited SaveBinaryWriter with a
 * class-specific integer.
 */
using System;
using DataFeed;


namespace galdaLio.Options {
    public partial class OptionBinomialAmericanCall : OptionCall {

        public OptionBinomialAmericanCall()
            : base() {
            {
                // Runs after base(), so it overwrites whatever security type OptionCall assigned.
                m_securityType = global::DataFeed.SecurityType.OPTION_BINOMIAL_AMERICAN_CALL;
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.CALL, global::DataFeed.OptionCalcMethod.BINOMIAL, 509, 440);
                // Binds OnExoticAliveChangedHandler to this instance's calculator.
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        public OptionBinomialAmericanCall(IDataFeed df, SymbolSelection ss)
            : base(df, ss) {
            {
                // Both df and ss go only to the base constructor; this body uses neither.
                m_securityType = global::DataFeed.SecurityType.OPTION_BINOMIAL_AMERICAN_CALL;
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.CALL, global::DataFeed.OptionCalcMethod.BINOMIAL, 426, 495);
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        public OptionBinomialAmericanCall(OptionBinomialAmericanCall rhs) : base(rhs) 
        {
            {
                m_securityType = global::DataFeed.SecurityType.OPTION_BINOMIAL_AMERICAN_CALL;
                // The copy is given its own calculator rather than relying on whatever base(rhs)
                // may have set. Its handler therefore listens only to that calculator.
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.CALL, global::DataFeed.OptionCalcMethod.BINOMIAL, 977, 916);
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        internal override void WriteBinaryState(System.IO.BinaryWriter writer) {
            // The integer differs from the ones passed by the other option classes in this
            // document.
            SaveBinaryWriter(writer, 602247420);
        }


    }//public class OptionBinomialAmericanCall 
}
