/*
 * Defines a European vanilla FX call option. Each constructor sets the security type and attaches
 * a FXOptionCalcVanillaBlackScholesCall calculator. The copy constructor clones the source's
 * calculator when it has one.
 */
using elbeRen;
using elbeRen;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.IO;
using System.Windows.Forms;
using Extensions = beeBaseItems.Extensions;

namespace galdaLio
{
  public class FXOptionEuropeanVanillaCall : FXOptionCall
  {
    public FXOptionEuropeanVanillaCall()
    {
      m_securityType = SecurityType.FXOptionEuropeanVanillaCall;
      Calculator     = new FXOptionCalcVanillaBlackScholesCall();
    }

    public FXOptionEuropeanVanillaCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
    {
      m_securityType = SecurityType.FXOptionEuropeanVanillaCall;
      Calculator = new FXOptionCalcVanillaBlackScholesCall();
    }

    public FXOptionEuropeanVanillaCall(FXOptionEuropeanVanillaCall rhs) : base(rhs)
    {
      m_securityType = SecurityType.FXOptionEuropeanVanillaCall;
      // Cloning gives the copy its own calculator instead of sharing the one in rhs. A null rhs or
      // a null calculator falls back to a new default calculator.
      Calculator = rhs != null && (rhs.Calculator != null) ? (OptionCalc)rhs.Calculator.Clone() : new FXOptionCalcVanillaBlackScholesCall();
    }

    internal override void WriteBinary(BinaryWriter w)
    {
      // This type passes its own integer constant to the shared base writer; OptionBAWCall passes
      // a different one.
      SaveBinaryWriter(w, 127368665);
    }
  }
}
