/*
 * Represents a European vanilla FX call option. Each constructor marks the security as a
 * Black-Scholes FX call and gives the option its own FXOptionCalcVanillaBlackScholesCall
 * calculator. The copy constructor builds a new calculator from the source's calculator while
 * holding the source's lock. Binary state is written through SaveBinaryWriter.
 */
using System.IO;
using galdaLio;
using galdaLio;
using DataFeed;
using elbeRen;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace galdaLio.Options.FX
{
    public partial class FXOptionEuropeanVanillaCall : FXOptionCall
    {
        #region constructors

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public FXOptionEuropeanVanillaCall() : base()
        {
            // This runs after the base constructor, so whatever the base set is replaced and this
            // value is the one the object keeps.
            base.m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_CALL; // Set security type in base.

            this.m_calculator = new FXOptionCalcVanillaBlackScholesCall();
        }

        public FXOptionEuropeanVanillaCall(IDataFeed df, SymbolSelection ss) :
                base(df, ss)
        {
            base.m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_CALL; // Set security type in base.

            m_calculator = new FXOptionCalcVanillaBlackScholesCall();
        }

        public FXOptionEuropeanVanillaCall(FXOptionEuropeanVanillaCall rhs) :
            base(rhs)
        {
            base.m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_CALL; // Set security type in base.

            // Copy the calculator

            if (rhs != null && rhs.m_calculator != null)
            {
                // The source's m_calculatorLock is held during the copy, so no other code holding
                // that lock can run while the copy is made.
                lock (rhs.m_calculatorLock)
                {
                    // The cast throws InvalidCastException if the source holds a calculator of
                    // another type.
                    this.m_calculator = new FXOptionCalcVanillaBlackScholesCall((FXOptionCalcVanillaBlackScholesCall)rhs.m_calculator);
                }
            }
            else
            {
                // A null source, or a source with no calculator, gets a new default calculator.
                this.m_calculator = new FXOptionCalcVanillaBlackScholesCall();
            }
        }

        #endregion

        /// <summary>
        /// Overrides
        /// </summary>
        internal override void WriteBinaryState(BinaryWriter bw)
        {
            // Passes the writer and a fixed integer to SaveBinaryWriter.
            this.SaveBinaryWriter(bw, 127368665);
        }
    }
}
