/*
 * Defines a put security priced with a European Black-Scholes calculator. Each constructor sets
 * the security type and replaces m_calculator with one made by
 * FXOptionPutWindowBarrierUpIn.CreateCalculator. Unlike the binomial put, none of them subscribes
 * to a calculator event. The static helpers each wrap a single call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using elbeRen;
using galdaLio.Options;
using galdaLio.Resources;
using galdaLio.Options.FX;

namespace galdaLio.Options
{
    /// <summary>
    /// Summary description for OptionBlackScholesPut.
    /// </summary>
    ///
    public class OptionBlackScholesPut : OptionPut
    {
        #region Constructors

        public OptionBlackScholesPut()
        {
            m_securityType = SecurityType.OPTION_BLACKSCHOLES_PUT;
            m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.BLACKSCHOLES, 616, 557);
        }

        public OptionBlackScholesPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.OPTION_BLACKSCHOLES_PUT;
            m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.BLACKSCHOLES, 893, 824);
        }

        public OptionBlackScholesPut(OptionBlackScholesPut rhs) : base(rhs)
        {
            m_securityType = SecurityType.OPTION_BLACKSCHOLES_PUT;
            m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.BLACKSCHOLES, 949, 1008);
        }

        #endregion Constructors

        #region Methods

        internal override void WriteBinaryState(BinaryWriter o)
        {
            SaveBinaryWriter(o, 517686019);
        }

        internal static bool ReadFlag<T0>(T0 value, int check1, int check2)
        {
            // Because T0 is unconstrained, this binds to Convert.ToBoolean(object): null gives
            // false, a nonzero number gives true, "True" or "false" parse ignoring case, and other
            // strings throw FormatException.
            return Convert.ToBoolean(value);
        }

        internal static ExoticType GetExoticType<T0>(T0 calculator, int check1, int check2) where T0 : OptionCalc
        {
            return calculator.ExoticType;
        }

        /// <summary>
        /// StartPosition affects placement only if it is set before the form is first shown.
        /// </summary>
        internal static void SetStartPosition<T0>(T0 form, FormStartPosition position, char check1, int check2) where T0 : Form
        {
            form.StartPosition = position;
        }

        #endregion Methods
    }
}
