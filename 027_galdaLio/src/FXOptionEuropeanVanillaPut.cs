/*
 * Models a European vanilla FX put. Each constructor sets the put security type and gives the
 * option a Black-Scholes put calculator. The copy constructor reuses a clone of the source's
 * calculator when one exists. Binary output goes through the base writer with a fixed integer.
 */
using System.IO;
using System.Numerics;
using DataFeed;
using elbeRen.FX;
using elbeRen;

namespace galdaLio
{
    public class FXOptionEuropeanVanillaPut : FXOptionPut
    {
        public FXOptionEuropeanVanillaPut() :
            base()
        {
            // Assigned in the body, after the base constructor has run, so this type's value
            // replaces whatever the base set.
            m_securityType = SecurityType.FXOPTION_EUROPEAN_VANILLA_PUT;
            Calculator = new FXOptionCalcVanillaBlackScholesPut();
        }
        public FXOptionEuropeanVanillaPut(IDataFeed df, SymbolSelection ss) :
            base(df, ss)
        {
            m_securityType = SecurityType.FXOPTION_EUROPEAN_VANILLA_PUT;
            Calculator = new FXOptionCalcVanillaBlackScholesPut();
        }
        public FXOptionEuropeanVanillaPut(FXOptionEuropeanVanillaPut rhs) :
            base ((FXOptionPut)rhs)
        {
            m_securityType = SecurityType.FXOPTION_EUROPEAN_VANILLA_PUT;
            // A null rhs, or one with no calculator, falls back to a new put calculator.
            if (rhs != null && rhs.Calculator != null)
                Calculator = (FXOptionCalcVanillaBlackScholes)rhs.Calculator.Clone();
            else
                Calculator = new FXOptionCalcVanillaBlackScholesPut();
        }
        internal override void WriteBinary(BinaryWriter wrtr)
        {
            SaveBinaryWriter(wrtr, 643549868);
        }
    }
}
