/*
 * Keeps a list of alerts for one chart, runs them, and shows the signals they raise. Each alert is
 * held twice: as a checked ListView item whose Tag is the Alert, and in a concurrent dictionary
 * keyed by alert name. Adding, editing and importing all pass through RunAlert, which loads the
 * chart's bar data into the alert, stores it and calls GetAlertSummary; a non-empty summary goes
 * to ProcessSignal, which records timestamped signals, updates the signal box and navigation
 * buttons, unchecks fired alerts, raises StatusChanged, shows the notification form and may play a
 * sound. GetAlertSummary runs at most once per ten seconds, and RunAlert resets that gate so a new
 * alert is evaluated at once. Most methods compare the calling thread with the constructor's
 * thread and re-enter through Invoke when they differ.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using miraFen;
using jallaLix;
using zalneBex;
using beeUI;
using beeUserFunctionManager;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using PrinoTec.EasyScript;

namespace App.Charting
{
    internal sealed partial class AlertsPanel : UserControl
    {
        /// <summary>
        /// Each constructed panel adds itself here and Dispose removes it, so the list holds the
        /// panels that are not yet disposed. It is a plain List with no locking.
        /// </summary>
        public static List<AlertsPanel> Instances = new List<AlertsPanel>();

        /// <summary>
        /// Managed id of the thread that ran the constructor. Methods compare against it to decide
        /// whether they must marshal to that thread with Invoke.
        /// </summary>
        private readonly int mainThreadId;
        /// <summary>
        /// Signals in arrival order, each with the time it was stored. ProcessSignal only appends
        /// to it, and controls.SelectedRow is an index into it.
        /// </summary>
        private List<ChartRequest> signals;
        public frmSignalNotification notificationForm;
        /// <summary>
        /// Bar count seen by the previous GetAlertSummary evaluation. It starts at 0, so the first
        /// evaluation of a chart with bars counts as a new bar.
        /// </summary>
        private int lastBarCount;
        private ctlChart chart;
        private ButtonX btnEditAlert;
        private ButtonX btnDeleteAlert;
        private ButtonX btnOpenEditor;
        private ImageList imageList;
        private beeTableLayoutPanel tableLayoutPanel1;
        private GroupPanel grpSignal;
        private TextBoxX txtSignal;
        private CheckBoxX chkPlaySound;
        private ButtonX btnBrowseSound;
        /// <summary>
        /// Shared state lives here rather than in fields: the alert dictionary, the per-alert fire
        /// counts, the last refresh time, the selected signal row, the StatusChanged delegate and
        /// several child controls.
        /// </summary>
        private ChartSeriesStyle.AlertFormControls controls;

        public AlertsPanel()
        {
            controls = new ChartSeriesStyle.AlertFormControls();
            controls.Alerts = new ConcurrentDictionary<string, Alert>();
            signals = new List<ChartRequest>();
            controls.AlertCounts = new ConcurrentDictionary<string, int>();
            notificationForm = new frmSignalNotification();
            // MinValue lets the first GetAlertSummary call pass its ten-second gate.
            controls.LastRefresh = DateTime.MinValue;

            InitializeComponent();

            VolumeOverlaySettingsForm2.RefreshControl<Control>(this, 119, 104);
            if (!miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'α', 965))
            {
                CreateHandle();
            }
            // Reading Handle forces the window handle to exist, which Invoke needs before another
            // thread can call into the panel.
            _ = Handle;
            // Taken after the handle exists; every later thread check treats this thread as the UI
            // thread.
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            Instances.Add(this);
            MetroColorGeneratorParameters colorParameters = SelectChartGroupForm.GetMetroColorParameters(377, 374);
            // The list and button areas get colours from the metro parameters; the layouts and
            // groups are made transparent so the panel background shows through.
            controls.AlertList.BackColor = miraFen.Resources.frmSelectChartGroup.GetCanvasColor(ref colorParameters, 372, 340);
            controls.ButtonLayout.BackColor = TpoPriceStyleEditor.ResolveColor('\u0099', 236);
            controls.MainLayout.BackColor = Color.Transparent;
            tableLayoutPanel1.BackColor = Color.Transparent;
            controls.FilterGroup.BackColor = Color.Transparent;
            grpSignal.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Gets or sets the chart the alerts run on.
        /// </summary>
        public ctlChart Chart
        {
            get { return chart; }
            set { chart = value; }
        }

        /// <summary>
        /// Gets the number of alerts in the list.
        /// </summary>
        public int AlertCount
        {
            get { return controls.Alerts.Count; }
        }

        /// <summary>
        /// Handlers are stored in controls.SelectionChanged rather than in a field of this class.
        /// Each accessor loops on Interlocked.CompareExchange: if another thread replaced the
        /// delegate between the read and the exchange, the returned value differs and the combine
        /// is retried on it, so no concurrent subscription is lost.
        /// </summary>
        public event EventHandler<string> StatusChanged
        {
            add
            {
                EventHandler<string> eventHandler = controls.SelectionChanged;
                EventHandler<string> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref controls.SelectionChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove; removing a handler that was never
                // added leaves the delegate unchanged.
                EventHandler<string> eventHandler = controls.SelectionChanged;
                EventHandler<string> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref controls.SelectionChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Disposing unregisters the panel from Instances, disposes the notification form and the
        /// component container, and drops the panel's references to the alerts, the signals, the
        /// counts and the chart.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Instances.Remove(this);
                if (notificationForm != null)
                {
                    notificationForm.Dispose();
                    notificationForm = null;
                }
                if (controls.Components != null)
                {
                    controls.Components.Dispose();
                    controls.Components = null;
                }
                controls.Alerts = null;
                signals = null;
                controls.AlertCounts = null;
                Chart = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs all alerts of the list again.
        /// </summary>
        public void RunAlerts()
        {
            // From another thread the whole call is repeated on the UI thread through Invoke,
            // which blocks until it finishes, unless the control is disposed or IsControlReady
            // returns true; in every case the original call then returns without doing the work
            // itself.
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                if (!IsDisposed && !miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'ƈ', 509))
                {
                    Invoke(new MethodInvoker(RunAlerts));
                }
                return;
            }
            // The loop works on a copy because the live dictionary is emptied and RunAlert refills
            // it with TryAdd. For three stored alerts, the copy holds three, the dictionary drops
            // to zero, and each RunAlert puts one back under its name.
            var playAlertsCopy = new Dictionary<string, Alert>(controls.Alerts);
            controls.Alerts.Clear();
            foreach (KeyValuePair<string, Alert> playAlertCopy in playAlertsCopy)
            {
                RunAlert(playAlertCopy.Value);
            }
            // The hint label shows only while no alert is stored.
            controls.HintLabel.Visible = controls.Alerts.Count == 0;
        }

        /// <summary>
        /// Evaluates one alert and stores it under its name. Off the UI thread it re-enters through
        /// Invoke as the other methods do.
        /// </summary>
        private void RunAlert(Alert alert)
        {
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                if (!IsDisposed && !miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'm', 24))
                {
                    Invoke(new MethodInvoker(() => RunAlert(alert)));
                }
                return;
            }

            // The alert gets the chart's current bar data before it runs. A null Chart throws
            // here, because only AddAlert and the import check for it.
            alert.m_records = Chart.GetDataFromChart();
            // The alert's checked state is reset before it is stored, so it starts from a cleared
            // state on the fresh data.
            ChartSelectionDialog.ResetChecked<Alert>(alert, 937, 1007);
            // TryAdd leaves an existing entry in place, so when the name is already stored the
            // dictionary keeps the older Alert object.
            controls.Alerts.TryAdd(miraFen.Resources.DataManager.GetAlertName<Alert>(alert, 'Ȝ', 573), alert);
            OrderSettings.ApplyDontShowAgain<frmSignalNotification>(notificationForm, false, 812, 814);
            controls.HintLabel.Visible = controls.Alerts.Count == 0;
            // Resetting LastRefresh bypasses the ten-second gate, so the summary below is computed
            // now rather than skipped.
            controls.LastRefresh = DateTime.MinValue;
            // The summary covers every checked alert in the list, not only this one, and is empty
            // when none fired.
            string summary = GetAlertSummary();
            if (!string.IsNullOrEmpty(summary))
            {
                ProcessSignal(Chart, summary);
            }
        }

        /// <summary>
        /// Shows the alert properties dialog and adds the result as a checked list item, then runs
        /// it. A cancelled dialog (null result), a missing chart or a name that is already stored
        /// adds nothing.
        /// </summary>
        private void AddAlert()
        {
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                if (!IsDisposed && !miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, '\u009A', 239))
                {
                    Invoke(new MethodInvoker(AddAlert));
                }
                return;
            }
            if (Chart == null)
            {
                return;
            }

            using (var alertProperties = new frmAlertProperties(null, false))
            {
                alertProperties.ShowDialog();
                if (alertProperties.result == null)
                {
                    return;
                }
                Alert alert = alertProperties.result;
                if (controls.Alerts.ContainsKey(miraFen.Resources.DataManager.GetAlertName<Alert>(alert, '˶', 727)))
                {
                    return;
                }
                var listViewItem = new ListViewItem(miraFen.Resources.DataManager.GetAlertName<Alert>(alert, '˪', 715));
                listViewItem.Tag = alert;
                listViewItem.Checked = true;
                // The item is added before RunAlert so GetCheckedAlerts already sees it when the
                // summary is computed.
                controls.AlertList.Items.Add(listViewItem);
                RunAlert(alert);
                // Logs the alert name and the chart title.
                Logger.Main.InfoFormat(miraFen.Resources.ctlSidebarAlerts.GetLocalizedSettingsText(), alert.AlertName, Chart.Title);
            }
        }

        /// <summary>
        /// Stores, shows and announces the signals raised on a chart.
        /// </summary>
        public void ProcessSignal(ctlChart signalChart, string message)
        {
            // A null chart is dropped before the thread check, so nothing is marshalled for it.
            if (signalChart == null)
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                if (!IsDisposed && !miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'Θ', 1005))
                {
                    Invoke(new MethodInvoker(() => ProcessSignal(signalChart, message)));
                }
                return;
            }

            // Each non-empty piece of the message becomes one signal; empty pieces from adjacent
            // or trailing separators are dropped.
            string[] lines = message.Split(new string[] { OptimizeParameterForm.DecodeText(4, 733481432, typeof(miraFen.Resources.ctlChart)) }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                signals.Add(new ChartRequest(DateTime.Now, line));
                CandlesStyleEditor.LogFormatted<string, object, object, Logger>(ChartSettingsForm.GetLogger(28, 'o'), miraFen.Resources.ctlSidebarAlerts.GetLocalizedChartSignalText(), line, signalChart.Title, 254, '\u008F');
            }

            // With exactly one stored signal, the header shows its date and the text box its name.
            // With more, the header shows the selected position out of the total and that signal's
            // date; for example, SelectedRow 0 with 3 signals formats 1 and 3. The text box is
            // left as it was.
            if (signals.Count == 1)
            {
                ChartRequest signal = signals[0];
                grpSignal.Text = IntrabarsVolumeEditor.FormatLabel<object, string>(miraFen.Resources.ctlSidebarAlerts.GetLocalizedOptimizeText(), signal.Date.ToString(miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175299, typeof(ResourceKeyDate))), 34, '\u0011');
                txtSignal.Text = signal.Name;
            }
            else
            {
                ChartRequest signal = signals[controls.SelectedRow];
                grpSignal.Text = string.Format(miraFen.Resources.ctlSidebarAlerts.GetLocalizedTypeText(), controls.SelectedRow + 1, signals.Count, signal.Date.ToString(miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175301, typeof(ctlChart.ChartContext))));
            }

            UpdateNavigationButtons();
            // Every alert counted by the last GetAlertSummary gets its list item unchecked, so
            // GetCheckedAlerts skips it in later evaluations until the user checks it again.
            foreach (KeyValuePair<string, int> alertCount in controls.AlertCounts)
            {
                ListViewItem listViewItem = FindAlertItem(alertCount.Key);
                if (listViewItem != null)
                {
                    UncheckItem(listViewItem);
                }
            }

            // StatusChanged is raised once per line. Any exception from the handlers is swallowed,
            // so the remaining lines, the notification form and the sound still run.
            foreach (string line in lines)
            {
                try
                {
                    EventHandler<string> eventHandler = controls.SelectionChanged;
                    if (eventHandler != null)
                    {
                        eventHandler(this, string.Concat(OptimizeParameterForm.DecodeText(3, 733481873, typeof(OptimizationDialog)), line, VolumeOverlayPanel.DecodeString(1340935831, 'h', 0), HeikinAshiStyleEditor.GetSymbolName<SymbolSelection>(signalChart.GetChartSelection().SymbolSelection, 659, 672)));
                    }
                }
                catch
                {
                }
            }

            // The notification form gets the whole message, not the split lines, titled with the
            // chart selection.
            notificationForm.Alert(signalChart.ChartSelection.GetTitle(), message);
            // A sound plays only when the checkbox is on and the search box text names a file that
            // exists.
            if (!chkPlaySound.Checked)
            {
                return;
            }
            if (string.IsNullOrEmpty(controls.SearchBox.Text))
            {
                return;
            }
            if (!File.Exists(controls.SearchBox.Text))
            {
                return;
            }
            using (SoundPlayer soundPlayer = new SoundPlayer(controls.SearchBox.Text))
            {
                soundPlayer.Play();
            }
        }

        /// <summary>
        /// Runs the checked alerts and returns the names of those that were triggered.
        /// </summary>
        public string GetAlertSummary()
        {
            // Returns the fired alerts' names joined into one string, or an empty string when the
            // gate is closed or nothing fired.
            List<string> alertNames = new List<string>();
            DateTime now = DateTime.Now;
            // Throttle: a call within ten seconds of the last evaluation returns empty without
            // running anything. A call 7 seconds after the last refresh is skipped; one 11 seconds
            // after it runs.
            if (now - controls.LastRefresh < TimeSpan.FromSeconds(10d))
            {
                return string.Empty;
            }
            controls.LastRefresh = DateTime.Now;

            bool isNewBar = false;
            // Needs a non-null Chart. Any change in the bar count, up or down, marks a new bar,
            // and the new count is remembered for the next call.
            int barCount = miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetBarCount<BarSerieInterface>(Chart.GetDataFromChart(), 'Ŧ', 257);
            if (lastBarCount != barCount)
            {
                isNewBar = true;
                lastBarCount = barCount;
            }
            // The counts are cleared on each evaluation, so afterwards they hold only the alerts
            // reported in this pass; ProcessSignal reads them to uncheck those items.
            controls.AlertCounts.Clear();

            // Null here means the marshalled lookup was skipped because the control was disposed
            // or the readiness check was true, and no alert is run.
            List<Alert> checkedAlerts = GetCheckedAlerts();
            if (checkedAlerts != null)
            {
                foreach (Alert alert in checkedAlerts)
                {
                    if (isNewBar)
                    {
                        // On a new bar each checked alert's state is reset before its script runs.
                        ChartSelectionDialog.ResetChecked<Alert>(alert, 391, 449);
                    }
                    DoubleInputPanel.RunUserScript<Alert, UserFunctionManager>(alert, miraFen.Forms.FormOpenPositionSettings.GetUserFunctionManager(6, 'T'), 491, 'ǟ');
                    // An alert is reported when IsAlertChecked is true and GetAlertPrevChecked is
                    // false for it. The count is added as 1 and the update delegate keeps the
                    // existing value, so only the set of keys matters.
                    if (SelectChartGroupForm2.IsAlertChecked<Alert>(alert, 461, 493) && !TpoPriceStyleEditor.GetAlertPrevChecked<Alert>(alert, 'Ƅ', 'Ʋ'))
                    {
                        alertNames.Add(miraFen.Resources.DataManager.GetAlertName<Alert>(alert, 'É', 232));
                        controls.AlertCounts.AddOrUpdate(alert.AlertName, 1, (key, count) => count);
                    }
                }
            }

            if (alertNames.Count < 1)
            {
                return string.Empty;
            }
            // Nothing fired, so an empty string tells RunAlert to skip ProcessSignal.
            return calneVo.Extensions.StringListJoin(alertNames, OptimizeParameterForm.DecodeText(2, 733481438, typeof(PriceStyleEditor)));
        }

        /// <summary>
        /// Collects the Alert of each checked list item in list order; items whose Tag is not an
        /// Alert are skipped. From another thread it runs itself on the UI thread and returns that
        /// result, or null when the control is disposed or the readiness check is true.
        /// </summary>
        private List<Alert> GetCheckedAlerts()
        {
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                if (IsDisposed || miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, '&', 83))
                {
                    return null;
                }
                List<Alert> result = null;
                Invoke(new MethodInvoker(() => result = GetCheckedAlerts()));
                return result;
            }

            var alertsList = new List<Alert>();
            foreach (ListViewItem listViewItem in controls.AlertList.Items)
            {
                if (!listViewItem.Checked)
                {
                    continue;
                }
                Alert alert = listViewItem.Tag as Alert;
                if (alert != null)
                {
                    alertsList.Add(alert);
                }
            }
            return alertsList;
        }

        /// <summary>
        /// Returns the first list item whose alert name equals the given name, or null for an empty
        /// name or no match. From another thread the lookup is marshalled with Invoke and its
        /// result cast back.
        /// </summary>
        private ListViewItem FindAlertItem(string alertName)
        {
            if (string.IsNullOrEmpty(alertName))
            {
                return null;
            }
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                if (IsDisposed || miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'ƴ', 449))
                {
                    return null;
                }
                return Invoke(new Func<string, ListViewItem>(FindAlertItem), alertName) as ListViewItem;
            }

            foreach (ListViewItem listViewItem in controls.AlertList.Items)
            {
                Alert alert = listViewItem.Tag as Alert;
                if (alert != null && miraFen.Resources.DataManager.GetAlertName<Alert>(alert, 'ί', 910) == alertName)
                {
                    return listViewItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the check mark of one item on the UI thread; a null item is ignored.
        /// </summary>
        private void UncheckItem(ListViewItem listViewItem)
        {
            if (listViewItem == null)
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                if (!IsDisposed && !miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, '\u0092', 231))
                {
                    Invoke(new MethodInvoker(() => UncheckItem(listViewItem)));
                }
                return;
            }
            listViewItem.Checked = false;
        }

        /// <summary>
        /// Enables the two stepping buttons from the signal count and the selected row. With 3
        /// signals, row 0 disables RemoveButton and enables AddButton, and row 2 does the reverse.
        /// With one signal or none, both are disabled.
        /// </summary>
        private void UpdateNavigationButtons()
        {
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                if (!IsDisposed && !miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, '˞', 683))
                {
                    Invoke(new MethodInvoker(UpdateNavigationButtons));
                }
                return;
            }
            // RemoveButton also has its tab stop set through the same call, while AddButton only
            // has Enabled set.
            OptimizationDialog.SetEnabledAndTabStop<Control>(controls.RemoveButton, signals.Count > 1 && controls.SelectedRow > 0, 615, 'ɦ');
            controls.AddButton.Enabled = signals.Count > 1 && controls.SelectedRow < signals.Count - 1;
        }

        /// <summary>
        /// Steps to the previous stored signal; at row 0 nothing changes.
        /// </summary>
        private void btnPreviousSignal_Click(object sender, EventArgs e)
        {
            if (controls.SelectedRow == 0)
            {
                return;
            }
            // The header, text box and buttons are refreshed from the new row.
            controls.SelectedRow--;
            ChartRequest signal = signals[controls.SelectedRow];
            grpSignal.Text = string.Format(miraFen.Resources.ctlSidebarAlerts.GetLocalizedTypeText(), controls.SelectedRow + 1, signals.Count, signal.Date.ToString(miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175301, typeof(ResourceKeyEta))));
            txtSignal.Text = signal.Name;
            UpdateNavigationButtons();
        }

        /// <summary>
        /// Steps to the next stored signal; at the last row nothing changes.
        /// </summary>
        private void btnNextSignal_Click(object sender, EventArgs e)
        {
            if (controls.SelectedRow >= signals.Count - 1)
            {
                return;
            }
            controls.SelectedRow++;
            ChartRequest signal = signals[controls.SelectedRow];
            grpSignal.Text = string.Format(miraFen.Resources.ctlSidebarAlerts.GetLocalizedTypeText(), controls.SelectedRow + 1, signals.Count, signal.Date.ToString(miraFen.Resources.ctlChartRibbon.DecodeString(4, 1405175303, typeof(ChartSettingsControl2.AreaChangedHandler))));
            txtSignal.Text = signal.Name;
            UpdateNavigationButtons();
        }

        private void btnNewAlert_Click(object sender, EventArgs e)
        {
            AddAlert();
        }

        /// <summary>
        /// Edits the first selected alert. The item's text is used as the dictionary key, so an
        /// item whose text is not a stored name is ignored.
        /// </summary>
        private void btnEditAlert_Click(object sender, EventArgs e)
        {
            if (controls.AlertList.SelectedItems == null || controls.AlertList.SelectedItems.Count < 1)
            {
                return;
            }
            ListViewItem selectedItem = controls.AlertList.SelectedItems[0];
            if (selectedItem == null)
            {
                return;
            }
            string alertKey = selectedItem.Text;
            if (!controls.Alerts.ContainsKey(alertKey))
            {
                return;
            }
            Alert alert = controls.Alerts[alertKey];
            if (alert == null)
            {
                return;
            }

            using (var alertProperties = new frmAlertProperties(alert, false))
            {
                DoubleInputPanel.EditAlert<Alert, frmAlertProperties>(alertProperties, alert, true, 767, 'ʹ');
                alertProperties.ShowDialog();
                if (alertProperties.result == null)
                {
                    return;
                }
                // A result whose name already exists under another alert is rejected. Keeping the
                // same name is allowed.
                string resultName = miraFen.Resources.DataManager.GetAlertName<Alert>(alertProperties.result, '˿', 734);
                if (resultName != alertKey && controls.Alerts.ContainsKey(resultName))
                {
                    return;
                }

                // The old item is replaced at the same index so the list order is kept, and the
                // new item starts checked.
                int index = controls.AlertList.Items.IndexOf(selectedItem);
                controls.AlertList.Items.RemoveAt(index);
                var newItem = new ListViewItem(miraFen.Resources.DataManager.GetAlertName<Alert>(alertProperties.result, 'ť', 324));
                newItem.Tag = alertProperties.result;
                newItem.Checked = true;
                controls.AlertList.Items.Insert(index, newItem);
                // The old key is removed before RunAlert so its TryAdd stores the edited alert
                // even when the name did not change.
                controls.Alerts.TryRemove(alertKey, out alert);
                RunAlert(alertProperties.result);
            }
        }

        /// <summary>
        /// Removes the first selected alert from both the dictionary and the list, only when its
        /// text is a stored key.
        /// </summary>
        private void btnDeleteAlert_Click(object sender, EventArgs e)
        {
            if (controls.AlertList.SelectedItems == null || controls.AlertList.SelectedItems.Count < 1)
            {
                return;
            }
            ListViewItem selectedItem = controls.AlertList.SelectedItems[0];
            if (selectedItem == null)
            {
                return;
            }
            string alertKey = selectedItem.Text;
            if (!controls.Alerts.ContainsKey(alertKey))
            {
                return;
            }
            Alert alert;
            controls.Alerts.TryRemove(alertKey, out alert);
            controls.AlertList.Items.Remove(selectedItem);
            controls.HintLabel.Visible = controls.Alerts.Count == 0;
        }

        /// <summary>
        /// Brings the script editor forward and starts a new alert there.
        /// </summary>
        private void btnOpenEditor_Click(object sender, EventArgs e)
        {
            StrategySettingsControl.GetEditorInstance(372, 'ď').BringToFront();
            StrategySettingsControl.GetEditorInstance(276, 'ů').Show();
            frmEditor.Instance.BtnNewAlert_Click(null, null);
        }

        /// <summary>
        /// Exports the identification of every stored alert, checked or not, in dictionary order.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            var list = new AlertIdentificationList();
            foreach (KeyValuePair<string, Alert> playAlert in controls.Alerts)
            {
                list.Add(playAlert.Value.identification);
            }
            string title = IntrabarsVolumeEditor.FormatLabel<object, string>(OptimizeParameterForm.DecodeText(4, 733481881, typeof(StrategyEditorPanel)), miraFen.Resources.ctlSidebarAlerts.GetLocalizedEditDataText(), 1020, 'Ϗ');
            string folder = brameDorFolders.scannerFolder;
            // The scanner folder is created if needed before the save dialog opens in it; an empty
            // file name means the dialog was cancelled and nothing is written.
            ChartSelectionDialog.EnsureDirectory<string>(folder, 145, 'Ê');
            string fileName = OptimizationForm.ShowSaveDialog<string, string, string>(title, folder, ValueEventArgs.DecodeString(3, 1311280775, null, 23), 1018, 915);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            list.SaveToFile(fileName);
        }

        /// <summary>
        /// Imports an alert list file, replacing all current alerts. A chart is required because
        /// each imported alert is run on its data.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (Chart == null)
            {
                return;
            }
            string title = IntrabarsVolumeEditor.FormatLabel<object, string>(OptimizeParameterForm.DecodeText(4, 733481881, typeof(BacktestController)), miraFen.Resources.ctlSidebarAlerts.GetLocalizedEditDataText(), 703, 'ʌ');
            string folder = brameDorFolders.scannerFolder;
            ChartSelectionDialog.EnsureDirectory<string>(folder, 305, 'Ū');
            string fileName = TpoReferenceLinesForm.ShowOpenDialog<string, string, string>(title, folder, ValueEventArgs.DecodeString(5, 1311280769, null, 3), 'ʓ', 697);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            AlertIdentificationList alertIdentificationList = LineOnCloseSettingsForm.LoadAlertList<string>(fileName, 964, 910) as AlertIdentificationList;
            // A file that does not load as an AlertIdentificationList leaves the current alerts
            // untouched.
            if (alertIdentificationList == null)
            {
                return;
            }

            try
            {
                // Existing alerts are cleared only after a valid list has loaded. An exception
                // while creating or running the alerts is logged and stops the loop, keeping the
                // alerts added so far.
                controls.Alerts.Clear();
                controls.AlertList.Items.Clear();
                controls.HintLabel.Visible = controls.Alerts.Count == 0;
                foreach (AlertIdentification identification in alertIdentificationList)
                {
                    Alert alert = miraFen.Resources.FrmColoredAreas.CreateAlertFromIdentification<AlertIdentification>(identification, 'ɖ', 618) as Alert;
                    // An identification that does not produce an Alert is skipped.
                    if (alert == null)
                    {
                        continue;
                    }
                    var listViewItem = new ListViewItem(miraFen.Resources.DataManager.GetAlertName<Alert>(alert, 'ȓ', 562));
                    listViewItem.Tag = alert;
                    listViewItem.Checked = true;
                    controls.AlertList.Items.Add(listViewItem);
                    RunAlert(alert);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// A right click on a stored alert opens its script in the editor by ScriptName; other
        /// buttons, empty space and items whose text is not a stored key are ignored.
        /// </summary>
        private void AlertList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            ListViewItem listViewItem = controls.AlertList.GetItemAt(e.X, e.Y);
            if (listViewItem == null)
            {
                return;
            }
            string alertKey = listViewItem.Text;
            if (!controls.Alerts.ContainsKey(alertKey))
            {
                return;
            }
            Alert alert = controls.Alerts[alertKey];
            if (alert == null)
            {
                return;
            }
            EditorFileList.EditAlert(alert.identification.ScriptName);
        }

        private void AlertList_DoubleClick(object sender, EventArgs e)
        {
            // A double click edits the first selected alert, with the same checks as the edit
            // button.
            btnEditAlert_Click(null, null);
        }

        private void chkPlaySound_CheckedChanged(object sender, EventArgs e)
        {
            // The sound path box is editable only while playing a sound is turned on.
            controls.SearchBox.Enabled = chkPlaySound.Checked;
        }

        /// <summary>
        /// Plays the chosen file with the same path checks as ProcessSignal, but regardless of the
        /// checkbox.
        /// </summary>
        private void btnTestSound_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(controls.SearchBox.Text))
            {
                return;
            }
            if (!File.Exists(controls.SearchBox.Text))
            {
                return;
            }
            using (SoundPlayer soundPlayer = new SoundPlayer(controls.SearchBox.Text))
            {
                soundPlayer.Play();
            }
        }

        /// <summary>
        /// Picks a sound file from the sound folder, creating the folder first. The chosen path
        /// goes into the search box, which ProcessSignal and the test button read; a cancelled
        /// dialog leaves the box unchanged.
        /// </summary>
        private void btnBrowseSound_Click(object sender, EventArgs e)
        {
            string title = miraFen.Resources.ctlChartRibbon.DecodeString(8, 1405175326, typeof(StrategyRunner.IncomingPairBox));
            string folder = brameDorFolders.soundFolder;
            ChartSelectionDialog.EnsureDirectory<string>(folder, 326, 'ĝ');
            string fileName = TpoReferenceLinesForm.ShowOpenDialog<string, string, string>(title, folder, ValueEventArgs.DecodeString(8, 1311280780, null, 15), '͑', 891);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            controls.SearchBox.Text = fileName;
        }
    }
}
