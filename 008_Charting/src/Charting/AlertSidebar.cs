/*
 * Maintains a set of named alerts for one chart, shows them as a checked list, and evaluates the
 * checked ones against chart data. Each fired name goes into a browsable history, raises the
 * entry-changed event, shows the notification form and can play a sound file. Alerts live in a
 * concurrent dictionary keyed by AlertName, mirrored by list items whose Tag holds the same Alert
 * object; add, edit, remove and load keep both in step. Most methods compare the current thread
 * with the one that created the control and, when different, re-run themselves there through
 * Invoke, using small context classes to carry their arguments. RegisterAlert resets the
 * evaluation throttle, calls JoinAlertNames and passes any fired names to NotifyAlert.
 */
using calneVo;
using beeChart;
using jallaLix;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace Charting
{
    internal sealed partial class AlertSidebar : UserControl
    {
        /// <summary>
        /// Registry of live sidebars: each instance adds itself in its constructor and removes
        /// itself in Dispose; the static constructor creates the list before any instance can use
        /// it.
        /// </summary>
        public static List<AlertSidebar> Instances;
        public frmSignalNotification NotificationForm;
        /// <summary>
        /// Backing delegate for entry-changed notifications, changed only through the
        /// compare-and-swap loops below; NotifyAlert copies it into a local before calling it, so a
        /// concurrent removal cannot null it mid-call.
        /// </summary>
        private EventHandler<string> entryChanged;
        private DataGridViewTextBoxColumn textColumn;
        private ButtonX nextButton;
        private ButtonX previousButton;
        private ButtonX newAlertButton;
        private ButtonX removeButton;
        private ButtonX editButton;
        private ButtonX addButton;
        private ButtonX saveButton;
        private ButtonX playSoundButton;
        private beeTableLayoutPanel buttonsTable;
        private beeTableLayoutPanel navigationTable;
        private GroupPanel alertsGroup;
        private beeCheckBoxList alertList;
        private beeTableLayoutPanel soundTable;
        private ButtonX browseSoundButton;
        private ctlChart2 chart;
        /// <summary>
        /// Registered alerts keyed by AlertName; Edit and Remove look them up by item.Text, which
        /// matches because every list item is created with the alert's name as its text.
        /// </summary>
        private ConcurrentDictionary<string, Alert> alerts;
        /// <summary>
        /// Fired entries (time and name), appended one per name in NotifyAlert; historyIndex
        /// selects the entry the history panel shows.
        /// </summary>
        private List<LayoutHelper> history;
        /// <summary>
        /// Names that fired in the latest JoinAlertNames run; cleared at the start of each run and
        /// read by NotifyAlert to uncheck those alerts' list items.
        /// </summary>
        private ConcurrentDictionary<string, int> firedAlerts;
        /// <summary>
        /// Time of the last evaluation; DateTime.MinValue makes the next JoinAlertNames call
        /// evaluate regardless of the ten-second throttle.
        /// </summary>
        private DateTime lastCheck;
        /// <summary>
        /// Managed thread id of the thread that built the control and its handle; every marshalling
        /// check compares against it.
        /// </summary>
        private int ownerThreadId;
        /// <summary>
        /// Bar count seen at the previous evaluation; a different count marks a new bar.
        /// </summary>
        private int lastBarCount;
        private int historyIndex;
        private IContainer components;
        private Label noAlertsLabel;
        private TextBoxX historyTextBox;
        private ImageList imageList;
        private ButtonX loadButton;
        private GroupPanel historyGroup;
        private CheckBoxX playSoundCheck;
        private TextBoxX soundFileTextBox;
        private PanelEx mainPanel;

        public ctlChart2 GetChart()
        {
            return chart;
        }

        public void SetChart(ctlChart2 value)
        {
            chart = value;
        }

        public int GetAlertCount()
        {
            return alerts.Count;
        }

        /// <summary>
        /// Adds a handler without a lock: it combines the handler with a snapshot of the field, and
        /// CompareExchange stores the result only if the field still equals that snapshot; if
        /// another thread changed it meanwhile, the loop retries with the fresh value.
        /// </summary>
        public void AddEntryChanged(EventHandler<string> handler)
        {
            EventHandler<string> current = entryChanged;
            EventHandler<string> previous;
            do
            {
                previous = current;
                EventHandler<string> combined = (EventHandler<string>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref entryChanged, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Removes a handler with the same retry loop; Delegate.Remove returns the delegate
        /// unchanged when the handler is absent, so the loop then ends after one successful
        /// exchange.
        /// </summary>
        public void RemoveEntryChanged(EventHandler<string> handler)
        {
            EventHandler<string> current = entryChanged;
            EventHandler<string> previous;
            do
            {
                previous = current;
                EventHandler<string> remaining = (EventHandler<string>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref entryChanged, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Collections and the notification form are created before InitializeComponent. Forcing
        /// the handle to exist here lets worker threads use Invoke before the control is ever
        /// shown, and the constructing thread is then recorded as the owner.
        /// </summary>
        public AlertSidebar()
        {
            alerts = new ConcurrentDictionary<string, Alert>();
            history = new List<LayoutHelper>();
            firedAlerts = new ConcurrentDictionary<string, int>();
            lastCheck = DateTime.MinValue;
            NotificationForm = new frmSignalNotification();
            InitializeComponent();
            beeChart.Resources.DataManager.ႠႷ<Control>(this, 637, 612);
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            IntPtr handle = Handle;
            ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            Instances.Add(this);
            MetroColorGeneratorParameters colors = beeChart.Resources.Common.ႰႠ(792, 890);
            alertList.BackColor = beeChart.Properties.Resources.Ⴈ(ref colors, 'Ļ', 'ŧ');
            // Container backgrounds are made transparent so the styled background of the main
            // panel shows through them.
            buttonsTable.BackColor = Color.Transparent;
            soundTable.BackColor = Color.Transparent;
            navigationTable.BackColor = Color.Transparent;
            alertsGroup.BackColor = Color.Transparent;
            historyGroup.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Besides disposing owned components, this drops the instance from Instances and nulls the
        /// collections and chart; marshalling paths check IsDisposed/Disposing first and return
        /// instead of invoking.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Instances.Remove(this);
                if (NotificationForm != null)
                {
                    NotificationForm.Dispose();
                    NotificationForm = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                alerts = null;
                history = null;
                firedAlerts = null;
                chart = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Re-registers every alert so each one gets fresh chart data; list items are left alone
        /// and their Tags still reference the same Alert objects. Because RegisterAlert resets
        /// lastCheck before each evaluation, reloading three alerts runs the checked-alert
        /// evaluation three times.
        /// </summary>
        public void ReloadAlerts()
        {
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                // Invoke blocks until the call has run on the owner thread, so the method's
                // effects are complete when it returns.
                Invoke(new MethodInvoker(InvokeReloadAlerts));
                return;
            }
            // A copy is needed because RegisterAlert adds back into alerts; looping over the
            // dictionary just cleared would visit nothing.
            Dictionary<string, Alert> snapshot = new Dictionary<string, Alert>(alerts);
            alerts.Clear();
            foreach (KeyValuePair<string, Alert> entry in snapshot)
            {
                RegisterAlert(entry.Value);
            }
            noAlertsLabel.Visible = alerts.Count == 0;
        }

        /// <summary>
        /// Attaches the chart's current data to the alert, stores it under its name, then evaluates
        /// all checked alerts at once and notifies if any fired. It expects a chart to be set,
        /// since GetChart() is dereferenced without a null test.
        /// </summary>
        private void RegisterAlert(Alert alert)
        {
            // The context captures the alert so the parameterless MethodInvoker can re-enter
            // RegisterAlert on the owner thread.
            AlertUpdateContext context = new AlertUpdateContext();
            context.Owner = this;
            context.TargetAlert = alert;
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                Invoke(new MethodInvoker(context.AddAlert));
                return;
            }
            context.TargetAlert.m_records = GetChart().GetDataFromChart();
            ControlNameLookup.ႥႷ<Alert>(context.TargetAlert, 'J', 26);
            // With a duplicate name TryAdd returns false and keeps the alert already stored; no
            // error is raised.
            alerts.TryAdd(context.TargetAlert.AlertName, context.TargetAlert);
            beeChart.Resources.frmOptimizeParameter.ႷႼ<frmSignalNotification>(NotificationForm, false, 'i', 80);
            noAlertsLabel.Visible = alerts.Count == 0;
            // Resetting the throttle makes sure the JoinAlertNames call just below actually
            // evaluates instead of returning empty within ten seconds of an earlier check.
            lastCheck = DateTime.MinValue;
            string names = JoinAlertNames();
            if (string.IsNullOrEmpty(names))
            {
                return;
            }
            NotifyAlert(GetChart(), names);
        }

        /// <summary>
        /// Shows the properties dialog modally; a null result means it was cancelled. A name
        /// already in alerts is rejected before any list item is made, keeping list and dictionary
        /// one-to-one. New items start checked, so they are evaluated immediately.
        /// </summary>
        private void AddNewAlert()
        {
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                Invoke(new MethodInvoker(InvokeAddNewAlert));
                return;
            }
            if (GetChart() == null)
            {
                return;
            }
            using (frmAlertProperties dialog = new frmAlertProperties(null, false))
            {
                dialog.ShowDialog();
                if (dialog.result == null)
                {
                    return;
                }
                Alert alert = dialog.result;
                if (alerts.ContainsKey(alert.AlertName))
                {
                    return;
                }
                ListViewItem item = new ListViewItem(alert.AlertName);
                item.Tag = alert;
                item.Checked = true;
                alertList.Items.Add(item);
                RegisterAlert(alert);
                Logger.Main.InfoFormat(beeChart.Resources.ctlSidebarAlerts.Ⴃ(), alert.AlertName, GetChart().Title);
            }
        }

        /// <summary>
        /// alertNames is the joined string from JoinAlertNames; it is split back into single names,
        /// each logged and added to history with the current time. Then the history header and
        /// navigation are refreshed, fired alerts are unchecked, the event is raised once per name,
        /// the notification form is shown and the optional sound plays.
        /// </summary>
        public void NotifyAlert(ctlChart2 chart, string alertNames)
        {
            ChartAlertContext context = new ChartAlertContext();
            context.Owner = this;
            context.Chart = chart;
            context.AlertName = alertNames;
            if (context.Chart == null)
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                Invoke(new MethodInvoker(context.Execute));
                return;
            }
            string[] separators = new string[] { ParameterInputDialog.ResolveText(1857343865, typeof(ctlChart2.OnGetTwitterStatusDelegate), 1) };
            // RemoveEmptyEntries keeps a leading, trailing or doubled separator from creating
            // empty history entries or event calls.
            string[] names = context.AlertName.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                history.Add(new LayoutHelper(DateTime.Now, name));
                beeChart.beeAnalyzerDialogManager.Ⴜ<Logger, object, object, string>(ChartGroupForm.GetLogger(473, 438), beeChart.Resources.ctlSidebarAlerts.ႳႨ(), name, context.Chart.Title, 'ƣ', 'ƺ');
            }
            // With exactly one entry the header shows only its date and the text box its text.
            // Otherwise only the header is refreshed, for the entry at historyIndex; for example,
            // three entries with index 0 give position 1 of 3.
            if (history.Count == 1)
            {
                LayoutHelper first = history.ElementAt(0);
                DateTime date = first.Ⴍ();
                historyGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.ႳႳ(), date.ToString(ResourceKeys.Ⴅ('\u0016', 2032217227, 6)));
                historyTextBox.Text = first.Ⴀ();
            }
            else
            {
                LayoutHelper current = history.ElementAt(historyIndex);
                DateTime date = current.Ⴍ();
                historyGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.ႳႥ(), historyIndex + 1, history.Count, date.ToString(ResourceKeys.Ⴅ('{', 2032217230, 3)));
            }
            UpdateNavigationButtons();
            // Unchecking each fired alert's item removes it from GetCheckedAlerts, so it is not
            // evaluated again until the user checks it once more.
            foreach (KeyValuePair<string, int> fired in firedAlerts)
            {
                ListViewItem item = FindItem(fired.Key);
                if (item != null)
                {
                    UncheckItem(item);
                }
            }
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                // Each call is wrapped so a throwing subscriber cannot stop later names, the
                // notification form or the sound; an exception still skips any later handlers in
                // the same multicast call for that name.
                try
                {
                    EventHandler<string> handler = entryChanged;
                    if (handler != null)
                    {
                        handler(this, string.Concat(ParameterInputDialog.ResolveText(1857343867, typeof(ChartPanelBase.ႤႠႥ), 7), name, ControlNameLookup.Ⴗ(376840130, 'Ê', 0), beeChart.Resources.frmSelectChart.ႷႨ<IChartSource>(context.Chart.Source, false, '$', 86)));
                    }
                }
                catch
                {
                }
            }
            NotificationForm.Alert(context.Chart.Title, context.AlertName);
            // Sound plays only when the box is ticked and the path names an existing file;
            // SoundPlayer.Play starts playback without waiting for it to finish.
            if (!playSoundCheck.Checked)
            {
                return;
            }
            if (string.IsNullOrEmpty(soundFileTextBox.Text))
            {
                return;
            }
            if (!File.Exists(soundFileTextBox.Text))
            {
                return;
            }
            using (SoundPlayer player = new SoundPlayer(soundFileTextBox.Text))
            {
                player.Play();
            }
        }

        /// <summary>
        /// Evaluates checked alerts at most once per ten seconds and returns the names that fired,
        /// joined by a separator, or an empty string. Each alert has its script run; it is reported
        /// only when IsChecked returns true and GetPrevChecked returns false for it afterwards.
        /// </summary>
        public string JoinAlertNames()
        {
            List<string> names = new List<string>();
            // Called 7 seconds after the last check, this returns empty without evaluating; with
            // lastCheck at DateTime.MinValue the difference is huge, so evaluation always
            // proceeds.
            if (DateTime.Now.Subtract(lastCheck) < TimeSpan.FromSeconds(10.0))
            {
                return string.Empty;
            }
            lastCheck = DateTime.Now;
            bool newBar = false;
            int barCount = beeChart.Resources.chartStrategy.ႷႷ<BarSerieInterface>(GetChart().GetDataFromChart(), 248, 182);
            if (lastBarCount != barCount)
            {
                newBar = true;
            }
            lastBarCount = barCount;
            firedAlerts.Clear();
            // A null result only happens when marshalling to a disposed control and is treated as
            // having no alerts.
            List<Alert> checkedAlerts = GetCheckedAlerts();
            if (checkedAlerts != null)
            {
                foreach (Alert alert in checkedAlerts)
                {
                    if (alert == null)
                    {
                        continue;
                    }
                    // When the bar count changed (say 100 to 101) each alert gets an extra step
                    // before its script runs; on the first evaluation lastBarCount is 0, so any
                    // chart with bars counts as a new bar.
                    if (newBar)
                    {
                        ControlNameLookup.ႥႷ<Alert>(alert, 'ͥ', 821);
                    }
                    OrderRequest.RunScript(alert, TabbedBookView.GetUserFunctionManager(648, 715), '͊', 836);
                    if (!SignalColorPanel.IsChecked(alert, 'ɉ', 513))
                    {
                        continue;
                    }
                    if (ParameterEditForm.GetPrevChecked(alert, 969, 931))
                    {
                        continue;
                    }
                    names.Add(alert.AlertName);
                    // firedAlerts was cleared at the top, so a name first gets 1; the updater
                    // returns the existing value, so a repeated name stays at 1 while its name is
                    // still added to names again. The updater delegate is created once and cached.
                    firedAlerts.AddOrUpdate(alert.AlertName, 1, CountUpdater.Updater ?? (CountUpdater.Updater = new Func<string, int, int>(CountUpdater.Instance.Update)));
                }
            }
            // An empty result tells RegisterAlert there is nothing to notify.
            if (names.Count < 1)
            {
                return string.Empty;
            }
            return calneVo.Extensions.StringListJoin(names, ParameterInputDialog.ResolveText(1857343868, typeof(beeChart.Resources.beeAnalyzerDialogManager), 4));
        }

        /// <summary>
        /// Returns the Alert tags of checked items, skipping items without an Alert tag. Off the
        /// owner thread, the context runs the same method through Invoke and its Alerts field
        /// carries the list back; it is preset to null.
        /// </summary>
        private List<Alert> GetCheckedAlerts()
        {
            AlertListContext context = new AlertListContext();
            context.Owner = this;
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return null;
                }
                context.Alerts = null;
                Invoke(new MethodInvoker(context.LoadAlerts));
                return context.Alerts;
            }
            List<Alert> result = new List<Alert>();
            foreach (ListViewItem item in alertList.Items)
            {
                if (item == null || !item.Checked)
                {
                    continue;
                }
                Alert alert = item.Tag as Alert;
                if (alert != null)
                {
                    result.Add(alert);
                }
            }
            return result;
        }

        /// <summary>
        /// Searches the list for the first item whose Tag is an Alert with this name, comparing the
        /// alert's name, not the item text; null or empty names return null without searching.
        /// </summary>
        private ListViewItem FindItem(string alertName)
        {
            if (string.IsNullOrEmpty(alertName))
            {
                return null;
            }
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return null;
                }
                // Invoke returns the delegate's result as object, so it is cast back to
                // ListViewItem.
                return Invoke(new Func<string, ListViewItem>(FindItem), alertName) as ListViewItem;
            }
            foreach (ListViewItem item in alertList.Items)
            {
                if (item == null)
                {
                    continue;
                }
                Alert alert = item.Tag as Alert;
                if (alert != null && alert.AlertName == alertName)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the item's check mark on the owner thread, marshalling through ItemContext when
        /// called from elsewhere; a null item is ignored.
        /// </summary>
        private void UncheckItem(ListViewItem item)
        {
            ItemContext context = new ItemContext();
            context.Owner = this;
            context.Item = item;
            if (context.Item == null)
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                Invoke(new MethodInvoker(context.Run));
                return;
            }
            context.Item.Checked = false;
        }

        /// <summary>
        /// Enables navigation only when history has more than one entry: with three entries, index
        /// 0 disables Previous and enables Next, and index 2 does the reverse.
        /// </summary>
        private void UpdateNavigationButtons()
        {
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                Invoke(new MethodInvoker(InvokeUpdateNavigationButtons));
                return;
            }
            previousButton.Enabled = history.Count > 1 && historyIndex > 0;
            nextButton.Enabled = history.Count > 1 && historyIndex < history.Count - 1;
        }

        /// <summary>
        /// Steps back one entry unless already at the first, then shows its date, position and text
        /// and refreshes the buttons.
        /// </summary>
        private void PreviousButton_Click(object sender, EventArgs e)
        {
            if (historyIndex == 0)
            {
                return;
            }
            historyIndex--;
            LayoutHelper entry = history.ElementAt(historyIndex);
            DateTime date = entry.Ⴍ();
            historyGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.ႳႥ(), historyIndex + 1, history.Count, date.ToString(ResourceKeys.Ⴅ('·', 2032217227, 6)));
            historyTextBox.Text = entry.Ⴀ();
            UpdateNavigationButtons();
        }

        /// <summary>
        /// Steps forward one entry and shows its date, position and text; UpdateNavigationButtons
        /// then disables Next once the last entry is shown.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            if (historyIndex >= history.Count)
            {
                return;
            }
            historyIndex++;
            LayoutHelper entry = history.ElementAt(historyIndex);
            DateTime date = entry.Ⴍ();
            historyGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.ႳႥ(), historyIndex + 1, history.Count, date.ToString(ResourceKeys.Ⴅ('3', 2032217225, 4)));
            historyTextBox.Text = entry.Ⴀ();
            UpdateNavigationButtons();
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            AddNewAlert();
        }

        /// <summary>
        /// Edits the selected alert in the properties dialog. The result replaces the old list item
        /// at the same index and is registered under its new name. The new item is always checked,
        /// even if the old one was not.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            if (alertList.SelectedItems == null || alertList.SelectedItems.Count < 1)
            {
                return;
            }
            ListViewItem item = alertList.SelectedItems[0];
            if (item == null)
            {
                return;
            }
            string key = item.Text;
            if (!alerts.ContainsKey(key))
            {
                return;
            }
            Alert alert = alerts[key];
            if (alert == null)
            {
                return;
            }
            using (frmAlertProperties dialog = new frmAlertProperties(alert, false))
            {
                TabbedBookView.EditAlert(dialog, alert, true, 851, 870);
                dialog.ShowDialog();
                if (dialog.result == null)
                {
                    return;
                }
                // The edited alert is discarded when its name is already the key of another alert.
                if (dialog.result.AlertName != key && alerts.ContainsKey(dialog.result.AlertName))
                {
                    return;
                }
                int index = alertList.Items.IndexOf(item);
                alertList.Items.RemoveAt(index);
                ListViewItem newItem = new ListViewItem(dialog.result.AlertName);
                newItem.Tag = dialog.result;
                newItem.Checked = true;
                alertList.Items.Insert(index, newItem);
                Alert removed;
                // Removing the old key first matters even when the name is unchanged: TryAdd in
                // RegisterAlert would otherwise keep the old object and ignore the edited one.
                alerts.TryRemove(key, out removed);
                RegisterAlert(dialog.result);
            }
        }

        /// <summary>
        /// Removes the selected alert from both the dictionary and the list, then shows the empty
        /// label if none remain.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (alertList.SelectedItems == null || alertList.SelectedItems.Count < 1)
            {
                return;
            }
            ListViewItem item = alertList.SelectedItems[0];
            if (item == null)
            {
                return;
            }
            string key = item.Text;
            if (!alerts.ContainsKey(key))
            {
                return;
            }
            Alert removed = null;
            alerts.TryRemove(key, out removed);
            alertList.Items.Remove(item);
            noAlertsLabel.Visible = alerts.Count == 0;
        }

        /// <summary>
        /// Opens the editor form and calls its new-alert handler directly with null sender and
        /// arguments.
        /// </summary>
        private void NewAlertButton_Click(object sender, EventArgs e)
        {
            beeChart.ctlStrategySettingsBrokerCosts.ႥႣ<frmEditor>(beeChart.Resources.ctlSidebarBacktest.ႰႷ('Ȓ', 'Ȩ'), 406, 'Ǖ');
            beeChart.Resources.ctlSidebarBacktest.ႰႷ('Ĕ', 'Į').Show();
            frmEditor.Instance.BtnNewAlert_Click(null, null);
        }

        /// <summary>
        /// Collects the identification of every registered alert, in dictionary order, which need
        /// not match list order. It asks for a file in the scanner folder and writes them there; an
        /// empty path means the user cancelled.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            AlertIdentificationList list = new AlertIdentificationList();
            foreach (KeyValuePair<string, Alert> entry in alerts)
            {
                list.Add(entry.Value.identification);
            }
            string filter = string.Format(ControlNameLookup.Ⴗ(376839997, '°', 6), beeChart.Resources.ctlSidebarAlerts.ႳႤ());
            string folder = brameDorFolders.scannerFolder;
            beeChart.Resources.frmOrderCancelOrder.ႰႭ<string>(folder, 496, 'Ɨ');
            string path = beeChart.Resources.ctlSidebarExpert.Ⴗ<string, string, string>(filter, folder, ReflectionHelper.ႰႠ('h', 1, typeof(StrategyBacktestPanel), 1390856835), 449, 422);
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            list.SaveToFile(path);
        }

        /// <summary>
        /// Loading replaces rather than merges: both collections are cleared only after the file
        /// has been read as an AlertIdentificationList, so a cancelled or unreadable file leaves
        /// current alerts intact. Entries that yield no Alert are skipped. An exception is logged
        /// and stops the loop, leaving the alerts added so far, each evaluated as it was
        /// registered.
        /// </summary>
        private void LoadButton_Click(object sender, EventArgs e)
        {
            string filter = string.Format(ControlNameLookup.Ⴗ(376839998, '\u0001', 5), beeChart.Resources.ctlSidebarAlerts.ႳႤ());
            string folder = brameDorFolders.scannerFolder;
            beeChart.Resources.frmOrderCancelOrder.ႰႭ<string>(folder, 268, 'ū');
            string path = beeChart.Resources.ctlSidebarExpert.ႷႳ<string, string, string>(filter, folder, ReflectionHelper.ႰႠ('¿', 7, typeof(ctlChart2.ႤႷႰ), 1390856837), '̯', 869);
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            AlertIdentificationList list = beeChart.Resources.beeAnalyzerDialogManager.ႠႥ<string>(path, 293, 274) as AlertIdentificationList;
            if (list == null)
            {
                return;
            }
            try
            {
                alerts.Clear();
                alertList.Items.Clear();
                noAlertsLabel.Visible = alerts.Count == 0;
                foreach (AlertIdentification identification in list)
                {
                    Alert alert = beeChart.Resources.chartBacktest.ႷႨ<AlertIdentification>(identification, 998, 1005) as Alert;
                    if (alert == null)
                    {
                        continue;
                    }
                    ListViewItem item = new ListViewItem(alert.AlertName);
                    item.Tag = alert;
                    item.Checked = true;
                    alertList.Items.Add(item);
                    RegisterAlert(alert);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// A right-click on an item opens that alert's script, by its identification's ScriptName,
        /// in the editor; other buttons are ignored.
        /// </summary>
        private void AlertList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            ListViewItem item = alertList.GetItemAt(e.X, e.Y);
            if (item == null)
            {
                return;
            }
            string key = item.Text;
            if (!alerts.ContainsKey(key))
            {
                return;
            }
            Alert alert = alerts[key];
            if (alert == null)
            {
                return;
            }
            EditorFileList.EditAlert(alert.identification.ScriptName);
        }

        /// <summary>
        /// Double-click reuses the Edit handler, which acts on the selected item, not on the
        /// clicked point.
        /// </summary>
        private void AlertList_DoubleClick(object sender, EventArgs e)
        {
            EditButton_Click(null, null);
        }

        /// <summary>
        /// The sound path can be edited only while sound playback is enabled.
        /// </summary>
        private void PlaySoundCheck_CheckedChanged(object sender, EventArgs e)
        {
            soundFileTextBox.Enabled = playSoundCheck.Checked;
        }

        /// <summary>
        /// Test playback using the same file checks as the alert sound in NotifyAlert.
        /// </summary>
        private void PlaySoundButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(soundFileTextBox.Text))
            {
                return;
            }
            if (!File.Exists(soundFileTextBox.Text))
            {
                return;
            }
            using (SoundPlayer player = new SoundPlayer(soundFileTextBox.Text))
            {
                player.Play();
            }
        }

        /// <summary>
        /// Lets the user pick a sound file starting in the sound folder; cancelling leaves the
        /// current path unchanged.
        /// </summary>
        private void BrowseSoundButton_Click(object sender, EventArgs e)
        {
            string filter = ReflectionHelper.ႰႠ('Ô', 0, typeof(OrderRequest), 1390856827);
            string folder = brameDorFolders.soundFolder;
            beeChart.Resources.frmOrderCancelOrder.ႰႭ<string>(folder, 404, 'ǳ');
            string path = beeChart.Resources.ctlSidebarExpert.ႷႳ<string, string, string>(filter, folder, ReflectionHelper.ႰႠ('£', 6, typeof(beeChart.Resources.chartBacktest), 1390856836), 'ƽ', 503);
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            soundFileTextBox.Text = path;
        }

        /// <summary>
        /// Builds the layout with layout suspended until the end. buttonsTable stacks the alerts
        /// group in row 1 and history in row 2, both spanning three columns. Add, edit and remove
        /// sit in row 3; load, save and new-alert in row 4; the sound check in row 5 and the sound
        /// row in row 6.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AlertSidebar));
            noAlertsLabel = new Label();
            navigationTable = new beeTableLayoutPanel();
            previousButton = new ButtonX();
            nextButton = new ButtonX();
            historyTextBox = new TextBoxX();
            textColumn = new DataGridViewTextBoxColumn();
            imageList = new ImageList(components);
            newAlertButton = new ButtonX();
            removeButton = new ButtonX();
            editButton = new ButtonX();
            addButton = new ButtonX();
            saveButton = new ButtonX();
            loadButton = new ButtonX();
            buttonsTable = new beeTableLayoutPanel();
            alertsGroup = new GroupPanel();
            alertList = new beeCheckBoxList();
            historyGroup = new GroupPanel();
            playSoundCheck = new CheckBoxX();
            soundTable = new beeTableLayoutPanel();
            playSoundButton = new ButtonX();
            soundFileTextBox = new TextBoxX();
            browseSoundButton = new ButtonX();
            mainPanel = new PanelEx();
            navigationTable.SuspendLayout();
            buttonsTable.SuspendLayout();
            alertsGroup.SuspendLayout();
            historyGroup.SuspendLayout();
            soundTable.SuspendLayout();
            mainPanel.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(noAlertsLabel, ParameterInputDialog.ResolveText(1857343625, typeof(ReflectionHelper), 0));
            noAlertsLabel.ForeColor = OptimizationProgressPanel.PickStateColor(112, 26);
            noAlertsLabel.Name = ParameterInputDialog.ResolveText(1857343629, typeof(beeChart.Resources.chartStrategy), 4);
            resources.ApplyResources(navigationTable, ResourceKeys.Ⴅ('\u009E', 2032217863, 0));
            navigationTable.Controls.Add(previousButton, 0, 1);
            navigationTable.Controls.Add(nextButton, 1, 1);
            navigationTable.Controls.Add(historyTextBox, 0, 0);
            navigationTable.Name = ResourceKeys.Ⴅ('9', 2032217871, 8);
            previousButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(previousButton, ResourceKeys.Ⴅ('N', 2032217871, 6));
            previousButton.Image = (Image)resources.GetObject(ColorSettingsPanel.ResolveString(null, typeof(BarDataEditForm.DateFilter), 1102898586, 7));
            previousButton.Name = ResourceKeys.Ⴅ('ú', 2032217857, 8);
            previousButton.Style = eDotNetBarStyle.StyleManagerControlled;
            previousButton.Click += new EventHandler(PreviousButton_Click);
            nextButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(nextButton, ColorSettingsPanel.ResolveString(null, typeof(AlertSidebar), 1102898380, 2));
            nextButton.Image = (Image)resources.GetObject(ResourceKeys.Ⴅ('\u0001', 2032217233, 1));
            nextButton.Name = ColorSettingsPanel.ResolveString(null, typeof(AlertSidebar.CountUpdater), 1102898374, 8);
            nextButton.Style = eDotNetBarStyle.StyleManagerControlled;
            nextButton.Click += new EventHandler(NextButton_Click);
            historyTextBox.Border.Class = ResourceKeys.Ⴅ(']', 2032218000, 5);
            historyTextBox.Border.CornerType = eCornerType.Square;
            navigationTable.SetColumnSpan(historyTextBox, 2);
            resources.ApplyResources(historyTextBox, ResourceKeys.Ⴅ('\u009A', 2032217927, 7));
            historyTextBox.Name = ResourceKeys.Ⴅ('à', 2032217920, 0);
            historyTextBox.PreventEnterBeep = true;
            historyTextBox.ReadOnly = true;
            historyTextBox.TabStop = false;
            textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            textColumn.Frozen = true;
            resources.ApplyResources(textColumn, ResourceKeys.Ⴅ('@', 2032217883, 3));
            textColumn.Name = ParameterEditForm.DecodeString(3, 1473980214, null);
            textColumn.ReadOnly = true;
            imageList.ImageStream = (ImageListStreamer)resources.GetObject(beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(14, 376258697, 8, 'M'));
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, ParameterInputDialog.ResolveText(1857343881, typeof(SelectChartControl), 1));
            imageList.Images.SetKeyName(1, ParameterInputDialog.ResolveText(1857343931, typeof(BacktestRunner), 6));
            imageList.Images.SetKeyName(2, ParameterInputDialog.ResolveText(1857343917, typeof(BarDataEditForm.DateFilter), 1));
            newAlertButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(newAlertButton, beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(2, 376258879, 0, '±'));
            newAlertButton.Name = beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(11, 376258871, 8, 'P');
            newAlertButton.Style = eDotNetBarStyle.StyleManagerControlled;
            newAlertButton.Click += new EventHandler(NewAlertButton_Click);
            removeButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(removeButton, ParameterEditForm.DecodeString(7, 1473979970, null));
            removeButton.Name = ParameterEditForm.DecodeString(3, 1473979974, null);
            removeButton.Style = eDotNetBarStyle.StyleManagerControlled;
            removeButton.Click += new EventHandler(RemoveButton_Click);
            editButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(editButton, ReflectionHelper.ႰႠ('Å', 8, typeof(beeChart.Resources.ctlSidebarStrategy), 1390857079));
            editButton.Name = ReflectionHelper.ႰႠ('\u009E', 5, typeof(LayoutHelper), 1390857082);
            editButton.Style = eDotNetBarStyle.StyleManagerControlled;
            editButton.Click += new EventHandler(EditButton_Click);
            addButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(addButton, ControlNameLookup.Ⴗ(376839887, '\u001D', 6));
            addButton.Name = ControlNameLookup.Ⴗ(376839880, '§', 1);
            addButton.Style = eDotNetBarStyle.StyleManagerControlled;
            addButton.Click += new EventHandler(AddButton_Click);
            saveButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(saveButton, ParameterInputDialog.ResolveText(1857343652, typeof(beeChart.Properties.Settings), 4));
            saveButton.Name = ParameterInputDialog.ResolveText(1857343654, typeof(ctlChart2.ChartKey), 6);
            saveButton.Style = eDotNetBarStyle.StyleManagerControlled;
            saveButton.Click += new EventHandler(SaveButton_Click);
            loadButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(loadButton, ControlNameLookup.Ⴗ(376839888, '½', 2));
            loadButton.Name = ControlNameLookup.Ⴗ(376839893, '·', 7);
            loadButton.Style = eDotNetBarStyle.StyleManagerControlled;
            loadButton.Click += new EventHandler(LoadButton_Click);
            buttonsTable.BackColor = Color.Transparent;
            resources.ApplyResources(buttonsTable, ParameterInputDialog.ResolveText(1857343631, typeof(OptimizationEstimatePanel), 3));
            buttonsTable.Controls.Add(newAlertButton, 2, 4);
            buttonsTable.Controls.Add(addButton, 0, 3);
            buttonsTable.Controls.Add(editButton, 1, 3);
            buttonsTable.Controls.Add(removeButton, 2, 3);
            buttonsTable.Controls.Add(loadButton, 0, 4);
            buttonsTable.Controls.Add(saveButton, 1, 4);
            buttonsTable.Controls.Add(alertsGroup, 0, 1);
            buttonsTable.Controls.Add(historyGroup, 0, 2);
            buttonsTable.Controls.Add(playSoundCheck, 0, 5);
            buttonsTable.Controls.Add(soundTable, 0, 6);
            buttonsTable.Name = ParameterInputDialog.ResolveText(1857343624, typeof(ctlChart2.ႤႤႣ), 4);
            alertsGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            buttonsTable.SetColumnSpan(alertsGroup, 3);
            alertsGroup.Controls.Add(noAlertsLabel);
            alertsGroup.Controls.Add(alertList);
            alertsGroup.DisabledBackColor = Color.Empty;
            resources.ApplyResources(alertsGroup, beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(14, 376258846, 2, 'M'));
            alertsGroup.Name = beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(14, 376258840, 4, 'Ð');
            alertsGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            alertsGroup.Style.BackColorGradientAngle = 90;
            alertsGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            alertsGroup.Style.BorderBottom = eStyleBorderType.Solid;
            alertsGroup.Style.BorderBottomWidth = 1;
            alertsGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            alertsGroup.Style.BorderLeft = eStyleBorderType.Solid;
            alertsGroup.Style.BorderLeftWidth = 1;
            alertsGroup.Style.BorderRight = eStyleBorderType.Solid;
            alertsGroup.Style.BorderRightWidth = 1;
            alertsGroup.Style.BorderTop = eStyleBorderType.Solid;
            alertsGroup.Style.BorderTopWidth = 1;
            alertsGroup.Style.CornerDiameter = 4;
            alertsGroup.Style.CornerType = eCornerType.Rounded;
            alertsGroup.Style.TextAlignment = eStyleTextAlignment.Center;
            alertsGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            alertsGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
            alertsGroup.StyleMouseDown.CornerType = eCornerType.Square;
            alertsGroup.StyleMouseOver.CornerType = eCornerType.Square;
            alertList.Border.Class = ResourceKeys.Ⴅ('µ', 2032217961, 7);
            alertList.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(alertList, ColorSettingsPanel.ResolveString(null, typeof(AlertSidebar.Sentinel), 1102898394, 5));
            alertList.HeaderStyle = ColumnHeaderStyle.None;
            alertList.MultiSelect = false;
            alertList.Name = ColorSettingsPanel.ResolveString(null, typeof(beeChart.frmSelectChartGroup), 1102898393, 6);
            alertList.UseCompatibleStateImageBehavior = false;
            alertList.View = View.Details;
            alertList.DoubleClick += new EventHandler(AlertList_DoubleClick);
            alertList.MouseClick += new MouseEventHandler(AlertList_MouseClick);
            historyGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            buttonsTable.SetColumnSpan(historyGroup, 3);
            historyGroup.Controls.Add(navigationTable);
            historyGroup.DisabledBackColor = Color.Empty;
            resources.ApplyResources(historyGroup, ReflectionHelper.ႰႠ('\u0091', 8, typeof(OrderRequest), 1390857074));
            historyGroup.Name = ReflectionHelper.ႰႠ('W', 7, typeof(AlertSidebar.CountUpdater), 1390857085);
            historyGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            historyGroup.Style.BackColorGradientAngle = 90;
            historyGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            historyGroup.Style.BorderBottom = eStyleBorderType.Solid;
            historyGroup.Style.BorderBottomWidth = 1;
            historyGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            historyGroup.Style.BorderLeft = eStyleBorderType.Solid;
            historyGroup.Style.BorderLeftWidth = 1;
            historyGroup.Style.BorderRight = eStyleBorderType.Solid;
            historyGroup.Style.BorderRightWidth = 1;
            historyGroup.Style.BorderTop = eStyleBorderType.Solid;
            historyGroup.Style.BorderTopWidth = 1;
            historyGroup.Style.CornerDiameter = 4;
            historyGroup.Style.CornerType = eCornerType.Rounded;
            historyGroup.Style.TextAlignment = eStyleTextAlignment.Center;
            historyGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            historyGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
            historyGroup.StyleMouseDown.CornerType = eCornerType.Square;
            historyGroup.StyleMouseOver.CornerType = eCornerType.Square;
            playSoundCheck.BackgroundStyle.CornerType = eCornerType.Square;
            buttonsTable.SetColumnSpan(playSoundCheck, 3);
            resources.ApplyResources(playSoundCheck, ParameterEditForm.DecodeString(4, 1473979982, null));
            playSoundCheck.Name = ParameterEditForm.DecodeString(0, 1473979978, null);
            playSoundCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            playSoundCheck.CheckedChanged += new EventHandler(PlaySoundCheck_CheckedChanged);
            resources.ApplyResources(soundTable, ColorSettingsPanel.ResolveString(null, typeof(ctlChart2.ႼႣ), 1102898369, 5));
            buttonsTable.SetColumnSpan(soundTable, 3);
            soundTable.Controls.Add(playSoundButton, 2, 0);
            soundTable.Controls.Add(soundFileTextBox, 0, 0);
            soundTable.Controls.Add(browseSoundButton, 1, 0);
            soundTable.Name = ColorSettingsPanel.ResolveString(null, typeof(beeChart.DateTimeEx), 1102898380, 8);
            playSoundButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(playSoundButton, ParameterEditForm.DecodeString(8, 1473979955, null));
            playSoundButton.Image = (Image)resources.GetObject(ColorSettingsPanel.ResolveString(null, typeof(beeChart.Resources.frmOptimizeParameter), 1102898581, 7));
            playSoundButton.Name = ParameterEditForm.DecodeString(8, 1473979955, null);
            playSoundButton.Style = eDotNetBarStyle.StyleManagerControlled;
            playSoundButton.Click += new EventHandler(PlaySoundButton_Click);
            soundFileTextBox.Border.Class = ResourceKeys.Ⴅ('\u0004', 2032218005, 0);
            soundFileTextBox.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(soundFileTextBox, beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(5, 376258833, 8, 'Ö'));
            soundFileTextBox.Name = beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(8, 376258847, 6, 'ñ');
            soundFileTextBox.PreventEnterBeep = true;
            browseSoundButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(browseSoundButton, ResourceKeys.Ⴅ('\u0011', 2032217901, 2));
            browseSoundButton.Name = ResourceKeys.Ⴅ('ò', 2032217899, 4);
            browseSoundButton.Style = eDotNetBarStyle.StyleManagerControlled;
            browseSoundButton.Click += new EventHandler(BrowseSoundButton_Click);
            mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(buttonsTable);
            mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(mainPanel, ColorSettingsPanel.ResolveString(null, typeof(OrderRequest), 1102898426, 2));
            mainPanel.Name = ColorSettingsPanel.ResolveString(null, typeof(SettingsForm), 1102898424, 0);
            mainPanel.Style.Alignment = StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            mainPanel.Style.Border = eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, ParameterInputDialog.ResolveText(1857343616, typeof(ctlChart2.ႼႷ), 1));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            DoubleBuffered = true;
            Name = ReflectionHelper.ႰႠ('¶', 2, typeof(ReflectionHelper.ႤႠႨ), 1390856776);
            navigationTable.ResumeLayout(false);
            buttonsTable.ResumeLayout(false);
            alertsGroup.ResumeLayout(false);
            historyGroup.ResumeLayout(false);
            soundTable.ResumeLayout(false);
            mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs before any instance constructor, so Instances exists when the first sidebar adds
        /// itself.
        /// </summary>
        static AlertSidebar()
        {
            Instances = new List<AlertSidebar>();
        }

        /// <summary>
        /// Parameterless wrapper so ReloadAlerts fits MethodInvoker for Invoke.
        /// </summary>
        private void InvokeReloadAlerts()
        {
            ReloadAlerts();
        }

        /// <summary>
        /// Parameterless wrapper so AddNewAlert fits MethodInvoker for Invoke.
        /// </summary>
        private void InvokeAddNewAlert()
        {
            AddNewAlert();
        }

        /// <summary>
        /// Parameterless wrapper so UpdateNavigationButtons fits MethodInvoker for Invoke.
        /// </summary>
        private void InvokeUpdateNavigationButtons()
        {
            UpdateNavigationButtons();
        }

        /// <summary>
        /// Supplies the update function for firedAlerts.AddOrUpdate: Update ignores the key and
        /// returns the current count, so an existing entry keeps its value. Updater caches the
        /// delegate after its first use in JoinAlertNames.
        /// </summary>
        [Serializable]
        internal sealed class CountUpdater
        {
            public static readonly CountUpdater Instance;
            public static Func<string, int, int> Updater;

            static CountUpdater()
            {
                Instance = new CountUpdater();
            }

            public CountUpdater()
            {
            }

            internal int Update(string key, int count)
            {
                return count;
            }
        }

        /// <summary>
        /// Carries the owner and alert across Invoke so RegisterAlert can run again on the owner
        /// thread.
        /// </summary>
        private sealed class AlertUpdateContext
        {
            public AlertSidebar Owner;
            public Alert TargetAlert;

            internal void AddAlert()
            {
                Owner.RegisterAlert(TargetAlert);
            }
        }

        /// <summary>
        /// Has no members; its only use here is as a typeof argument in InitializeComponent.
        /// </summary>
        private sealed class Sentinel
        {
        }

        /// <summary>
        /// Carries the chart and joined alert names across Invoke so NotifyAlert can run again on
        /// the owner thread.
        /// </summary>
        private sealed class ChartAlertContext
        {
            public AlertSidebar Owner;
            public ctlChart2 Chart;
            public string AlertName;

            internal void Execute()
            {
                Owner.NotifyAlert(Chart, AlertName);
            }
        }

        /// <summary>
        /// Carries the result of GetCheckedAlerts back from the owner thread; the caller reads
        /// Alerts after Invoke returns.
        /// </summary>
        private sealed class AlertListContext
        {
            public AlertSidebar Owner;
            public List<Alert> Alerts;

            internal void LoadAlerts()
            {
                Alerts = Owner.GetCheckedAlerts();
            }
        }

        /// <summary>
        /// Carries the item across Invoke so UncheckItem can run again on the owner thread.
        /// </summary>
        private sealed class ItemContext
        {
            public AlertSidebar Owner;
            public ListViewItem Item;

            internal void Run()
            {
                Owner.UncheckItem(Item);
            }
        }
    }
}
