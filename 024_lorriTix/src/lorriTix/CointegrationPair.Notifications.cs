/*
 * Holds the notification and display helpers of a cointegration pair. A static routine fills the
 * shared ColumnFormats table once, one entry per grid column key, and each entry's value comes
 * from a resource lookup. OpenGridView keeps a single grid window per pair and reuses it.
 * BuildNotification adds the pair's chart periodicity to the timeframe and model texts and hands
 * them to ShowNotification. ShowNotification calls CloseOpenForms to reach the main form's thread
 * only when PairState has no notification object. Each of these methods logs its exceptions to
 * Logger.Overspread instead of passing them to the caller.
 */
using System;
using System.Windows.Forms;
using App.Charting;
using zalneBex;

namespace lorriTix
{
    /// <summary>
    /// Defines a co-integration pair set of statistical results
    /// </summary>
    public partial class CointegrationPair : IDisposable
    {
        /// <summary>
        /// Build the GUI language array for columns
        /// </summary>
        public static void InitNumericFormats()
        {
            // Any exception from a lookup or an Add stops the fill and is only logged, so the
            // table can be left holding the entries added before the failure.
            try
            {
                // The table is shared, so the first call that finds it empty does the filling, and
                // every later call returns here. If a run stopped partway, the count is already
                // above zero, so later calls also return here and never add the missing keys.
                if (ColumnFormats.Count > 0) return;
                // Asset A
                ColumnFormats.Add(TGridColumns.ASSET_A, Resources.Classes.Filters.DecodeCachedString(5, 5, null, 1323792955));

                // Asset B
                ColumnFormats.Add(TGridColumns.ASSET_B, Resources.Classes.Filters.DecodeCachedString(5, 1, null, 1323792955));

                // Each Add pairs one TGridColumns key with the string its resource lookup returns.
                // The three different lookup helpers used in this method can all be mixed freely,
                // since only the returned string is stored.
                ColumnFormats.Add(TGridColumns.COINTEGRATION, Resources.Classes.Filters.DecodeCachedString(3, 2, null, 1323792957));
                ColumnFormats.Add(TGridColumns.CONFIDENCE_LEVEL, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 1, null, 542938086));

                ColumnFormats.Add(TGridColumns.ASSET_A_WEIGHT, Resources.Classes.Filters.DecodeCachedString(1, 2, null, 1323792959));
                ColumnFormats.Add(TGridColumns.ASSET_B_WEIGHT, Resources.Classes.Filters.DecodeCachedString(5, 19, null, 1323792955));

                ColumnFormats.Add(TGridColumns.RATIO, Resources.Classes.Filters.DecodeCachedString(4, 22, null, 1323792954));
                ColumnFormats.Add(TGridColumns.ASSET_A_INDEXED_PRICE, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 3, null, 542938084));
                ColumnFormats.Add(TGridColumns.ASSET_B_INDEXED_PRICE, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 1, null, 542938086));
                ColumnFormats.Add(TGridColumns.ESTIMATED_BARS_TO_ZERO, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542938092));
                ColumnFormats.Add(TGridColumns.BARS_FROM_ZERO, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 6, null, 542938088));
                ColumnFormats.Add(TGridColumns.SPREAD_ZERO_CROSSES, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542938091));

                ColumnFormats.Add(TGridColumns.HISTORICAL_BARS, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 3, null, 542938093));
                ColumnFormats.Add(TGridColumns.MAX_SPREAD_DIVERGENCE, Resources.Classes.Filters.DecodeCachedString(2, 24, null, 1323792956));
                ColumnFormats.Add(TGridColumns.AVERAGE_SPREAD_CROSSING_INTERVAL, Resources.Classes.Filters.DecodeCachedString(3, 25, null, 1323792957));
                ColumnFormats.Add(TGridColumns.ZSCORE_LAST_VALUE, Resources.Classes.Filters.DecodeCachedString(1, 15, null, 1323792959));
                ColumnFormats.Add(TGridColumns.MAX_ZSCORE, Resources.Classes.Filters.DecodeCachedString(2, 30, null, 1323792956));
                ColumnFormats.Add(TGridColumns.MIN_ZSCORE, Resources.Classes.Filters.DecodeCachedString(8, 16, null, 1323792950));

                ColumnFormats.Add(TGridColumns.OPTIMIZED_PL, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 8, null, 542938095));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_DRAWDOWN, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542938082));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_UP_LEVEL, PairChartControl.DecodeString(7, 34843587, 0, typeof(Cointegration.PairSettingsForm)));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_DOWN_LEVEL, PairChartControl.DecodeString(1, 34843589, 0, typeof(ctlSpreadViewStategy.RedrawContext)));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_NUM_TRADES, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542938091));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_BARS_IN_MARKET, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 7, null, 542938089));

                ColumnFormats.Add(TGridColumns.STANDARD_PL, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 6, null, 542938081));
                ColumnFormats.Add(TGridColumns.STANDARD_DRAWDOWN, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542938082));
                ColumnFormats.Add(TGridColumns.STANDARD_UP_LEVEL, PairChartControl.DecodeString(0, 34843588, 13, typeof(ctlCointegrationResult.OnAddToWatchlistDelegate)));
                ColumnFormats.Add(TGridColumns.STANDARD_DOWN_LEVEL, PairChartControl.DecodeString(8, 34843596, 13, typeof(PairSpread)));
                ColumnFormats.Add(TGridColumns.STANDARD_NUM_TRADES, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 4, null, 542938090));
                ColumnFormats.Add(TGridColumns.STANDARD_BARS_IN_MARKET, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 4, null, 542938090));

                ColumnFormats.Add(TGridColumns.ASSET_A_ZSCORE, Resources.Classes.Filters.DecodeCachedString(8, 17, null, 1323792950));
                ColumnFormats.Add(TGridColumns.ASSET_B_ZSCORE, Resources.Classes.Filters.DecodeCachedString(5, 30, null, 1323792955));

                ColumnFormats.Add(TGridColumns.ZSCORE_LAST_CROSS, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 4, null, 542938090));
                ColumnFormats.Add(TGridColumns.ZSCORE_NUM_CROSSINGS, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 8, null, 542938086));
                ColumnFormats.Add(TGridColumns.ZSCORE_DIVERGENCE, Resources.Classes.Filters.DecodeCachedString(1, 12, null, 1323792959));
                ColumnFormats.Add(TGridColumns.ZSCORE_AVERAGE_INTERVAL, Resources.Classes.Filters.DecodeCachedString(3, 18, null, 1323792957));

                ColumnFormats.Add(TGridColumns.PROFIT_RATIO, Resources.Classes.Filters.DecodeCachedString(1, 3, null, 1323792959));
                ColumnFormats.Add(TGridColumns.ZSCORE_DIRECTION, Resources.Classes.Filters.DecodeCachedString(2, 20, null, 1323792956));
                ColumnFormats.Add(TGridColumns.ASSET_A_STARTDATE, Resources.Classes.Filters.DecodeCachedString(1, 0, null, 1323792959));
                ColumnFormats.Add(TGridColumns.ASSET_B_STARTDATE, Resources.Classes.Filters.DecodeCachedString(6, 16, null, 1323792952));
                ColumnFormats.Add(TGridColumns.ASSET_A_LASTPRICE, Resources.Classes.Filters.DecodeCachedString(1, 5, null, 1323792959));
                ColumnFormats.Add(TGridColumns.ASSET_B_LASTPRICE, Resources.Classes.Filters.DecodeCachedString(1, 4, null, 1323792959));
                ColumnFormats.Add(TGridColumns.RSQUARED, Resources.Classes.Filters.DecodeCachedString(0, 22, null, 1323792958));
                ColumnFormats.Add(TGridColumns.STANDARD_AVG_TRADE, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 6, null, 542938081));

                ColumnFormats.Add(TGridColumns.OPTIMIZED_AVG_TRADE, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542938082));
                ColumnFormats.Add(TGridColumns.STANDARD_NUM_WINNING, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 6, null, 542938088));
                ColumnFormats.Add(TGridColumns.STANDARD_NUM_LOSING, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542938091));
                ColumnFormats.Add(TGridColumns.STANDARD_AVG_WINNING, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542938082));
                ColumnFormats.Add(TGridColumns.STANDARD_AVG_LOSING, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 1, null, 542938086));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_NUM_WINNING, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542938091));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_NUM_LOSING, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 3, null, 542938093));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_AVG_WINNING, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 4, null, 542938083));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_AVG_LOSING, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 4, null, 542938083));
                ColumnFormats.Add(TGridColumns.STANDARD_AVG_BARS_TRADE, PairChartControl.DecodeString(4, 34843584, 6, typeof(SpreadStatistics)));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_AVG_BARS_TRADE, PairChartControl.DecodeString(8, 34843596, 8, typeof(BacktestRunner)));
                ColumnFormats.Add(TGridColumns.QQPLOT_AVG_DISTANCE, Resources.Classes.Filters.DecodeCachedString(0, 21, null, 1323792958));
                ColumnFormats.Add(TGridColumns.QQPLOT_QUALITY, PairChartControl.DecodeString(6, 34843586, 1, typeof(Resources.Controls.Common_it)));

                ColumnFormats.Add(TGridColumns.ASSET_A_LAST_BAR_DATETIME, Resources.Classes.Filters.DecodeCachedString(5, 12, null, 1323792955));
                ColumnFormats.Add(TGridColumns.ASSET_B_LAST_BAR_DATETIME, Resources.Classes.Filters.DecodeCachedString(3, 22, null, 1323792957));
                ColumnFormats.Add(TGridColumns.LAST_RECALC_TIME, Resources.Classes.Filters.DecodeCachedString(1, 6, null, 1323792959));
                ColumnFormats.Add(TGridColumns.PAIR_RECALC_STATUS, Resources.Classes.Filters.DecodeCachedString(2, 21, null, 1323792956));
                ColumnFormats.Add(TGridColumns.ZSCORE_STANDARD_DEVIATION, Resources.Classes.Filters.DecodeCachedString(3, 11, null, 1323792957));
                ColumnFormats.Add(TGridColumns.STANDARD_PL_STDDEV, Resources.Classes.Filters.DecodeCachedString(7, 14, null, 1323792953));
                ColumnFormats.Add(TGridColumns.OPTIMIZED_PL_STDDEV, Resources.Classes.Filters.DecodeCachedString(8, 7, null, 1323792950));
                ColumnFormats.Add(TGridColumns.CURRENT_A_PL_PERCENT, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 8, null, 542938107));
                ColumnFormats.Add(TGridColumns.CURRENT_B_PL_PERCENT, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542938097));
                ColumnFormats.Add(TGridColumns.CURRENT_TOTAL_PL_PERCENT, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542938102));
            }
            catch (Exception ex)
            {
                // A failure is only logged, so callers cannot tell whether the table is complete
                // and should not rely on every key being present.
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Open co-integration pair spreadsheet grid
        /// </summary>
        public void OpenGridView()
        {
            // Errors while building or showing the window are logged and swallowed, and GridView
            // may then already hold a window that was never shown.
            try
            {
                // if grid exists bring it to front
                if (GridView != null) GridView.BringToFront();
                else
                {
                    // A new window is created only while GridView is null. Once set, this method
                    // never clears the field, so later calls only bring the same instance to the
                    // front.
                    GridView = new frmSpreadGridView(this);
                    // The grid is drawn from this pair's data before Show, so the window first
                    // appears with its content instead of empty.
                    GridView.RedrawGrid(this);
                    GridView.Show();
                }

            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Finds the main application form and shows the Overspread notification on its thread
        /// </summary>
        private void CloseOpenForms()
        {
            try
            {
                // Form.ActiveForm is null when no form of the application has focus, for example
                // while the user works in another program, which is why a fallback search follows.
                Form mainForm = Form.ActiveForm;

                if (mainForm == null)
                {
                    // The scan does not stop at the first match, so if several open forms carry
                    // the matching Name, the last one in Application.OpenForms is used.
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form != null && form.Name == Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868755982))
                            mainForm = form;
                    }
                }

                // Invoke on a form that is being disposed, or already is, would fail. Returning
                // here makes the call a silent no-op, and nothing is shown.
                if (mainForm == null || mainForm.Disposing || mainForm.IsDisposed)
                    return;

                // Invoke runs ShowOverspreadNotification on the form's UI thread and blocks this
                // thread until it returns. This lets a call from a worker thread reach the
                // controls.
                mainForm.Invoke(new MethodInvoker(ShowOverspreadNotification));
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Funnel to show notification
        /// </summary>
        private void ShowNotification(string symbolA, string symbolB, double zScore, string tf,
            string direction, double lastZscoreCross, string modelName)
        {
            // The two checks are separate on purpose. CloseOpenForms is tried only when no
            // notification object exists, and the second check reads PairState.Notification again,
            // so the notification is shown if that call made one available.
            try
            {
                if (PairState.Notification == null) CloseOpenForms();
                // If PairState.Notification is still null after the UI call, the notification is
                // dropped without any error. RealMarketEnabled is passed along with the caller's
                // values.
                if (PairState.Notification != null)
                    PairState.Notification.ShowNotification(symbolA, symbolB, zScore, tf, direction, lastZscoreCross, modelName, RealMarketEnabled);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }

        }

        /// <summary>
        /// Formats the timeframe and model texts with the pair's periodicity and shows the notification
        /// </summary>
        private void BuildNotification(string symbolA, string symbolB, double zScore, string tf, string dir, double lastZscore, string modelName)
        {
            try
            {
                // chartPeri stays empty when AssetA or its selection is missing, so the
                // notification texts are then formatted with an empty periodicity rather than
                // skipped.
                string chartPeri = string.Empty;
                // The periodicity name comes from the selection's Periodicity and Interval. The
                // two extra numeric arguments are passed through unchanged.
                if (AssetA != null && AssetA.selection != null)
                    chartPeri = Resources.Classes.AssetInternalPosition.GetPeriodicityName(AssetA.selection.Periodicity, AssetA.selection.Interval, 700, 660);
                // The incoming tf is argument 0 and chartPeri is argument 1 of the resource format
                // string. The result replaces tf for the rest of the method.
                tf = string.Format(Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(Properties.Settings), 54064142, null, 1), tf, chartPeri);
                // modelName is rebuilt the same way from a second resource format string, with the
                // original name as argument 0 and chartPeri as argument 1.
                modelName = string.Format(Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(Resources.Forms.MainForm.Scanner_it), 54064136, null, 7), modelName, chartPeri);
                // Only the formatted timeframe and model texts differ from the caller's values.
                // The symbols, the z-score values and the direction pass through unchanged.
                ShowNotification(symbolA, symbolB, zScore, tf, dir, lastZscore, modelName);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Marks the pair as static and drops its results
        /// </summary>
        public void SetAsStaticPair()
        {
            // CalculateGridResults runs while Results still holds its value. Clearing Results
            // first would leave that call with a null Results.
            CalculateGridResults();
            IsStatic = true;
            // After this line the pair keeps only what CalculateGridResults produced, and IsStatic
            // is already true, so readers of the pair see it as static with no results.
            Results = null;
        }
    }
}
