/*
 * Turns a chosen instrument into a data-feed symbol for an account, and fetches detailed info for
 * the multiple selection. The fetch gets a completion callback and a cancellation source, and the
 * UI thread pumps messages every 10 ms until that callback sets a flag.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace SymbolSelection
{
  internal sealed partial class SymbolSelectionForm : DataFeed.SymbolSelectionWindow
  {
    private DataFeed.SymbolSelection ResolveSymbol(SaxoBank.SearchInstrumentsDescription selSym,
      SaxoBank.AccountDetails acc)
    {
      // A null selection yields null without calling GetSymbol.
      if (selSym == null)
      {
        return null;
      }

      return selSym.GetSymbol(GridControlSource.DFDataObject, acc);
    }

    private void LoadDetailedSymbols()
    {
      SaxoBank.AccountDetails sel = GridControlSource.cbAccounts.SelectedItem as SaxoBank.AccountDetails;

      Application.UseWaitCursor = true;
      Application.DoEvents();

      try
      {
        // Only the completion callback sets this, and the polling loop below exits only once it is
        // true.
        var threadSafeBool = new calneVo.ThreadSafeBool(false);

        using (var waitHandle = new CancellationTokenSource())
        {
          SaxoBank.SearchInstrumentsDescription.GetDetailedSymbolsInfo(
            this.multipleSelection,
            GridControlSource.DFDataObject,
            sel,
            delegate
            {
              threadSafeBool.Value = true;
            },
            waitHandle);

          int tickCount = Environment.TickCount;

          while (!threadSafeBool.Value)
          {
            // After 30000 ms, cancellation is requested through the token source passed to the
            // fetch.
            if (Environment.TickCount - tickCount > 30000)
            {
              waitHandle.Cancel();
            }

            Application.DoEvents();
            Thread.Sleep(10);
          }
        }
      }
      catch (Exception ex)
      {
        zalneBex.Logger.DFSaxo.Error(ex);
      }
      finally
      {
        // Restores the cursor whether the fetch finished or threw.
        Application.UseWaitCursor = false;
        Application.DoEvents();
      }
    }
  }
}
