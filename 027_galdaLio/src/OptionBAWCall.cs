/*
 * Defines a call option priced by an eawCalcGreeksBAWCall calculator. Each constructor sets the
 * security type, creates a new calculator and subscribes OnExoticAliveChangedHandler to its
 * OnExoticAliveChanged event.
 */
using System.IO;

using elbeRen;
using elbeRen;
using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using galdaLio.Underlyings;

namespace galdaLio
{
  public class OptionBAWCall : OptionCall
  {
    public OptionBAWCall()
    {
      m_securityType = SecurityType.BAWCall;
      Calculator = new eawCalcGreeksBAWCall();
      Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
    }

    public OptionBAWCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
    {
      m_securityType = SecurityType.BAWCall;
      Calculator = new eawCalcGreeksBAWCall();
      Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
    }

    public OptionBAWCall(OptionBAWCall rhs) : base(rhs)
    {
      m_securityType = SecurityType.BAWCall;
      // The calculator is assigned after base(rhs) runs, so any calculator the base copy set is
      // replaced by a fresh default one rather than a clone of rhs's.
      Calculator = new eawCalcGreeksBAWCall();
      Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
    }

    internal override void WriteBinary(BinaryWriter w)
    {
      SaveBinaryWriter(w, 920204962);
    }
  }
}
