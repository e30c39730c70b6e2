/*
 * Sets up a European call option priced by finite differences. Each constructor tags the security
 * type, builds a new calculator from the shared factory and subscribes to that calculator's
 * alive-changed event. Binary saving goes through the base writer with a constant specific to this
 * call type.
 */
using System;
using System.IO;

using DataFeed;

namespace galdaLio.Options
{
    /// <summary>
    /// Tags: REF -> Option European Call Equivalence to Obligation
    /// Type:CallClass
    /// </summary>
	public partial class OptionFiniteDiffEuropeanCall : OptionCall
	{
        #region Constructors

        public OptionFiniteDiffEuropeanCall()
		{
			m_securityType = SecurityType.OPTION_FINITEDIFF_EUROPEAN_CALL;
			// The European class, CALL series and FINITEDIFF method pick the calculator; the two
			// trailing zeros are passed unchanged.
			m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.FINITEDIFF, 0, 0);
            
            m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
		}

		public OptionFiniteDiffEuropeanCall(IDataFeed df, SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = SecurityType.OPTION_FINITEDIFF_EUROPEAN_CALL;
			m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.FINITEDIFF, 0, 0);

            m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
		}

		public OptionFiniteDiffEuropeanCall(OptionFiniteDiffEuropeanCall rhs)
			: base( rhs )
		{
			m_securityType = SecurityType.OPTION_FINITEDIFF_EUROPEAN_CALL;
			// Any calculator copied from rhs by the base constructor is replaced here, so the copy
			// holds its own calculator and event subscription.
			m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.FINITEDIFF, 0, 0);

            m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
		}

		#endregion

		internal override void WriteBinaryState(BinaryWriter bw)
		{
			// This constant differs from the one the put passes, so the two types write different
			// values.
			base.SaveBinaryWriter(bw, 0x094394EA );
		}
	}
}
