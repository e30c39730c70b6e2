/*
 * Keeps a list of alerts bound to one chart, evaluates the checked ones at most once every ten
 * seconds, and turns newly triggered ones into messages, status events, a notifier popup and an
 * optional sound. m_alerts, keyed by alert name, and the list view items, whose Tag holds the same
 * Alert, are kept in step by the create, edit, remove and load handlers, and each of these paths
 * ends in AddAlert. AddAlert binds the alert to the chart's bar data, resets it and calls
 * GetAlertDescription straight away; any pipe-joined names it returns go to RunAlertActions.
 * Helpers that may run off the UI thread compare the current thread with the id captured in the
 * constructor and re-enter themselves through Invoke when they differ.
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
using beeChart;
using beeChart.Resources;
using jallaLix;
using zalneBex;
using beeUI;
using beeUserFunctionManager;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using PrinoTec.EasyScript;

namespace Charting
{
    internal sealed partial class AlertsPanel : UserControl
    {
        /// <summary>
        /// Alerts keyed by AlertName. TryAdd never replaces an existing entry, so create and edit
        /// check ContainsKey first, and edit removes the old key before re-adding.
        /// </summary>
        private ConcurrentDictionary<string, Alert> m_alerts;
        /// <summary>
        /// Message lines in arrival order. Nothing here removes entries, so Previous/Next browse
        /// the whole history.
        /// </summary>
        private List<ControlHelper2> m_messages;
        /// <summary>
        /// Position in m_messages of the message shown in the messages group; it starts at 0.
        /// </summary>
        private int _messageIndex;
        private ctlChart2 _chart;
        /// <summary>
        /// Names of alerts that have triggered since the bar count last changed. Only the keys are
        /// read; the stored value is always 1.
        /// </summary>
        private ConcurrentDictionary<string, int> _playing_alerts;
        /// <summary>
        /// Each constructed panel adds itself here and Dispose(true) removes it.
        /// </summary>
        public static List<AlertsPanel> OpenPanels = new List<AlertsPanel>();
        public frmSignalNotification SignalNotifier;
        /// <summary>
        /// Time of the last real evaluation in GetAlertDescription. MinValue makes the next call
        /// evaluate regardless of the ten-second throttle.
        /// </summary>
        private DateTime _lastCheck;
        /// <summary>
        /// Bar count seen at the previous evaluation. It starts at 0, so the first evaluation on a
        /// chart with bars counts as a new bar.
        /// </summary>
        private int _lastBarCount;
        /// <summary>
        /// Managed id of the thread that owns the handle; a differing current id routes calls
        /// through Invoke.
        /// </summary>
        private int _uiThreadId;

        /// <summary>
        /// Raised once per message line with "=" + line + "," + the chart source's description.
        /// </summary>
        internal event EventHandler<string> StatusChanged;

        private System.ComponentModel.IContainer components = null;
        private ButtonX btnNew;
        private ButtonX btnRemove;
        private ButtonX btnProperties;
        private ButtonX btnAdd;
        private ButtonX btnSaveAs;
        private ButtonX btnLoad;
        private ButtonX btnPlaySound;
        private ButtonX btnBrowseSound;
        private ButtonX btnPrevious;
        private ButtonX btnNext;
        private beeTableLayoutPanel tlpMain;
        private beeTableLayoutPanel tlpMessages;
        private beeTableLayoutPanel tlpSound;
        private Label lbl_NoActiveAlert;
        private GroupPanel grpAlerts;
        private GroupPanel grpMessages;
        private CheckBoxX chkSound;
        private beeCheckBoxList lVwAlerts;
        private TextBoxX txtMessage;
        private TextBoxX txtSound;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private ImageList imageList2;
        private PanelEx panelMain;

        public ctlChart2 GetChart()
        {
            return _chart;
        }

        public void SetChart(ctlChart2 c)
        {
            _chart = c;
        }

        public int GetAlertCount()
        {
            return m_alerts.Count;
        }

        public void AddStatusChanged(EventHandler<string> c)
        {
            StatusChanged += c;
        }

        public void RemoveStatusChanged(EventHandler<string> c)
        {
            StatusChanged -= c;
        }

        public AlertsPanel()
        {
            m_alerts = new ConcurrentDictionary<string, Alert>();
            m_messages = new List<ControlHelper2>();
            _playing_alerts = new ConcurrentDictionary<string, int>();
            _lastCheck = DateTime.MinValue;
            SignalNotifier = new frmSignalNotification();
            InitializeComponent();
            ResourceLoaderHelper.LoadCulture(this);

            // Invoke throws when no handle exists, so the handle is created now instead of when
            // the control is first shown.
            if (!IsHandleCreated)
                CreateHandle();

            var h = Handle; //force the Handle creation in this thread to allow the thread Invoke

            _uiThreadId = Thread.CurrentThread.ManagedThreadId;

            OpenPanels.Add(this);

            // The list takes the style manager's canvas colour, and the layout and group panels
            // are made transparent so the containing panel's background shows.
            lVwAlerts.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            tlpMain.BackColor = Color.Transparent;
            tlpSound.BackColor = Color.Transparent;
            tlpMessages.BackColor = Color.Transparent;
            grpAlerts.BackColor = Color.Transparent;
            grpMessages.BackColor = Color.Transparent;
        }

        /// <summary>
        /// The notifier, the component container and both collections are released only when
        /// disposing. The chart reference and _playing_alerts are cleared on both paths. The
        /// IsDisposed/Disposing checks in the marshalling branches stop cross-thread calls from
        /// queueing work after this.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OpenPanels.Remove(this);
                if (SignalNotifier != null)
                {
                    SignalNotifier.Dispose();
                    SignalNotifier = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                m_alerts = null;
                m_messages = null;
            }
            _playing_alerts = null;
            _chart = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebinds every alert to the chart's current data by removing all of them and passing each
        /// one back through AddAlert.
        /// </summary>
        public void RebuildAlertList()
        {
            if (Thread.CurrentThread.ManagedThreadId != _uiThreadId)
            {
                if (IsDisposed || Disposing)
                    return;
                Invoke(new MethodInvoker(RebuildAlertList));
                return;
            }

            // A snapshot is taken because AddAlert writes back into m_alerts, which is cleared
            // before the loop.
            Dictionary<string, Alert> alerts = new Dictionary<string, Alert>(m_alerts);
            m_alerts.Clear();

            foreach (var kvp in alerts)
                AddAlert(kvp.Value);
            lbl_NoActiveAlert.Visible = (m_alerts.Count == 0);
        }

        /// <summary>
        /// Does not touch the list view. Callers add the checked ListViewItem first so that
        /// GetAlerts includes the new alert in the evaluation run here.
        /// </summary>
        private void AddAlert(Alert a)
        {
            if (Thread.CurrentThread.ManagedThreadId != _uiThreadId)
            {
                if (IsDisposed || Disposing)
                    return;
                Invoke(new MethodInvoker(() => { AddAlert(a); }));
                return;
            }

            // Gives the alert the chart's current bar data, then Reset clears its state before the
            // dictionary entry is made.
            a.m_records = GetChart().GetDataFromChart();
            a.Reset();
            // If the name already exists, the stored alert stays unchanged.
            m_alerts.TryAdd(a.AlertName, a);
            SignalNotifier.SetCheckDontShowAgain(false);
            lbl_NoActiveAlert.Visible = (m_alerts.Count == 0);

            // Clearing the throttle time makes the evaluation below run at once. When several adds
            // happen in a row, as in RebuildAlertList or a file load, each add re-evaluates every
            // checked alert.
            _lastCheck = DateTime.MinValue;
            string description = GetAlertDescription();

            if (!String.IsNullOrEmpty(description))
                RunAlertActions(GetChart(), description);
        }

        /// <summary>
        /// Does nothing without a chart. A dialog that returns no result, or one whose name is
        /// already in m_alerts, leaves everything unchanged.
        /// </summary>
        private void CreateAlert()
        {
            if (Thread.CurrentThread.ManagedThreadId != _uiThreadId)
            {
                if (IsDisposed || Disposing)
                    return;
                Invoke(new MethodInvoker(CreateAlert));
                return;
            }

            if (GetChart() == null)
                return;

            using (frmAlertProperties f = new frmAlertProperties(null, false))
            {
                f.ShowDialog();
                if (f.result == null)
                    return;

                Alert alert = f.result;
                if (m_alerts.ContainsKey(alert.AlertName))
                    return;

                // The item is added checked and before AddAlert, so the immediate evaluation sees
                // it.
                ListViewItem newitem = new ListViewItem(alert.AlertName);
                newitem.Tag = alert;
                newitem.Checked = true;
                lVwAlerts.Items.Add(newitem);
                AddAlert(alert);

                Logger.Main.InfoFormat(ctlSidebarAlerts.AlertCreated, alert.AlertName, GetChart().Title);
            }
        }

        /// <summary>
        /// Message is the pipe-joined list of names from GetAlertDescription. For example, "A|B"
        /// adds two m_messages entries, logs two lines and raises two StatusChanged events, but the
        /// notifier gets one call with the whole string. The null chart check runs before
        /// marshalling, so nothing is queued for it.
        /// </summary>
        public void RunAlertActions(ctlChart2 chart, string message)
        {
            if (chart == null)
                return;

            if (Thread.CurrentThread.ManagedThreadId != _uiThreadId)
            {
                if (IsDisposed || Disposing)
                    return;
                Invoke(new MethodInvoker(() => { RunAlertActions(chart, message); }));
                return;
            }

            // RemoveEmptyEntries means "A||B" or a trailing pipe produces no empty message
            // entries.
            string[] lines = message.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                m_messages.Add(new ControlHelper2(DateTime.Now, line));
                Logger.Main.InfoFormat(ctlSidebarAlerts.AlertMessage, line, chart.Title);
            }

            // When this call left exactly one message, its time and text are shown. Otherwise only
            // the header is refreshed for the message being browsed; for example, three messages
            // with index 0 format as 1, 3 and that message's time, and txtMessage keeps its text.
            if (m_messages.Count == 1)
            {
                ControlHelper2 first = m_messages.ElementAt(0);
                grpMessages.Text = String.Format(ctlSidebarAlerts.MessageTitle, first.GetTime().ToString("G"));
                txtMessage.Text = first.GetText();
            }
            else
            {
                ControlHelper2 current = m_messages.ElementAt(_messageIndex);
                grpMessages.Text = String.Format(ctlSidebarAlerts.MessageCounter, _messageIndex + 1, m_messages.Count, current.GetTime().ToString("G"));
            }

            UpdateNavigation();

            // Each alert triggered since the last bar change is unchecked, so GetAlerts skips it
            // in later evaluations until the user checks it again.
            foreach (KeyValuePair<string, int> kvp in _playing_alerts)
            {
                ListViewItem item = FindAlertItem(kvp.Key);
                if (item != null)
                    UncheckAlertItem(item);
            }

            foreach (string line in lines)
            {
                // Exceptions are swallowed per line, so a throwing subscriber does not stop later
                // lines, the notifier call or the sound.
                try
                {
                    EventHandler<string> t = StatusChanged;
                    if (t != null)
                        t(this, "=" + line + "," + chart.Source.GetDescription(false));
                }
                catch
                {
                }
            }

            SignalNotifier.Alert(chart.Title, message);

            // Sound plays only when the box is checked, the path is non-empty and the file exists.
            if (chkSound.Checked && !String.IsNullOrEmpty(txtSound.Text) && File.Exists(txtSound.Text))
            {
                using (var player = new SoundPlayer(txtSound.Text))
                    player.Play();
            }
        }

        /// <summary>
        /// Returns an empty string within ten seconds of the previous evaluation. A changed bar
        /// count counts as a new bar: _playing_alerts is cleared and each checked alert is Reset
        /// before Evaluate. Every triggered alert goes into _playing_alerts, but only those not yet
        /// Notified are named. For example, A triggered and not notified, B triggered and notified,
        /// and C not triggered give "A", with A and B recorded. Requires a chart to be set.
        /// </summary>
        public string GetAlertDescription()
        {
            List<string> names = new List<string>();
            DateTime now = DateTime.Now;
            if (now - _lastCheck < TimeSpan.FromSeconds(10))
                return String.Empty;

            // The throttle time is set before evaluation, so a slow evaluation still blocks calls
            // for ten seconds from its start.
            _lastCheck = DateTime.Now;

            bool newBar = false;
            int barCount = GetChart().GetDataFromChart().Count;
            if (_lastBarCount != barCount)
            {
                newBar = true;
                _lastBarCount = barCount;
                _playing_alerts.Clear();
            }

            // Null only when called off the UI thread after disposal.
            List<Alert> alerts = GetAlerts();
            if (alerts != null)
            {
                foreach (Alert a in alerts)
                {
                    if (a == null)
                        continue;

                    if (newBar)
                        a.Reset();

                    a.Evaluate(UserFunctionManager.Instance);

                    if (!a.Triggered)
                        continue;

                    if (!a.Notified)
                        names.Add(a.AlertName);

                    // AddOrUpdate keeps the existing value, so repeat triggers only confirm the
                    // key.
                    _playing_alerts.AddOrUpdate(a.AlertName, 1, (key, val) => val);
                }
            }

            if (names.Count < 1)
                return String.Empty;
            // Names joined with "|" match the separator RunAlertActions splits on.
            return names.StringListJoin("|");
        }

        /// <summary>
        /// Returns, in list order, the Alert of each checked item whose Tag holds one. Off the UI
        /// thread it runs through Invoke and returns null if the panel is disposed or disposing.
        /// </summary>
        private List<Alert> GetAlerts()
        {
            if (Thread.CurrentThread.ManagedThreadId != _uiThreadId)
            {
                if (IsDisposed || Disposing)
                    return null;
                List<Alert> result = null;
                Invoke(new MethodInvoker(() => { result = GetAlerts(); }));
                return result;
            }

            List<Alert> alerts = new List<Alert>();

            foreach (ListViewItem i in lVwAlerts.Items)
            {
                if (i == null) continue;
                if (!i.Checked) continue;

                var a = i.Tag as Alert;
                if (a == null) continue;

                alerts.Add(a);
            }
            return alerts;
        }

        /// <summary>
        /// Matches on the Tag alert's AlertName rather than the item text; the first match wins.
        /// Returns null for an empty name, no match, or a disposed panel when called off the UI
        /// thread.
        /// </summary>
        private ListViewItem FindAlertItem(string name)
        {
            if (String.IsNullOrEmpty(name))
                return null;

            if (Thread.CurrentThread.ManagedThreadId != _uiThreadId)
            {
                if (IsDisposed || Disposing)
                    return null;
                return Invoke(new Func<string, ListViewItem>(FindAlertItem), new object[] { name }) as ListViewItem;
            }

            foreach (ListViewItem i in lVwAlerts.Items)
            {
                if (i == null) continue;

                var a = i.Tag as Alert;
                if (a == null) continue;

                if (a.AlertName == name)
                    return i;
            }
            return null;
        }

        private void UncheckAlertItem(ListViewItem item)
        {
            if (item == null)
                return;

            if (Thread.CurrentThread.ManagedThreadId != _uiThreadId)
            {
                if (IsDisposed || Disposing)
                    return;
                Invoke(new MethodInvoker(() => { UncheckAlertItem(item); }));
                return;
            }

            item.Checked = false;
        }

        /// <summary>
        /// Enables buttons from the current index. With three messages, index 0 enables only Next,
        /// index 2 only Previous, and index 1 both; with zero or one message both are disabled.
        /// </summary>
        private void UpdateNavigation()
        {
            if (Thread.CurrentThread.ManagedThreadId != _uiThreadId)
            {
                if (IsDisposed || Disposing)
                    return;
                Invoke(new MethodInvoker(UpdateNavigation));
                return;
            }

            btnPrevious.Enabled = m_messages.Count > 1 && _messageIndex > 0;
            btnNext.Enabled = m_messages.Count > 1 && _messageIndex < m_messages.Count - 1;
        }

        /// <summary>
        /// At index 0 nothing happens; otherwise it steps back and shows that message's text and
        /// counter header.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (_messageIndex == 0)
                return;

            _messageIndex--;
            ControlHelper2 current = m_messages.ElementAt(_messageIndex);
            grpMessages.Text = String.Format(ctlSidebarAlerts.MessageCounter, _messageIndex + 1, m_messages.Count, current.GetTime().ToString("G"));
            txtMessage.Text = current.GetText();
            UpdateNavigation();
        }

        /// <summary>
        /// Next is enabled only while _messageIndex is below Count - 1, as set by UpdateNavigation.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_messageIndex >= m_messages.Count)
                return;

            _messageIndex++;
            ControlHelper2 current = m_messages.ElementAt(_messageIndex);
            grpMessages.Text = String.Format(ctlSidebarAlerts.MessageCounter, _messageIndex + 1, m_messages.Count, current.GetTime().ToString("G"));
            txtMessage.Text = current.GetText();
            UpdateNavigation();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            CreateAlert();
        }

        /// <summary>
        /// Finds the alert by item text and edits it in the dialog. On success the list item is
        /// replaced in place, the old key removed, and the result added through AddAlert, which
        /// re-evaluates immediately.
        /// </summary>
        private void BtnPropertiesClick(object sender, EventArgs e)
        {
            if (lVwAlerts.SelectedItems == null || lVwAlerts.SelectedItems.Count < 1)
                return; // Niente selezionato

            ListViewItem item = lVwAlerts.SelectedItems[0];
            if (item == null)
                return;

            string key = item.Text;
            if (!m_alerts.ContainsKey(key))
                return;

            Alert alert = m_alerts[key];
            if (alert == null)
                return;

            using (frmAlertProperties f = new frmAlertProperties(alert, false))
            {
                f.Edit(alert, true);
                f.ShowDialog();
                if (f.result == null)
                    return;

                // A result whose name is already the key of another alert is discarded without changes.
                if (f.result.AlertName != key && m_alerts.ContainsKey(f.result.AlertName))
                    return;

                // Inserting at the old index keeps list order. The new item is always checked,
                // even if the old one was not.
                int i = lVwAlerts.Items.IndexOf(item);
                lVwAlerts.Items.RemoveAt(i);

                ListViewItem newitem = new ListViewItem(f.result.AlertName);
                newitem.Tag = f.result;
                newitem.Checked = true;
                item = newitem;
                lVwAlerts.Items.Insert(i, item);

                // The old key is removed before AddAlert so that TryAdd succeeds when the name is
                // unchanged.
                m_alerts.TryRemove(key, out alert);
                AddAlert(f.result);
            }
        }

        /// <summary>
        /// Removes the selected alert from both the dictionary and the list, but only when its text
        /// is a key in m_alerts.
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            if (lVwAlerts.SelectedItems == null || lVwAlerts.SelectedItems.Count < 1)
                return; // Niente selezionato

            ListViewItem item = lVwAlerts.SelectedItems[0];
            if (item == null)
                return;

            string key = item.Text;
            if (!m_alerts.ContainsKey(key))
                return;

            Alert a = null;
            m_alerts.TryRemove(key, out a);

            lVwAlerts.Items.Remove(item);

            lbl_NoActiveAlert.Visible = (m_alerts.Count == 0);
        }

        /// <summary>
        /// Shows the editor window and runs its new-alert action; this panel's list is not changed
        /// here.
        /// </summary>
        private void BtnNew_Click(object sender, EventArgs e)
        {
            frmEditor.Instance.BringToFront();
            frmEditor.Instance.Show();

            frmEditor.Instance.BtnNewAlert_Click(null, null);
        }

        /// <summary>
        /// Saves only each alert's identification, in dictionary enumeration order. Checked state
        /// and sound settings are not written.
        /// </summary>
        private void BtnSaveAs_Click(object sender, EventArgs e)
        {
            AlertIdentificationList list = new AlertIdentificationList();
            foreach (KeyValuePair<string, Alert> kvp in m_alerts)
                list.Add(kvp.Value.identification);

            string fileName;

            using (SaveFileDialog o = new SaveFileDialog())
            {
                o.Title = ctlSidebarAlerts.AlertListTitle;

                String path = brameDorFolders.scannerFolder;
                // Created first so the dialog's initial directory exists.
                Directory.CreateDirectory(path);

                o.Filter = "stp files (*.stp)|*.stp";
                o.InitialDirectory = path;
                if (o.ShowDialog() != DialogResult.OK)
                    return;

                fileName = o.FileName;
            }

            if (string.IsNullOrEmpty(fileName))
                return;

            list.SaveToFile(fileName);
        }

        /// <summary>
        /// Replaces the whole list with the alerts in the chosen file. If the file yields no list,
        /// the current alerts are kept. Identifications that EditorUtils turns into null are
        /// skipped. An exception is logged and ends the load, leaving the alerts added so far.
        /// </summary>
        private void BtnLoadNew_Click(object sender, EventArgs e)
        {
            string fileName;

            using (OpenFileDialog o = new OpenFileDialog())
            {
                o.Title = ctlSidebarAlerts.AlertListTitle;

                String path = brameDorFolders.scannerFolder;
                Directory.CreateDirectory(path);

                o.Filter = "stp files (*.stp)|*.stp";
                o.InitialDirectory = path;
                if (o.ShowDialog() != DialogResult.OK)
                    return;

                fileName = o.FileName;
            }

            if (string.IsNullOrEmpty(fileName))
                return;

            var alerts = AlertIdentificationList.LoadFromFile(fileName);
            if (alerts == null)
                return;

            try
            {
                // Both stores are cleared together so the dictionary and the list items stay in
                // step.
                m_alerts.Clear();
                lVwAlerts.Items.Clear();
                lbl_NoActiveAlert.Visible = (m_alerts.Count == 0);

                foreach (AlertIdentification a in alerts)
                {
                    var b = EditorUtils.GenerateAlert(a);
                    if (b == null) continue;
                    ListViewItem i = new ListViewItem(b.AlertName);
                    i.Tag = b;
                    i.Checked = true;
                    lVwAlerts.Items.Add(i);

                    AddAlert(b);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// A right-click on an item opens its alert's script in the editor. The alert is looked up
        /// by item text, and a click on empty space is ignored.
        /// </summary>
        private void lVwAlerts_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            ListViewItem item = lVwAlerts.GetItemAt(e.X, e.Y);
            if (item == null)
                return;

            string key = item.Text;
            if (!m_alerts.ContainsKey(key))
                return;

            Alert a = m_alerts[key];
            if (a == null)
                return;

            EditorFileList.EditAlert(a.identification.ScriptName);
        }

        /// <summary>
        /// Double-click behaves exactly like the Properties button.
        /// </summary>
        private void lVwAlerts_DoubleClick(object sender, EventArgs e)
        {
            BtnPropertiesClick(null, null);
        }

        private void chkSound_CheckedChanged(object sender, EventArgs e)
        {
            // The sound path can be edited only while sound is enabled.
            txtSound.Enabled = chkSound.Checked;
        }

        /// <summary>
        /// Previews the chosen file with the same path checks RunAlertActions uses, but ignores the
        /// sound checkbox.
        /// </summary>
        private void btnPlaySound_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtSound.Text))
                return;
            if (!File.Exists(txtSound.Text))
                return;

            using (var player = new SoundPlayer(txtSound.Text))
                player.Play();
        }

        /// <summary>
        /// Opens in the sound folder, creating it first. An accepted file name replaces the text in
        /// txtSound.
        /// </summary>
        private void btnBrowseSound_Click(object sender, EventArgs e)
        {
            string fileName;

            using (OpenFileDialog o = new OpenFileDialog())
            {
                o.Title = "Select file to use";

                String localpath = brameDorFolders.soundFolder;
                Directory.CreateDirectory(localpath);

                o.Filter = "WAV files (*.wav)|*.wav";
                o.InitialDirectory = localpath;
                if (o.ShowDialog() != DialogResult.OK)
                    return;

                fileName = o.FileName;
            }

            if (string.IsNullOrEmpty(fileName))
                return;

            txtSound.Text = fileName;
        }

        /// <summary>
        /// The main table places the alerts group in row 1, messages in row 2,
        /// Add/Properties/Remove in row 3, Load/Save As/New in row 4, the sound checkbox in row 5
        /// and the sound path row in row 6. The read-only message box spans two columns above
        /// Previous and Next, and the no-alert label shares the alerts group with the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertsPanel));
            this.lbl_NoActiveAlert = new System.Windows.Forms.Label();
            this.tlpMessages = new beeUI.beeTableLayoutPanel();
            this.btnPrevious = new DevComponents.DotNetBar.ButtonX();
            this.btnNext = new DevComponents.DotNetBar.ButtonX();
            this.txtMessage = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.btnNew = new DevComponents.DotNetBar.ButtonX();
            this.btnRemove = new DevComponents.DotNetBar.ButtonX();
            this.btnProperties = new DevComponents.DotNetBar.ButtonX();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnSaveAs = new DevComponents.DotNetBar.ButtonX();
            this.btnLoad = new DevComponents.DotNetBar.ButtonX();
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            this.grpAlerts = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lVwAlerts = new beeUI.beeCheckBoxList();
            this.grpMessages = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkSound = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tlpSound = new beeUI.beeTableLayoutPanel();
            this.btnPlaySound = new DevComponents.DotNetBar.ButtonX();
            this.txtSound = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnBrowseSound = new DevComponents.DotNetBar.ButtonX();
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.tlpMessages.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.grpAlerts.SuspendLayout();
            this.grpMessages.SuspendLayout();
            this.tlpSound.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.lbl_NoActiveAlert, "lbl_NoActiveAlert");
            this.lbl_NoActiveAlert.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_NoActiveAlert.Name = "lbl_NoActiveAlert";

            resources.ApplyResources(this.tlpMessages, "tlpMessages");
            this.tlpMessages.Controls.Add(this.btnPrevious, 0, 1);
            this.tlpMessages.Controls.Add(this.btnNext, 1, 1);
            this.tlpMessages.Controls.Add(this.txtMessage, 0, 0);
            this.tlpMessages.Name = "tlpMessages";

            this.btnPrevious.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);

            this.btnNext.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Name = "btnNext";
            this.btnNext.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);

            this.txtMessage.Border.Class = "TextBoxBorder";
            this.txtMessage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tlpMessages.SetColumnSpan(this.txtMessage, 2);
            resources.ApplyResources(this.txtMessage, "txtMessage");
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.PreventEnterBeep = true;
            this.txtMessage.ReadOnly = true;
            this.txtMessage.TabStop = false;

            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;

            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "play");
            this.imageList2.Images.SetKeyName(1, "pause");
            this.imageList2.Images.SetKeyName(2, "red");

            this.btnNew.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNew.Click += new System.EventHandler(this.BtnNew_Click);

            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemove_Click);

            this.btnProperties.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnProperties, "btnProperties");
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnProperties.Click += new System.EventHandler(this.BtnPropertiesClick);

            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);

            this.btnSaveAs.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSaveAs.Click += new System.EventHandler(this.BtnSaveAs_Click);

            this.btnLoad.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnLoad.Click += new System.EventHandler(this.BtnLoadNew_Click);

            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.btnNew, 2, 4);
            this.tlpMain.Controls.Add(this.btnAdd, 0, 3);
            this.tlpMain.Controls.Add(this.btnProperties, 1, 3);
            this.tlpMain.Controls.Add(this.btnRemove, 2, 3);
            this.tlpMain.Controls.Add(this.btnLoad, 0, 4);
            this.tlpMain.Controls.Add(this.btnSaveAs, 1, 4);
            this.tlpMain.Controls.Add(this.grpAlerts, 0, 1);
            this.tlpMain.Controls.Add(this.grpMessages, 0, 2);
            this.tlpMain.Controls.Add(this.chkSound, 0, 5);
            this.tlpMain.Controls.Add(this.tlpSound, 0, 6);
            this.tlpMain.Name = "tlpMain";

            this.grpAlerts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tlpMain.SetColumnSpan(this.grpAlerts, 3);
            this.grpAlerts.Controls.Add(this.lbl_NoActiveAlert);
            this.grpAlerts.Controls.Add(this.lVwAlerts);
            this.grpAlerts.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpAlerts, "grpAlerts");
            this.grpAlerts.Name = "grpAlerts";
            this.grpAlerts.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpAlerts.Style.BackColorGradientAngle = 90;
            this.grpAlerts.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpAlerts.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAlerts.Style.BorderBottomWidth = 1;
            this.grpAlerts.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpAlerts.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAlerts.Style.BorderLeftWidth = 1;
            this.grpAlerts.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAlerts.Style.BorderRightWidth = 1;
            this.grpAlerts.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAlerts.Style.BorderTopWidth = 1;
            this.grpAlerts.Style.CornerDiameter = 4;
            this.grpAlerts.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpAlerts.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpAlerts.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpAlerts.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpAlerts.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAlerts.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.lVwAlerts.Border.Class = "ListViewBorder";
            this.lVwAlerts.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lVwAlerts, "lVwAlerts");
            this.lVwAlerts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lVwAlerts.MultiSelect = false;
            this.lVwAlerts.Name = "lVwAlerts";
            this.lVwAlerts.UseCompatibleStateImageBehavior = false;
            this.lVwAlerts.View = System.Windows.Forms.View.Details;
            this.lVwAlerts.DoubleClick += new System.EventHandler(this.lVwAlerts_DoubleClick);
            this.lVwAlerts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lVwAlerts_MouseUp);

            this.grpMessages.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tlpMain.SetColumnSpan(this.grpMessages, 3);
            this.grpMessages.Controls.Add(this.tlpMessages);
            this.grpMessages.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpMessages, "grpMessages");
            this.grpMessages.Name = "grpMessages";
            this.grpMessages.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMessages.Style.BackColorGradientAngle = 90;
            this.grpMessages.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMessages.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMessages.Style.BorderBottomWidth = 1;
            this.grpMessages.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMessages.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMessages.Style.BorderLeftWidth = 1;
            this.grpMessages.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMessages.Style.BorderRightWidth = 1;
            this.grpMessages.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMessages.Style.BorderTopWidth = 1;
            this.grpMessages.Style.CornerDiameter = 4;
            this.grpMessages.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpMessages.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpMessages.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMessages.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMessages.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMessages.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.chkSound.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tlpMain.SetColumnSpan(this.chkSound, 3);
            resources.ApplyResources(this.chkSound, "chkSound");
            this.chkSound.Name = "chkSound";
            this.chkSound.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkSound.CheckedChanged += new System.EventHandler(this.chkSound_CheckedChanged);

            resources.ApplyResources(this.tlpSound, "tlpSound");
            this.tlpMain.SetColumnSpan(this.tlpSound, 3);
            this.tlpSound.Controls.Add(this.btnPlaySound, 2, 0);
            this.tlpSound.Controls.Add(this.txtSound, 0, 0);
            this.tlpSound.Controls.Add(this.btnBrowseSound, 1, 0);
            this.tlpSound.Name = "tlpSound";

            this.btnPlaySound.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnPlaySound, "btnPlaySound");
            this.btnPlaySound.Image = ((System.Drawing.Image)(resources.GetObject("btnPlaySound.Image")));
            this.btnPlaySound.Name = "btnPlaySound";
            this.btnPlaySound.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPlaySound.Click += new System.EventHandler(this.btnPlaySound_Click);

            this.txtSound.Border.Class = "TextBoxBorder";
            this.txtSound.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtSound, "txtSound");
            this.txtSound.Name = "txtSound";
            this.txtSound.PreventEnterBeep = true;

            this.btnBrowseSound.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnBrowseSound, "btnBrowseSound");
            this.btnBrowseSound.Name = "btnBrowseSound";
            this.btnBrowseSound.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBrowseSound.Click += new System.EventHandler(this.btnBrowseSound_Click);

            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.tlpMain);
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.DoubleBuffered = true;
            this.Name = "AlertsPanel";
            this.tlpMessages.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.grpAlerts.ResumeLayout(false);
            this.grpMessages.ResumeLayout(false);
            this.tlpSound.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Types callers pass only as string-decoder keys.
        /// </summary>
        internal sealed class SendAlertClosure
        {
        }

        internal sealed class ListItemClosure
        {
        }

        internal sealed class CounterCache
        {
        }

        internal sealed class AlertEditClosure
        {
        }

        internal sealed class LoadAlertsClosure
        {
        }
    }
}
