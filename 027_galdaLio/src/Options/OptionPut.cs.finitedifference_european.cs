/*
 * Mirrors the call class for a European put priced by finite differences. Every constructor sets
 * the put security type, creates a PUT-series calculator from the shared factory and hooks its
 * alive-changed event. Binary state is written by the base writer with a put-specific constant.
 */
using System;
using System.IO;
using DataFeed;

namespace galdaLio.Options
{
    /// <summary>
    /// Tags: REF -> Option European Put Equivalence to Obligation
    /// Type:PutClass
    /// </summary>
    public partial class OptionFiniteDiffEuropeanPut : OptionPut
	{
        #region Constructors

        public OptionFiniteDiffEuropeanPut()
		{
			m_securityType = SecurityType.OPTION_FINITEDIFF_EUROPEAN_PUT;
			// The arguments differ from the call's only in the PUT series.
			m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.FINITEDIFF, 0, 0);

            m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
		}

		public OptionFiniteDiffEuropeanPut(IDataFeed df, SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = SecurityType.OPTION_FINITEDIFF_EUROPEAN_PUT;
			m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.FINITEDIFF, 0, 0);

            m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
		}

		public OptionFiniteDiffEuropeanPut(OptionFiniteDiffEuropeanPut rhs)
			: base( rhs )
		{
			m_securityType = SecurityType.OPTION_FINITEDIFF_EUROPEAN_PUT;
			// The base copy runs first, then a fresh calculator is assigned, so the copy never
			// reuses rhs's calculator or subscription.
			m_calculator = galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.FINITEDIFF, 0, 0);

            m_calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
		}

		#endregion

		internal override void WriteBinaryState(BinaryWriter bw)
		{
			// The call writes a different constant here.
			base.SaveBinaryWriter(bw, 0x1DF84B71 );
		}

    }
}
