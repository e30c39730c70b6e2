/*
 * Sets up a binomial call option on a future. Each constructor stamps the security type, creates
 * the instance's own calculator and wires that calculator's OnExoticAliveChanged event to the
 * option's handler. Binary saving passes a fixed integer to the base writer.
 */
using System.IO;
using System.Drawing.Imaging;

using DataFeed;
using beeUI;
using zalneBex;

using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio;
using galdaLio.Options.FX;
using galdaLio.Hedging;

namespace galdaLio.Options
{
    /// <summary>
    /// Summary description for OptionFutureBinomialCall
	/// </summary>
	public partial class OptionFutureBinomialCall : OptionCall
	{
		#region constructors
		public OptionFutureBinomialCall()
		{
			m_securityType = SecurityType.OPTION_FUTURE_BINOMIAL_CALL;
			m_calculator = new elbeRen.OptionCalcFutureBinomialCall();
            m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}
		
        public OptionFutureBinomialCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
		{
			m_securityType = SecurityType.OPTION_FUTURE_BINOMIAL_CALL;
			m_calculator = new elbeRen.OptionCalcFutureBinomialCall();
            m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
		}

        /// <summary>
        /// Whatever calculator base(rhs) set is replaced here by a new one, so the copy never holds
        /// the calculator instance of rhs.
        /// </summary>
        public OptionFutureBinomialCall(OptionFutureBinomialCall rhs) : base(rhs)
        {
			m_securityType = SecurityType.OPTION_FUTURE_BINOMIAL_CALL;
			m_calculator = new elbeRen.OptionCalcFutureBinomialCall();
            m_calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
        }
		#endregion
		#region cloning

        internal override void WriteBinaryState(BinaryWriter bw) { SaveBinaryWriter(bw, 765557342); }

        #endregion

        /// <summary>
        /// Plain holder of a volatility, a strike and an enabled flag; its internal constructor
        /// keeps creation inside this assembly.
        /// </summary>
        internal sealed class CalcState
        {
            internal double Volatility;
            internal bool IsEnabled;
            internal double Strike;

            internal CalcState()
            {
            }
        }
	}
}
