/*
 * Hosts a chart's alert list. Alerts come from a properties dialog or a saved identification file
 * and are kept twice: as checked ListView items with the Alert in Tag, and in a dictionary keyed
 * by AlertName. BuildAlertSummary runs each checked alert's script at most once per throttle
 * interval and joins the names of those that fire. NotifyAlert turns that text into timestamped
 * messages that Previous/Next page through, unchecks the fired alerts, calls the status handler,
 * shows the signal form and can play a sound. Most members that touch controls compare the current
 * thread with the one captured in the constructor and re-run themselves through Invoke; SetChart
 * must be called before any alert is added, because AddAlert reads the chart's data.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using miraFen;
using jallaLix;
using PrinoTec.EasyScript;

namespace ChartDialogs
{
    internal sealed partial class AlertsPanel : UserControl
    {
        /// <summary>
        /// Every constructed panel adds itself here, and nothing in this class ever removes it.
        /// </summary>
        public static List<AlertsPanel> Instances = new List<AlertsPanel>();

        /// <summary>
        /// Receives the chart title and the full, unsplit message from each NotifyAlert call.
        /// </summary>
        public frmSignalNotification SignalForm;

        private ctlChart _ctlChart;

        /// <summary>
        /// Keyed by AlertName, so two alerts cannot share a name: TryAdd keeps the first, and
        /// AddNewAlert rejects a duplicate before adding. CollectAlerts reads the ListView Tags,
        /// not this dictionary.
        /// </summary>
        private ConcurrentDictionary<string, Alert> _dicAlerts = new ConcurrentDictionary<string, Alert>();

        /// <summary>
        /// Multicast delegate that changes only through the compare-exchange loops below;
        /// NotifyAlert invokes it once per message part.
        /// </summary>
        private EventHandler<string> statusHandler;

        /// <summary>
        /// Message history in arrival order; this class only appends to it.
        /// </summary>
        private List<DateLabel> messages = new List<DateLabel>();

        /// <summary>
        /// Names of the alerts that fired in the latest BuildAlertSummary run. It is cleared at the
        /// start of each run, and every value is 1.
        /// </summary>
        private ConcurrentDictionary<string, int> signaledAlerts = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Position in messages shown by the paging header; only the Previous and Next buttons move
        /// it.
        /// </summary>
        private int currentIndex;

        /// <summary>
        /// Time of the last evaluation. DateTime.MinValue makes the next BuildAlertSummary skip the
        /// throttle.
        /// </summary>
        private DateTime lastRefresh;

        /// <summary>
        /// Bar count seen by the previous evaluation; a different count means a new bar, so alerts
        /// are reset before their scripts run.
        /// </summary>
        private int lastBarsCount;

        /// <summary>
        /// Managed thread id of the constructing thread, which IsOnUiThread treats as the UI
        /// thread.
        /// </summary>
        private int uiThreadId;

        public AlertsPanel()
        {
            SignalForm = new frmSignalNotification();
            lastRefresh = DateTime.MinValue;

            InitializeComponent();
            ObjectStyleEditor.PrepareControl(this, 59, 92);

            // The handle is forced into existence so that Invoke from worker threads works even
            // before the panel is shown.
            if (!this.IsHandleCreated)
                this.CreateHandle();

            IntPtr h = this.Handle;
            // Whatever thread runs the constructor becomes the thread that all marshalled calls
            // are sent to.
            uiThreadId = Thread.CurrentThread.ManagedThreadId;
            AlertsPanel.Instances.Add(this);

            // The list takes the DotNetBar canvas colour, and the surrounding panels are made
            // transparent so that colour shows through.
            alertList.BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            tableLayoutPanel4.BackColor = Color.Transparent;
            tableLayoutPanel18.BackColor = Color.Transparent;
            tableLayoutPanel1.BackColor = Color.Transparent;
            groupPanel1.BackColor = Color.Transparent;
            groupPanel2.BackColor = Color.Transparent;
        }

        public ctlChart GetChart()
        {
            return _ctlChart;
        }

        public void SetChart(ctlChart chart)
        {
            _ctlChart = chart;
        }

        public int GetCount()
        {
            return _dicAlerts.Count;
        }

        /// <summary>
        /// Lock-free add. The handler is combined with the snapshot, and the result is published
        /// only if no other thread replaced the delegate in the meantime. CompareExchange returns
        /// the value it found, so a mismatch retries from that newer delegate. Adding the same
        /// handler twice makes it run twice.
        /// </summary>
        public void AddStatusHandler(EventHandler<string> handler)
        {
            EventHandler<string> current = statusHandler;
            EventHandler<string> original;
            do
            {
                original = current;
                EventHandler<string> combined = (EventHandler<string>)Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref statusHandler, combined, original);
            }
            while (current != original);
        }

        /// <summary>
        /// Same retry loop as AddStatusHandler. Delegate.Remove drops the last matching entry, and
        /// a handler that was never added leaves the delegate unchanged.
        /// </summary>
        public void RemoveStatusHandler(EventHandler<string> handler)
        {
            EventHandler<string> current = statusHandler;
            EventHandler<string> original;
            do
            {
                original = current;
                EventHandler<string> reduced = (EventHandler<string>)Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref statusHandler, reduced, original);
            }
            while (current != original);
        }

        /// <summary>
        /// Compares with the recorded id instead of InvokeRequired, so correctness depends on the
        /// constructor having run on the UI thread.
        /// </summary>
        private bool IsOnUiThread()
        {
            return Thread.CurrentThread.ManagedThreadId == uiThreadId;
        }

        #region Events
        /// <summary>
        /// At the first message nothing happens. Otherwise the panel steps back one message; for
        /// example, index 2 of 5 becomes 1, and the header shows position 2 of 5 with that
        /// message's timestamp.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (currentIndex == 0)
                return;

            currentIndex--;
            DateLabel current = messages.ElementAt(currentIndex);
            groupPanel2.Text = string.Format(miraFen.Resources.ctlSidebarAlerts.ႠႣ(), currentIndex + 1, messages.Count,
                current.GetTimestamp().ToString(miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(2, typeof(ChartGroupForm), 152427718)));
            txtMessage.Text = current.GetLabel();
            UpdateNavigationButtons();
        }

        /// <summary>
        /// Mirrors btnPrevious_Click in the other direction. UpdateNavigationButtons enables the
        /// button only while currentIndex is below Count - 1.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (currentIndex >= messages.Count)
                return;

            currentIndex++;
            DateLabel current = messages.ElementAt(currentIndex);
            groupPanel2.Text = string.Format(miraFen.Resources.ctlSidebarAlerts.ႠႣ(), currentIndex + 1, messages.Count,
                current.GetTimestamp().ToString(miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(6, typeof(ctlChart), 152427714)));
            txtMessage.Text = current.GetLabel();
            UpdateNavigationButtons();
        }

        private void BtnNew_Click(object sender, EventArgs e)
        {
            AddNewAlert();
        }

        /// <summary>
        /// Writes the identification of every alert in the dictionary to the chosen file.
        /// ConcurrentDictionary enumeration order is unspecified, so the file order may differ from
        /// the list order.
        /// </summary>
        private void BtnSaveConfig_Click(object sender, EventArgs e)
        {
            AlertIdentificationList lstAlertIdentification = new AlertIdentificationList();
            foreach (var item in _dicAlerts)
            {
                lstAlertIdentification.Add(item.Value.identification);
            }

            string filter = string.Format(PriceStyleSettingsPanel2.ResolveCachedString(2074763660, 'w', null, 6), miraFen.Resources.ctlSidebarAlerts.ႠႨ());
            string folder = brameDorFolders.scannerFolder;
            miraFen.Resources.ctlChart.ႤႳ(folder, 75, 50);
            var file = StrategySettingsPanel.ShowSaveDialog(filter, folder,
                miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(1, typeof(ControlHelper.ႰႥႰ), 152428105), '\u00B3', 147) as string;
            // A cancelled dialog or an empty path returns without writing anything.
            if (string.IsNullOrEmpty(file))
                return;
            lstAlertIdentification.SaveToFile(file);
        }

        /// <summary>
        /// Replaces every current alert with the ones in the chosen file. A cancelled dialog or a
        /// null load result leaves the existing alerts untouched.
        /// </summary>
        private void BtnLoadConfig_Click(object sender, EventArgs e)
        {
            string filter = string.Format(PriceStyleSettingsPanel2.ResolveCachedString(2074763662, '\u00E2', null, 4), miraFen.Resources.ctlSidebarAlerts.ႠႨ());
            string folder = brameDorFolders.scannerFolder;
            miraFen.Resources.ctlChart.ႤႳ(folder, 331, 306);
            var file = ChartExtensions.ShowOpenDialogPath(filter, folder,
                miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(8, typeof(DateLabel), 152428096), 746, 734) as string;
            if (string.IsNullOrEmpty(file))
                return;

            var lstAlertIdentification = ChartStyleData.LoadAlertList(file, '\u00A5', '\u00DD') as AlertIdentificationList;
            if (lstAlertIdentification == null)
                return;

            try
            {
                // Both stores are cleared before rebuilding; AddAlert then updates labelNoAlert
                // again for each alert it adds.
                _dicAlerts.Clear();
                alertList.Items.Clear();

                labelNoAlert.Visible = _dicAlerts.Count == 0;
                foreach (var identification in lstAlertIdentification)
                {
                    // An identification that does not yield an Alert is skipped without notice.
                    var eAlert = BacktestController.ႠႣ(identification, 440, '\u0191') as Alert;

                    if (eAlert != null)
                    {
                        ListViewItem li = new ListViewItem(eAlert.AlertName);
                        li.Tag = eAlert;
                        li.Checked = true;
                        alertList.Items.Add(li);

                        AddAlert(eAlert);
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void BtnEditor_Click(object sender, EventArgs e)
        {
            SignalStylePanel.BringEditorToFront(frmEditor.Instance, 110, 27);
            frmEditor.Instance.Show();
            frmEditor.Instance.BtnNewAlert_Click(null, null);
        }

        /// <summary>
        /// Acts only on a selected item whose text is a dictionary key.
        /// </summary>
        private void btn_AlertProperties_Click(object sender, EventArgs e)
        {
            if (alertList.SelectedItems == null)
                return;

            if (alertList.SelectedItems.Count < 1)
                return;

            var barra = alertList.SelectedItems[0];
            if (barra == null)
                return;

            var name = barra.Text;
            if (!_dicAlerts.ContainsKey(name))
                return;

            var alert = _dicAlerts[name];
            if (alert == null)
                return;

            using (var form = new frmAlertProperties(alert, false))
            {
                miraFen.Resources.DataManager.ႥႣ(form, alert, true, 224, 203);
                form.ShowDialog();

                // A null result means the dialog produced no alert, and nothing changes.
                if (form.result == null)
                    return;

                // An edit whose resulting name is not an existing key is discarded.
                if (!_dicAlerts.ContainsKey(form.result.AlertName))
                    return;

                // The item is replaced at the same index so the list keeps its order; the new item
                // starts checked and carries the edited alert in Tag.
                int idx = alertList.Items.IndexOf(barra);
                alertList.Items.RemoveAt(idx);

                barra = new ListViewItem(form.result.AlertName) { Tag = form.result, Checked = true };

                alertList.Items.Insert(idx, barra);

                // The old key is removed before AddAlert inserts the result under its own name.
                // This order lets an unchanged name be added again.
                _dicAlerts.TryRemove(name, out alert);
                AddAlert(form.result);
            }
        }

        /// <summary>
        /// Removes the selected alert from both the dictionary and the list, and does nothing when
        /// the item text is not a key.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (alertList.SelectedItems == null)
                return;

            if (alertList.SelectedItems.Count < 1)
                return;

            var item = alertList.SelectedItems[0] as ListViewItem;
            if (item == null)
                return;

            var key = item.Text;

            if (!_dicAlerts.ContainsKey(key))
                return;

            Alert Alert = null;
            _dicAlerts.TryRemove(key, out Alert);

            alertList.Items.Remove(item);

            labelNoAlert.Visible = _dicAlerts.Count == 0;
        }

        /// <summary>
        /// A right-click on an item opens that alert's script, via its identification's ScriptName,
        /// in the editor file list.
        /// </summary>
        private void alertList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            ListViewItem item = alertList.GetItemAt(e.X, e.Y);
            if (item == null)
                return;

            var key = item.Text;
            if (!_dicAlerts.ContainsKey(key))
                return;

            var alert = _dicAlerts[key];
            if (alert == null)
                return;

            EditorFileList.EditAlert(alert.identification.ScriptName);
        }

        /// <summary>
        /// Double-clicking behaves like the properties button.
        /// </summary>
        private void alertList_DoubleClick(object sender, EventArgs e)
        {
            btn_AlertProperties_Click(null, null);
        }

        private void chkPlaySound_CheckedChanged(object sender, EventArgs e)
        {
            txtPlaySoundFile.Enabled = chkPlaySound.Checked;
        }

        /// <summary>
        /// Plays the chosen file only when the path is non-empty and the file exists.
        /// </summary>
        private void btnSoundTest_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPlaySoundFile.Text))
                return;

            if (!File.Exists(txtPlaySoundFile.Text))
                return;

            using (SoundPlayer soundPlayer = new SoundPlayer(txtPlaySoundFile.Text))
            {
                soundPlayer.Play();
            }
        }

        /// <summary>
        /// The text box changes only when the dialog returns a path.
        /// </summary>
        private void btnSoundBrowse_Click(object sender, EventArgs e)
        {
            string filter = PriceStyleSettingsPanel2.ResolveCachedString(2074763746, '\u009E', null, 7);
            string folder = brameDorFolders.soundFolder;
            miraFen.Resources.ctlChart.ႤႳ(folder, 263, 382);
            var file = ChartExtensions.ShowOpenDialogPath(filter, folder,
                miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(1, typeof(miraFen.Resources.ctlChartRibbon), 152428105), 772, 816) as string;
            if (string.IsNullOrEmpty(file))
                return;
            this.txtPlaySoundFile.Text = file;
        }
        #endregion

        /// <summary>
        /// Takes a snapshot of the dictionary, clears it, and re-adds every alert. Each alert then
        /// gets fresh chart data and a reset, while the list items stay as they are. Because every
        /// AddAlert call clears lastRefresh, each re-add can trigger an evaluation and a
        /// notification.
        /// </summary>
        public void ReloadAlerts()
        {
            if (!IsOnUiThread())
            {
                if (IsDisposed || Disposing)
                    return;

                Invoke(new MethodInvoker(ReloadAlerts));
                return;
            }

            Dictionary<string, Alert> dicAlertsCopy = new Dictionary<string, Alert>(_dicAlerts);
            _dicAlerts.Clear();

            foreach (var item in dicAlertsCopy)
            {
                AddAlert(item.Value);
            }

            labelNoAlert.Visible = _dicAlerts.Count == 0;
        }

        /// <summary>
        /// Binds the alert to the current chart's data, resets it, and stores it. GetChart() must
        /// not be null at this point.
        /// </summary>
        private void AddAlert(Alert alert)
        {
            if (!IsOnUiThread())
            {
                if (IsDisposed || Disposing)
                    return;

                Invoke(new MethodInvoker(() => AddAlert(alert)));
                return;
            }

            alert.m_records = GetChart().GetDataFromChart();
            DataEditForm.ResetAlert(alert, 'n', 10);
            // If the name is already present, TryAdd fails and the existing entry is kept.
            _dicAlerts.TryAdd(alert.AlertName, alert);

            StrategyOrderParametersPanel.SetDontShowAgain(SignalForm, false, 837, '\u0366');
            labelNoAlert.Visible = _dicAlerts.Count == 0;

            // Clearing lastRefresh makes the BuildAlertSummary call below bypass the throttle, so
            // a new alert is evaluated at once; a non-empty summary is sent to NotifyAlert.
            lastRefresh = DateTime.MinValue;
            string summary = BuildAlertSummary();
            if (!string.IsNullOrEmpty(summary))
                NotifyAlert(GetChart(), summary);
        }

        /// <summary>
        /// Needs a chart. A name that already exists is rejected before anything is added.
        /// </summary>
        private void AddNewAlert()
        {
            if (!IsOnUiThread())
            {
                if (IsDisposed || Disposing)
                    return;

                Invoke(new MethodInvoker(AddNewAlert));
                return;
            }

            if (GetChart() == null)
                return;

            using (var form = new frmAlertProperties(null, false))
            {
                form.ShowDialog();
                if (form.result == null)
                    return;

                Alert alert = form.result;
                if (_dicAlerts.ContainsKey(alert.AlertName))
                    return;

                // The list item is added before AddAlert so that CollectAlerts sees the alert
                // during the immediate evaluation.
                ListViewItem li = new ListViewItem(alert.AlertName);
                li.Tag = alert;
                li.Checked = true;
                alertList.Items.Add(li);
                AddAlert(alert);

                zalneBex.Logger.Main.InfoFormat(miraFen.Resources.ctlSidebarAlerts.ႠႤ(), alert.AlertName, GetChart().Title);
            }
        }

        /// <summary>
        /// Does nothing without a chart. The message is split on a separator, and empty pieces are
        /// dropped; each piece becomes one timestamped history entry.
        /// </summary>
        public void NotifyAlert(ctlChart ctlChart, string message)
        {
            if (ctlChart == null)
                return;

            if (!IsOnUiThread())
            {
                if (IsDisposed || Disposing)
                    return;

                Invoke(new MethodInvoker(() => NotifyAlert(ctlChart, message)));
                return;
            }

            string[] parts = message.Split(new string[] { miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(1, typeof(ControlHelper.ႰႨႰ), 152428203) },
                StringSplitOptions.RemoveEmptyEntries);

            foreach (string part in parts)
            {
                messages.Add(new DateLabel(DateTime.Now, part));
                zalneBex.Logger.Main.InfoFormat(miraFen.Resources.ctlSidebarAlerts.ႠႷ(), part, ctlChart.Title);
            }

            // The counts match only when the history was empty before this call, so the first
            // message is shown with its timestamp.
            if (messages.Count == parts.Length)
            {
                DateLabel first = messages.ElementAt(0);
                groupPanel2.Text = string.Format(miraFen.Resources.ctlSidebarAlerts.ႠႠ(),
                    first.GetTimestamp().ToString(miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(5, typeof(DataEditForm), 152427713)));
                txtMessage.Text = first.GetLabel();
            }
            else
            {
                // Otherwise the header is redrawn for the message already on display, with the new
                // total; txtMessage is left as it was. For example, with 2 old messages at index 0
                // and 3 new parts, the header reads 1 of 5.
                DateLabel current = messages.ElementAt(currentIndex);
                groupPanel2.Text = string.Format(miraFen.Resources.ctlSidebarAlerts.ႠႣ(), currentIndex + 1, messages.Count,
                    current.GetTimestamp().ToString(miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(2, typeof(ChartSettingsPanel.DateRangeClosure), 152427718)));
            }

            UpdateNavigationButtons();

            // Alerts that fired in the last evaluation are unchecked, so CollectAlerts skips them
            // until the user checks them again.
            foreach (KeyValuePair<string, int> signaled in signaledAlerts)
            {
                ListViewItem item = FindListItem(signaled.Key);
                if (item != null)
                    UncheckItem(item);
            }

            // The status handler is called once per part, and its exceptions are swallowed so the
            // remaining parts, the signal form and the sound still run.
            foreach (string part in parts)
            {
                try
                {
                    statusHandler?.Invoke(this, MainForm.DecodeString(null, 7, 900949248, typeof(ႠႤႨ)) + part
                        + miraFen.frmSelectChartGroup.ႭႥ(838267856, null, 3)
                        + PriceStylePanel.GetSymbolName(ctlChart.GetChartSelection().SymbolSelection, '\u01FA', '\u0199'));
                }
                catch
                {
                }
            }

            SignalForm.Alert(ctlChart.ChartSelection.GetTitle(), message);

            // A sound plays only when the checkbox is on and the file exists.
            if (this.chkPlaySound.Checked)
            {
                if (!String.IsNullOrEmpty(this.txtPlaySoundFile.Text))
                {
                    if (File.Exists(this.txtPlaySoundFile.Text))
                    {
                        using (SoundPlayer soundPlayer = new SoundPlayer(this.txtPlaySoundFile.Text))
                        {
                            soundPlayer.Play();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string during the throttle interval measured from lastRefresh.
        /// Otherwise it evaluates every checked alert and returns the names of the fired ones, one
        /// per CRLF-separated line, or an empty string when none fired.
        /// </summary>
        public string BuildAlertSummary()
        {
            List<string> lstSymbols = new List<string>();
            DateTime now = DateTime.Now;
            if (now - lastRefresh < PointAndFigureSettingsForm.ToTimeSpan(10d, 385, 389))
                return string.Empty;

            lastRefresh = DateTime.Now;
            bool newBar = false;
            // The bar count from the chart's data is compared with the previous run to detect a
            // new bar.
            int barsCount = miraFen.Forms.SubViews.ctlObjectPropertiesAlert.ႷႼ(GetChart().GetDataFromChart(), '*', 21);
            if (lastBarsCount != barsCount)
                newBar = true;

            lastBarsCount = barsCount;
            signaledAlerts.Clear();

            // Null when the panel is being disposed, in which case no alert is evaluated.
            List<Alert> alerts = CollectAlerts();
            if (alerts != null)
            {
                foreach (Alert alert in alerts)
                {
                    if (alert == null)
                        continue;

                    if (newBar)
                        DataEditForm.ResetAlert(alert, '\'', 67);

                    // The script runs for every checked alert; the two checks that follow then
                    // decide whether this alert counts as fired.
                    ChartGroupPickerForm.RunAlertScript(alert, miraFen.Forms.FormOpenPositionSettings.ႠႤ(227, 195), 556, '\u0214');

                    if (!OrderChartHandler.GetAlertChecked(alert, '2', 'd'))
                        continue;

                    if (miraFen.Resources.ctlChartRibbon.ႠႠ(alert, 113, 35))
                        continue;

                    lstSymbols.Add(alert.AlertName);
                    // Records the name for NotifyAlert to uncheck. The update function keeps the
                    // existing count, so every value stays 1.
                    signaledAlerts.AddOrUpdate(alert.AlertName, 1, (key, count) => count);
                }
            }

            if (lstSymbols.Count < 1)
                return string.Empty;

            return $"{lstSymbols.StringListJoin("\r\n")}";
        }

        /// <summary>
        /// From another thread, the method runs on the UI thread through Invoke and returns that
        /// result. It returns null if the panel is disposing. Only checked items whose Tag is an
        /// Alert are included.
        /// </summary>
        private List<Alert> CollectAlerts()
        {
            if (!IsOnUiThread())
            {
                if (IsDisposed || Disposing)
                    return null;

                List<Alert> result = null;
                Invoke(new MethodInvoker(() => result = CollectAlerts()));
                return result;
            }

            List<Alert> alerts = new List<Alert>();
            foreach (ListViewItem item in alertList.Items)
            {
                if (item == null || !item.Checked)
                    continue;

                Alert alert = item.Tag as Alert;
                if (alert != null)
                    alerts.Add(alert);
            }

            return alerts;
        }

        /// <summary>
        /// Matches on the Tag's AlertName, not the item text, and returns the first match. Returns
        /// null for an empty name or when nothing matches.
        /// </summary>
        private ListViewItem FindListItem(string alertName)
        {
            if (string.IsNullOrEmpty(alertName))
                return null;

            if (!IsOnUiThread())
            {
                if (IsDisposed || Disposing)
                    return null;

                return Invoke(new Func<string, ListViewItem>(FindListItem), alertName) as ListViewItem;
            }

            foreach (ListViewItem item in alertList.Items)
            {
                if (item == null)
                    continue;

                Alert alert = item.Tag as Alert;
                if (alert == null)
                    continue;

                if (alert.AlertName == alertName)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// From another thread, the change is marshalled so that the ListView is touched only on
        /// the UI thread.
        /// </summary>
        private void UncheckItem(ListViewItem item)
        {
            if (item == null)
                return;

            if (!IsOnUiThread())
            {
                if (IsDisposed || Disposing)
                    return;

                Invoke(new MethodInvoker(() => UncheckItem(item)));
                return;
            }

            item.Checked = false;
        }

        /// <summary>
        /// Both buttons need at least two messages. For example, with 3 messages at index 2,
        /// Previous is enabled and Next is disabled.
        /// </summary>
        private void UpdateNavigationButtons()
        {
            if (!IsOnUiThread())
            {
                if (IsDisposed || Disposing)
                    return;

                Invoke(new MethodInvoker(UpdateNavigationButtons));
                return;
            }

            btnPrevious.Enabled = messages.Count > 1 && currentIndex > 0;
            btnNext.Enabled = messages.Count > 1 && currentIndex < messages.Count - 1;
        }
    }
}
