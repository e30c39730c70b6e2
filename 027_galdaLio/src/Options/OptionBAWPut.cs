/*
 * Defines a put option valued by an American-class calculator that uses the BAW calculation
 * method. Each of the three constructors first runs the matching OptionPut constructor, then sets
 * the security type and creates a new calculator for this instance. It also subscribes to that
 * calculator's exotic-alive event. WriteBinaryState hands serialization to the inherited
 * SaveBinaryWriter.
 */
using System;
using DataFeed;

namespace galdaLio.Options {
    public partial class OptionBAWPut : OptionPut {

        public OptionBAWPut()
            : base() {
            {
                // Assigned after the base constructor finishes, so this value replaces any
                // security type the base set.
                m_securityType = global::DataFeed.SecurityType.OPTION_BAW_PUT;
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.BAW, 652, 713);
                // Without this subscription, OnExoticAliveChangedHandler would never run for this
                // instance's calculator.
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        public OptionBAWPut(IDataFeed df, SymbolSelection ss)
            : base(df, ss) {
            {
                m_securityType = global::DataFeed.SecurityType.OPTION_BAW_PUT;
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.BAW, 259, 326);
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        public OptionBAWPut(OptionBAWPut rhs)
            : base(rhs) {
            {
                // Even a copy gets a newly created calculator, replacing anything base(rhs) left
                // in the field, so its handler is tied to its own calculator.
                m_securityType = global::DataFeed.SecurityType.OPTION_BAW_PUT;
                m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(global::DataFeed.OptionClass.AMERICAN, global::DataFeed.OptionSeries.PUT, global::DataFeed.OptionCalcMethod.BAW, 453, 384);
                m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
            }
        }

        internal override void WriteBinaryState(System.IO.BinaryWriter writer) {
            // Each option class in this document passes a different constant here.
            SaveBinaryWriter(writer, 696016247);
        }
    }
}
