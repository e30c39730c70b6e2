/*
 * Handles the watchlist grid's context-menu actions and the beta calculation. Each menu handler
 * first copies the selection fields it needs (alert, selected indicator, row tag, selected row)
 * and then calls ClearSelection, so the selection is reset even when the handler returns early.
 * Indicator and alert edits remove the old item and add the edited one back between
 * symbolGrid.BeginUpdate and EndUpdate. CalculateBeta asks for a chart selection, keeps it in
 * dataManagerState, and then refreshes the collected rows on a background task, with a
 * continuation for when the rows are loaded.
 */
using  calneVo            ;
using  lorreRia          ;
using  beeUI                   ;
using  dalmeRel.Resources  ;
using    DataFeed              ;
using    DevComponents.DotNetBar ;
using    DevComponents.DotNetBar.Controls ;
using    DevComponents.DotNetBar.SuperGrid ;
using    Support               ;
using    System                ;
using    System.Collections.Concurrent ;
using    System.Collections.Generic ;
using    System.Drawing.Drawing2D ;
using    System.Globalization  ;
using    System.Linq           ;
using    System.Runtime        ;
using    System.Runtime.CompilerServices ;
using    System.Threading.Tasks ;
using    System.Windows.Forms ;

namespace dalmeRel
  {
  public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
    /// <summary>
    /// Returns without prompting if CollectNestedRowTags leaves e.Rows null or empty. The confirmed
    /// selection is stored in dataManagerState, so the next dialog opens with it. RowStates is a
    /// ConcurrentDictionary because RunRefresh runs on a thread-pool task. OnRowsLoaded is chained
    /// with ContinueWith, which has no continuation options, so it runs after the task ends whether
    /// it succeeded or faulted.
    /// </summary>
    public override void CalculateBeta()
      {
      var e = new InvokeContext();
      e.Owner = this;
      e.Rows = null;
      CollectNestedRowTags(null, ref e.Rows);
      if (e.Rows == null)
        return ;
      if (e.Rows.Count < 1)
        return;
      using (var form = new ChartSelectionForm(dataManagerState.ActiveChartSelection))
        {
        if (ChartSelectionForm.ShowModal<Form>(form, 'Ȗ', 'ȱ') != DialogResult.OK)
            return;
        dataManagerState.ActiveChartSelection = form.GetChartSelection();
        }
      if (ChartSelectionForm.AreChartSelectionsEqual<DataFeed.ChartSelection, DataFeed.ChartSelection>(dataManagerState.ActiveChartSelection, null, '͞', 824))
        return;
      e.RowStates = new ConcurrentDictionary<RowTag, Vector2>();
      Task.Run(new Action(e.RunRefresh)).ContinueWith(new Action<Task>(e.OnRowsLoaded));
      }

    /// <summary>
    /// Resets all five selection fields. Every handler below reads the fields it needs before
    /// calling this, because those fields are null afterwards.
    /// </summary>
    private void ClearSelection()
      {
      alert                    = null ;
      dataManagerState.SelectedIndicator = null;
      rowTag                   = null ;
      indicatorColumn          = null ;
      selectedRow2             = null ;
      }
    /// <summary>
    /// Clears the selection, then calls ChooseColumns.
    /// </summary>
    private void OnResetClicked(object e, System.EventArgs m)
      {
      ClearSelection();
      ChooseColumns();
      }
    private void OnEditIndicatorClicked(object e, System.EventArgs m)
      {
      var val = default(DataManagerScriptedIndicator);
        {
        // The indicator is read before ClearSelection because ClearSelection sets
        // SelectedIndicator to null.
        val = dataManagerState.SelectedIndicator;
        ClearSelection();
        }
      if (val == null)
        return;
      using (var myrow = new frmDataManagerIndicatorParameters2(val))
        {
        // Returning on anything but OK leaves the grid and the indicator untouched.
        if (ChartSelectionForm.ShowModal<Form>(myrow, '«', '\u008C') != DialogResult.OK)
            return;
        symbolGrid.BeginUpdate();
        try
          {
          // The column map is captured before RemoveIndicator. UpdateColumnHeaders then applies it
          // to the edited item. Because of the as-cast, it receives null if the map is not a
          // Dictionary<int, GridColumn>.
          var columns = MapIndicatorColumns(val);
          RemoveIndicator(val, false);
          UpdateColumnHeaders(myrow.IndicatorItem, columns as Dictionary<int, GridColumn>);
          AddIndicator(myrow.IndicatorItem, false);
          }
        catch
          {
          }
        symbolGrid.EndUpdate();
        }
      }
    /// <summary>
    /// Removes the selected indicator, passing true where the edit path passes false. The is-check
    /// also returns when no indicator was selected.
    /// </summary>
    private void OnIndicatorToggled(object e, System.EventArgs m)
      {
      var val = default(DataManagerScriptedIndicator);
        {
        val = dataManagerState.SelectedIndicator;
        ClearSelection();
        }
 if (!(val is DataManagerScriptedIndicator))
          return;
     RemoveIndicator(val, true);
      }
    private void OnEditAlertClicked(object e, System.EventArgs m)
      {
      var val = default(DataManagerAlert);
        {
        val = alert;
        ClearSelection();
        }
      if (!(val is DataManagerAlert))
        return;
      // The dialog is filled from the alert by GetAlert. A null myrow.result after the modal
      // closes is treated as no change.
      using (var myrow = new jallaLix.frmAlertProperties(null, true))
        {
        ControlHelpers.EditAlert<jallaLix.frmAlertProperties, PrinoTec.EasyScript.Alert>
          (myrow, dalmeRel.Resources.ctlChart.GetAlert<DataManagerAlert>(val, 340, 333), val.ShowParametersInTitle, 587, 520);
      ChartSelectionForm.ShowModal<Form>(myrow, 'ʨ', 'ʏ');
      if (myrow.result == null)
          return;
      symbolGrid.BeginUpdate();
          try
            {
            // The old alert is removed before its script and ShowParametersInTitle change, and is
            // added back afterwards. EndUpdate sits in finally, so the grid leaves update mode
            // even if a step throws.
            RemoveAlert(val);
         frmDataManagerIndicatorParameters2.SetAlertScript<DataManagerAlert, PrinoTec.EasyScript.Alert>(val, myrow.result, 743, '˪');
          val.ShowParametersInTitle = ChartSelectionForm.IsCheckBoxChecked<CheckBoxX>(myrow.chkShowParameters, 254, 205);
            AddAlert(val);
            }
            catch
            {
            }
          finally
            {
            symbolGrid.EndUpdate();
            }
        }
      }
    /// <summary>
    /// Removes the selected alert. Nothing happens when no alert is selected.
    /// </summary>
    private void OnAlertSelected(object e, System.EventArgs m)
      {
      var val = default(DataManagerAlert);
        {
        val = alert;
        ClearSelection();
        }
      if (!(val is DataManagerAlert))
        return;
      RemoveAlert(val);
    }
    private void OnProfitLossModeClicked(object e, System.EventArgs m)
      {
      GridContainer myrow      = default;
      object        tag        = default;
        {
        myrow = selectedRow2;
        tag   = rowTag;
        ClearSelection();
        }
      if (tag == null)
        return;
      // switch (0) with only a default case gives a block that break can leave early. The mode is
      // changed only when the sender is a ToolStripMenuItem.
      switch (0)
        {
        default:
        if ((e as ToolStripMenuItem) == null)
            break;
          ((RowTag) tag).PLMode = (ProfitLossCalcMode) dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetToolStripItemTag<ToolStripItem>((ToolStripMenuItem) e, 1001, 'ε');
          SubscribeProfitLoss((GridRow) myrow, true);
          break;
        }
      }
    private void OnRowActionClicked(object e, System.EventArgs m)
      {
      GridContainer myrow = default;
      var         tag              = default(object);
        {
        myrow = selectedRow2;
        tag   = rowTag;
        ClearSelection();
        }
      // Any further step that fails (no chart selection, no symbol selection, no feed, or the
      // feed's editor declining) returns and leaves the row unchanged.
      if (!(tag is RowTag))
        return;
      var rowTagItem = (RowTag) tag;
      if (ChartSelectionForm.AreChartSelectionsEqual<DataFeed.ChartSelection, DataFeed.ChartSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(rowTagItem, 198, 141), null, 'Φ', 960))
        return;
      if (frmDataManagerIndicatorParameters2.AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(rowTagItem, 805, 878).SymbolSelection, null, 'į', 'Ā'))
        return;
      var feed = SettingsForm.GetFeedForSelection<DataFeed.ChartSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(rowTagItem, 847, 772), 575, 520);
      if (feed == null)
        return;
      if (!feed.EditSymbol(frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(rowTagItem, 517, 590).SymbolSelection))
        return;
      // After a successful edit, the Symbol, Description, PointValue and LotSize cells are
      // rewritten. The numbers use InvariantCulture, so 0.5 is shown as "0.5" in every locale.
      SetCellValue((GridRow) myrow, ColumnId.Symbol, ChartSelectionForm.GetSymbolNameOrSector<DataFeed.SymbolSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(rowTagItem, 918, 989).SymbolSelection, 642, 'ˌ'), false);
      SetCellValue((GridRow) myrow, ColumnId.Description, dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetSymbolDescriptor<DataFeed.SymbolSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(rowTagItem, 243, 184).SymbolSelection, 'Ι', 'ϕ'), false);
      SetCellValue((GridRow) myrow, ColumnId.PointValue, rowTagItem.ChartSelection.SymbolSelection.PointValue.ToString(CultureInfo.InvariantCulture), false);
      SetCellValue((GridRow) myrow, ColumnId.LotSize, rowTagItem.ChartSelection.SymbolSelection.LotSize.ToString(CultureInfo.InvariantCulture), false);
      // P/L is resubscribed with false, the row tag is restarted, and the row is redrawn to show
      // the new values.
      SubscribeProfitLoss((GridRow) myrow, false);
      rowTagItem.Start(true);
      myrow.InvalidateRender();
      }
    }
  }
