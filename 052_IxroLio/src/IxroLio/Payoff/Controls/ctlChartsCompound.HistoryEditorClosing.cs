/*
 * Clears the stored history editor reference once that editor form begins closing.
 */
using System.Windows.Forms;

namespace IxroLio.Payoff.Controls
{
  public partial class ctlChartsCompound : UI.AbstractPartControl
  {
    private void HistoryDataEditor_FormClosing(object sender, FormClosingEventArgs e)
    {
      historyDataEditor = null;
    }
  }
}
