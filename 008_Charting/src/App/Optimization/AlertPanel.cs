/*
 * A WinForms user control that keeps a set of alerts tied to a chart, evaluates the checked ones
 * and reports those that fire. It reports them as paged, timestamped messages, a notification,
 * StatusChanged events and an optional sound. Each alert lives in two places: in the alerts
 * dictionary, keyed by its name, and as a list item whose Text is that name and whose Tag is the
 * alert. AddAlert stores an alert and at once runs JoinAlertNames, which throttles, detects a new
 * bar, evaluates the checked alerts and returns the names that fired; PlaySound then turns those
 * names into entries, unchecks the alerts that fired, raises StatusChanged and notifies. Most
 * methods re-run themselves through Invoke on the thread recorded in the constructor. Each
 * instance sits in the static Instances list from construction until Dispose(true).
 */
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
using calneVo;
using beeChart;
using jallaLix;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using PrinoTec.EasyScript;

namespace App.Optimization
{
	internal sealed class AlertPanel : UserControl
	{
		/// <summary>
		/// Keyed by the GetAlertName value of each alert, which is also the Text of its list item,
		/// so Edit, Remove and right-click find an alert by item text. TryAdd keeps the first alert
		/// stored under a name.
		/// </summary>
		private ConcurrentDictionary<string, Alert> alerts = new ConcurrentDictionary<string, Alert>();

		/// <summary>
		/// Timestamped messages, one per fired alert name, appended in PlaySound and paged through
		/// EntryIndex. No method in this class removes entries from it.
		/// </summary>
		private List<AlertEntry> entries = new List<AlertEntry>();

		/// <summary>
		/// Time of the last real evaluation in JoinAlertNames. DateTime.MinValue makes the next
		/// call evaluate at once, which is why AddAlert resets it.
		/// </summary>
		private DateTime lastCheck = DateTime.MinValue;

		/// <summary>
		/// Id of the thread that created the handle. Every marshalling method compares the current
		/// thread with this value before touching controls.
		/// </summary>
		private int ownerThreadId;

		private ctlChart2 chart;

		/// <summary>
		/// Registry of live panels, created in the static constructor, added to in the instance
		/// constructor and removed from in Dispose(true).
		/// </summary>
		public static List<AlertPanel> Instances;

		/// <summary>
		/// Disposed and set to null in Dispose(true).
		/// </summary>
		public frmSignalNotification notification = new frmSignalNotification();

		private ButtonX previousButton;

		private ButtonX newAlertButton;

		private ButtonX editButton;

		private ButtonX addButton;

		private ButtonX loadButton;

		private ImageList imageList;

		private beeTableLayoutPanel mainLayout;

		private GroupPanel alertsGroup;

		private CheckBoxX soundCheckBox;

		private beeTableLayoutPanel soundLayout;

		/// <summary>
		/// Holds most child controls plus the state shared across methods: AlertHits, EntryIndex,
		/// LastRecordCount and the StatusChanged delegate.
		/// </summary>
		private PanelStyler.SignalControls controls = new PanelStyler.SignalControls();

		public ctlChart2 GetChart()
		{
			return this.chart;
		}

		public void SetChart(ctlChart2 c)
		{
			this.chart = c;
		}

		/// <summary>
		/// Counts dictionary entries, not list items.
		/// </summary>
		public int AlertCount()
		{
			return this.alerts.Count;
		}

		/// <summary>
		/// Adds without a lock. It reads the current delegate, combines it with the handler and
		/// swaps it in with CompareExchange. If another thread changed the field in between,
		/// CompareExchange returns that newer value and the loop retries with it, so neither change
		/// is lost.
		/// </summary>
		public void AddStatusHandler(EventHandler<string> c)
		{
			EventHandler<string> current = this.controls.StatusChanged;
			EventHandler<string> original;
			do
			{
				original = current;
				EventHandler<string> value = (EventHandler<string>)Delegate.Combine(original, c);
				current = Interlocked.CompareExchange<EventHandler<string>>(ref this.controls.StatusChanged, value, original);
			}
			while (current != original);
		}

		/// <summary>
		/// Same retry loop as AddStatusHandler. Removing a handler that is not subscribed leaves
		/// the delegate unchanged, so the first swap succeeds and the loop ends.
		/// </summary>
		public void RemoveStatusHandler(EventHandler<string> c)
		{
			EventHandler<string> current = this.controls.StatusChanged;
			EventHandler<string> original;
			do
			{
				original = current;
				EventHandler<string> value = (EventHandler<string>)Delegate.Remove(original, c);
				current = Interlocked.CompareExchange<EventHandler<string>>(ref this.controls.StatusChanged, value, original);
			}
			while (current != original);
		}

		/// <summary>
		/// AlertHits must exist before any evaluation, since JoinAlertNames clears it and PlaySound
		/// enumerates it.
		/// </summary>
		public AlertPanel()
		{
			this.controls.AlertHits = new ConcurrentDictionary<string, int>();
			this.InitializeComponent();
			beeChart.Resources.chartStrategy.ApplyTheme(this, 953, 1021);
			// Invoke from other threads needs a handle, so one is forced here. The thread that
			// creates it becomes the owner thread recorded just after.
			if (!this.IsHandleCreated)
			{
				base.CreateHandle();
			}
			IntPtr handle = base.Handle;
			this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
			AlertPanel.Instances.Add(this);
			MetroColorGeneratorParameters colors = beeChart.Resources.chartStrategy.GetMetroColorParameters(804, 785);
			// The list gets a canvas color from the theme parameters, while the containers are
			// made transparent so the themed panel shows through.
			this.controls.AlertList.BackColor = beeChart.Resources.frmOptimizeParameter.GetCanvasColor(ref colors, '˃', 'ʟ');
			this.mainLayout.BackColor = Color.Transparent;
			this.soundLayout.BackColor = Color.Transparent;
			this.controls.NavigationLayout.BackColor = Color.Transparent;
			this.alertsGroup.BackColor = Color.Transparent;
			this.controls.MessagesGroup.BackColor = Color.Transparent;
		}

