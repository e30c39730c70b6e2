/*
 * Defines a put option valued by an American-class calculator that uses the binomial method. Each
 * constructor runs the corresponding OptionPut constructor before its own body. The body
 * overwrites the security type, builds a new calculator and subscribes OnExoticAliveChangedHandler
 * to that calculator's exotic-alive event. The numeric factory arguments vary by constructor.
 * WriteBinaryState passes the writer and this class's constant to the inherited SaveBinaryWriter.
 */
using System;
using DataFeed;

namespace galdaLio.Options {
    public partial class OptionBinomialAmericanPut : OptionPut {

        public OptionBinomialAmericanPut()
            : base() {
            {
                // Setting this after base() means the subclass's type wins over any type set by
                // OptionPut.
                m_securityType = global::DataFeed.SecurityType.OPTION_BINOMIAL_AMERICAN_PUT;
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.BINOMIAL, 621, 552);
                // Keeping this line after the calculator assignment matters, since the
                // subscription attaches to the object currently held in m_calculator.
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        public OptionBinomialAmericanPut(IDataFeed df, SymbolSelection ss)
            : base(df, ss) {
            {
                // The data feed and symbol selection are consumed by the base constructor only.
                m_securityType = global::DataFeed.SecurityType.OPTION_BINOMIAL_AMERICAN_PUT;
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.BINOMIAL, 217, 156);
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        public OptionBinomialAmericanPut(OptionBinomialAmericanPut rhs) 
            : base(rhs) 
        {
            {
                m_securityType = global::DataFeed.SecurityType.OPTION_BINOMIAL_AMERICAN_PUT;
                // The field is overwritten with a new calculator even when copying, so the copy
                // and rhs do not share this instance's event wiring.
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.BINOMIAL, 918, 979);
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        internal override void WriteBinaryState(System.IO.BinaryWriter writer) {
            // Each option class shown here passes its own distinct constant to SaveBinaryWriter.
            SaveBinaryWriter(writer, 548262163);
        }
    }
}
