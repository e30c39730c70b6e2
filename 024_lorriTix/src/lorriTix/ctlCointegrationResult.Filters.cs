/*
 * Handles the grid's context-menu actions and the life cycle of the result filters: setting them,
 * showing the filters form, running the calculation, and loading and saving them to a file. State
 * shared across the methods is m_filters, the missing-data flag m_filterHistoricalDataWarning, the
 * Pairs list, _filteredResults and ColumnHelper, the filters form, which is created on first use.
 * Most public entry points compare the current managed thread ID with m_guiThreadID and re-run
 * themselves through Invoke. They return without doing anything when InvokeRequired is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using zalneBex;
using beeHistoricalData;
using beeSettings;
using calneVo;
using App.Charting;

namespace lorriTix
{
    public partial class ctlCointegrationResult : UserControl
    {
        #region ContextMenu events

        /// <summary>
        /// Walks the selected rows and, for each row whose Tag is a CointegrationPair with both the
        /// AssetA and Actions selections set, raises the add-to-watchlist event twice, AssetA
        /// first. A row that fails any check is skipped whole, so this never adds only one side of
        /// a pair.
        /// </summary>
        private void OnAddToWatchlistClicked(object sender, EventArgs e)
        {
            CointegrationPair pair = null;

            foreach (GridRow g in grd.PrimaryGrid.GetSelectedRows())
            {
                if (g == null)
                    continue;

                pair = g.Tag as CointegrationPair;

                if (pair == null || pair.AssetA == null || ChartSelection.Equals(pair.AssetA.selection, null))
                    continue;

                if (pair.Actions == null || ChartSelection.Equals(pair.Actions.selection, null))
                    continue;

                FireOnAddToWatchlist(pair.AssetA.selection);
                FireOnAddToWatchlist(pair.Actions.selection);
            }
        }

        /// <summary>
        /// Raises onOpenAlertsSettings with this control as the argument, only when a handler is
        /// attached.
        /// </summary>
        private void OpenAlertsSettings(object sender, EventArgs e)
        {
            if (onOpenAlertsSettings != null)
                onOpenAlertsSettings(this);
        }

        /// <summary>
        /// Acts on the pair from GetPair and does nothing if that pair or either invalid-data list
        /// is null.
        /// </summary>
        private void ShowInvalidSerieWarning(object sender, EventArgs e)
        {
            var currentPair = GetPair();
            if (currentPair == null || currentPair.invalidSerie0Data == null || currentPair.invalidSerie1Data == null)
                return;

            // If the two lists together hold at least one entry (for example 0 + 2 = 2), a task
            // dialog is shown and no chart opens. The spread form opens only when both lists are
            // empty.
            if (currentPair.invalidSerie0Data.Count + currentPair.invalidSerie1Data.Count >= 1)
            {
                lorriTix.Resources.Controls.ctlCointegrationMonitor.ShowTaskDialog(
                    lorriTix.Resources.Controls.ctlCointegrationResult.GetTextAg(),
                    string.Format(lorriTix.Resources.Controls.ctlCointegrationResult.GetTextAf(), currentPair),
                    true,
                    (IWin32Window)null);
                return;
            }

            // The form is shown modeless, and HandleFormClosed receives its close event.
            PairSpreadForm frmChart = new PairSpreadForm(currentPair);
            frmChart.FormClosed += new FormClosedEventHandler(HandleFormClosed);
            frmChart.Show();
        }
        #endregion

        protected void MnuFilters_Click(object sender, EventArgs e)
        {
            ShowFilters();
        }

        /// <summary>
        /// False when no Filters object exists; otherwise the Filters object decides.
        /// </summary>
        public bool HasFilters() { return m_filters != null && m_filters.HasFilters(); }
        
        public void SetFilters(Filters filters, bool immediateCalculation)
        {
            // A null argument is replaced with an empty Filters, so m_filters is non-null after
            // this call.
            m_filters = (filters != null) ? filters : new Filters();

            // When requested, the calculation runs before the filters form receives the new
            // filters.
            if (immediateCalculation)
                CalculateFilters();

            if (ColumnHelper != null)
                ColumnHelper.ApplyFilters(m_filters);
        }
        public void ShowFilters()
        {
            if (this.InvokeRequired)
                return;

            if (m_guiThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(ShowFilters));
                return;
            }

            // The form is built on first use.
            if (this.ColumnHelper == null)
                CreateFiltersForm();

            ColumnHelper.SortBySymbol();
            ColumnHelper.Show();
            ColumnHelper.BringToFront();
            this.Invalidate();
            this.Refresh();
            
            // If no filter result exists yet, filtered equals the total, so 40 pairs show as 40 of
            // 40.
            int count;
            if (Pairs == null)
                count = 0;
            else
                count = Pairs.Count;

            int filtered;
            if (_filteredResults == null)
                filtered = count;
            else
                filtered = _filteredResults.Count;

            var msg = string.Format(lorriTix.Resources.Classes.Filters.GetLocalizedCaption(), filtered, count);
            ColumnHelper.SetStatusText(msg);
        }

        
        public void CalculateFilters()
        {
            // Si no es el thread de la interfaz, llamarme de nuevo de manera atómica.
            if (this.InvokeRequired)
                return;

            if (m_guiThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(CalculateFilters));
                return;
            }

            // Without filters, the grids are filled unfiltered and nothing is calculated.
            if (m_filters == null)
            {
                Logger.Overspread.Error("No implementation found for DelegateFilterCalculation");
                FillGrids();
                return;
            }

            // Filtering callbacks
            CointegrationResultForm.CalculateStartHandler startCallback = null;
            CointegrationResultForm.CalculateEndHandler endCallback = null;
            CointegrationResultForm.CalculateFilterHandler filterCallback = null;
            CointegrationResultForm.CalculateStepHandler stepCallback = null;

            // Progress and status callbacks are wired to the form only while it is visible;
            // otherwise nulls are passed and the calculation reports nowhere.
            if (ColumnHelper != null && ColumnHelper.Visible)
            {
                startCallback = ColumnHelper.UpdateStatus;
                endCallback = ColumnHelper.UpdateProgress;
                filterCallback = ColumnHelper.EnableControls;
                stepCallback = ColumnHelper.SetStatusText;
            }

            // OnFiltered receives the results, and the missing-data flag controls whether pairs
            // with missing historical data are filtered.
            m_filters.Calculate(
                Pairs, 
                m_filterHistoricalDataWarning, 
                OnFiltered, 
                startCallback, 
                endCallback, 
                filterCallback, 
                stepCallback);
            
            // The delegate is copied to a local first, so the null check and the call use the same
            // value.
            var d = calculation.ClickHandler;
            if (d != null)
                d(this, System.EventArgs.Empty);
        }

        public void FilterPairsWithMissingData(bool filter)
        {
            if (this.InvokeRequired)
                return;

            if (m_guiThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new MethodInvoker(() => FilterPairsWithMissingData(filter)));
                return;
            }

            // The flag is stored before recalculating, so the new setting takes effect at once.
            m_filterHistoricalDataWarning = filter;
            CalculateFilters();
        }

        public void LoadFilters(string fileName, bool showFiltersWindow = true)
        {
            if (this.InvokeRequired)
                return;

            if (m_guiThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => LoadFilters(fileName, showFiltersWindow)));
                return;
            }

            try
            {
                // Nothing is loaded while no Filters object exists.
                if (m_filters == null)
                    return;

                TFilterElementList filters = TFilterElementList.LoadFromFile(fileName);
                // If the file yields null, the current filter list is kept.
                if (filters != null)
                    m_filters.filters = new List<TFilterElement>(filters);

                if (showFiltersWindow)
                    ShowFilters();
            }
            catch (Exception ex)
            {
                // Any load failure is reported through FireDisplayInfo and not rethrown.
                FireDisplayInfo("Load filters failed: " + ex.ExtendedMessage());
            }
        }

        public void SaveFilters(string fileName)
        {
            // The condition is true only when both m_filters and its filter list are non-null.
            if (!(m_filters == null || (m_filters != null && m_filters.filters == null)))
            {
                var filters = new TFilterElementList(m_filters.filters);
                filters.SaveToFile(fileName);
                return;
            }

            // When there is nothing to save, an error is logged, with the last load/save exception
            // attached if it is an Exception.
            object lastError = lorriTix.Resources.Classes.AssetInternalPosition.GetLastLoadSaveException();
            if (lastError is Exception)
                Logger.Overspread.Error("No filters defined. Exception: " + (lastError as Exception).ExtendedMessage());
            else
                Logger.Overspread.Error("No filters defined. Nulls: ");
        }
        
        protected void CreateFiltersForm()
        {
            // Si no es el thread de la interfaz, llamarme de nuevo de manera atómica.
            if (m_guiThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(CreateFiltersForm));
                return;
            }

            // Copies the grid's current columns so the form receives its own list.
            List<GridColumn> colls = new List<GridColumn>();
            foreach (GridColumn item in grd.PrimaryGrid.Columns)
                colls.Add(item);

            // The form shares Pairs, this control and the current m_filters, and OnFiltersSave is
            // called when filters are saved from it.
            ColumnHelper = new CointegrationResultForm(colls, Pairs, this, m_filters);
            ColumnHelper.AddFiltersSavedHandler(OnFiltersSave);
        }
    }
}
