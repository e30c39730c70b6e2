/*
 * Models an FX European vanilla put priced by a Black-Scholes put calculator. Each constructor
 * sets the Black-Scholes put security type and gives the instance its own calculator. The copy
 * constructor clones the source's calculator under the source's calculator lock, and binary
 * writing delegates to the base writer with this class's constant.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using elbeRen;
using elbeRen.FX;
using elbeRen;
using DataFeed;

namespace galdaLio.Options.FX
{
    public partial class FXOptionEuropeanVanillaPut : FXOptionPut
    {
        #region default constructor
        public FXOptionEuropeanVanillaPut()
        {
            m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_PUT;
            m_calculator = new FXOptionCalcVanillaBlackScholesPut();
        }
        #endregion
        #region custom constructor
        public FXOptionEuropeanVanillaPut(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_PUT;
            m_calculator = new FXOptionCalcVanillaBlackScholesPut();
        }
        #endregion
        #region copy constructor
        public FXOptionEuropeanVanillaPut(FXOptionEuropeanVanillaPut rhs)
            : base(rhs)
        {

            m_securityType = SecurityType.FX_OPTION_BLACKSCHOLES_PUT;

            // A null source or a source without a calculator gets a fresh calculator instead of a
            // clone.
            if ((rhs != null) && (rhs.m_calculator != null))
            {
                object rhsloccalculator = rhs.m_calculatorLock;

                bool rhstaken = false;

                try
                {
                    Monitor.Enter(rhsloccalculator, ref rhstaken);
                    m_calculator = rhs.m_calculator.Clone() as FXOptionCalcVanillaBlackScholesPut;
                }
                finally
                {
                    // The lock is released only if Enter reported it was taken.
                    if (rhstaken)
                    {
                        Monitor.Exit(rhsloccalculator);
                    }
                }
            }
            else
                m_calculator = new FXOptionCalcVanillaBlackScholesPut();
        }
        #endregion
        #region File version 52.7+
        internal override void WriteBinaryState(BinaryWriter bw)
        {
            // Passes this class's fixed integer constant to the shared base writer.
            base.SaveBinaryWriter(bw, 643549868);
        }
        #endregion
    }
}
