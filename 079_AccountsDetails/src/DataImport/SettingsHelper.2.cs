/*
 * Finds, loads and shows securities in a grid with market and currency filter combo boxes, and
 * keeps every control change on the UI thread. Loading runs one of two ways: RefreshAsync posts
 * LoadSymbols to the UI thread, or LoadInBackground fills SymbolCache on a worker and marshals
 * each grid and combo step back with Invoke. Both paths refill the combos from SymbolCache, read
 * preloaded securities into the primary grid panel, clear the shared loading flag and then call
 * RunPostLoadingActions.
 */
namespace DataImport;

internal sealed partial class SettingsHelper : DataFeed.SymbolSelectionWindow
{
    private DevComponents.DotNetBar.SuperGrid.GridRow CreateSymbolRow(
      DataFeed.SymbolSelection selection)
    {
      // Despite its name this creates nothing: it returns the first existing grid row whose
      // security id matches the selection, or null when there is no selection, the id is below 1,
      // or no row matches.
      if (AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selection, null, 269, 340))
        return null;
      if (selection.SecurityID < 1)
        return null;
      foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in SymbolDetailsPanel.GetGridRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(AccountTabsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(grid, 257, 'ű'), 778, 839))
      {
        // Elements that are not GridRowExt cannot carry a security id, so they are skipped.
        SymbolManagerConnector.GridRowExt gridRow = element as SymbolManagerConnector.GridRowExt;
        if (gridRow == null)
          continue;
        if (OblaRel.Properties.Resources.GetRowSecurityId<SymbolManagerConnector.GridRowExt>(gridRow, 324, 352) != selection.SecurityID)
          continue;
        return gridRow;
      }
      return null;
    }

    private void RefreshComboBoxes()
    {
      // Off the UI thread, the call is re-queued through OnRefreshRequested, which calls this
      // method again on the UI thread.
      if (this.InvokeRequired)
      {
        OblaRel.frmMIFID2.InvokeOnControl<System.Windows.Forms.Control, System.Delegate>(this, new System.Windows.Forms.MethodInvoker(this.OnRefreshRequested), 270, 372);
        return;
      }
      // Both caches must exist and be non-empty; otherwise the combos keep their current items
      // instead of being cleared.
      if (SymbolCache.marketComboItems == null || SymbolCache.currencyComboItems == null)
        return;
      if (SymbolCache.marketComboItems.Count <= 0 || SymbolCache.currencyComboItems.Count <= 0)
        return;
      try
      {
        // The update is bracketed so the combo does not redraw once per added item.
        OblaRel.Resources.Zenvirel.BeginComboUpdate<System.Windows.Forms.ComboBox>(filterCombos.marketCombo, 'ʈ', 714);
        NameValuePair.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(filterCombos.marketCombo, 53, '=').Clear();
        foreach (beeUI.ComboItem comboItem in SymbolCache.marketComboItems)
          NameValuePair.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(filterCombos.marketCombo, 748, 'ˤ').Add((object) comboItem);
        ButtonStyler.EndComboUpdate<System.Windows.Forms.ComboBox>(filterCombos.marketCombo, '\\', 'H');
        // The currency combo is refilled only after the market combo; an exception in the market
        // step is logged and leaves the currency items unchanged.
        OblaRel.Resources.Zenvirel.BeginComboUpdate<System.Windows.Forms.ComboBox>(filterCombos.currencyCombo, '̄', 838);
        NameValuePair.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(filterCombos.currencyCombo, 799, '̗').Clear();
        foreach (beeUI.ComboItem comboItem in SymbolCache.currencyComboItems)
          NameValuePair.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(filterCombos.currencyCombo, 416, 'ƨ').Add((object) comboItem);
        filterCombos.currencyCombo.EndUpdate();
      }
      catch (System.Exception ex)
      {
        zalneBex.Logger.DFBarChart.Error(ex);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // filterCombos.resource is released only on explicit disposal, not from the finalizer path.
      if (disposing && filterCombos.resource != null)
        filterCombos.resource.Dispose();
      base.Dispose(disposing);
    }

    private void RefreshAsync()
    {
      // BeginInvoke queues LoadSymbols behind this repaint, so the window is drawn before loading
      // runs.
      OblaRel.frmMIFID2.InvokeOnControl<System.Windows.Forms.Control, System.Delegate>(this, new System.Windows.Forms.MethodInvoker(this.UpdateDisplay), 634, 512);
      this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.LoadSymbols));
    }

    private void UpdateDisplay()
    {
      OblaRel.frmMIFID2.RefreshControl<System.Windows.Forms.Control>(this, 760, 650);
      this.Update();
    }

    /// <summary>
    /// Runs on the UI thread and logs the elapsed milliseconds of the whole load through the
    /// stopwatch.
    /// </summary>
    private void LoadSymbols()
    {
      System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
      OblaRel.Resources.Zenvirel.StartStopwatch<System.Diagnostics.Stopwatch>(stopwatch, 230, 221);
      this.RefreshComboBoxes();
      NameValuePair.ReadPreloadedSecurities<DevComponents.DotNetBar.SuperGrid.GridPanel, string>(AccountTabsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(grid, 585, 'ȹ'), OrderEntryPanel.DecodeString(679496543, 0, typeof (CashBalanceView.DelegateCache)), 593, 567);
      // Whether the options checkbox is checked is passed on, so the grid filter follows its
      // current state.
      OrderEntryPanel.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(AccountTabsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(grid, 471, 'Ƨ'), IsCheckedBox<DevComponents.DotNetBar.Controls.CheckBoxX>(filterCombos.optionsCheckBox, 'Ŷ', 307), 813, 769);
      // The loading flag is cleared before RunPostLoadingActions, so those actions see loading as
      // finished.
      StrategyOrderEditor.SetThreadSafeValue<calneVo.ThreadSafeBool>(loading, false, '͌', 850);
      this.RunPostLoadingActions();
      stopwatch.Stop();
      zalneBex.Logger logger = zalneBex.Logger.DFZenvirel;
      string format = OblaRel.Properties.Resources.GetString(null, 'w', 0, 211911830);
      long elapsedTime = stopwatch.ElapsedMilliseconds;
      string str1 = elapsedTime.ToString();
      logger.DebugFormat(format, (object) str1);
    }

    private void LoadInBackground()
    {
      try
      {
        // SymbolCache is filled first because RefreshComboBoxes returns early while its lists are
        // null or empty.
        SymbolCache.LoadAll(true);
        this.RefreshComboBoxes();
        // Invoke blocks this worker until the UI thread has read the securities, which keeps the
        // order of steps.
        OblaRel.frmMIFID2.InvokeOnControl<System.Windows.Forms.Control, System.Delegate>(this, new System.Windows.Forms.MethodInvoker(this.ReadSecurities), 909, 1015);
        // The option filter is applied again to the reloaded rows, on the UI thread.
        this.Invoke(new System.Windows.Forms.MethodInvoker(() => this.SetGridItemsVisible(this.grid.PrimaryGrid.Rows, showOnlyOptions)));
      }
      catch (System.Exception ex)
      {
        SymbolGridControl.LogError<zalneBex.Logger, System.Exception>(StrategyOrderEditor.GetLogger(362, 293), ex, 118, 76);
      }
      // These steps run whether or not the load threw, so the flag, the post-loading actions and
      // the cursor are always reset.
      StrategyOrderEditor.SetThreadSafeValue<calneVo.ThreadSafeBool>(loading, false, 'X', 70);
      this.RunPostLoadingActions();
      this.Invoke(new System.Windows.Forms.MethodInvoker(this.ResetCursor));
    }

    private void ReadSecurities()
    {
      SymbolManagerConnector.UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(AccountTabsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(grid, 257, 'ű'), OrderEntryPanel.DecodeString(679496542, 1, typeof (OblaRel.OblaRel.ResourceAnchor)));
    }

    private void ResetCursor()
    {
      SymbolSelectionForm.ApplyControlFlags<System.Windows.Forms.Control>(filterCombos.filterPanel, true, 972, 1008);
      // Invalidate followed by Update makes the cursor and panel change repaint at once instead of
      // on the next idle paint.
      this.Cursor = OblaRel.Properties.Resources.GetDefaultCursor(310, 'ĝ');
      this.Invalidate();
      this.Update();
    }

    private void ResetGridContent() => AccountTabsControl.ToggleControlVisibility<System.Windows.Forms.Control>(this, '@', 53);

    private void SelectActiveRow()
    {
      ButtonStyler.FocusControl<System.Windows.Forms.Control>(filterCombos.focusControl, '̨', '̯');
      // Focus moves even when no row is remembered; the selection steps below need a row.
      if (filterCombos.selectedRow == null)
        return;
      OrderEntryPanel.SetGridSelected<DevComponents.DotNetBar.SuperGrid.GridContainer>(filterCombos.selectedRow, true, 517, 514);
      // The active cell is set to the row's SYMBOL column before the row is made active and
      // scrolled into view.
      LoginPanel.SetActiveGridCell<DevComponents.DotNetBar.SuperGrid.GridCell, DevComponents.DotNetBar.SuperGrid.GridPanel>(AccountTabsControl.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(grid, 17, 'a'), ButtonStyler.GetRowCell<beeUI.beeSuperGrid, DevComponents.DotNetBar.SuperGrid.GridRow, object>(grid, filterCombos.selectedRow, SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SYMBOL, 376, 260), 'ˋ', 760);
      grid.PrimaryGrid.SetActiveRow(filterCombos.selectedRow);
      filterCombos.selectedRow.EnsureVisible();
    }

    private void OnRefreshRequested()
    {
      this.RefreshComboBoxes();
    }
}
