/*
 * Sets up a European call on a future that is priced by a Black-Scholes calculator. The
 * constructors set the security type and create a new calculator, and binary saving goes through
 * the base writer with a fixed integer.
 */
using System.IO;
using System.Drawing.Imaging;

using DataFeed;
using beeUI;
using zalneBex;

using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio.Options.FX;
using galdaLio.Hedging;

namespace galdaLio.Options
{
    /// <summary>
    /// Summary description for OptionFutureBlackScholesCall.
	/// </summary>
	public partial class OptionFutureBlackScholesCall : OptionCall
	{
		#region constructors

		public OptionFutureBlackScholesCall()
		{
			m_securityType = SecurityType.OPTION_FUTURE_EUROPEAN_CALL;
			// Unlike the binomial options, this class attaches no OnExoticAliveChanged handler to
			// its calculator.
			m_calculator = new elbeRen.OptionCalcFutureBlackScholesCall();
		}
        
		public OptionFutureBlackScholesCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
		{
			m_securityType = SecurityType.OPTION_FUTURE_EUROPEAN_CALL;
			m_calculator = new elbeRen.OptionCalcFutureBlackScholesCall();
		}

        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="rhs">original object to copy</param>
        public OptionFutureBlackScholesCall(OptionFutureBlackScholesCall rhs) : base(rhs)
        {
			// The base copy runs first; this line and the next then override its security type and
			// calculator with fresh values.
			m_securityType = SecurityType.OPTION_FUTURE_EUROPEAN_CALL;
			m_calculator = new elbeRen.OptionCalcFutureBlackScholesCall();
        }
        
		#endregion

        #region cloning

        internal override void WriteBinaryState(BinaryWriter bw) { SaveBinaryWriter(bw, 778959944); }

        #endregion
    }
}
