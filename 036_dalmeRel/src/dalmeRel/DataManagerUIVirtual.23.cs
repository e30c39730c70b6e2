/*
 * Adds correlation and beta actions to the watchlist grid control, plus handlers for column and
 * indicator events. OpenCorrelation checks the shortest bar history across the selection and opens
 * a correlation window over the items with enough bars. CalculateBeta asks for a chart selection,
 * then runs a background scan whose results go into a shared per-item cache before a refresh
 * message is posted. RefreshGridRows writes per-item value pairs into matching grid rows.
 * ClearSelection resets the selection fields, so handlers that need the current indicator read it
 * first.
 */
namespace dalmeRel
{
    using calneVo;
    using beeCorrelation;
    using lorreRia;
    using zalneBex;
    using veltaNix;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.SuperGrid;
    using Support;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        public override void OpenCorrelation()
        {
            // The minimum returned below is int.MaxValue when an item is still downloading or no
            // item qualified, and int.MinValue after an exception; the latter falls into the
            // below-three error branch.
            if (selectedItems == null)
                return;
            int minimum = GetMinimumWatchlistValue();
            if (minimum == int.MaxValue)
            {
                ControlHelpers.ShowWarning<IWin32Window, string, string>(Resources.DataManagerUI2.LocalizedText76(), Resources.DataManagerUI2.LocalizedText75(), true, null, 280, 371);
                return;
            }
            // At least three bars are required. For example, bar counts of 120, 80 and 200 give a
            // minimum of 80, which passes.
            if (minimum < 3)
            {
                ProgressForm.ShowErrorDialog<string, string, IWin32Window>(Resources.DataManagerUI2.LocalizedText78(), Resources.DataManagerUI2.LocalizedText77(), true, null, 'ü', 'º');
                return;
            }
            List<string> stringList = new List<string>();
            Dictionary<string, BarSerie> items = new Dictionary<string, BarSerie>();
            foreach (object obj in selectedItems)
            {
                if (obj is WatchlistItem)
                {
                    // Items whose chart selection, or its symbol selection, compares equal to null
                    // are skipped.
                    if (ChartSelectionForm.AreChartSelectionsEqual<ChartSelection, ChartSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<WatchlistItem>(obj as WatchlistItem, 341, 312), null, 'ɥ', 515))
                        continue;
                    if (frmDataManagerIndicatorParameters2.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<WatchlistItem>(obj as WatchlistItem, 226, 143).SymbolSelection, null, '\0', '/'))
                        continue;
                    string index = ChartSelectionForm.GetSymbolNameOrSector<SymbolSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<WatchlistItem>(obj as WatchlistItem, 203, 166).SymbolSelection, 164, 'ê');

