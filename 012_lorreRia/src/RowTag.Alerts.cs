/*
 * Keeps a row's scripted alerts and indicators reachable by ID and turns alert script runs into
 * grid cell values and colors. AddAlert stores an alert in m_Alerts, subscribes to its script
 * signal, registers a notification window in notificationWindows and then runs Calculate.
 * RemoveAlert undoes those steps, and EditAlert chains the two. When a script raises its signal,
 * OnInternalAlertSignal finds or creates the window for the alert name and shows the row's symbol
 * in it. The getters read shared dictionaries and return null or false instead of throwing when
 * any step of the lookup is missing.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using PrinoTec.EasyScript;
using DevComponents.DotNetBar.SuperGrid;
using beeUserFunctionManager;

namespace lorreRia
{
    public partial class RowTag
    {
        #region methods

        /// <summary>
        /// Returns the color style for the indicator output at ColIndex or Null
        /// , so error checking is done by the calling procedure. Tuple
        /// is bar background color, bar font color, bar selected
        /// background, bar selected font color.
        /// </summary>
        /// <param name="ID">IndicatorScriptID</param>
        /// <param name="colIndex">Output Index</param>
        /// <returns>Tuple of Colors</returns>
        public Tuple<Color, Color, Color, Color> GetIndicatorStyle(Guid ID, int colIndex)
        {
            Tuple<Color, Color, Color, Color> ret;
            // The style dictionary is keyed by the indicator ID and output index joined with a
            // pipe, so output 2 looks up "{ID}|2"; entries must be stored in the same format to be
            // found.
            string key = $"{ID}|{colIndex}";
            if (m_indicatorsStyle.TryGetValue(key, out ret))
                return ret;
            return null;
        }
        /// <summary>
        /// Returns a nullable double indicator output on an indicator
        /// </summary>
        /// <param name="indicator">Scripted indicator</param>
        /// <param name="outputIndex">Output Index </param>
        /// <returns>Double</returns>
        public double? GetIndicatorValue(DataManagerScriptedIndicator indicator, int outputIndex)
        {
            if (indicator == null)
                return null;
            // The value comes from the row's own stored indicator with that ID, not from the
            // argument, so an indicator never added to this row yields null.
            if (!m_Indicators.TryGetValue(indicator.ID, out DataManagerScriptedIndicator wtIndic))
                return null;

            if (wtIndic == null)
                return null;
            if (wtIndic.Script == null)
                return null;
            ConcurrentDictionary<int, TaSdkField> results = wtIndic.Script.ResultsIndexed;
            if (results == null)
                return null;
            // A missing output index, a null field or any null step before it all give null, so
            // callers can treat every lookup failure the same way.
            if(!results.TryGetValue(outputIndex, out TaSdkField field))
            {
                return null;
            }
            if (field == null)
                return null;
            return field.Value;
        }
        /// <summary>
        /// Add a watchlist row alert
        /// </summary>
        public void AddAlert(DataManagerAlert alert)
        {
            if (alert == null)
            {
                return;
            }

            // The update delegate keeps the existing entry, so the call acts as get-or-add. The
            // returned value equals this alert only when it was just inserted. If a different
            // alert is already stored under the ID, the method stops here without subscribing or
            // calculating.
            if (m_Alerts.AddOrUpdate(alert.ID, alert, (guid, wia) => { return wia; }) != alert)
                return;

            if (alert.Script != null)
            {
                alert.Script.OnAlertSignal += OnInternalAlertSignal;
                jallaLix.frmSignalNotification frmSignal = new jallaLix.frmSignalNotification();
                string FormKey = $"{alert.Script.identification}";
                // Closing the window removes it from notificationWindows and disposes it, so the
                // next signal for the same key builds a fresh window.
                frmSignal.FormClosing+=(object fSender, System.Windows.Forms.FormClosingEventArgs fSignal)=>{
                if (notificationWindows.TryRemove(FormKey, out var f))
                    {
                        f.Dispose();
                    }
                };
                // If a window already exists for this key, the stored one is kept and the newly
                // built one is disposed at once.
                if (notificationWindows.AddOrUpdate(FormKey, frmSignal, (str, frm) => { return frm; }) != frmSignal)
                    frmSignal.Dispose();
            }
            
            // Calculate is called even when Script is null, but in that case it returns
            // immediately.
            Calculate(alert);
        }
        /// <summary>
        /// Edit. in fact this removes and then adds
        /// </summary>
        public void EditAlert(DataManagerAlert alert)
        {
            // Removal must come first because AddAlert ignores an alert whose ID is already
            // stored.
            RemoveAlert(alert);
            AddAlert(alert);
        }
        /// <summary>
        /// remove the given alert
        /// </summary>
        public void RemoveAlert(DataManagerAlert alert)
        {
            if (alert == null)
                return;

            // Like AddAlert, the handler and window are only touched when alert.Script is set.
            if (alert.Script != null)
            {
                alert.Script.OnAlertSignal -= OnInternalAlertSignal;
                // The key is built the same way as in AddAlert, so the window registered there is
                // found and disposed here.
                if (notificationWindows.TryRemove($"{alert.Script.identification}",out var f))
                {
                    f?.Dispose();
                }
            }
            m_Alerts.TryRemove(alert.ID, out var r);
        }
        /// <summary>
        /// Get the alert signal value, returns false if failed
        /// </summary>
        public bool GetAlertValue(DataManagerAlert alert)
        {
            if (alert == null)
                return false;

            // The result comes from the stored alert with the same ID, not from the argument's own
            // script.
            if (!m_Alerts.TryGetValue(alert.ID, out var wia))
                return false;

            if (wia == null)
                return false;
            if (wia.Script == null)
                return false;
            return wia.Script.Checked;
        }

        private void OnInternalAlertSignal(object sender, AlertEventArgs e)
        {
            string Form_key = $"{e.AlertName}";

            // Windows are keyed by the signal's alert name. A missing one is created on demand
            // with the same close-and-remove handler used in AddAlert.
            if (!notificationWindows.TryGetValue(Form_key, out var frm))
            {
                frm = new jallaLix.frmSignalNotification();
                frm.FormClosing += (object fSender, System.Windows.Forms.FormClosingEventArgs fSignal) => {
                    if (notificationWindows.TryRemove(Form_key, out var f))
                    {
                        f.Dispose();
                    }
                };
                // When another window already holds the key, this one is disposed and the signal
                // is not shown.
                if (notificationWindows.AddOrUpdate(Form_key, frm, (str, f) => { return f; }) != frm)
                {
                    frm.Dispose();
                    frm = null;
                }
            }
            if (frm == null)
                return;
            frm.Alert(ChartSelection.SymbolSelection.Name, e.AlertName);
           
        }
        /// <summary>
        /// Calcluate the watchlist item alert
        /// </summary>
        public void Calculate(DataManagerAlert alert)
        {
            if (alert == null)
                return;

            if (alert.Script == null)
                return;

            // The script runs over this row's bars, so they are assigned before RunScript.
            alert.Script.m_records = m_Bars;
            GridCell ScriptCell = null;

            if (alert.Cell2 != null)
            {
                // The target cell is in the column whose Tag is an alert with the same ID, on the
                // row that holds Cell2. If no such column exists, the script still runs but
                // nothing is painted.
                foreach (GridColumn column in alert.Cell2.GridPanel.Columns)
                {
                    if ((column.Tag is DataManagerAlert columnAlert) == false)
                        continue;

                    if (columnAlert.ID != alert.ID)
                        continue;

                    ScriptCell = alert.Cell2.GridRow.Cells[column];
                    break;
                }
            }
            
            if (alert.Script.RunScript(UserFunctionManager.Instance) == false)
            {
                if (ScriptCell == null)
                    return;

                // The cell shows whether RunScript returned true: false gets a red background and
                // white text, true gets lime and black text. Both default and selected styles are
                // set so that selecting the row does not hide the result.
                ScriptCell.Value = false;
                ScriptCell.CellStyles.Default.Background.Color1 = Color.Red;
                ScriptCell.CellStyles.Default.Background.Color2 = Color.Red;
                ScriptCell.CellStyles.Default.TextColor = Color.White;
                ScriptCell.CellStyles.Selected.Background.Color1 = Color.Red;
                ScriptCell.CellStyles.Selected.Background.Color2 = Color.Red;
                ScriptCell.CellStyles.Selected.TextColor = Color.White;
                return;
            }
            if (ScriptCell == null)
                return;

            
            ScriptCell.Value = true;

            ScriptCell.CellStyles.Default.Background.Color1 = Color.Lime;
            ScriptCell.CellStyles.Default.Background.Color2 = Color.Lime;
            ScriptCell.CellStyles.Default.TextColor = Color.Black;
            ScriptCell.CellStyles.Selected.Background.Color1 = Color.Lime;
            ScriptCell.CellStyles.Selected.Background.Color2 = Color.Lime;
            ScriptCell.CellStyles.Selected.TextColor = Color.Black;
        }

        /// <summary>
        /// Disables money management. The amounts become NaN as unset markers, the running profit
        /// returns to zero, and MaxProfit starts at negative infinity so any real value compares
        /// greater.
        /// </summary>
        private void ClearMoneyManagement()
        {
            MoneyManagementEnabled.Value = false;
            TakeProfitAmount.Value = double.NaN;
            StopLossAmount.Value = double.NaN;
            TrailingStopAmount.Value = double.NaN;
            TrailingStopRiskPercent.Value = double.NaN;
            CurrentProfitLoss.Value = 0.0;
            MaxProfit.Value = double.NegativeInfinity;
        }
        #endregion methods
    }
}
