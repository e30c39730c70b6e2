/*
 * A WinForms user control that keeps a set of expert advisors keyed by name, shows them as
 * checkable items in a list view, and sums up the signals of the checked ones on a gauge with two
 * circular scales. The add, edit, remove and load-list handlers keep the list view and the
 * dictionary in step, then pass each advisor to _CreateNew. That method binds the advisor to the
 * current chart's title and data, stores it, and redraws the gauge from Evaluate. Methods that
 * touch controls compare the caller's thread with the one recorded at construction and re-enter
 * themselves through Invoke when they differ. A chart must be set with SetChart before any advisor
 * is created.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Instrumentation;

namespace App.PriceStyles
{
	internal sealed class StrategyPanel : UserControl
	{
#pragma warning disable
		#region global public

		/// <summary>
		/// Every constructed panel is added here by the constructor and removed again in Dispose.
		/// </summary>
		public static List<StrategyPanel> OpenPanels;

		#endregion


		#region private

		/// <summary>
		/// Guards only the swapping of the chart and dictionary references, not the dictionary's
		/// contents, which are concurrent on their own.
		/// </summary>
		readonly object _sync = new object();

		/// <summary>
		/// Keys are advisor names and match the Text of the list view items, which the edit, remove
		/// and middle-click handlers use to find an advisor. Dispose sets this to null.
		/// </summary>
		ConcurrentDictionary<string, jallaLix.ExpertAdvisor> _exportAdvisors;

		System.ComponentModel.IContainer components;

		#endregion
		#region controls

		System.Windows.Forms.ToolTip toolTip;
		public GaugeControl Gauge;
		ButtonX buttonAdd;
		ButtonX buttonLoadList;
		ButtonX buttonRemove;
		ButtonX buttonEdit;
		ButtonX buttonNewExpert;
		ButtonX buttonSaveList;
		System.Windows.Forms.Label _startExpertList;
		GroupPanel groupPanel1;
		GroupPanel groupPanel2;
		beeUI.beeTableLayoutPanel tableLayoutPanel;
		beeUI.beeCheckBoxList _expertView;
		PanelEx panelEx;

		#endregion 
#pragma warning restore

		/// <summary>
		/// The managed thread id of the creating thread, which owns the handle; every marshalling
		/// check compares against it.
		/// </summary>
		readonly int _thread;

		static StrategyPanel()
		{
			OpenPanels = new List<StrategyPanel>();
		}

		#region public instance constructor

		public StrategyPanel()
		{
			_exportAdvisors = new ConcurrentDictionary<string, jallaLix.ExpertAdvisor>();

			InitializeComponent();

			FootprintSettingsForm.SuspendAndRefresh(this, 964, 898);

			// Invoke needs a window handle, so one is forced here. This lets worker threads
			// marshal calls before the panel is ever shown.
			if (!IsHandleCreated) CreateHandle();

			var h = this.Handle;

			_thread = Thread.CurrentThread.ManagedThreadId;
			OpenPanels.Add(this);

			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
			this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
		}

		#endregion 
		#region property group public

		/// <summary>
		/// Reads the dictionary reference under the lock, so callers see either the live dictionary
		/// or null after Dispose.
		/// </summary>
		ConcurrentDictionary<string, jallaLix.ExpertAdvisor> exportAdvisors
		{
			get
			{
				ConcurrentDictionary<string, jallaLix.ExpertAdvisor> v;
				lock (_sync)
					v = _exportAdvisors;
				return v;
			}
		}

		public miraFen.ctlChart GetChart()
		{
			miraFen.ctlChart v;
			lock (_sync)
				v = this._chart;
			return v;
		}

		public void SetChart(miraFen.ctlChart value)
		{
			lock (_sync) this._chart = value;
		}
		miraFen.ctlChart _chart;

		public int ExpertCount()
		{
			return _exportAdvisors.Count;
		}

		#endregion

		/// <summary>
		/// Each advisor's notification control is detached first, so no later pass touches it. It
		/// is then disposed through BeginInvoke on its own thread, skipping controls already being
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				OpenPanels.Remove(this);

				if (_exportAdvisors != null)
				{
					foreach (var pair in _exportAdvisors)
					{
						if (pair.Value == null)
							continue;
						if (pair.Value.notification != null)
						{
							var ctl = pair.Value.notification.Value;
							pair.Value.notification = null;
							if (ctl.Disposing || ctl.IsDisposed)
								continue;
							ctl.BeginInvoke((MethodInvoker)(() => ctl.Dispose()));
						}
					}

					_exportAdvisors = null;
				}
                if (components != null)
                {
                    components.Dispose();
					components = null;
				}

				this._chart = null;
            }
			base.Dispose(disposing);
		}

		#region public methods

		/// <summary>
		/// Re-binds every stored advisor to the current chart. Advisors are removed and re-added
		/// through _CreateNew, which refreshes their title and data and redraws the gauge once per
		/// advisor.
		/// </summary>
		public void RebuildExpertList()
		{
			if (Thread.CurrentThread.ManagedThreadId != _thread)
			{
				if (IsDisposed)
					return;
				if (Disposing)
					return;
				this.Invoke((MethodInvoker)(() => { RebuildExpertList(); }));
				return;
			}

			// A copy is needed because _CreateNew adds entries back into the same dictionary while
			// the loop runs.
			var nameKeys = new Dictionary<string, jallaLix.ExpertAdvisor>(exportAdvisors);
			exportAdvisors.Clear();

			foreach (var pair in nameKeys)
				_CreateNew(pair.Value);

			_startExpertList.Visible = _exportAdvisors.Count == 0;
		}

		/// <summary>
		/// Detaches and disposes each advisor's notification control synchronously on that
		/// control's thread. The advisors stay in the dictionary.
		/// </summary>
		public void UpdateExpertItems()
		{
			if (Thread.CurrentThread.ManagedThreadId != _thread)
			{
				if (IsDisposed)
					return;
				if (Disposing)
					return;
				this.Invoke((MethodInvoker)(() => { UpdateExpertItems(); }));
				return;
			}

			foreach (var pair in _exportAdvisors)
			{
				var export = pair.Value;
				if (export == null)
					continue;
				if (export.notification == null)
					continue;

				var notification = export.notification.Value;
				export.notification = null;

				if (notification.Disposing || notification.IsDisposed)
					continue;

				notification.Invoke((MethodInvoker)(() => notification.Dispose()));
			}
		}

		/// <summary>
		/// Can run on any thread. Only the read of checked items is marshalled, and Evaluate,
		/// including each advisor's Update, runs on the caller's thread.
		/// </summary>
		public TradingState ComputeResult()
		{
			List<jallaLix.ExpertAdvisor> po = _GetExportAdvisors();
			return Evaluate(po);
		}

		/// <summary>
		/// Writes to the gauge found through ph.Sidebar.ExpertPanel, not this panel's own Gauge
		/// field. Scale 0 takes TakeProfit times 100 and scale 1 takes StopLoss times 100. Any
		/// exception is logged and not rethrown.
		/// </summary>
		public void UpdateGauges(miraFen.ctlChart ph, TradingState nc)
		{
			if (Thread.CurrentThread.ManagedThreadId != _thread)
			{
				if (IsDisposed)
					return;
				if (Disposing)
					return;
				this.Invoke((MethodInvoker)(() => { UpdateGauges(ph, nc); }));
				return;
			}

			try
			{
				if (ph == null)
					return;
				if (ph.IsDisposed || ph.Disposing)
					return;
				if (HeatmapSettingsPanel.GetBoolValue(ph.Closing, 496, 452))
					return;
				if (nc == null)
					return;

				var gauge = ph.Sidebar.ExpertPanel.Gauge;
				var label = gauge.CircularScales[0].CustomLabels[0];

				// A side outside these three cases leaves the label text and color unchanged,
				// though the pointers are still set.
				switch (nc.Side)
				{
					case jallaLix.ExpertAdvisor.BuyOrSell.Buy:
						label.Text = miraFen.Resources.ctlSidebarExpert.BuyText;
						label.Layout.ForeColor = miraFen.Resources.ctlSidebarExpert.GetColor('ŏ', 313);
						break;
					case jallaLix.ExpertAdvisor.BuyOrSell.Sell:
						label.Text = miraFen.Resources.ctlSidebarExpert.SellText;
						label.Layout.ForeColor = System.Drawing.Color.Coral;
						break;
					case jallaLix.ExpertAdvisor.BuyOrSell.Hold:
						label.Text = miraFen.Resources.ctlSidebarExpert.HoldText;
						label.Layout.ForeColor = miraFen.Resources.frmOrderCancelOrder.GetColor(842, 770);
						break;
				}

				gauge.CircularScales[0].Pointers[0].Value = nc.TakeProfit * 100d;
				gauge.CircularScales[1].Pointers[0].Value = nc.StopLoss * 100d;
			}
			catch (System.Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
			}
		}

		#endregion
		#region private methods

		/// <summary>
		/// Counts the Buy, Sell and Hold signals after calling Update on each advisor; only Buy and
		/// Sell advisors go into Symbols. Example: 3 Buy, 1 Sell and 1 Hold give max 3, side Buy,
		/// total 5, TakeProfit 0.6 and StopLoss 0.6*5*0.1 = 0.3. A null list or an exception
		/// returns a fresh TradingState.
		/// </summary>
		private TradingState Evaluate(List<jallaLix.ExpertAdvisor> eaList)
		{
			try
			{
				var i = new TradingState();
				if (eaList == null)
					return i;

				var long_count = 0;
				var short_count = 0;
				var hold_count = 0;

				foreach (jallaLix.ExpertAdvisor ea in eaList)
				{
					if (ea == null)
						continue;

					ea.Update();

					if (ea.Signal == jallaLix.ExpertAdvisor.BuyOrSell.Buy)
					{
						long_count++;
						i.Symbols.Add(Tuple.Create(ea, jallaLix.ExpertAdvisor.BuyOrSell.Buy));
					}

					if (ea.Signal == jallaLix.ExpertAdvisor.BuyOrSell.Sell)
					{
						short_count++;
						i.Symbols.Add(Tuple.Create(ea, jallaLix.ExpertAdvisor.BuyOrSell.Sell));
					}

					if (ea.Signal == jallaLix.ExpertAdvisor.BuyOrSell.Hold)
						hold_count++;
				}

				var max = long_count >= short_count ? long_count : short_count;
				max = max >= hold_count ? max : hold_count;

				// The order of these checks sets the tie rules. Hold wins any tie it is part of,
				// equal Buy and Sell counts also give Hold, and only then does the larger of the
				// two win. With no advisors all counts are 0, so the side is Hold.
				if (max == hold_count)
					i.Side = jallaLix.ExpertAdvisor.BuyOrSell.Hold;
				else if (long_count == short_count)
					i.Side = jallaLix.ExpertAdvisor.BuyOrSell.Hold;
				else if (max == short_count)
					i.Side = jallaLix.ExpertAdvisor.BuyOrSell.Sell;
				else
					i.Side = jallaLix.ExpertAdvisor.BuyOrSell.Buy;

				// Total is 0 when the list is empty or no advisor reports one of the three
				// signals, leaving both gauge values at their defaults.
				var total = long_count + short_count + hold_count;
				if (total == 0)
					return i;

				i.TakeProfit = (double)max / (double)total;
				// Capping at 10 makes StopLoss equal TakeProfit times min(total, 10) / 10. For
				// example, 12 advisors with max 6 give TakeProfit 0.5 and StopLoss 0.5.
				if (total > 10)
					total = 10;
				i.StopLoss = i.TakeProfit * total * .1;

				return i;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
				return new TradingState();
			}
		}

		/// <summary>
		/// Collects, in list view order, the advisors of checked items whose Tag is an
		/// ExpertAdvisor. When called from another thread after dispose it returns null, which
		/// Evaluate treats as an empty set.
		/// </summary>
		private List<jallaLix.ExpertAdvisor> _GetExportAdvisors()
		{
			if (Thread.CurrentThread.ManagedThreadId != _thread)
			{
				if (IsDisposed)
					return null;
				if (Disposing)
					return null;

				List<jallaLix.ExpertAdvisor> result = null;
				this.Invoke((MethodInvoker)(() => { result = _GetExportAdvisors(); }));
				return result;
			}

			var fl = new List<jallaLix.ExpertAdvisor>();

			foreach (ListViewItem item in _expertView.Items)
			{
				if (item == null)
					continue;
				if (!item.Checked)
					continue;
				var ea = item.Tag as jallaLix.ExpertAdvisor;
				if (ea == null)
					continue;

				fl.Add(ea);
			}

			return fl;
		}

		/// <summary>
		/// Both chart calls below need a non-null chart, and the add and load handlers check for
		/// one before reaching here.
		/// </summary>
		private void _CreateNew(jallaLix.ExpertAdvisor export)
		{
			if (Thread.CurrentThread.ManagedThreadId != _thread)
			{
				if (IsDisposed)
					return;
				if (Disposing)
					return;
				this.Invoke((MethodInvoker)(() => { _CreateNew(export); }));
				return;
			}

			if (export == null)
				return;

			export.ChartTitle = ChartObjectSettings.GetChartTitle(GetChart().ChartSelection, 375, 378);
			export.SetData(GetChart().GetDataFromChart());

			// TryAdd leaves an existing entry with the same name in place and drops this one.
			exportAdvisors.TryAdd(export.Name, export);

			this._startExpertList.Visible = (_exportAdvisors.Count == 0);

			// The gauge is computed from checked list items, not from the dictionary, so callers
			// add the list item before calling this.
			var po = _GetExportAdvisors();
			UpdateGauges(GetChart(), Evaluate(po));
		}

		#endregion

		#region private handlers

		/// <summary>
		/// Shows the properties dialog and rejects a name already in the dictionary before any list
		/// item is created.
		/// </summary>
		private void OnAddClick(object sender, EventArgs e)
		{
			if (GetChart() == null)
				return;

			using (var dialog = new jallaLix.frmExpertProperties())
			{
				dialog.ShowDialog();
				if (dialog.result == null)
					return;

				var export = dialog.result;
				if (_exportAdvisors.ContainsKey(export.Name))
					return;

				var item = new ListViewItem(export.Name);
				item.Tag = export;
				item.Checked = true;
				_expertView.Items.Add(item);

				_CreateNew(export);

				zalneBex.Logger.Main.InfoFormat(miraFen.Resources.ctlSidebarExpert.ExpertAddedFormat, export.Name, GetChart().Title);
			}
		}

		private void OnEditClick(object sender, EventArgs e)
		{
			if (_expertView.SelectedItems == null)
				return;
			if (_expertView.SelectedItems.Count < 1)
				return;

			var selected = _expertView.SelectedItems[0];
			if (!(selected is ListViewItem))
				return;

			var key = selected.Text;
			if (!exportAdvisors.ContainsKey(key))
				return;

			var export = exportAdvisors[key];
			if (export == null)
				return;

			using (var dialog = new jallaLix.frmExpertProperties())
			{
				SignalColorPanel.EditExpert(dialog, export, 29, 38);
				dialog.ShowDialog();

				if (dialog.result == null)
					return;

				// A rename onto another advisor's existing name is rejected. Keeping the same name
				// is allowed.
				if (dialog.result.Name != key && exportAdvisors.ContainsKey(dialog.result.Name))
					return;

				// The new item takes the old item's index, so list order is kept. It is checked
				// again whatever its earlier state was.
				var index = _expertView.Items.IndexOf(selected);
				_expertView.Items.RemoveAt(index);

				var item = new ListViewItem(dialog.result.Name);
				item.Tag = dialog.result;
				item.Checked = true;
				_expertView.Items.Insert(index, item);

				// The old key is removed before _CreateNew, so a renamed advisor is stored under
				// its new name only.
				exportAdvisors.TryRemove(key, out export);
				_CreateNew(dialog.result);
			}
		}

		/// <summary>
		/// Changes only the dictionary entry, the list item and the empty-state label, and does not
		/// recompute the gauge.
		/// </summary>
		private void OnRemoveClick(object sender, EventArgs e)
		{
			if (_expertView.SelectedItems == null)
				return;
			if (_expertView.SelectedItems.Count < 1)
				return;

			var selected = _expertView.SelectedItems[0];
			if (selected == null)
				return;

			var key = selected.Text;
			if (!exportAdvisors.ContainsKey(key))
				return;

			jallaLix.ExpertAdvisor export;
			exportAdvisors.TryRemove(key, out export);
			_expertView.Items.Remove(selected);

			zalneBex.Logger.Main.InfoFormat(miraFen.Resources.ctlSidebarExpert.ExpertRemovedFormat, key, GetChart().Title);

			_startExpertList.Visible = _exportAdvisors.Count == 0;
		}

		/// <summary>
		/// Brings the shared editor window forward and triggers its new-expert action directly.
		/// </summary>
		private void OnNewExpertClick(object sender, EventArgs e)
		{
			jallaLix.frmEditor.Instance.BringToFront();
			jallaLix.frmEditor.Instance.Show();
			jallaLix.frmEditor.Instance.BtnNewExpert_Click(null, null);
		}

		/// <summary>
		/// Replaces the whole current set with the advisors in the chosen file. Identifications for
		/// which Create returns null are skipped. An exception partway through is logged, and the
		/// advisors loaded before it stay in place.
		/// </summary>
		private void OnLoadListClick(object sender, EventArgs e)
		{
			if (GetChart() == null)
				return;

			string filter = string.Format("{0}|*.xml", miraFen.Resources.ctlSidebarExpert.ExpertListFilter);
			string folder = calneVo.brameDorFolders.expertListFolder;
			Directory.CreateDirectory(folder);

			var fileName = TradingState.ApplyStringOperation(filter, folder, "xml", 121, 30) as string;
			if (string.IsNullOrEmpty(fileName))
				return;

			var list = PrinoTec.EasyScript.AlertIdentificationList.LoadFromFile(fileName) as PrinoTec.EasyScript.AlertIdentificationList;
			if (list == null)
				return;

			try
			{
				_exportAdvisors.Clear();
				_expertView.Items.Clear();
				_startExpertList.Visible = _exportAdvisors.Count == 0;

				foreach (PrinoTec.EasyScript.AlertIdentification identification in list)
				{
					var export = jallaLix.ExpertAdvisor.Create(identification);
					if (export == null)
						continue;

					var item = new ListViewItem(export.Name);
					item.Tag = export;
					item.Checked = true;
					_expertView.Items.Add(item);

					_CreateNew(export);
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
			}
		}

		/// <summary>
		/// Saves the identification of every advisor in the dictionary, checked or not.
		/// </summary>
		private void OnSaveListClick(object sender, EventArgs e)
		{
			string filter = string.Format("{0}|*.xml", miraFen.Resources.ctlSidebarExpert.ExpertListFilter);
			string folder = calneVo.brameDorFolders.expertListFolder;
			Directory.CreateDirectory(folder);

			var fileName = ChartStyleSnapshot.SaveWithDialog(filter, folder, "xml", 'ϩ', 'Ϋ') as string;
			if (string.IsNullOrEmpty(fileName))
				return;

			var list = new PrinoTec.EasyScript.AlertIdentificationList();
			foreach (var pair in _exportAdvisors)
				list.Add(pair.Value.identification);

			list.SaveToFile(fileName);
		}

		/// <summary>
		/// A middle click opens the script of the advisor under the cursor in the editor.
		/// </summary>
		private void OnExpertViewMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Middle)
				return;

			var item = _expertView.GetItemAt(e.X, e.Y);
			if (item == null)
				return;

			var key = item.Text;
			if (!_exportAdvisors.ContainsKey(key))
				return;

			var export = _exportAdvisors[key];
			if (export == null)
				return;

			jallaLix.EditorFileList.EditExpert(export.identification.ScriptName);
		}

		/// <summary>
		/// Reuses the edit handler, which works on the current selection rather than on the clicked
		/// point.
		/// </summary>
		private void OnExpertViewDoubleClick(object sender, EventArgs e)
		{
			OnEditClick(null, null);
		}

		#endregion

		#region designer

		/// <summary>
		/// Designer layout. Scale 0 of the gauge holds the custom label and the first pointer, and
		/// scale 1 holds the second pointer. UpdateGauges reaches them by index, so the AddRange
		/// order of the scales must not change.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyPanel));
			DevComponents.Instrumentation.GaugeCircularScale gaugeCircularScale1 = new DevComponents.Instrumentation.GaugeCircularScale();
			DevComponents.Instrumentation.GaugeCustomLabel gaugeCustomLabel1 = new DevComponents.Instrumentation.GaugeCustomLabel();
			DevComponents.Instrumentation.GradientFillColor gradientFillColor1 = new DevComponents.Instrumentation.GradientFillColor();
			DevComponents.Instrumentation.GradientFillColor gradientFillColor2 = new DevComponents.Instrumentation.GradientFillColor();
			DevComponents.Instrumentation.GaugePointer gaugePointer1 = new DevComponents.Instrumentation.GaugePointer();
			DevComponents.Instrumentation.GaugeCircularScale gaugeCircularScale2 = new DevComponents.Instrumentation.GaugeCircularScale();
			DevComponents.Instrumentation.GradientFillColor gradientFillColor3 = new DevComponents.Instrumentation.GradientFillColor();
			DevComponents.Instrumentation.GradientFillColor gradientFillColor4 = new DevComponents.Instrumentation.GradientFillColor();
			DevComponents.Instrumentation.GaugePointer gaugePointer2 = new DevComponents.Instrumentation.GaugePointer();
			DevComponents.Instrumentation.GradientFillColor gradientFillColor5 = new DevComponents.Instrumentation.GradientFillColor();
			DevComponents.Instrumentation.GradientFillColor gradientFillColor6 = new DevComponents.Instrumentation.GradientFillColor();
			this._startExpertList = new System.Windows.Forms.Label();
			this.Gauge = new DevComponents.Instrumentation.GaugeControl();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonRemove = new DevComponents.DotNetBar.ButtonX();
			this.buttonEdit = new DevComponents.DotNetBar.ButtonX();
			this.buttonAdd = new DevComponents.DotNetBar.ButtonX();
			this.buttonNewExpert = new DevComponents.DotNetBar.ButtonX();
			this.buttonSaveList = new DevComponents.DotNetBar.ButtonX();
			this.buttonLoadList = new DevComponents.DotNetBar.ButtonX();
			this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this._expertView = new beeUI.beeCheckBoxList();
			this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.panelEx = new DevComponents.DotNetBar.PanelEx();
			((System.ComponentModel.ISupportInitialize)(this.Gauge)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			this.groupPanel2.SuspendLayout();
			this.panelEx.SuspendLayout();
			this.SuspendLayout();
			// 
			// _startExpertList
			// 
			resources.ApplyResources(this._startExpertList, "_startExpertList");
			this._startExpertList.BackColor = AreaSeriesEditor.PickColor(415, 'ƛ');
			this._startExpertList.Name = "_startExpertList";
			// 
			// Gauge
			// 
			this.Gauge.BackColor = miraFen.Resources.frmStrategySettings.GetColor(772, 815);
			gaugeCircularScale1.BorderColor = miraFen.Resources.frmStrategySettings.GetColor(327, 364);
			gaugeCustomLabel1.Layout.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gaugeCustomLabel1.Layout.ForeColor = miraFen.Resources.frmOrderCancelOrder.GetColor(640, 712);
			gaugeCustomLabel1.Layout.Placement = ((DevComponents.Instrumentation.DisplayPlacement)(1));
			gaugeCustomLabel1.Layout.ScaleOffset = -1.85F;
			gaugeCustomLabel1.Name = "Label1";
			gaugeCustomLabel1.Text = "Hold";
			gaugeCustomLabel1.TickMark.Visible = false;
			gaugeCustomLabel1.Value = 50D;
			gaugeCircularScale1.CustomLabels.AddRange(new DevComponents.Instrumentation.GaugeCustomLabel[] {
            gaugeCustomLabel1});
			gaugeCircularScale1.Labels.Layout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gaugeCircularScale1.Labels.Layout.ForeColor = ImbalanceSettingsPanel.ResolveSystemColor(926, 929);
			gradientFillColor1.BorderColor = System.Drawing.Color.FromArgb(255, 128, 0);
			gradientFillColor1.BorderWidth = 1;
			gradientFillColor1.Color1 = ImbalanceSettingsPanel.ResolveSystemColor(328, 375);
			gradientFillColor1.Color2 = ImbalanceSettingsPanel.ResolveSystemColor(728, 743);
			gaugeCircularScale1.MajorTickMarks.Layout.FillColor = gradientFillColor1;
			gaugeCircularScale1.MajorTickMarks.Layout.Length = 0.1F;
			gaugeCircularScale1.MajorTickMarks.Layout.ScaleOffset = -0.02F;
			gaugeCircularScale1.MajorTickMarks.Layout.Style = ((DevComponents.Instrumentation.GaugeMarkerStyle)(8));
			gaugeCircularScale1.MajorTickMarks.Layout.Width = 0.07F;
			gaugeCircularScale1.MaxPin.Name = "MaxPin";
			gaugeCircularScale1.MinorTickMarks.Interval = 5D;
			gradientFillColor2.BorderColor = System.Drawing.Color.FromArgb(255, 192, 128);
			gradientFillColor2.BorderWidth = 1;
			gradientFillColor2.Color1 = System.Drawing.Color.FromArgb(255, 192, 128);
			gradientFillColor2.Color2 = System.Drawing.Color.FromArgb(255, 192, 128);
			gaugeCircularScale1.MinorTickMarks.Layout.FillColor = gradientFillColor2;
			gaugeCircularScale1.MinorTickMarks.Layout.Length = 0.08F;
			gaugeCircularScale1.MinorTickMarks.Layout.ScaleOffset = -0.02F;
			gaugeCircularScale1.MinorTickMarks.Layout.Width = 0.03F;
			gaugeCircularScale1.MinPin.Name = "MinPin";
			gaugeCircularScale1.Name = "Scale1";
			gaugePointer1.CapFillColor.BorderColor = PriceStyleSettingsForm3.GetNamedColor('ɗ', 557);
			gaugePointer1.CapFillColor.BorderWidth = 1;
			gaugePointer1.CapFillColor.Color1 = ChartEventArgs.GetColor(1, '\u000B');
			gaugePointer1.CapFillColor.Color2 = PriceStyleSettingsForm3.GetNamedColor('Ƕ', 396);
			gaugePointer1.CapOuterBevel = 0.06F;
			gaugePointer1.CapStyle = ((DevComponents.Instrumentation.NeedlePointerCapStyle)(1));
			gaugePointer1.CapWidth = 0.18F;
			gaugePointer1.FillColor.BorderColor = System.Drawing.Color.FromArgb(255, 128, 0);
			gaugePointer1.FillColor.BorderWidth = 1;
			gaugePointer1.FillColor.Color1 = System.Drawing.Color.FromArgb(255, 128, 0);
			gaugePointer1.FillColor.Color2 = System.Drawing.Color.FromArgb(255, 166, 32);
			gaugePointer1.FillColor.GradientFillType = ((DevComponents.Instrumentation.GradientFillType)(6));
			gaugePointer1.Length = 0F;
			gaugePointer1.Name = "Pointer1";
			gaugePointer1.NeedleStyle = ((DevComponents.Instrumentation.NeedlePointerStyle)(6));
			gaugePointer1.ScaleOffset = -0.23F;
			gaugePointer1.Style = ((DevComponents.Instrumentation.PointerStyle)(2));
			gaugePointer1.Value = 0D;
			gaugePointer1.Width = 0.06F;
			gaugeCircularScale1.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
            gaugePointer1});
			gaugeCircularScale1.Radius = 0.45F;
			gaugeCircularScale1.StartAngle = 135F;
			gaugeCircularScale1.SweepAngle = 270F;
			gaugeCircularScale2.BorderColor = miraFen.Resources.frmStrategySettings.GetColor(425, 386);
			gaugeCircularScale2.Labels.Layout.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gaugeCircularScale2.Labels.Layout.ForeColor = ImbalanceSettingsPanel.ResolveSystemColor(574, 513);
			gradientFillColor3.BorderColor = miraFen.Resources.frmOrderCancelOrder.GetColor(315, 371);
			gradientFillColor3.BorderWidth = 1;
			gradientFillColor3.Color1 = ImbalanceSettingsPanel.ResolveSystemColor(174, 145);
			gradientFillColor3.Color2 = ImbalanceSettingsPanel.ResolveSystemColor(88, 103);
			gaugeCircularScale2.MajorTickMarks.Layout.FillColor = gradientFillColor3;
			gaugeCircularScale2.MajorTickMarks.Layout.Length = 0.1F;
			gaugeCircularScale2.MajorTickMarks.Layout.ScaleOffset = -0.02F;
			gaugeCircularScale2.MajorTickMarks.Layout.Style = ((DevComponents.Instrumentation.GaugeMarkerStyle)(8));
			gaugeCircularScale2.MajorTickMarks.Layout.Width = 0.07F;
			gaugeCircularScale2.MaxPin.Name = "MaxPin";
			gaugeCircularScale2.MaxPin.Visible = false;
			gaugeCircularScale2.MinorTickMarks.Interval = 5D;
			gradientFillColor4.BorderColor = miraFen.Resources.frmOrderCancelOrder.GetColor(576, 520);
			gradientFillColor4.BorderWidth = 1;
			gradientFillColor4.Color1 = miraFen.Resources.frmOrderCancelOrder.GetColor(321, 265);
			gradientFillColor4.Color2 = miraFen.Resources.frmOrderCancelOrder.GetColor(703, 759);
			gaugeCircularScale2.MinorTickMarks.Layout.FillColor = gradientFillColor4;
			gaugeCircularScale2.MinorTickMarks.Layout.Length = 0.08F;
			gaugeCircularScale2.MinorTickMarks.Layout.ScaleOffset = -0.02F;
			gaugeCircularScale2.MinorTickMarks.Layout.Width = 0.03F;
			gaugeCircularScale2.MinPin.Name = "MinPin";
			gaugeCircularScale2.MinPin.Visible = false;
			gaugeCircularScale2.Name = "Scale2";
			gaugePointer2.CapFillColor.BorderColor = PriceStyleSettingsForm3.GetNamedColor('ʆ', 764);
			gaugePointer2.CapFillColor.BorderWidth = 1;
			gaugePointer2.CapFillColor.Color1 = ChartEventArgs.GetColor(97, 'k');
			gaugePointer2.CapFillColor.Color2 = PriceStyleSettingsForm3.GetNamedColor('©', 211);
			gaugePointer2.CapOuterBevel = 0.06F;
			gaugePointer2.CapStyle = ((DevComponents.Instrumentation.NeedlePointerCapStyle)(1));
			gaugePointer2.CapWidth = 0.18F;
			gaugePointer2.FillColor.BorderColor = miraFen.Resources.frmOrderCancelOrder.GetColor(370, 314);
			gaugePointer2.FillColor.BorderWidth = 1;
			gaugePointer2.FillColor.Color1 = miraFen.Resources.frmOrderCancelOrder.GetColor(863, 791);
			gaugePointer2.FillColor.Color2 = miraFen.Resources.frmOrderCancelOrder.GetColor(902, 974);
			gaugePointer2.Length = 0F;
			gaugePointer2.Name = "Pointer2";
			gaugePointer2.NeedleStyle = ((DevComponents.Instrumentation.NeedlePointerStyle)(6));
			gaugePointer2.ScaleOffset = -0.23F;
			gaugePointer2.Style = ((DevComponents.Instrumentation.PointerStyle)(2));
			gaugePointer2.ThermoBackColor.BorderColor = PriceStyleSettingsForm3.GetNamedColor('͙', 801);
			gaugePointer2.ThermoBackColor.BorderWidth = 1;
			gaugePointer2.ThermoBackColor.Color1 = System.Drawing.Color.FromArgb(100, 60, 60, 60);
			gaugePointer2.Width = 0.06F;
			gaugeCircularScale2.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
            gaugePointer2});
			gaugeCircularScale2.Radius = 0.28F;
			gaugeCircularScale2.StartAngle = 270F;
			gaugeCircularScale2.SweepAngle = 330F;
			this.Gauge.CircularScales.AddRange(new DevComponents.Instrumentation.GaugeCircularScale[] {
            gaugeCircularScale1,
            gaugeCircularScale2});
			resources.ApplyResources(this.Gauge, "Gauge");
			gradientFillColor5.Color1 = System.Drawing.Color.FromArgb(0, 100, 150);
			gradientFillColor5.Color2 = PriceStyleSettingsForm3.GetNamedColor('ʇ', 767);
			gradientFillColor5.GradientFillType = ((DevComponents.Instrumentation.GradientFillType)(3));
			this.Gauge.Frame.BackColor = gradientFillColor5;
			this.Gauge.Frame.BackSigmaFocus = 0.2F;
			this.Gauge.Frame.BackSigmaScale = 0.1F;
			gradientFillColor6.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
			gradientFillColor6.BorderWidth = 1;
			gradientFillColor6.Color1 = ImbalanceSettingsPanel.ResolveSystemColor(981, 919);
			gradientFillColor6.Color2 = PriceStyleSettingsForm3.GetNamedColor('ƕ', 495);
			this.Gauge.Frame.FrameColor = gradientFillColor6;
			this.Gauge.Frame.FrameSigmaFocus = 0.2F;
			this.Gauge.Frame.FrameSigmaScale = 0.1F;
			this.Gauge.Frame.InnerBevel = 0.01F;
			this.Gauge.Frame.OuterBevel = 0.02F;
			this.Gauge.Frame.RoundRectangleArc = 0F;
			this.Gauge.Frame.Style = ((DevComponents.Instrumentation.GaugeFrameStyle)(1));
			this.Gauge.Name = "Gauge";
			this.Gauge.Text = "Gauge";
			// 
			// buttonRemove
			// 
			this.buttonRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonRemove, "buttonRemove");
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonRemove.Click += new System.EventHandler(this.OnRemoveClick);
			// 
			// buttonEdit
			// 
			this.buttonEdit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonEdit, "buttonEdit");
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonEdit.Click += new System.EventHandler(this.OnEditClick);
			// 
			// buttonAdd
			// 
			this.buttonAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonAdd.Click += new System.EventHandler(this.OnAddClick);
			// 
			// buttonNewExpert
			// 
			this.buttonNewExpert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonNewExpert, "buttonNewExpert");
			this.buttonNewExpert.Name = "buttonNewExpert";
			this.buttonNewExpert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonNewExpert.Click += new System.EventHandler(this.OnNewExpertClick);
			// 
			// buttonSaveList
			// 
			this.buttonSaveList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonSaveList, "buttonSaveList");
			this.buttonSaveList.Name = "buttonSaveList";
			this.buttonSaveList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonSaveList.Click += new System.EventHandler(this.OnSaveListClick);
			// 
			// buttonLoadList
			// 
			this.buttonLoadList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonLoadList, "buttonLoadList");
			this.buttonLoadList.Name = "buttonLoadList";
			this.buttonLoadList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonLoadList.Click += new System.EventHandler(this.OnLoadListClick);
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.buttonNewExpert, 2, 4);
			this.tableLayoutPanel.Controls.Add(this.buttonAdd, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonEdit, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonRemove, 2, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonLoadList, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.buttonSaveList, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.groupPanel1, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.groupPanel2, 0, 2);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// groupPanel1
			// 
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.tableLayoutPanel.SetColumnSpan(this.groupPanel1, 3);
			this.groupPanel1.Controls.Add(this._startExpertList);
			this.groupPanel1.Controls.Add(this._expertView);
			this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// _expertView
			// 
			this._expertView.Border.Class = "ListViewBorder";
			this._expertView.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this._expertView, "_expertView");
			this._expertView.DoubleClick += new System.EventHandler(this.OnExpertViewDoubleClick);
			this._expertView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnExpertViewMouseUp);
			// 
			// groupPanel2
			// 
			this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.tableLayoutPanel.SetColumnSpan(this.groupPanel2, 3);
			this.groupPanel2.Controls.Add(this.Gauge);
			this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.groupPanel2, "groupPanel2");
			this.groupPanel2.Name = "groupPanel2";
			this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel2.Style.BackColorGradientAngle = 90;
			this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderBottomWidth = 1;
			this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderLeftWidth = 1;
			this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderRightWidth = 1;
			this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderTopWidth = 1;
			this.groupPanel2.Style.CornerDiameter = 4;
			this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// panelEx
			// 
			this.panelEx.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx.Controls.Add(this.tableLayoutPanel);
			this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx, "panelEx");
			this.panelEx.Name = "panelEx";
			this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx.Style.GradientAngle = 90;
			// 
			// StrategyPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panelEx);
			this.DoubleBuffered = true;
			resources.ApplyResources(this, "$this");
			this.Name = "StrategyPanel";
			((System.ComponentModel.ISupportInitialize)(this.Gauge)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.groupPanel1.ResumeLayout(false);
			this.groupPanel2.ResumeLayout(false);
			this.panelEx.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
