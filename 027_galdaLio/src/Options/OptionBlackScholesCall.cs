/*
 * Defines a European call priced by Black-Scholes. Each of the three constructors sets the
 * security type and creates a European, call, Black-Scholes calculator through
 * FXOptionPutWindowBarrierUpIn.CreateCalculator. Unlike the binomial put, none of them attaches an
 * event handler to the calculator. WriteBinaryState passes the writer to the inherited
 * SaveBinaryWriter with a fixed integer.
 */
using System.IO;
using DataFeed;
using elbeRen;
using galdaLio.Options;
using galdaLio.Resources;
using galdaLio.Options.FX;

namespace galdaLio.Options
{
    /// <summary>
    /// Summary description for OptionBlackScholesCall.
    /// </summary>
    ///
    public class OptionBlackScholesCall : OptionCall
    {
        #region Constructors

        public OptionBlackScholesCall()
        {
            m_securityType = SecurityType.OPTION_BLACKSCHOLES_CALL;
            m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.BLACKSCHOLES, 92, 25);
        }

        public OptionBlackScholesCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.OPTION_BLACKSCHOLES_CALL;
            m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.BLACKSCHOLES, 540, 601);
        }

        public OptionBlackScholesCall(OptionBlackScholesCall rhs) : base(rhs)
        {
            m_securityType = SecurityType.OPTION_BLACKSCHOLES_CALL;
            // The calculator assigned here is created after base(rhs) has run and is not taken
            // from rhs.
            m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.BLACKSCHOLES, 63, 122);
        }

        #endregion Constructors

        #region Methods

        internal override void WriteBinaryState(BinaryWriter o)
        {
            // Each option class in this namespace passes a different integer to SaveBinaryWriter.
            SaveBinaryWriter(o, 69622297);
        }

        #endregion Methods
    }
}