                    // The dictionary is keyed by symbol name or sector, so a second item with an
                    // already accepted name is ignored.
                    if (!items.ContainsKey(index))
                    {
                        BarSerieInterface bsi = SettingsForm.GetBarSerie(Resources.DataManagerUI2.GetHistoryContextId<WatchlistItem>(obj as WatchlistItem, 510, 'Ə'), 987, 'β');

                        // A series is accepted only if it is a concrete BarSerie whose counted
                        // bars reach the selection-wide minimum; otherwise its name is kept for
                        // the notice below.
                        if (bsi is BarSerie && frmDataManagerIndicatorParameters2.CountBarSeries<BarSerieInterface>((BarSerie)bsi, 346, 'Ć') >= minimum)
                        {
                            items.Add(index, (BarSerie)bsi);
                        }
                        else
                        {
                            stringList.Add(ChartSelectionForm.GetSymbolNameOrSector<SymbolSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<WatchlistItem>(obj as WatchlistItem, 860, 817).SymbolSelection, 217, '\u0097'));
                        }
                    }
                }
            }
            // The window opens even when every item was rejected, and before the notice is shown.
            new frmCorrelation(items).Show();
            if (stringList.Count <= 0)
                return;
            // The notice lists the rejected names joined with a decoded separator into the
            // formatted localized text.
            beeDialogs.ShowTaskMessage(Resources.DataManagerUI2.LocalizedText73(), string.Format(Resources.DataManagerUI2.LocalizedText72(), (object)string.Join(Resources.DataManager.DecodeString(7, 94397489, 4), (IEnumerable<string>)stringList)), true, (IWin32Window)null);
        }

        public override void CalculateBeta()
        {
            if (selectedItems == null)
                return;
            if (selectedItems.Count < 1)
                return;
            // The state object carries the owner, a set copy of the selection (duplicates
            // collapse) and, later, the result cache that the background scan works with.
            CorrelationState data = new CorrelationState();
            data.Owner = this;
            data.Items = new HashSet<WatchlistItem>(selectedItems);
            using (ChartSelectionForm chartSelectionForm = new ChartSelectionForm(chartSelection2))
            {
                if (ChartSelectionForm.ShowModal<Form>(chartSelectionForm, 'ʲ', 'ʕ') != DialogResult.OK)
                    return;
                // Keeping the chosen selection in the field makes it the starting value the next
                // time this dialog opens.
                chartSelection2 = chartSelectionForm.GetChartSelection();
            }
            if (ChartSelectionForm.AreChartSelectionsEqual<ChartSelection, ChartSelection>(chartSelection2, null, 'ͪ', 780))
                return;
            data.CellCache = new ConcurrentDictionary<WatchlistItem, Vector2>();
            // ScanItems runs as a task, and PostRefreshMessage is chained as a continuation, so it
            // runs only after the scan has finished.
            frmDataManagerIndicatorParameters2.RunTask<System.Action>(new System.Action(data.ScanItems), 'ˠ', 705).ContinueWith(new System.Action<System.Threading.Tasks.Task>(data.PostRefreshMessage));
        }

        private void RefreshGridRows(System.Collections.Concurrent.ConcurrentDictionary<WatchlistItem, Vector2> hashDictionary)
        {
            // Nothing is done for a missing or empty result set, or when either control-state
            // check returns true.
            if (hashDictionary == null)
                return;
            if (hashDictionary.Count < 1)
                return;
            if (Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(this, 'ͽ', '̢'))
                return;
            if (SettingsForm.IsControlReady<Control>(this, 59, 'p'))
                return;
            // The three result columns are shown before any row is updated.
            ShowColumn((ColumnId)43);
            ShowColumn((ColumnId)44);
            ShowColumn((ColumnId)45);
            foreach (KeyValuePair<WatchlistItem, Vector2> current in hashDictionary)
            {
                object key = current.Key;
                if (key is WatchlistItem)
                {
                    GridRow gridRow;
                    // Items with no row in the grid lookup are skipped.
                    if (!gridHost.RowLookup.TryGetValue(key as WatchlistItem, out gridRow))
                        gridRow = (GridRow)null;
                    if (gridRow != null)
                    {
                        Vector2 value = current.Value;
                        // X is always stored as the beta, while Y is stored as the correlation
                        // only when it passes the input check, so an invalid Y leaves the previous
                        // correlation in place.
                        Resources.frmWatchlistLoadFromPortfolio.SetWatchlistBeta<WatchlistItem>((WatchlistItem)key, value.X, 'ˊ', 'ʩ');
                        if (Resources.DataManager.IsValidPriceInput(value.Y, '̱', '͞'))
                            Resources.DataManagerUI2.SetCorrelation<WatchlistItem>((WatchlistItem)key, value.Y, 351, 264);
                        gridRow.InvalidateRender();
                    }
                }
            }
            // Column widths are reapplied once, after all rows are updated.
            ApplyColumnWidth();
        }

        private int GetMinimumWatchlistValue()
        {
            int minimum = int.MaxValue;
            try
            {
                foreach (object dataManagerWatchlistItem in selectedItems)
                {
                    if (dataManagerWatchlistItem is WatchlistItem)
                    {
                        // One downloading item stops the whole scan and returns int.MaxValue,
                        // which the caller treats as not ready.
                        if (frmDataManagerIndicatorParameters2.IsItemDownloading<WatchlistItem>(dataManagerWatchlistItem as WatchlistItem, 929, 962))
                            return int.MaxValue;
                        // The running minimum starts at int.MaxValue and drops to each item's
                        // effective bar count in turn.
                        minimum = Properties.Resources.MinOfValues(minimum, Resources.ctlChart.GetEffectiveBarsCount<WatchlistItem>((WatchlistItem)dataManagerWatchlistItem, 524, 539), 841, 828);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return int.MinValue;
            }
            return minimum;
        }

        private void ClearSelection()
        {
            currentAlert = (DataManagerAlert)null;
            indicator = null;
            currentItem = (WatchlistItem)null;
            gridHost.SortColumn = null;
            this.currentRow = (GridRow)null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnColumnsChanged(object sender, EventArgs e)
        {
            // The selection is reset before the columns are chosen again.
            ClearSelection();
            ChooseColumns();
        }

        private void OnEditIndicatorClicked(object sender, EventArgs e)
        {
            // The indicator is captured first because ClearSelection sets the field to null.
            DataManagerIndicator indicator = this.indicator;
            ClearSelection();
            if (indicator is DataManagerScriptedIndicator)
            {
                using (frmDataManagerIndicatorParameters2 indicatorParameters2 = new frmDataManagerIndicatorParameters2((DataManagerScriptedIndicator)indicator))
                {
                    if (ChartSelectionForm.ShowModal<Form>(indicatorParameters2, '˵', '˒') == DialogResult.OK)
                    {
                        // The grid is refreshed before and after the indicator is reattached and
                        // re-added.
                        ControlHelpers.RefreshGrid<SuperGridControl>(gridHost.MainGrid, 678, 'ʻ');
                        try
                        {
                            AttachIndicator(indicator as DataManagerScriptedIndicator, true);
                            AddIndicator(indicatorParameters2.IndicatorItem, true);
                        }
                        catch
                        {
                        }
                        ControlHelpers.RefreshGrid<SuperGridControl>(gridHost.MainGrid, 863, '́');
                    }
                }
            }
        }

        private void OnIndicatorDoubleClicked(object sender, EventArgs e)
        {
            // The indicator is read before ClearSelection clears the field, and only scripted
            // indicators are reattached.
            DataManagerIndicator indicator = this.indicator;
            ClearSelection();
            if (!(indicator is DataManagerScriptedIndicator))
                return;
            AttachIndicator(indicator as DataManagerScriptedIndicator, true);
        }
    }
}
