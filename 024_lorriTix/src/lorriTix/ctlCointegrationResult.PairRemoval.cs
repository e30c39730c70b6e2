using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using lorriTix.Classes;
using lorriTix.Forms;
using lorriTix.Resources.Controls;
using beeUI;

namespace lorriTix
{
  public partial class ctlCointegrationResult : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Metoda wywoływana przez wyszukiwarkę zawierająca listę wierszy wyfiltrowanych.
    /// Metoda zmienia zawartość gridu wyników.
    /// </summary>
    /// <param name="filteredRows">
    /// Lista wyfiltrowanych wierszy.
    /// </param>
    public void OnFiltered(List<CointegrationPair> filteredRows)
    {
      // Grid changes must run on the GUI thread; from any other thread the update is marshalled
      // there and this call returns without touching the grid directly.
      if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
      {
        MethodInvoker method = delegate ()
        {
          // Assigned inside the delegate so the list swap and the re-sort happen together on the
          // GUI thread.
          _filteredResults = filteredRows;
          Grd_SortChanged(this, new GridEventArgs(grd.PrimaryGrid));
          FillGrids();
        };

        // A failed marshal, for example once the control's handle is gone, is swallowed, so the
        // filtered list is simply not applied.
        try
        {
          forms.Common.Controls_Invoke(this, method);
        }
        catch (Exception)
        {
        }
        return;
      }

      _filteredResults = filteredRows;
      Grd_SortChanged(this, new GridEventArgs(grd.PrimaryGrid));

      // Both paths refill the grid with FillGrids after the re-sort.
      FillGrids();
    }

    /// <summary>
    /// PublicSymmol zdarzenia <see cref="onFiltersSave"/>. Wywoływane przy wysyłaniu wiadanomości z prośbą o zapis ustawień filtrów.
    /// </summary>
    /// <param name="sender">
    /// Obiekt żądający zapisu.
    /// </param>
    public void OnFiltersSave(ctlCointegrationResult sender)
    {
      onFiltersSave?.Invoke(sender);
    }

    /// <summary>
    /// Funkcja wywoływana w reakcji na kliknięcie menu remove pair dla wszystkich zaznaczonych wierszy.
    /// </summary>
    /// <param name="sender">
    /// Kontrolka wywołująca zdarzenie.
    /// </param>
    /// <param name="e">
    /// Argumenty zdarzenia.
    /// </param>
    protected void MnuRemovePair_Click(object sender, System.EventArgs e)
    {
      RemovePair();
    }

    /// <summary>
    /// Usunięcie z grida zaznaczonych wierszy.
    /// </summary>
    public virtual void RemovePair()
    {
      if (grd.PrimaryGrid.GetSelectedRows().Count < 0)
      {
        return;
      }
      // Confirmation is asked only when more than one row is selected; a single row is removed at
      // once.
      if (grd.PrimaryGrid.GetSelectedRows().Count > 1)
      {
        // The dialog's result is compared with 100; any other answer cancels the whole removal.
        if (Bee.Definitions.Forms.MessageBox.ShowQuestion(Resources.Controls.ctlCointegrationResult.GetTextI(), string.Format(Resources.Controls.ctlCointegrationResult.GetTextG(), grd.PrimaryGrid.GetSelectedRows().Count), new string[] { Resources.Controls.ctlCointegrationResult.GetTextJ(), Resources.Controls.ctlCointegrationResult.GetTextH() }, null, Language.Current.GetButtonString(Bee.Definitions.Forms.ButtonNames.Yes), Language.Current.GetButtonString(Bee.Definitions.Forms.ButtonNames.No), false, Language.Current.GetString(ctlCointegrationResult_it.RemovePairQuestionTitle)) != 100)
        {
          return;
        }
      }

      foreach (GridRow item in grd.PrimaryGrid.GetSelectedRows())
      {
        CointegrationPair pair = item.Tag as CointegrationPair;
        if (pair != null)
        {
          // Listeners are told about the pair before it leaves the local lists and is stopped.
          onRemovePair?.Invoke(pair);

          if (Pairs != null)
          {
            Pairs.Remove(pair);
          }

          if (_filteredResults != null)
            _filteredResults.Remove(pair);

          // Unhooking these handlers keeps a stopped pair from calling back into this control.
          pair.OnGetCalculationType -= OnGetCalculationType;
          pair.OnRedraw -= OnPairRedraw;
          pair.Stop();
        }
      }

      // The sort is reapplied once after all removals, then the grid is refilled from the reduced
      // lists.
      Grd_SortChanged(this, new GridEventArgs(grd.PrimaryGrid));
      FillGrids();
    }

    /// <summary>
    /// Funkcja konstruująca gird wyników.
    /// Metoda tworzy zestaw wszystkich możliwych kolumn i ustawia sposób sortowania gridu oraz ustawia wiersze arzywiste.
    /// </summary>
    protected void CreateColums(GridPanel panel)
    {
      panel.ShowTreeButtons = false;
      panel.ShowTreeLines = false;

      panel.ShowRowGridIndex = false;

      _MyColumns.Clear();
      // The list is rebuilt from the full set of available columns, and the grid's columns are
      // created from it.
      _MyColumns = GetAllAvailableColums();
      GenericColumnTag.CreateColumns(grd.PrimaryGrid, _MyColumns, Font);
      panel.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
      panel.EnableRowFiltering = true;
      // Frozen columns keep their creation order at the left edge.
      for (int i = 0; i < panel.FrozenColumnCount; i++)
      {
        panel.Columns[i].DisplayIndex = i;
      }

      foreach (GridColumn column in grd.PrimaryGrid.Columns)
      {
        column.ColumnSortMode = ColumnSortMode.Multiple;
        column.SortCycle = SortCycle.AscDesc;
        column.SortIndicator = SortIndicator.Auto;
      }
    }
  }
}
