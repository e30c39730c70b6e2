/*
 * Keeps a list of alerts tied to one chart, evaluates the checked ones, and records and announces
 * the signals that fire. Each alert is held twice: in the alerts dictionary keyed by name, and as
 * a ListViewItem whose Tag is the Alert. RegisterAlert adds to the dictionary and asks
 * BuildAlertSummary for a signal string. SendNotifications splits that string into history
 * entries, raises subscriber events, shows the notifier and may play a sound. Most methods compare
 * the calling thread with the constructing one and re-run through Invoke when they differ.
 * SetChart must be called before any alert is registered, because those paths call GetChart()
 * without a null check.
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
using DevComponents.DotNetBar.Metro.ColorTables;
using PrinoTec.EasyScript;
using beeChart;
using jallaLix;
using zalneBex;

namespace Charting
{
	internal sealed partial class AlertsPanel : UserControl
	{
		/// <summary>
		/// Each constructed panel adds itself here and Dispose(true) removes it, so the list tracks
		/// panels that have not been disposed.
		/// </summary>
		public static List<AlertsPanel> Instances = new List<AlertsPanel>();

		public frmSignalNotification Notifier;

		/// <summary>
		/// Position in notifications of the entry shown in the history box; only the previous and
		/// next handlers change it.
		/// </summary>
		private int currentIndex;
		/// <summary>
		/// Bar count seen by the previous BuildAlertSummary run; a different count on the next run
		/// marks a new bar.
		/// </summary>
		private int lastBarCount;
		/// <summary>
		/// Id of the thread that created the control and its handle; the thread checks compare
		/// against it to decide whether to marshal through Invoke.
		/// </summary>
		private int ownerThreadId;
		private ctlChart2 attachedChart;
		/// <summary>
		/// Registered alerts by AlertName. TryAdd keeps the alert already stored under a name, so a
		/// second alert with the same name is dropped, not swapped in.
		/// </summary>
		private ConcurrentDictionary<string, Alert> alerts;
		/// <summary>
		/// History of every notified signal name with its time, in arrival order; entries are
		/// appended here and never removed.
		/// </summary>
		private List<ChartOrder> notifications;
		/// <summary>
		/// Names that fired in the latest BuildAlertSummary run, cleared at the start of each run.
		/// The update delegate returns the existing count, so every value stays 1.
		/// </summary>
		private ConcurrentDictionary<string, int> alertCounts;
		/// <summary>
		/// Start of the current 10-second throttle window for BuildAlertSummary; MinValue lets the
		/// next call evaluate at once.
		/// </summary>
		private DateTime lastSummaryTime;

		private event EventHandler<string> NotifiedHandlers;

		public AlertsPanel()
		{
			alerts = new ConcurrentDictionary<string, Alert>();
			notifications = new List<ChartOrder>();
			alertCounts = new ConcurrentDictionary<string, int>();
			lastSummaryTime = DateTime.MinValue;
			Notifier = new frmSignalNotification();
			InitializeComponent();
			beeChart.Properties.Resources.PrepareControl(this, 'ż', 280);
			// The handle is forced here so that Invoke has a window to marshal to, and this
			// thread's id is recorded as the owner.
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			_ = Handle;
			ownerThreadId = Thread.CurrentThread.ManagedThreadId;
			Instances.Add(this);
			MetroColorGeneratorParameters colorParameters = beeChart.Resources.DataManager.GetMetroColorParameters('ſ', 342);
			alertList.BackColor = beeChart.Resources.ctlSidebarBacktest.GetCanvasColor(ref colorParameters, 657, 761);
			mainLayout.BackColor = beeChart.Resources.frmEditData.PickColor('Ȑ', 629);
			soundLayout.BackColor = Color.Transparent;
			notificationLayout.BackColor = Color.Transparent;
			alertsGroup.BackColor = Color.Transparent;
			notificationGroup.BackColor = Color.Transparent;
		}

		public ctlChart2 GetChart()
		{
			return attachedChart;
		}

		public void SetChart(ctlChart2 chart)
		{
			attachedChart = chart;
		}

		public int GetAlertCount()
		{
			return alerts.Count;
		}

		/// <summary>
		/// Subscribers get one call per alert name in each notification, with a message built from
		/// that name and the chart source.
		/// </summary>
		public void AddNotified(EventHandler<string> handler)
		{
			NotifiedHandlers += handler;
		}

		public void RemoveNotified(EventHandler<string> handler)
		{
			NotifiedHandlers -= handler;
		}

		/// <summary>
		/// Removes the panel from Instances, disposes the notifier and the designer components, and
		/// drops the collection and chart references.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Instances.Remove(this);
				if (Notifier != null)
				{
					Notifier.Dispose();
					Notifier = null;
				}
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				alerts = null;
				notifications = null;
				alertCounts = null;
				attachedChart = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Re-registers every alert, so each one reloads the chart's current data and has its
		/// status reset. The dictionary is copied first because RegisterAlert writes back into the
		/// dictionary being rebuilt.
		/// </summary>
		public void RefreshAlertList()
		{
			if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				Invoke(new MethodInvoker(RefreshAlertList));
				return;
			}
			Dictionary<string, Alert> snapshot = new Dictionary<string, Alert>(alerts);
			alerts.Clear();
			foreach (KeyValuePair<string, Alert> pair in snapshot)
			{
				RegisterAlert(pair.Value);
			}
			emptyLabel.Visible = alerts.Count == 0;
		}

		/// <summary>
		/// Binds the alert to the chart data, stores it, and evaluates right away. lastSummaryTime
		/// is reset so the 10-second throttle cannot suppress this run, and a non-empty summary is
		/// sent as a notification.
		/// </summary>
		private void RegisterAlert(Alert alert)
		{
			if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				Invoke(new MethodInvoker(() => RegisterAlert(alert)));
				return;
			}
			alert.m_records = GetChart().GetDataFromChart();
			beeChart.Resources.frmStrategySettings.ResetAlertStatus(alert, 'I', 65);
			alerts.TryAdd(alert.AlertName, alert);
			TradeParams.SetDontShowAgain(Notifier, false, 999, 'ϴ');
			emptyLabel.Visible = alerts.Count == 0;
			lastSummaryTime = DateTime.MinValue;
			string summary = BuildAlertSummary();
			if (string.IsNullOrEmpty(summary))
			{
				return;
			}
			SendNotifications(GetChart(), summary);
		}

		/// <summary>
		/// Opens the properties dialog with no existing alert. A cancelled dialog (null result) or
		/// a name already in alerts ends without changes. The checked list item is added before
		/// RegisterAlert, so the first summary, which reads checked items, already includes the new
		/// alert.
		/// </summary>
		private void AddNewAlert()
		{
			if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				Invoke(new MethodInvoker(AddNewAlert));
				return;
			}
			if (GetChart() == null)
			{
				return;
			}
			using (frmAlertProperties form = new frmAlertProperties(null, false))
			{
				form.ShowDialog();
				if (form.result == null)
				{
					return;
				}
				Alert alert = form.result;
				if (alerts.ContainsKey(alert.AlertName))
				{
					return;
				}
				ListViewItem item = new ListViewItem(alert.AlertName);
				item.Tag = alert;
				item.Checked = true;
				alertList.Items.Add(item);
				RegisterAlert(alert);
				Logger.Main.InfoFormat(beeChart.Resources.ctlSidebarAlerts.GetDefaultText(), alert.AlertName, GetChart().Title);
			}
		}

		/// <summary>
		/// A null chart returns before the thread check. Empty pieces are dropped by the split, so
		/// a name, two separators and another name give two history entries, two log lines and two
		/// subscriber calls.
		/// </summary>
		public void SendNotifications(ctlChart2 chart, string signal)
		{
			if (chart == null)
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				Invoke(new MethodInvoker(() => SendNotifications(chart, signal)));
				return;
			}
			string[] separators = new string[] { ControllerSelectionForm.LookupString('.', 4, 1681117292) };
			string[] signals = signal.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			foreach (string name in signals)
			{
				notifications.Add(new ChartOrder(ChartSettingsPanel2.CurrentTimestamp('Ƀ', 'ȶ'), name));
				beeChart.Resources.ctlSidebarBacktest.ResolveLogger(271, 'ă').InfoFormat(beeChart.Resources.ctlSidebarAlerts.GetMessage(), name, chart.Title);
			}
			// When this signal's entries are the only ones, the first is shown in full. Otherwise
			// the caption shows position and total (e.g. "3 of 5") but the text box keeps the
			// entry currently viewed; currentIndex is not moved to the newest entry.
			if (notifications.Count == signals.Length)
			{
				// With no earlier history, the first new entry is shown with its time in the group
				// caption.
				ChartOrder first = notifications.ElementAt(0);
				DateTime time = first.GetTimestamp();
				notificationGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.GetTitle(), time.ToString(IndexRangeEventArgs.ResolveString(25, 5, 1836971729, 7L)));
				notificationText.Text = first.GetLabel();
			}
			else
			{
				ChartOrder current = notifications.ElementAt(currentIndex);
				DateTime time = current.GetTimestamp();
				notificationGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.GetCaption(), currentIndex + 1, notifications.Count, time.ToString(IndexRangeEventArgs.ResolveString(30, 6, 1836971730, 6L)));
			}
			UpdateNavigationButtons();
			// Alerts that fired in the last summary are unchecked, which leaves them out of
			// GetCheckedAlerts; they are not evaluated again until they are checked.
			foreach (KeyValuePair<string, int> pair in alertCounts)
			{
				ListViewItem item = FindAlertItem(pair.Key);
				if (item != null)
				{
					UncheckItem(item);
				}
			}
			foreach (string name in signals)
			{
				// Each subscriber call runs inside its own try, so an exception from a handler is
				// discarded and the remaining names are still delivered.
				try
				{
					EventHandler<string> handler = NotifiedHandlers;
					if (handler != null)
					{
						handler(this, string.Concat(SignalColorEditor.DecodeString(7, 1637666044, 24, 8L), name, ControllerSelectionForm.LookupString('¬', 1, 1681118798), beeChart.Resources.frmStrategySettings.ResolveChartName(chart.Source, false, 211, 129)));
					}
				}
				catch
				{
				}
			}
			Notifier.Alert(chart.Title, signal);
			// Playback needs the checkbox on and an existing file; SoundPlayer.Play starts
			// playback asynchronously.
			if (!playSoundCheck.Checked)
			{
				return;
			}
			if (string.IsNullOrEmpty(soundPathText.Text))
			{
				return;
			}
			if (!File.Exists(soundPathText.Text))
			{
				return;
			}
			using (SoundPlayer player = new SoundPlayer(soundPathText.Text))
			{
				player.Play();
			}
		}

		/// <summary>
		/// Runs the checked alerts and returns the names that fired, joined by a separator. It
		/// returns an empty string when throttled or when nothing fired. Example: runs at 0 s and 7
		/// s return empty for the second call, and a call at 11 s evaluates again.
		/// </summary>
		public string BuildAlertSummary()
		{
			List<string> names = new List<string>();
			DateTime now = ChartSettingsPanel2.CurrentTimestamp('\u0082', '÷');
			if (now - lastSummaryTime < TimeSpan.FromSeconds(10d))
			{
				return string.Empty;
			}
			// The throttle window restarts here, before any alert runs, so a slow evaluation does
			// not lengthen it.
			lastSummaryTime = ChartSettingsPanel2.CurrentTimestamp('E', '0');
			bool newBar = false;
			// The first run after construction compares against 0, so any chart with bars counts
			// as a new bar and every alert is reset before its script runs.
			int barCount = SettingsPanel.GetCount(GetChart().GetDataFromChart(), 638, 524);
			if (lastBarCount != barCount)
			{
				newBar = true;
			}
			lastBarCount = barCount;
			alertCounts.Clear();
			List<Alert> checkedAlerts = GetCheckedAlerts();
			// A null list comes from GetCheckedAlerts when it is called off the owner thread while
			// the control is disposing.
			if (checkedAlerts != null)
			{
				foreach (Alert alert in checkedAlerts)
				{
					if (alert == null)
					{
						continue;
					}
					if (newBar)
					{
						beeChart.Resources.frmStrategySettings.ResetAlertStatus(alert, 'ϔ', 988);
					}
					beeChart.Resources.ctlSidebarStrategy.RunAlertScript(alert, beeChart.Resources.frmObjectProperties.GetUserFunctionManager(87, '*'), 199, 135);
					// A name is added only when IsChecked returns true for the alert and
					// GetPrevChecked returns false.
					if (beeChart.Resources.beeOptimizationDialogManager.IsChecked(alert, '˜', '˂') && !ChartExtensions.GetPrevChecked(alert, 'Ɛ', 'ƥ'))
					{
						names.Add(alert.AlertName);
						alertCounts.AddOrUpdate(alert.AlertName, 1, (key, count) => count);
					}
				}
			}
			if (names.Count < 1)
			{
				return string.Empty;
			}
			return calneVo.Extensions.StringListJoin(names, ControllerSelectionForm.LookupString('Å', 1, 1681117289));
		}

		/// <summary>
		/// Collects the Alert tags of checked items in list order and skips items without an Alert
		/// tag. Off the owner thread it runs itself through Invoke and returns that result, or null
		/// if the control is disposing.
		/// </summary>
		private List<Alert> GetCheckedAlerts()
		{
			if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return null;
				}
				List<Alert> result = null;
				Invoke(new MethodInvoker(() => result = GetCheckedAlerts()));
				return result;
			}
			List<Alert> list = new List<Alert>();
			foreach (object entry in alertList.Items)
			{
				ListViewItem item = entry as ListViewItem;
				if (item == null || !item.Checked)
				{
					continue;
				}
				Alert alert = item.Tag as Alert;
				if (alert != null)
				{
					list.Add(alert);
				}
			}
			return list;
		}

		/// <summary>
		/// Matches on the tagged Alert's name, not on the item text. A null or empty name, or no
		/// match, gives null.
		/// </summary>
		private ListViewItem FindAlertItem(string name)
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
				return Invoke(new Func<string, ListViewItem>(FindAlertItem), name) as ListViewItem;
			}
			foreach (object entry in alertList.Items)
			{
				ListViewItem item = (ListViewItem)entry;
				if (item == null)
				{
					continue;
				}
				Alert alert = item.Tag as Alert;
				if (alert != null && alert.AlertName == name)
				{
					return item;
				}
			}
			return null;
		}

		private void UncheckItem(ListViewItem item)
		{
			if (item == null)
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				Invoke(new MethodInvoker(() => UncheckItem(item)));
				return;
			}
			item.Checked = false;
		}

		/// <summary>
		/// With fewer than two entries both buttons are off. For example, with 5 entries, index 0
		/// enables only next and index 4 enables only previous.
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
			previousButton.Enabled = notifications.Count > 1 && currentIndex > 0;
			nextButton.Enabled = notifications.Count > 1 && currentIndex < notifications.Count - 1;
		}

		/// <summary>
		/// Steps back one entry and refreshes the caption, the text and the buttons; at index 0
		/// nothing changes.
		/// </summary>
		private void OnPreviousClick(object sender, EventArgs e)
		{
			if (currentIndex == 0)
			{
				return;
			}
			currentIndex--;
			ChartOrder order = notifications.ElementAt(currentIndex);
			DateTime time = order.GetTimestamp();
			notificationGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.GetCaption(), currentIndex + 1, notifications.Count, time.ToString(IndexRangeEventArgs.ResolveString(1, 7, 1836971731, 5L)));
			notificationText.Text = order.GetLabel();
			UpdateNavigationButtons();
		}

		/// <summary>
		/// Steps forward one entry and refreshes the caption, the text and the buttons the same way
		/// as the previous handler.
		/// </summary>
		private void OnNextClick(object sender, EventArgs e)
		{
			if (currentIndex >= notifications.Count)
			{
				return;
			}
			currentIndex++;
			ChartOrder order = notifications.ElementAt(currentIndex);
			DateTime time = order.GetTimestamp();
			notificationGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.GetCaption(), currentIndex + 1, notifications.Count, time.ToString(IndexRangeEventArgs.ResolveString(13, 3, 1836971735, 9L)));
			notificationText.Text = order.GetLabel();
			UpdateNavigationButtons();
		}

		private void OnAddClick(object sender, EventArgs e)
		{
			AddNewAlert();
		}

		/// <summary>
		/// Edits the first selected alert, found in alerts by the item's text. An accepted result
		/// replaces the old item at the same position with a new checked item, and is then
		/// registered afresh.
		/// </summary>
		private void OnEditClick(object sender, EventArgs e)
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
			string name = item.Text;
			if (!alerts.ContainsKey(name))
			{
				return;
			}
			Alert alert = alerts[name];
			if (alert == null)
			{
				return;
			}
			using (frmAlertProperties form = new frmAlertProperties(alert, false))
			{
				ctlStrategySettingsBrokerCosts.EditAlert(form, alert, true, 530, 594);
				form.ShowDialog();
				if (form.result == null)
				{
					return;
				}
				// A result whose name is already registered under another alert is rejected; an
				// unchanged name is applied.
				if (form.result.AlertName != name && alerts.ContainsKey(form.result.AlertName))
				{
					return;
				}
				// Keeping the old index preserves the list order, and the new checked item is in
				// place before RegisterAlert builds its summary.
				int index = alertList.Items.IndexOf(item);
				alertList.Items.RemoveAt(index);
				ListViewItem newItem = new ListViewItem(form.result.AlertName);
				newItem.Tag = form.result;
				newItem.Checked = true;
				alertList.Items.Insert(index, newItem);
				// The old name must leave the dictionary before RegisterAlert, or, when the name
				// is unchanged, TryAdd would keep the old alert.
				alerts.TryRemove(name, out alert);
				RegisterAlert(form.result);
			}
		}

		/// <summary>
		/// Removes the selected alert from both the dictionary and the list; an item whose text is
		/// not a key in alerts stays in place.
		/// </summary>
		private void OnDeleteClick(object sender, EventArgs e)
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
			string name = item.Text;
			if (!alerts.ContainsKey(name))
			{
				return;
			}
			Alert removed = null;
			alerts.TryRemove(name, out removed);
			alertList.Items.Remove(item);
			emptyLabel.Visible = alerts.Count == 0;
		}

		private void OnNewScriptAlertClick(object sender, EventArgs e)
		{
			CodeEventArgs.BringEditorToFront(ControllerSelectionForm.GetEditorInstance('ͯ', 818), 748, 765);
			ControllerSelectionForm.GetEditorInstance('ȅ', 600).Show();
			frmEditor.Instance.BtnNewAlert_Click(null, null);
		}

		/// <summary>
		/// Saves the identification of every registered alert, in dictionary enumeration order, to
		/// a file picked in a save dialog that opens on the scanner folder; an empty path cancels.
		/// </summary>
		private void OnExportClick(object sender, EventArgs e)
		{
			AlertIdentificationList exportList = new AlertIdentificationList();
			foreach (KeyValuePair<string, Alert> pair in alerts)
			{
				exportList.Add(pair.Value.identification);
			}
			string title = string.Format(beeChart.Resources.frmOptimizeParameter.DecodeString(78270706, null, 4, '\u009C'), beeChart.Resources.ctlSidebarAlerts.GetLabel());
			string folder = calneVo.brameDorFolders.scannerFolder;
			beeChart.beeOptimizationDialogManager.CreateDirectoryFrom(folder, 239, 222);
			string path = TradeParams.ShowSaveDialog(title, folder, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.beeOptimizationDialogManager), 1554630097, 7), 28, '\u0012');
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			exportList.SaveToFile(path);
		}

		/// <summary>
		/// Replaces all alerts with those loaded from a picked file. Any load result that is not an
		/// AlertIdentificationList, null included, leaves the current alerts untouched.
		/// Identifications that do not convert to an Alert are skipped.
		/// </summary>
		private void OnImportClick(object sender, EventArgs e)
		{
			string title = string.Format(beeChart.Resources.frmOptimizeParameter.DecodeString(78270706, null, 4, 'H'), beeChart.Resources.ctlSidebarAlerts.GetLabel());
			string folder = calneVo.brameDorFolders.scannerFolder;
			beeChart.beeOptimizationDialogManager.CreateDirectoryFrom(folder, 544, 529);
			string path = beeChart.Resources.frmOrderCancelOrder.OpenDialogText(title, folder, beeChart.Resources.frmEditData.DecodeString(typeof(ChartGroupFormResources), 1554630097, 7), 'ė', 373);
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			List<AlertIdentification> identifications = TimeFrameSettingsPanel.LoadAlerts(path, 464, 'ǎ');
			if (!(identifications is AlertIdentificationList))
			{
				return;
			}
			// On any exception the error is logged, and list items whose text is missing from the
			// dictionary are removed. Alerts registered before the failure are kept.
			try
			{
				alerts.Clear();
				alertList.Items.Clear();
				emptyLabel.Visible = alerts.Count == 0;
				foreach (AlertIdentification identification in identifications)
				{
					Alert alert = beeChart.Resources.ctlSidebarAlerts.ConvertToAlert(identification, 741, 658) as Alert;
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
				// The items are copied to a list first because removing entries while enumerating
				// alertList.Items would fail.
				foreach (ListViewItem item in alertList.Items.Cast<ListViewItem>().ToList())
				{
					if (!alerts.ContainsKey(item.Text))
					{
						alertList.Items.Remove(item);
					}
				}
				emptyLabel.Visible = alerts.Count == 0;
			}
		}

		/// <summary>
		/// A right-click on an item whose name is a key in alerts passes that alert's script name
		/// to EditorFileList.EditAlert; other clicks do nothing.
		/// </summary>
		private void OnListMouseUp(object sender, MouseEventArgs e)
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
			string name = item.Text;
			if (!alerts.ContainsKey(name))
			{
				return;
			}
			Alert alert = alerts[name];
			if (alert == null)
			{
				return;
			}
			EditorFileList.EditAlert(alert.identification.ScriptName);
		}

		private void OnListEdit(object sender, EventArgs e)
		{
			OnEditClick(null, null);
		}

		/// <summary>
		/// The path box is editable only while sound playback is turned on.
		/// </summary>
		private void OnSoundCheckedChanged(object sender, EventArgs e)
		{
			soundPathText.Enabled = playSoundCheck.Checked;
		}

		/// <summary>
		/// Plays the chosen file whether or not the checkbox is on, so a sound can be tried before
		/// enabling it.
		/// </summary>
		private void OnTestSoundClick(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(soundPathText.Text))
			{
				return;
			}
			if (!File.Exists(soundPathText.Text))
			{
				return;
			}
			using (SoundPlayer player = new SoundPlayer(soundPathText.Text))
			{
				player.Play();
			}
		}

		/// <summary>
		/// Picks a file from the sound folder and stores its path; a cancelled dialog leaves the
		/// current path unchanged.
		/// </summary>
		private void OnSelectSoundClick(object sender, EventArgs e)
		{
			string title = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(11, 7L, 1442577976, 1);
			string folder = calneVo.brameDorFolders.soundFolder;
			beeChart.beeOptimizationDialogManager.CreateDirectoryFrom(folder, 936, 921);
			string path = beeChart.Resources.frmOrderCancelOrder.OpenDialogText(title, folder, beeChart.Resources.frmEditData.DecodeString(typeof(ctlChart2.PanelRemover), 1554630103, 1), 'Ǿ', 412);
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			soundPathText.Text = path;
		}
	}
}