		/// <summary>
		/// With c true, it unregisters the panel and disposes the notification and the component
		/// container, which owns the image list. It then drops the references to alerts, entries,
		/// hits and chart. Marshalling methods check IsDisposed before calling Invoke.
		/// </summary>
		protected override void Dispose(bool c)
		{
			bool flag;
			if (c)
			{
				AlertPanel.Instances.Remove(this);
				flag = this.notification != null;
				if (flag)
				{
					this.notification.Dispose();
					this.notification = null;
				}
				bool flag2 = this.controls.Components != null;
				if (flag2)
				{
					this.controls.Components.Dispose();
					this.controls.Components = null;
				}
				this.alerts = null;
				this.entries = null;
				this.controls.AlertHits = null;
				this.chart = null;
			}
			base.Dispose(c);
		}

		/// <summary>
		/// Re-adds every stored alert through AddAlert, so each one gets fresh chart data and a
		/// status reset. AddAlert clears lastCheck each time, so each re-add runs a full,
		/// unthrottled evaluation of the checked alerts.
		/// </summary>
		public void RefreshAlerts()
		{
			bool flag = Thread.CurrentThread.ManagedThreadId != this.ownerThreadId;
			if (flag)
			{
				if (!base.IsDisposed)
				{
					base.Invoke(new MethodInvoker(this.RefreshAlerts));
				}
				return;
			}
			// The snapshot is needed because the dictionary is cleared and refilled from inside
			// the loop.
			Dictionary<string, Alert> record = new Dictionary<string, Alert>(this.alerts);
			this.alerts.Clear();
			foreach (KeyValuePair<string, Alert> keyValuePair in record)
			{
				this.AddAlert(keyValuePair.Value);
			}
			this.controls.EmptyLabel.Visible = (this.alerts.Count == 0);
		}

		/// <summary>
		/// Replaces the alert's records with the chart's current data, resets its status and stores
		/// it by name. A name already present keeps the stored alert, although this object's
		/// records were still replaced. It then evaluates at once and reports any alert that fired.
		/// </summary>
		private void AddAlert(Alert c)
		{
			bool flag = Thread.CurrentThread.ManagedThreadId != this.ownerThreadId;
			if (flag)
			{
				if (!base.IsDisposed)
				{
					base.Invoke(new MethodInvoker(delegate
					{
						this.AddAlert(c);
					}));
				}
				return;
			}
			c.m_records = this.GetChart().GetDataFromChart();
			StrategyPanel.ResetAlertStatus(c, 56, '\u0003');
			this.alerts.TryAdd(ChartGroupForm.GetAlertName(c, 955, 908), c);
			beeChart.Resources.chartSignal.SetNotificationState(this.notification, false, 996, 908);
			this.controls.EmptyLabel.Visible = (this.alerts.Count == 0);
			// Clearing lastCheck bypasses the 10-second throttle in JoinAlertNames for this call.
			this.lastCheck = DateTime.MinValue;
			string text = this.JoinAlertNames();
			bool flag4 = string.IsNullOrEmpty(text);
			if (!flag4)
			{
				this.PlaySound(this.GetChart(), text);
			}
		}

		/// <summary>
		/// Needs a chart. A null dialog result, or a name already stored, adds nothing.
		/// </summary>
		private void AddAlertFromDialog()
		{
			bool flag = Thread.CurrentThread.ManagedThreadId != this.ownerThreadId;
			if (flag)
			{
				if (!base.IsDisposed)
				{
					base.Invoke(new MethodInvoker(this.AddAlertFromDialog));
				}
				return;
			}
			bool flag4 = this.GetChart() == null;
			if (flag4)
			{
				return;
			}
			// The using block disposes the dialog once its result has been read.
			using (frmAlertProperties frmAlertProperties = new frmAlertProperties(null, false))
			{
				frmAlertProperties.ShowDialog();
				if (frmAlertProperties.result == null)
				{
					return;
				}
				Alert alert = frmAlertProperties.result;
				bool flag7 = this.alerts.ContainsKey(ChartGroupForm.GetAlertName(alert, 982, 993));
				if (flag7)
				{
					return;
				}
				// The item is added checked, and before AddAlert runs, so GetCheckedAlerts
				// includes the new alert in the evaluation that AddAlert starts.
				ListViewItem item = new ListViewItem(ChartGroupForm.GetAlertName(alert, 475, 492));
				item.Tag = alert;
				item.Checked = true;
				this.controls.AlertList.Items.Add(item);
				this.AddAlert(alert);
				zalneBex.Logger.Main.InfoFormat(beeChart.Resources.ctlSidebarAlerts.AlertAddedFormat(), alert.AlertName, this.GetChart().Title);
			}
		}

