/*
 * Manages the alerts attached to one chart: it evaluates them, then records, announces and
 * optionally sounds the ones that fire. Each alert is held twice, as a list-view item whose Tag is
 * the Alert and in a dictionary keyed by AlertName, and the add, edit, delete and load handlers
 * keep the two in step. RefreshAlert binds an alert to the chart's current records and then runs
 * BuildAlertSummary, which evaluates every checked alert at most once per ten seconds and joins
 * the names that fired with "||". NotifyAlert splits that string, stamps each name into a
 * browsable history, unchecks the fired items, raises AlertRaised and shows the notifier form. The
 * non-handler methods that touch controls compare the calling thread with the constructing thread
 * and re-run themselves through Invoke, doing nothing while the control is disposing.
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
using zalneBex;
using beeUserFunctionManager;
using PrinoTec.EasyScript;

namespace App.ChartSettings
{
    internal sealed partial class AlertsPanel : UserControl
    {
        /// <summary>
        /// Static registry of live panels; the constructor adds each instance and Dispose removes
        /// it, so a panel stays listed until it is disposed.
        /// </summary>
        public static List<AlertsPanel> instances = new List<AlertsPanel>();
        /// <summary>
        /// Alerts bound to the chart by RefreshAlert. Edit, delete and right-click look entries up
        /// by the list item's text, so an item's text must equal its alert's AlertName.
        /// </summary>
        private ConcurrentDictionary<string, Alert> alerts = new ConcurrentDictionary<string, Alert>();
        /// <summary>
        /// Fired alert names with the time they were recorded, in arrival order; currentRecord
        /// indexes into it.
        /// </summary>
        private List<StampedNote> history = new List<StampedNote>();
        /// <summary>
        /// Names that fired in the latest BuildAlertSummary pass. NotifyAlert unchecks their items,
        /// so they are skipped until the user checks them again. Because AddOrUpdate keeps any
        /// existing count, the value is only ever 1.
        /// </summary>
        private ConcurrentDictionary<string, int> triggeredAlerts = new ConcurrentDictionary<string, int>();
        public frmSignalNotification signalNotifier = new frmSignalNotification();
        /// <summary>
        /// Time of the last evaluation. MinValue leaves the ten-second throttle open, and
        /// RefreshAlert resets it to MinValue to force an immediate pass.
        /// </summary>
        private DateTime lastUpdate = DateTime.MinValue;

        private ctlChart chart;
        private int ownerThreadId;
        /// <summary>
        /// Record count seen in the previous evaluation. When it changes, each alert reruns
        /// CordinatesTooltipBoxWIP before it is evaluated.
        /// </summary>
        private int lastBarCount;
        /// <summary>
        /// Zero-based index of the history note shown in the navigation box.
        /// </summary>
        private int currentRecord;

        /// <summary>
        /// Raised once per fired name with the text "Alert &lt;name&gt; on &lt;symbol&gt;";
        /// subscribers attach through AddChangeHandler.
        /// </summary>
        private event EventHandler<string> AlertRaised;

        public AlertsPanel()
        {
            InitializeComponent();
            Refresh();
            // The handle is created in the constructor so that Invoke from other threads works
            // even before the control is shown; ownerThreadId then records the thread that owns
            // it.
            if (!IsHandleCreated)
            {
                this.CreateHandle();
            }
            _ = Handle;
            ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            instances.Add(this);

            listViewAlerts.BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            tableLayoutPanelSidebarAlerts.BackColor = Color.Transparent;
            panel2.BackColor = Color.Transparent;
            tableLayoutPanelAlertsCurrentSymbol.BackColor = Color.Transparent;
            dbSelection.BackColor = Color.Transparent;
            dbNavigation.BackColor = Color.Transparent;
        }

        public ctlChart GetChart()
        {
            return chart;
        }

        public void SetChart(ctlChart value)
        {
            chart = value;
        }

        public int GetAlertCount()
        {
            return alerts.Count;
        }

        public void AddChangeHandler(EventHandler<string> handler)
        {
            AlertRaised += handler;
        }

        public void RemoveChangeHandler(EventHandler<string> handler)
        {
            AlertRaised -= handler;
        }

        /// <summary>
        /// Unregisters the panel, disposes the notifier form and the designer components, and drops
        /// the chart. After this the alert, history and triggered collections are null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                instances.Remove(this);
                if (signalNotifier != null)
                {
                    signalNotifier.Dispose();
                    signalNotifier = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                alerts = null;
                history = null;
                triggeredAlerts = null;
                SetChart(null);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebinds every stored alert to the chart's current data. Each RefreshAlert call resets
        /// the throttle, so n stored alerts cause up to n evaluation passes.
        /// </summary>
        public void RefreshAlerts()
        {
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                Invoke(new MethodInvoker(RefreshAlerts));
                return;
            }

            // The dictionary is copied and then cleared because RefreshAlert re-adds each alert
            // with TryAdd, which would otherwise keep the old entry.
            var currentAlerts = new Dictionary<string, Alert>(alerts);
            alerts.Clear();
            foreach (var pair in currentAlerts)
            {
                RefreshAlert(pair.Value);
            }

            lblEmptyAlerts.Visible = alerts.Count == 0;
        }

        /// <summary>
        /// Loads the chart's records into the alert, runs CordinatesTooltipBoxWIP, stores the alert
        /// under its name and then evaluates all checked alerts, notifying if any fired. A chart
        /// must be set, because GetChart() is used directly. TryAdd leaves an existing entry with
        /// the same name in place.
        /// </summary>
        private void RefreshAlert(Alert alert)
        {
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                Invoke(new MethodInvoker(() => RefreshAlert(alert)));
                return;
            }

            alert.m_records = GetChart().GetDataFromChart();
            alert.CordinatesTooltipBoxWIP();

            alerts.TryAdd(alert.AlertName, alert);
            // Hides the notifier form; if the pass below finds fired alerts, NotifyAlert calls its
            // Alert method.
            signalNotifier.Visible = false;
            lblEmptyAlerts.Visible = alerts.Count == 0;

            // Clearing the timestamp bypasses the ten-second throttle, so the alert is evaluated
            // now rather than on a later pass.
            lastUpdate = DateTime.MinValue;
            var txt = BuildAlertSummary();
            if (!string.IsNullOrEmpty(txt))
            {
                NotifyAlert(GetChart(), txt);
            }
        }

        /// <summary>
        /// Opens frmAlertProperties with no alert, and a null result counts as a cancel. A name
        /// already in the dictionary is ignored without a message. Otherwise a checked item is
        /// appended with the alert as its Tag, and RefreshAlert stores and evaluates it. Nothing
        /// happens when no chart is set.
        /// </summary>
        private void AddAlert()
        {
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                Invoke(new MethodInvoker(AddAlert));
                return;
            }

            if (GetChart() == null)
            {
                return;
            }

            using (var frmAlertProperties = new frmAlertProperties(null, false))
            {
                frmAlertProperties.ShowDialog();
                if (frmAlertProperties.result == null)
                {
                    return;
                }

                var alert = frmAlertProperties.result;
                if (alerts.ContainsKey(alert.AlertName))
                {
                    return;
                }

                var alertListViewItem = new ListViewItem(alert.AlertName)
                {
                    Tag = alert,
                    Checked = true
                };
                listViewAlerts.Items.Add(alertListViewItem);
                RefreshAlert(alert);
                Logger.Main.InfoFormat(
                    "The Alert '{0}' has been added to the chart {1}",
                    alert.AlertName,
                    GetChart().Title
                );
            }
        }

        /// <summary>
        /// txt is the "||"-joined string built by BuildAlertSummary. For example, "A||B" yields two
        /// history notes, two log lines, two AlertRaised calls and one notifier call carrying
        /// "A||B".
        /// </summary>
        public void NotifyAlert(ctlChart graph, string txt)
        {
            if (graph == null)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                Invoke(new MethodInvoker(() => NotifyAlert(graph, txt)));
                return;
            }

            var signalList = txt.Split(new[]
            {
                "||"
            }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var s in signalList)
            {
                history.Add(new StampedNote(DateTime.Now, s));
                Logger.Main.InfoFormat("The Alert '{0}' has been triggered on the chart {1}", s, graph.Title);
            }

            // With exactly one note, the box shows "1/1" and its time, and the combo shows its
            // text. Otherwise only the total changes and currentRecord stays where it was: viewing
            // 2 of 3, a new note makes the box read "2/4" and the combo keeps its text.
            if (history.Count == 1)
            {
                var note = history.ElementAt(0);
                dbNavigation.Text = string.Format("1/1  {0}", note.GetTimestamp().ToString("HH:mm:ss"));
                cboSignalHistory.Text = note.GetText();
            }
            else
            {
                var note = history.ElementAt(currentRecord);
                dbNavigation.Text = string.Format("{0}/{1}  {2}", currentRecord + 1, history.Count, note.GetTimestamp().ToString("HH:mm:ss"));
            }
            UpdateNavigationButtons();

            // Unchecks the items that fired in the latest summary, so GetAlerts leaves them out of
            // later passes.
            foreach (var pair in triggeredAlerts)
            {
                var listItem = FindAlert(pair.Key);
                if (listItem != null)
                {
                    UncheckItem(listItem);
                }
            }

            // Exceptions from subscribers are caught for each name, so a failing handler stops
            // neither the remaining names nor the notifier and sound below.
            foreach (var s in signalList)
            {
                try
                {
                    var handler = AlertRaised;
                    if (handler != null)
                    {
                        handler(this, string.Concat("Alert ", s, " on ", graph.GetChartSelection().SymbolSelection.Symbol));
                    }
                }
                catch
                {
                }
            }

            // The notifier receives the chart selection's title and the whole joined string rather
            // than the split names.
            signalNotifier.Alert(graph.ChartSelection.GetTitle(), txt);
            // Sound plays only when the checkbox is on and the text box names an existing file;
            // otherwise the method returns quietly.
            if (!chkPlaySound.Checked)
            {
                return;
            }

            if (string.IsNullOrEmpty(txtSoundURL.Text))
            {
                return;
            }

            if (!File.Exists(txtSoundURL.Text))
            {
                return;
            }

            using (var soundPlayer = new SoundPlayer(txtSoundURL.Text))
            {
                soundPlayer.Play();
            }
        }

        /// <summary>
        /// Returns empty if called within ten seconds of the last pass. Otherwise it clears
        /// triggeredAlerts and collects each checked alert whose CalculateAlertResult is true and
        /// whose Triggered is false. For example, checked A (true, not triggered), B (false) and C
        /// (true, triggered) give "A". GetAlerts may run through Invoke.
        /// </summary>
        public string BuildAlertSummary()
        {
            var stringList = new List<string>();
            if (DateTime.Now - lastUpdate < TimeSpan.FromSeconds(10))
            {
                return string.Empty;
            }

            lastUpdate = DateTime.Now;
            var barsChanged = false;
            // If the count was 500 last pass and is 501 now, barsChanged is set. On the first pass
            // it counts as a change unless the count is zero, because lastBarCount starts at 0.
            var barCount = GetChart().GetDataFromChart().Count;
            if (lastBarCount != barCount)
            {
                barsChanged = true;
            }
            lastBarCount = barCount;
            triggeredAlerts.Clear();

            var checkedAlerts = GetAlerts();
            if (checkedAlerts != null)
            {
                foreach (var alert in checkedAlerts)
                {
                    if (alert == null)
                    {
                        continue;
                    }

                    if (barsChanged)
                    {
                        alert.CordinatesTooltipBoxWIP();
                    }
                    // Every alert is given UserFunctionManager.Instance before it is evaluated.
                    alert.UserFunctionManager = UserFunctionManager.Instance;

                    if (!alert.CalculateAlertResult())
                    {
                        continue;
                    }

                    if (alert.Triggered)
                    {
                        continue;
                    }

                    stringList.Add(alert.AlertName);
                    triggeredAlerts.AddOrUpdate(alert.AlertName, 1, (name, count) => count);
                }
            }
            // Joined with "||", the separator that NotifyAlert splits on.
            return stringList.Count < 1 ? string.Empty : stringList.StringListJoin("||");
        }

        /// <summary>
        /// Returns the Tag alerts of checked items in list order, skipping items whose Tag is not
        /// an Alert. From another thread it runs itself through Invoke and returns the captured
        /// list. It returns null while disposing, which BuildAlertSummary treats as having no
        /// alerts.
        /// </summary>
        private List<Alert> GetAlerts()
        {
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return null;
                }

                List<Alert> result = null;
                Invoke(new MethodInvoker(() => result = GetAlerts()));
                return result;
            }

            var list = new List<Alert>();
            foreach (ListViewItem listViewItem in listViewAlerts.Items)
            {
                if (!listViewItem.Checked)
                {
                    continue;
                }

                var alert = listViewItem.Tag as Alert;
                if (alert != null)
                {
                    list.Add(alert);
                }
            }
            return list;
        }

        /// <summary>
        /// Matches on the Tag alert's AlertName rather than the item text and returns the first
        /// match. A null or empty name, or no match, gives null.
        /// </summary>
        private ListViewItem FindAlert(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return null;
                }

                // Invoke with an argument returns the delegate's result as an object, hence the
                // cast.
                return Invoke(new Func<string, ListViewItem>(FindAlert), name) as ListViewItem;
            }

            foreach (ListViewItem listViewItem in listViewAlerts.Items)
            {
                var alert = listViewItem.Tag as Alert;
                if (alert != null && alert.AlertName == name)
                {
                    return listViewItem;
                }
            }
            return null;
        }

        private void UncheckItem(ListViewItem listItem)
        {
            if (listItem == null)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                Invoke(new MethodInvoker(() => UncheckItem(listItem)));
                return;
            }

            listItem.Checked = false;
        }

        /// <summary>
        /// Previous is enabled only with at least two notes and a current note that is not the
        /// first; Next likewise only when the current note is not the last. With three notes at
        /// index 1, both are enabled.
        /// </summary>
        private void UpdateNavigationButtons()
        {
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                Invoke(new MethodInvoker(UpdateNavigationButtons));
                return;
            }

            btnPreviousAlert.Enabled = history.Count > 1 && currentRecord > 0;
            btnNextAlert.Enabled = history.Count > 1 && currentRecord < history.Count - 1;
        }

        /// <summary>
        /// Steps back one note and shows its position, time and text; on the first note it does
        /// nothing.
        /// </summary>
        private void btnPreviousAlert_Click(object sender, EventArgs e)
        {
            if (currentRecord == 0)
            {
                return;
            }

            currentRecord--;
            var note = history.ElementAt(currentRecord);
            dbNavigation.Text = string.Format("{0}/{1}  {2}", currentRecord + 1, history.Count, note.GetTimestamp().ToString("HH:mm:ss"));
            cboSignalHistory.Text = note.GetText();
            UpdateNavigationButtons();
        }

        /// <summary>
        /// Steps to the next note and shows it. UpdateNavigationButtons enables this button only
        /// when a later note exists.
        /// </summary>
        private void btnNextAlert_Click(object sender, EventArgs e)
        {
            if (currentRecord >= history.Count)
            {
                return;
            }

            currentRecord++;
            var note = history.ElementAt(currentRecord);
            dbNavigation.Text = string.Format("{0}/{1}  {2}", currentRecord + 1, history.Count, note.GetTimestamp().ToString("HH:mm:ss"));
            cboSignalHistory.Text = note.GetText();
            UpdateNavigationButtons();
        }

        private void btnAddAlert_Click(object sender, EventArgs e)
        {
            AddAlert();
        }

        /// <summary>
        /// Edits the selected item, looked up by its text in the dictionary, so an item with no
        /// dictionary entry cannot be edited. The dialog is preloaded with the current alert, and a
        /// null result cancels the edit.
        /// </summary>
        private void btnEditAlert_Click(object sender, EventArgs e)
        {
            if (listViewAlerts.SelectedItems == null || listViewAlerts.SelectedItems.Count < 1)
            {
                return;
            }

            var alertListViewItem = listViewAlerts.SelectedItems[0];
            if (alertListViewItem == null)
            {
                return;
            }

            var key = alertListViewItem.Text;
            if (!alerts.ContainsKey(key))
            {
                return;
            }

            var alert = alerts[key];
            if (alert == null)
            {
                return;
            }

            using (var frmAlertProperties = new frmAlertProperties(alert, false))
            {
                frmAlertProperties.LoadAlert(alert, true);
                frmAlertProperties.ShowDialog();
                if (frmAlertProperties.result == null)
                {
                    return;
                }

                // A result whose name is already a key leaves the list and the dictionary
                // untouched. The edited alert's own current name is exempt, so an edit that keeps
                // the name is applied.
                if (frmAlertProperties.result.AlertName != key && alerts.ContainsKey(frmAlertProperties.result.AlertName))
                {
                    return;
                }

                // The old item is replaced at the same index to keep its position. The new item is
                // checked even if the old one was not.
                var index = listViewAlerts.Items.IndexOf(alertListViewItem);
                listViewAlerts.Items.RemoveAt(index);
                var alertListViewItem2 = new ListViewItem(frmAlertProperties.result.AlertName)
                {
                    Tag = frmAlertProperties.result,
                    Checked = true
                };
                listViewAlerts.Items.Insert(index, alertListViewItem2);
                // The old key is removed before RefreshAlert, so a result that keeps the same name
                // is still stored by TryAdd rather than rejected.
                alerts.TryRemove(key, out _);
                RefreshAlert(frmAlertProperties.result);
            }
        }

        /// <summary>
        /// Removes the selected item from both collections only when its text is a dictionary key.
        /// An item without a key stays in the list.
        /// </summary>
        private void btnDelAlert_Click(object sender, EventArgs e)
        {
            if (listViewAlerts.SelectedItems == null || listViewAlerts.SelectedItems.Count < 1)
            {
                return;
            }

            var alertListViewItem = listViewAlerts.SelectedItems[0];
            if (alertListViewItem == null)
            {
                return;
            }

            var name = alertListViewItem.Text;
            if (alerts.ContainsKey(name))
            {
                alerts.TryRemove(name, out _);
                listViewAlerts.Items.Remove(alertListViewItem);
            }
            lblEmptyAlerts.Visible = alerts.Count == 0;
        }

        /// <summary>
        /// Passes the request to the frmEditor singleton and adds nothing to this panel.
        /// </summary>
        private void btnNewAlert_Click(object sender, EventArgs e)
        {
            frmEditor.Instance.BringToFront();
            frmEditor.Instance.Show();
            frmEditor.Instance.BtnNewAlert_Click(null, null);
        }

        /// <summary>
        /// Saves the identification of every dictionary alert, checked or not, in the dictionary's
        /// enumeration order, which need not match the list order. The folder is created so the
        /// dialog can start there. A cancelled dialog saves nothing.
        /// </summary>
        private void btnSaveList_Click(object sender, EventArgs e)
        {
            var aie = new AlertIdentificationList();
            foreach (var alert in alerts)
            {
                aie.Add(alert.Value.identification);
            }

            var filter = "Alert List (*.alerts)|*.alerts";
            var folder = brameDorFolders.scannerFolder;
            Directory.CreateDirectory(folder);
            var fileName = ShowSaveFileDialog(filter, folder, "Alert List");
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            aie.SaveToFile(fileName);
        }

        /// <summary>
        /// Replaces the current set: both collections are cleared, then each loaded alert is added
        /// and run through RefreshAlert, and entries whose ToAlert is null are skipped.
        /// </summary>
        private void btnLoadList_Click(object sender, EventArgs e)
        {
            var filter = "Alert List (*.alerts)|*.alerts";
            var folder = brameDorFolders.scannerFolder;
            Directory.CreateDirectory(folder);
            var fileName = ShowOpenFileDialog(filter, folder, "Alert List");
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            var aie = AlertIdentificationList.LoadFromFile(fileName);
            if (aie == null)
            {
                return;
            }

            try
            {
                alerts.Clear();
                listViewAlerts.Items.Clear();
                lblEmptyAlerts.Visible = alerts.Count == 0;
                foreach (var alertIdentification in aie)
                {
                    var alert = alertIdentification.ToAlert();
                    if (alert == null)
                    {
                        continue;
                    }

                    var alertListViewItem = new ListViewItem(alert.AlertName)
                    {
                        Tag = alert,
                        Checked = true
                    };
                    listViewAlerts.Items.Add(alertListViewItem);
                    RefreshAlert(alert);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                foreach (var item in listViewAlerts.Items.Cast<ListViewItem>().ToList())
                {
                    if (!alerts.ContainsKey(item.Text))
                    {
                        listViewAlerts.Items.Remove(item);
                    }
                }
                lblEmptyAlerts.Visible = alerts.Count == 0;
            }
        }

        /// <summary>
        /// A right-click on an item opens its alert's script by ScriptName through
        /// EditorFileList.EditAlert. Other buttons, clicks off an item and items with no dictionary
        /// entry do nothing.
        /// </summary>
        private void listViewAlerts_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            var listViewItem = listViewAlerts.GetItemAt(e.X, e.Y);
            if (listViewItem == null)
            {
                return;
            }

            if (!alerts.ContainsKey(listViewItem.Text))
            {
                return;
            }

            var alert = alerts[listViewItem.Text];
            if (alert == null)
            {
                return;
            }

            EditorFileList.EditAlert(alert.identification.ScriptName);
        }

        /// <summary>
        /// A double-click follows the edit-button path, which acts on the selected item.
        /// </summary>
        private void listViewAlerts_DoubleClick(object sender, EventArgs e)
        {
            this.btnEditAlert_Click(null, null);
        }

        /// <summary>
        /// The path box is editable only while sound is enabled.
        /// </summary>
        private void chkPlaySound_CheckedChanged(object sender, EventArgs e)
        {
            txtSoundURL.Enabled = chkPlaySound.Checked;
        }

        /// <summary>
        /// Plays the chosen file whether or not chkPlaySound is checked, under the same empty-path
        /// and missing-file checks as NotifyAlert.
        /// </summary>
        private void btnPlaySound_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSoundURL.Text))
            {
                return;
            }

            if (!File.Exists(txtSoundURL.Text))
            {
                return;
            }

            using (var soundPlayer = new SoundPlayer(txtSoundURL.Text))
            {
                soundPlayer.Play();
            }
        }

        /// <summary>
        /// The chosen path goes into the text box, which NotifyAlert reads each time it plays a
        /// sound.
        /// </summary>
        private void btnLoadSound_Click(object sender, EventArgs e)
        {
            var filter = "Sound File (*.wav)|*.wav";
            var folder = brameDorFolders.soundFolder;
            Directory.CreateDirectory(folder);
            var fileName = ShowOpenFileDialog(filter, folder, "Sound File");
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            txtSoundURL.Text = fileName;
        }

        /// <summary>
        /// Returns the chosen path, or null unless the dialog ends with OK; callers treat null as a
        /// cancel.
        /// </summary>
        private static string ShowOpenFileDialog(string filter, string folder, string title)
        {
            using (var dialog = new OpenFileDialog { Filter = filter, InitialDirectory = folder, Title = title })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Same contract as ShowOpenFileDialog, for choosing a file to write.
        /// </summary>
        private static string ShowSaveFileDialog(string filter, string folder, string title)
        {
            using (var dialog = new SaveFileDialog { Filter = filter, InitialDirectory = folder, Title = title })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