		/// <summary>
		/// Takes a joined string of alert names and splits it into parts, each logged with the
		/// chart title. With a null chart it does nothing. The whole unsplit string goes to the
		/// notification.
		/// </summary>
		public void PlaySound(ctlChart2 c, string e)
		{
			bool flag4 = c == null;
			if (flag4)
			{
				return;
			}
			bool flag = Thread.CurrentThread.ManagedThreadId != this.ownerThreadId;
			if (flag)
			{
				if (!base.IsDisposed)
				{
					base.Invoke(new MethodInvoker(delegate
					{
						this.PlaySound(c, e);
					}));
				}
				return;
			}
			string[] separators = new string[]
			{
				beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670976423, 4, typeof(ItemStyleApplier))
			};
			string[] parts = e.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			foreach (string part in parts)
			{
				this.entries.Add(new AlertEntry(DateTime.Now, part));
				zalneBex.Logger.Main.InfoFormat(beeChart.Resources.ctlSidebarAlerts.SignalLogFormat(), part, c.Title);
			}
			// When these are the only entries, the first is shown directly. Otherwise the title
			// shows the current page as EntryIndex + 1 out of the entry count; for example, index 1
			// with 5 entries reads as 2 of 5.
			if (this.entries.Count == parts.Length)
			{
				AlertEntry first = this.entries.ElementAt(0);
				this.controls.MessagesGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.SingleSignalTitle(), first.GetTime().ToString(ParameterDialog.LookupString(815284351, 6, 13L)));
				this.controls.MessageText.Text = first.GetMessage();
			}
			else
			{
				// EntryIndex does not move when new entries arrive, so the title keeps the page
				// the user was on while the count grows.
				AlertEntry current = this.entries.ElementAt(this.controls.EntryIndex);
				this.controls.MessagesGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.SignalPageTitle(), this.controls.EntryIndex + 1, this.entries.Count, current.GetTime().ToString(ParameterDialog.LookupString(815284345, 0, 1L)));
			}
			this.UpdateNavigation();
			// Unchecks each alert that fired in the last evaluation. It then drops out of
			// GetCheckedAlerts and is not evaluated again until the user checks it.
			foreach (KeyValuePair<string, int> hit in this.controls.AlertHits)
			{
				ListViewItem item = this.FindItem(hit.Key);
				if (item != null)
				{
					this.UncheckItem(item);
				}
			}
			foreach (string part in parts)
			{
				try
				{
					// The handler is copied to a local first, so a concurrent RemoveStatusHandler
					// cannot null it between the check and the call. Exceptions are swallowed per
					// part, so one failing subscriber does not stop the other parts or the
					// notification.
					EventHandler<string> handler = this.controls.StatusChanged;
					if (handler != null)
					{
						handler(this, string.Concat(BarDataEditor.DecodeString(7, 477952897, null, null), part, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 7, 15, 1494712944), beeChart.Resources.ctlSidebarStrategy.GetSourceName(c.Source, false, 622, 531)));
					}
				}
				catch
				{
				}
			}
			this.notification.Alert(c.Title, e);
			bool flag7 = this.soundCheckBox.Checked;
			if (flag7)
			{
				// An empty or missing sound path plays nothing and raises no error.
				if (!string.IsNullOrEmpty(this.controls.SoundPathText.Text) && File.Exists(this.controls.SoundPathText.Text))
				{
					using (SoundPlayer soundPlayer = new SoundPlayer(this.controls.SoundPathText.Text))
					{
						soundPlayer.Play();
					}
				}
			}
		}

		/// <summary>
		/// Returns the names of checked alerts that fired, joined by a separator, or an empty
		/// string. Calls within 10 seconds of lastCheck return empty without evaluating. For
		/// example, a call 7 s after the last one gives 7 &lt; 10 and returns empty, while a call
		/// after 10 s evaluates.
		/// </summary>
		public string JoinAlertNames()
		{
			List<string> c = new List<string>();
			DateTime now = DateTime.Now;
			bool flag2 = now - this.lastCheck < TimeSpan.FromSeconds(10.0);
			if (flag2)
			{
				return string.Empty;
			}
			this.lastCheck = DateTime.Now;
			bool newBar = false;
			// A change in the chart's record count counts as a new bar. On a new bar each checked
			// alert's status is reset before evaluation, so it can fire again.
			int recordCount = beeChart.Resources.ctlOptimizationEstimate.GetRecordCount(this.GetChart().GetDataFromChart(), '˜', 690);
			if (this.controls.LastRecordCount != recordCount)
			{
				newBar = true;
			}
			this.controls.LastRecordCount = recordCount;
			// Cleared on each evaluation, so AlertHits holds only this round's hits when PlaySound
			// reads it.
			this.controls.AlertHits.Clear();
			List<Alert> checkedAlerts = this.GetCheckedAlerts();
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
						StrategyPanel.ResetAlertStatus(alert, 122, 'A');
					}
					beeChart.Resources.chartSignal.EvaluateAlert(alert, beeChart.Resources.chartBacktest.GetUserFunctionManager(730, '˽'), 'ǧ', 'Ơ');
					// A name is reported only when the alert is triggered and IsNewSignal also
					// holds.
					if (beeChart.Resources.frmOrderCancelOrder.IsTriggered(alert, 428, 384) && ProgressEventArgs.IsNewSignal(alert, 'ʊ', 738))
					{
						c.Add(ChartGroupForm.GetAlertName(alert, 289, 278));
						// The update function returns the existing count, so each value stays 1
						// and the dictionary works as a set of names.
						this.controls.AlertHits.AddOrUpdate(alert.AlertName, 1, (string key, int count) => count);
					}
				}
			}
			bool flag10 = c.Count < 1;
			string result;
			if (flag10)
			{
				result = string.Empty;
			}
			else
			{
				result = c.StringListJoin(beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670976417, 2, typeof(ExpertAdvisorPanel.SignalItemClosure)));
			}
			return result;
		}

		/// <summary>
		/// From another thread it runs itself through Invoke and returns the list captured in the
		/// closure. If the panel is disposed it returns null, which JoinAlertNames checks. Items
		/// that are unchecked, or whose Tag is not an Alert, are skipped.
		/// </summary>
		private List<Alert> GetCheckedAlerts()
		{
			bool flag = Thread.CurrentThread.ManagedThreadId != this.ownerThreadId;
			if (flag)
			{
				if (base.IsDisposed)
				{
					return null;
				}
				List<Alert> loaded = null;
				base.Invoke(new MethodInvoker(delegate
				{
					loaded = this.GetCheckedAlerts();
				}));
				return loaded;
			}
			List<Alert> list = new List<Alert>();
			foreach (ListViewItem listViewItem in this.controls.AlertList.Items)
			{
				if (listViewItem == null || !listViewItem.Checked)
				{
					continue;
				}
				Alert alert = listViewItem.Tag as Alert;
				if (alert != null)
				{
					list.Add(alert);
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the first list item whose alert name equals c, or null for an empty name or no
		/// match. From another thread it marshals through a Func and casts the object that Invoke
		/// returns.
		/// </summary>
		private ListViewItem FindItem(string c)
		{
			bool flag = string.IsNullOrEmpty(c);
			if (flag)
			{
				return null;
			}
			bool flag2 = Thread.CurrentThread.ManagedThreadId != this.ownerThreadId;
			if (flag2)
			{
				if (base.IsDisposed)
				{
					return null;
				}
				return base.Invoke(new Func<string, ListViewItem>(this.FindItem), new object[]
				{
					c
				}) as ListViewItem;
			}
			foreach (ListViewItem listViewItem in this.controls.AlertList.Items)
			{
				Alert alert = listViewItem.Tag as Alert;
				if (alert != null)
				{
					bool flag4 = ChartGroupForm.GetAlertName(alert, 109, 90) == c;
					if (flag4)
					{
						return listViewItem;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// A null item is ignored; otherwise it unchecks the item on the owner thread.
		/// </summary>
		private void UncheckItem(ListViewItem c)
		{
			if (c == null)
			{
				return;
			}
			bool flag = Thread.CurrentThread.ManagedThreadId != this.ownerThreadId;
			if (flag)
			{
				if (!base.IsDisposed)
				{
					base.Invoke(new MethodInvoker(delegate
					{
						this.UncheckItem(c);
					}));
				}
				return;
			}
			c.Checked = false;
		}

		/// <summary>
		/// Previous is enabled only past the first page, and Next only before the last. For
		/// example, with 3 entries, index 0 enables only Next and index 2 only Previous. With a
		/// single entry both stay disabled.
		/// </summary>
		private void UpdateNavigation()
		{
			bool flag = Thread.CurrentThread.ManagedThreadId != this.ownerThreadId;
			if (flag)
			{
				if (!base.IsDisposed)
				{
					base.Invoke(new MethodInvoker(this.UpdateNavigation));
				}
				return;
			}
			this.previousButton.Enabled = (this.entries.Count > 1 && this.controls.EntryIndex > 0);
			this.controls.NextButton.Enabled = (this.entries.Count > 1 && this.controls.EntryIndex < this.entries.Count - 1);
		}

		/// <summary>
		/// At index 0 nothing changes. Otherwise it steps back one entry, shows that entry's time
		/// and message and refreshes the buttons.
		/// </summary>
		private void PreviousClick(object c, EventArgs e)
		{
			bool flag = this.controls.EntryIndex == 0;
			if (!flag)
			{
				this.controls.EntryIndex = this.controls.EntryIndex - 1;
				AlertEntry entry = this.entries.ElementAt(this.controls.EntryIndex);
				this.controls.MessagesGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.SignalPageTitle(), this.controls.EntryIndex + 1, this.entries.Count, entry.GetTime().ToString(ParameterDialog.LookupString(815284349, 4, 14L)));
				this.controls.MessageText.Text = entry.GetMessage();
				this.UpdateNavigation();
			}
		}

		/// <summary>
		/// Steps forward one entry. UpdateNavigation disables this button on the last page, so
		/// button clicks do not step past it.
		/// </summary>
		private void NextClick(object c, EventArgs e)
		{
			bool flag = this.controls.EntryIndex >= this.entries.Count;
			if (!flag)
			{
				this.controls.EntryIndex = this.controls.EntryIndex + 1;
				AlertEntry entry = this.entries.ElementAt(this.controls.EntryIndex);
				this.controls.MessagesGroup.Text = string.Format(beeChart.Resources.ctlSidebarAlerts.SignalPageTitle(), this.controls.EntryIndex + 1, this.entries.Count, entry.GetTime().ToString(ParameterDialog.LookupString(815284346, 3, 10L)));
				this.controls.MessageText.Text = entry.GetMessage();
				this.UpdateNavigation();
			}
		}

		private void AddClick(object c, EventArgs e)
		{
			this.AddAlertFromDialog();
		}

		/// <summary>
		/// Edits the first selected item, looked up by its Text. The dialog starts from the stored
		/// alert, and a cancelled dialog changes nothing.
		/// </summary>
		private void EditClick(object c, EventArgs e)
		{
			bool flag = this.controls.AlertList.SelectedItems == null;
			if (flag)
			{
				return;
			}
			bool flag2 = this.controls.AlertList.SelectedItems.Count < 1;
			if (flag2)
			{
				return;
			}
			ListViewItem item = this.controls.AlertList.SelectedItems[0];
			bool flag3 = item == null;
			if (flag3)
			{
				return;
			}
			string key = item.Text;
			bool flag4 = !this.alerts.ContainsKey(key);
			if (flag4)
			{
				return;
			}
			Alert alert = this.alerts[key];
			bool flag5 = alert == null;
			if (flag5)
			{
				return;
			}
			using (frmAlertProperties frmAlertProperties = new frmAlertProperties(alert, false))
			{
				OptimizationParameterPanel.EditAlert(frmAlertProperties, alert, true, 902, 994);
				frmAlertProperties.ShowDialog();
				bool flag6 = frmAlertProperties.result != null;
				if (flag6)
				{
					// The result is applied only when its name is not already a key of another
					// alert. An edit that keeps the same name is applied.
					bool flag7 = ChartGroupForm.GetAlertName(frmAlertProperties.result, 582, 625) != key && this.alerts.ContainsKey(ChartGroupForm.GetAlertName(frmAlertProperties.result, 582, 625));
					if (!flag7)
					{
						// The new item is inserted at the old item's index, so the edited alert
						// keeps its position in the list.
						int index = this.controls.AlertList.Items.IndexOf(item);
						this.controls.AlertList.Items.RemoveAt(index);
						ListViewItem listViewItem = new ListViewItem(ChartGroupForm.GetAlertName(frmAlertProperties.result, 646, 689));
						listViewItem.Tag = frmAlertProperties.result;
						listViewItem.Checked = true;
						this.controls.AlertList.Items.Insert(index, listViewItem);
						// The old key is removed before AddAlert. When the name is unchanged,
						// TryAdd would otherwise find the old key and leave the old alert stored.
						this.alerts.TryRemove(key, out alert);
						this.AddAlert(frmAlertProperties.result);
					}
				}
			}
		}

		/// <summary>
		/// Removes the selected alert from both the dictionary and the list, but only when its text
		/// is a stored key.
		/// </summary>
		private void RemoveClick(object c, EventArgs e)
		{
			bool flag = this.controls.AlertList.SelectedItems == null;
			if (flag)
			{
				return;
			}
			bool flag1 = this.controls.AlertList.SelectedItems.Count < 1;
			if (flag1)
			{
				return;
			}
			ListViewItem item = this.controls.AlertList.SelectedItems[0];
			bool flag2 = item == null;
			if (flag2)
			{
				return;
			}
			string key = item.Text;
			bool flag3 = !this.alerts.ContainsKey(key);
			if (!flag3)
			{
				Alert alert = null;
				this.alerts.TryRemove(key, out alert);
				this.controls.AlertList.Items.Remove(item);
				this.controls.EmptyLabel.Visible = (this.alerts.Count == 0);
			}
		}

		/// <summary>
		/// Opens the shared editor and starts a new alert there; this panel gains no alert from
		/// this step.
		/// </summary>
		private void NewAlertClick(object c, EventArgs e)
		{
			beeChart.Resources.frmObjectProperties.PrepareEditor(frmEditor.Instance, 'Ǭ', 445);
			frmEditor.Instance.Show();
			frmEditor.Instance.BtnNewAlert_Click(null, null);
		}

		/// <summary>
		/// Saves the identification of every stored alert, in dictionary enumeration order. The
		/// list is created as an AlertIdentificationList, so the later cast holds. A cancelled
		/// dialog, which gives an empty file name, saves nothing.
		/// </summary>
		private void SaveClick(object c, EventArgs e)
		{
			List<AlertIdentification> list = new AlertIdentificationList();
			foreach (KeyValuePair<string, Alert> keyValuePair in this.alerts)
			{
				list.Add(keyValuePair.Value.identification);
			}
			string text = string.Format(beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670976048, 0, typeof(ResultsForm)), beeChart.Resources.ctlSidebarAlerts.AlertFileFilter());
			string path = brameDorFolders.scannerFolder;
			AlertEntry.EnsureFolder(path, 'ͣ', 852);
			string fileName = beeChart.beeAnalyzerDialogManager.ShowSaveDialog(text, path, OcoPairDialog.DecodeString(20, null, 5, 1562256966), 346, 'ş');
			bool flag = string.IsNullOrEmpty(fileName);
			if (!flag)
			{
				((AlertIdentificationList)list).SaveToFile(fileName);
			}
		}

		/// <summary>
		/// Replaces all alerts with those in the chosen file; a null list from the loader leaves
		/// the current set untouched. Identifications that do not produce an Alert are skipped.
		/// </summary>
		private void LoadClick(object c, EventArgs e)
		{
			string text = string.Format(beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670976056, 8, typeof(AccessibilityHelper)), beeChart.Resources.ctlSidebarAlerts.AlertFileFilter());
			string path = brameDorFolders.scannerFolder;
			AlertEntry.EnsureFolder(path, 'ď', 312);
			string text2 = beeChart.Resources.ctlSidebarStrategy.ShowOpenDialog(text, path, OcoPairDialog.DecodeString(23, null, 5, 1562256966), 'Ʉ', 549);
			bool flag = string.IsNullOrEmpty(text2);
			if (!flag)
			{
				List<AlertIdentification> list = KeyLookup.LoadAlertList(text2, 669, 744);
				bool flag2 = list == null;
				if (!flag2)
				{
					try
					{
						this.alerts.Clear();
						this.controls.AlertList.Items.Clear();
						this.controls.EmptyLabel.Visible = (this.alerts.Count == 0);
						foreach (AlertIdentification alertIdentification in list)
						{
							Alert alert = beeChart.Resources.frmObjectProperties.CreateAlert(alertIdentification, 459, 410) as Alert;
							bool flag3 = alert == null;
							if (!flag3)
							{
								ListViewItem listViewItem = new ListViewItem(ChartGroupForm.GetAlertName(alert, 45, 26));
								listViewItem.Tag = alert;
								listViewItem.Checked = true;
								this.controls.AlertList.Items.Add(listViewItem);
								this.AddAlert(alert);
							}
						}
					}
					catch (Exception ex)
					{
						zalneBex.Logger.Main.Error(ex);
						// After a failure, loaded alerts are kept and only list items without a
						// dictionary key are removed, so list and dictionary agree. ToList copies
						// the items first, because removing from Items while enumerating it would
						// break the loop.
						foreach (ListViewItem listViewItem in this.controls.AlertList.Items.Cast<ListViewItem>().ToList())
						{
							if (!this.alerts.ContainsKey(listViewItem.Text))
							{
								this.controls.AlertList.Items.Remove(listViewItem);
							}
						}
						this.controls.EmptyLabel.Visible = (this.alerts.Count == 0);
					}
				}
			}
		}

		/// <summary>
		/// A right-click on an item whose text is a stored key opens that alert's script, by its
		/// ScriptName, in the editor.
		/// </summary>
		private void AlertListMouseUp(object c, MouseEventArgs e)
		{
			bool flag = e.Button != MouseButtons.Right;
			if (!flag)
			{
				ListViewItem item = this.controls.AlertList.GetItemAt(e.X, e.Y);
				bool flag2 = item == null;
				if (!flag2)
				{
					string key = item.Text;
					bool flag3 = !this.alerts.ContainsKey(key);
					if (!flag3)
					{
						Alert alert = this.alerts[key];
						bool flag4 = alert == null;
						if (!flag4)
						{
							EditorFileList.EditAlert(alert.identification.ScriptName);
						}
					}
				}
			}
		}

		/// <summary>
		/// Double-clicking acts like Edit on the current selection.
		/// </summary>
		private void AlertListDoubleClick(object c, EventArgs e)
		{
			this.EditClick(null, null);
		}

		/// <summary>
		/// The sound path can be edited only while sound is enabled.
		/// </summary>
		private void SoundCheckChanged(object c, EventArgs e)
		{
			this.controls.SoundPathText.Enabled = this.soundCheckBox.Checked;
		}

		/// <summary>
		/// Previews the chosen sound file; an empty or missing path is ignored.
		/// </summary>
		private void PlayClick(object c, EventArgs e)
		{
			bool flag = string.IsNullOrEmpty(this.controls.SoundPathText.Text) || !File.Exists(this.controls.SoundPathText.Text);
			if (!flag)
			{
				using (SoundPlayer soundPlayer = new SoundPlayer(this.controls.SoundPathText.Text))
				{
					soundPlayer.Play();
				}
			}
		}

		/// <summary>
		/// Picks a sound file from the sound folder, which is created if needed. A cancelled dialog
		/// keeps the current path.
		/// </summary>
		private void BrowseClick(object c, EventArgs e)
		{
			string filter = KeyLookup.DecodeString(5, 1875831398, null, null);
			string path = brameDorFolders.soundFolder;
			AlertEntry.EnsureFolder(path, '\'', 16);
			string text = beeChart.Resources.ctlSidebarStrategy.ShowOpenDialog(filter, path, OcoPairDialog.DecodeString(15, null, 8, 1562256971), 'ĭ', 332);
			bool flag = string.IsNullOrEmpty(text);
			if (!flag)
			{
				this.controls.SoundPathText.Text = text;
			}
		}

		/// <summary>
		/// Builds the child controls, storing many in the shared controls object rather than in
		/// fields, and wires their event handlers. Layout is suspended while each control is
		/// configured and resumed at the end. The image list is created with the component
		/// container, so disposing that container disposes the list.
		/// </summary>
		private void InitializeComponent()
		{
			this.controls.Components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AlertPanel));
			this.controls.EmptyLabel = new Label();
			this.controls.NavigationLayout = new beeTableLayoutPanel();
			this.previousButton = new ButtonX();
			this.controls.NextButton = new ButtonX();
			this.controls.MessageText = new TextBoxX();
			this.controls.MessageColumn = new DataGridViewTextBoxColumn();
			this.imageList = new ImageList(this.controls.Components);
			this.newAlertButton = new ButtonX();
			this.controls.RemoveButton = new ButtonX();
			this.editButton = new ButtonX();
			this.addButton = new ButtonX();
			this.controls.SaveButton = new ButtonX();
			this.loadButton = new ButtonX();
			this.mainLayout = new beeTableLayoutPanel();
			this.alertsGroup = new GroupPanel();
			this.controls.AlertList = new beeCheckBoxList();
			this.controls.MessagesGroup = new GroupPanel();
			this.soundCheckBox = new CheckBoxX();
			this.soundLayout = new beeTableLayoutPanel();
			this.controls.PlayButton = new ButtonX();
			this.controls.SoundPathText = new TextBoxX();
			this.controls.BrowseButton = new ButtonX();
			this.controls.MainPanel = new PanelEx();
			this.controls.NavigationLayout.SuspendLayout();
			this.mainLayout.SuspendLayout();
			this.alertsGroup.SuspendLayout();
			this.controls.MessagesGroup.SuspendLayout();
			this.soundLayout.SuspendLayout();
			this.controls.MainPanel.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.controls.EmptyLabel, BarDataEditor.DecodeString(4, 477952226, null, null));
			this.controls.EmptyLabel.ForeColor = OptimizationPanel.PickFallbackColor(628, 555);
			this.controls.EmptyLabel.Name = BarDataEditor.DecodeString(2, 477952228, null, null);
			componentResourceManager.ApplyResources(this.controls.NavigationLayout, OcoPairDialog.DecodeString(11, null, 3, 1562257180));
			this.controls.NavigationLayout.Controls.Add(this.previousButton, 0, 1);
			this.controls.NavigationLayout.Controls.Add(this.controls.NextButton, 1, 1);
			this.controls.NavigationLayout.Controls.Add(this.controls.MessageText, 0, 0);
			this.controls.NavigationLayout.Name = OcoPairDialog.DecodeString(24, null, 0, 1562257183);
			this.previousButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.previousButton, BarDataEditor.DecodeString(2, 477952080, null, null));
			this.previousButton.Image = (Image)componentResourceManager.GetObject(beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670976078, 7, typeof(Backtester.RunState)));
			this.previousButton.Name = BarDataEditor.DecodeString(8, 477952090, null, null);
			this.previousButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.previousButton.Click += new EventHandler(this.PreviousClick);
			this.controls.NextButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controls.NextButton, OcoPairDialog.DecodeString(16, null, 3, 1562257185));
			this.controls.NextButton.Image = (Image)componentResourceManager.GetObject(ParameterDialog.LookupString(815284321, 3, 11L));
			this.controls.NextButton.Name = OcoPairDialog.DecodeString(10, null, 8, 1562257194);
			this.controls.NextButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.NextButton.Click += new EventHandler(this.NextClick);
			this.controls.MessageText.Border.Class = BarDataEditor.DecodeString(4, 477952465, null, null);
			this.controls.MessageText.Border.CornerType = eCornerType.Square;
			this.controls.NavigationLayout.SetColumnSpan(this.controls.MessageText, 2);
			componentResourceManager.ApplyResources(this.controls.MessageText, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 8, 5, 1494713543));
			this.controls.MessageText.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(null, 6, 1, 1494713545);
			this.controls.MessageText.PreventEnterBeep = true;
			this.controls.MessageText.ReadOnly = true;
			this.controls.MessageText.TabStop = false;
			this.controls.MessageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.controls.MessageColumn.Frozen = true;
			componentResourceManager.ApplyResources(this.controls.MessageColumn, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 8, 2, 1494713898));
			this.controls.MessageColumn.Name = BarDataEditor.DecodeString(7, 477952682, null, null);
			this.controls.MessageColumn.ReadOnly = true;
			this.imageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject(ParameterDialog.LookupString(815284311, 0, 9L));
			this.imageList.TransparentColor = Color.Transparent;
			this.imageList.Images.SetKeyName(0, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 5, 12, 1494714175));
			this.imageList.Images.SetKeyName(1, KeyLookup.DecodeString(0, 1875830932, null, null));
			this.imageList.Images.SetKeyName(2, ParameterDialog.LookupString(815284825, 6, 15L));
			this.newAlertButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.newAlertButton, beeChart.Resources.frmOptimizeParameter.DecodeString(1097304943, 1, 5));
			this.newAlertButton.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(1097304939, 5, 13);
			this.newAlertButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.newAlertButton.Click += new EventHandler(this.NewAlertClick);
			this.controls.RemoveButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controls.RemoveButton, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975837, 5, typeof(Backtester.StepState)));
			this.controls.RemoveButton.Name = beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975837, 5, typeof(ctlChart2.DrawState));
			this.controls.RemoveButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.RemoveButton.Click += new EventHandler(this.RemoveClick);
			this.editButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.editButton, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 7, 3, 1494713887));
			this.editButton.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(null, 0, 14, 1494713880);
			this.editButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.editButton.Click += new EventHandler(this.EditClick);
			this.addButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.addButton, BarDataEditor.DecodeString(6, 477952115, null, null));
			this.addButton.Name = BarDataEditor.DecodeString(5, 477952112, null, null);
			this.addButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.addButton.Click += new EventHandler(this.AddClick);
			this.controls.SaveButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controls.SaveButton, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 3, 3, 1494713878));
			this.controls.SaveButton.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(null, 8, 15, 1494713885);
			this.controls.SaveButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.SaveButton.Click += new EventHandler(this.SaveClick);
			this.loadButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.loadButton, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 0, 2, 1494713948));
			this.loadButton.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(null, 6, 4, 1494713946);
			this.loadButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.loadButton.Click += new EventHandler(this.LoadClick);
			this.mainLayout.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.mainLayout, BarDataEditor.DecodeString(2, 477952023, null, null));
			this.mainLayout.Controls.Add(this.newAlertButton, 2, 4);
			this.mainLayout.Controls.Add(this.addButton, 0, 3);
			this.mainLayout.Controls.Add(this.editButton, 1, 3);
			this.mainLayout.Controls.Add(this.controls.RemoveButton, 2, 3);
			this.mainLayout.Controls.Add(this.loadButton, 0, 4);
			this.mainLayout.Controls.Add(this.controls.SaveButton, 1, 4);
			this.mainLayout.Controls.Add(this.alertsGroup, 0, 1);
			this.mainLayout.Controls.Add(this.controls.MessagesGroup, 0, 2);
			this.mainLayout.Controls.Add(this.soundCheckBox, 0, 5);
			this.mainLayout.Controls.Add(this.soundLayout, 0, 6);
			this.mainLayout.Name = BarDataEditor.DecodeString(3, 477952022, null, null);
			this.alertsGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.mainLayout.SetColumnSpan(this.alertsGroup, 3);
			this.alertsGroup.Controls.Add(this.controls.EmptyLabel);
			this.alertsGroup.Controls.Add(this.controls.AlertList);
			this.alertsGroup.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.alertsGroup, beeChart.Resources.frmOptimizeParameter.DecodeString(1097304738, 4, 4));
			this.alertsGroup.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(1097304738, 4, 8);
			this.alertsGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.alertsGroup.Style.BackColorGradientAngle = 90;
			this.alertsGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.alertsGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.alertsGroup.Style.BorderBottomWidth = 1;
			this.alertsGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.alertsGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.alertsGroup.Style.BorderLeftWidth = 1;
			this.alertsGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.alertsGroup.Style.BorderRightWidth = 1;
			this.alertsGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.alertsGroup.Style.BorderTopWidth = 1;
			this.alertsGroup.Style.CornerDiameter = 4;
			this.alertsGroup.Style.CornerType = eCornerType.Rounded;
			this.alertsGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.alertsGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.alertsGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.alertsGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.alertsGroup.StyleMouseOver.CornerType = eCornerType.Square;
			this.controls.AlertList.Border.Class = OcoPairDialog.DecodeString(5, null, 4, 1562257384);
			this.controls.AlertList.Border.CornerType = eCornerType.Square;
			componentResourceManager.ApplyResources(this.controls.AlertList, BarDataEditor.DecodeString(4, 477952020, null, null));
			this.controls.AlertList.HeaderStyle = ColumnHeaderStyle.None;
			this.controls.AlertList.HideSelection = false;
			this.controls.AlertList.Name = BarDataEditor.DecodeString(7, 477952023, null, null);
			this.controls.AlertList.UseCompatibleStateImageBehavior = false;
			this.controls.AlertList.View = View.Details;
			this.controls.AlertList.DoubleClick += new EventHandler(this.AlertListDoubleClick);
			this.controls.AlertList.MouseUp += new MouseEventHandler(this.AlertListMouseUp);
			this.controls.MessagesGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.mainLayout.SetColumnSpan(this.controls.MessagesGroup, 3);
			this.controls.MessagesGroup.Controls.Add(this.controls.NavigationLayout);
			this.controls.MessagesGroup.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.controls.MessagesGroup, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 6, 14, 1494713940));
			this.controls.MessagesGroup.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(null, 2, 5, 1494713936);
			this.controls.MessagesGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.controls.MessagesGroup.Style.BackColorGradientAngle = 90;
			this.controls.MessagesGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.controls.MessagesGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.controls.MessagesGroup.Style.BorderBottomWidth = 1;
			this.controls.MessagesGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.controls.MessagesGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.controls.MessagesGroup.Style.BorderLeftWidth = 1;
			this.controls.MessagesGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.controls.MessagesGroup.Style.BorderRightWidth = 1;
			this.controls.MessagesGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.controls.MessagesGroup.Style.BorderTopWidth = 1;
			this.controls.MessagesGroup.Style.CornerDiameter = 4;
			this.controls.MessagesGroup.Style.CornerType = eCornerType.Rounded;
			this.controls.MessagesGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.controls.MessagesGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.controls.MessagesGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.controls.MessagesGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.controls.MessagesGroup.StyleMouseOver.CornerType = eCornerType.Square;
			this.soundCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			this.mainLayout.SetColumnSpan(this.soundCheckBox, 3);
			componentResourceManager.ApplyResources(this.soundCheckBox, BarDataEditor.DecodeString(6, 477952108, null, null));
			this.soundCheckBox.Name = BarDataEditor.DecodeString(2, 477952104, null, null);
			this.soundCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.soundCheckBox.CheckedChanged += new EventHandler(this.SoundCheckChanged);
			componentResourceManager.ApplyResources(this.soundLayout, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975845, 3, typeof(beeChart.Resources.frmOptimizeParameter)));
			this.mainLayout.SetColumnSpan(this.soundLayout, 3);
			this.soundLayout.Controls.Add(this.controls.PlayButton, 2, 0);
			this.soundLayout.Controls.Add(this.controls.SoundPathText, 0, 0);
			this.soundLayout.Controls.Add(this.controls.BrowseButton, 1, 0);
			this.soundLayout.Name = beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975854, 8, typeof(OptimizationSelectionForm));
			this.controls.PlayButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controls.PlayButton, BarDataEditor.DecodeString(4, 477952014, null, null));
			this.controls.PlayButton.Image = (Image)componentResourceManager.GetObject(KeyLookup.DecodeString(4, 1875831376, null, null));
			this.controls.PlayButton.Name = BarDataEditor.DecodeString(0, 477952010, null, null);
			this.controls.PlayButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.PlayButton.Click += new EventHandler(this.PlayClick);
			this.controls.SoundPathText.Border.Class = BarDataEditor.DecodeString(0, 477952469, null, null);
			this.controls.SoundPathText.Border.CornerType = eCornerType.Square;
			componentResourceManager.ApplyResources(this.controls.SoundPathText, BarDataEditor.DecodeString(3, 477952108, null, null));
			this.controls.SoundPathText.Name = BarDataEditor.DecodeString(2, 477952109, null, null);
			this.controls.SoundPathText.PreventEnterBeep = true;
			this.controls.BrowseButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controls.BrowseButton, beeChart.Resources.frmOptimizeParameter.DecodeString(null, 6, 6, 1494713951));
			this.controls.BrowseButton.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(null, 5, 12, 1494713948);
			this.controls.BrowseButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.BrowseButton.Click += new EventHandler(this.BrowseClick);
			this.controls.MainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.controls.MainPanel.Controls.Add(this.mainLayout);
			this.controls.MainPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.controls.MainPanel, KeyLookup.DecodeString(0, 1875831136, null, null));
			this.controls.MainPanel.Name = KeyLookup.DecodeString(5, 1875831141, null, null);
			this.controls.MainPanel.Style.Alignment = StringAlignment.Center;
			this.controls.MainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.controls.MainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.controls.MainPanel.Style.Border = eBorderType.SingleLine;
			this.controls.MainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.controls.MainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.controls.MainPanel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this, BarDataEditor.DecodeString(1, 477952232, null, null));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.controls.MainPanel);
			this.DoubleBuffered = true;
			base.Name = BarDataEditor.DecodeString(7, 477952952, null, null);
			this.controls.NavigationLayout.ResumeLayout(false);
			this.mainLayout.ResumeLayout(false);
			this.alertsGroup.ResumeLayout(false);
			this.controls.MessagesGroup.ResumeLayout(false);
			this.soundLayout.ResumeLayout(false);
			this.controls.MainPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Instances must exist before any instance constructor adds to it.
		/// </summary>
		static AlertPanel()
		{
			AlertPanel.Instances = new List<AlertPanel>();
		}
	}
}
