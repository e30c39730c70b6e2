/*
 * Shows a checkable list of expert advisors attached to one chart, and a two-needle gauge that
 * sums up their combined trade signal. Advisors are held twice: in a concurrent dictionary keyed
 * by name, and as list-view items whose Tag is the same advisor object. The add, edit, delete and
 * load handlers update both. AddExpert binds an advisor to the current chart's symbol and bars,
 * runs the checked advisors through CalculateSignals and passes the result to UpdateGauge. Public
 * methods that touch controls compare the calling thread with the one that built the control and,
 * when they differ, call themselves again through Invoke.
 */
namespace Charting
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;

	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.Instrumentation;

	using calneVo;
	using beeChart;

	using jallaLix;

	using zalneBex;
	using beeUI;
	using PrinoTec.EasyScript;

	internal sealed partial class ExpertListControl : UserControl
	{
		/// <summary>
		/// Every constructed control adds itself here and is removed only in Dispose(true), so the
		/// list holds each live instance.
		/// </summary>
		public static List<ExpertListControl> Instances = new List<ExpertListControl>();

		/// <summary>
		/// Read and written only through GetChart and SetChart under sync. AddExpert uses
		/// GetChart() without a null check, so SetChart must run before any advisor is added.
		/// </summary>
		private ctlChart2 chart;

		/// <summary>
		/// Доступ к данным из маржинальных потоков
		/// </summary>
		readonly object sync;

		private System.Windows.Forms.ToolTip toolTip;
		public GaugeControl Gauge;
		private ButtonX btnAdd;
		private ButtonX btnNew;
		private ButtonX btnSave;
		private System.Windows.Forms.Label lblEmpty;
		private beeCheckBoxList lstExperts;
		private GroupPanel grpGauge;

		/// <summary>
		/// Keyed by ExpertAdvisor.Name. TryAdd ignores a second advisor with the same name. Dispose
		/// sets the field to null, so members that read it directly expect a live control.
		/// </summary>
		private ConcurrentDictionary<string, ExpertAdvisor> experts;
		/// <summary>
		/// The id of the thread that ran the constructor. Every marshalling check compares against
		/// it, so the control must be built on the UI thread.
		/// </summary>
		private int uiThreadId;
		private System.ComponentModel.IContainer components;
		private ButtonX btnDelete;
		private ButtonX btnEdit;
		private ButtonX btnLoad;
		private beeTableLayoutPanel tableLayout;
		private GroupPanel grpList;
		private PanelEx panelMain;

		/// <summary>
		/// The lock covers only reading the field. Later calls on the returned dictionary rely on
		/// the ConcurrentDictionary's own thread safety.
		/// </summary>
		private ConcurrentDictionary<string, ExpertAdvisor> listExperts
		{
			get
			{
				lock (sync)
				{
					return this.experts;
				}
			}
		}

		public ctlChart2 GetChart()
		{
			lock (sync)
			{
				return this.chart;
			}
		}

		public void SetChart(ctlChart2 value)
		{
			lock (sync)
			{
				chart = value;
			}
		}

		/// <summary>
		/// Количество элементов в списке торговых систем
		/// </summary>
		public int GetCount()
		{
			return this.experts.Count;
		}

		/// <summary>
		/// The dictionary and sync are created before InitializeComponent, so nothing built during
		/// setup sees them as null.
		/// </summary>
		public ExpertListControl()
		{
			experts = new ConcurrentDictionary<string, ExpertAdvisor>();
			sync = new object();
			this.InitializeComponent();

			beeChart.Properties.Resources.PrepareControl(this, '7', 83);
			// Invoke from a worker thread needs a window handle, so the handle is created here
			// rather than when the control is first shown.
			if (!this.IsHandleCreated)
				this.CreateHandle();
			var x = this.Handle; // forced handle creation

			this.uiThreadId = Thread.CurrentThread.ManagedThreadId;

			Instances.Add(this);

			this.tableLayout.BackColor = beeChart.Resources.frmEditData.PickColor('Ɇ', 547);
			this.grpList.BackColor = Color.Transparent;
			this.grpGauge.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Each advisor's notification is detached before it is disposed, so it cannot be disposed
		/// twice. The disposal runs through InvokeDelegate on that notification, and only if it is
		/// not already disposed or disposing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Instances.Remove(this);

                if (experts != null)
                {
					foreach (var expert in experts)
                    {
						if (expert.Value?.notification != null)
                        {
							var notification = expert.Value.notification.Value;
							expert.Value.notification = null;

							if (notification.IsDisposed == false && notification.Disposing == false)
								beeChart.Resources.frmStrategySettings.InvokeDelegate(notification, new MethodInvoker(() => notification.Dispose()), 'ͱ', 794);
						}
                    }

					this.experts = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                chart = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Rebinds every advisor to the current chart. The entries are copied first because
		/// AddExpert writes into the same dictionary, which is cleared before the re-adds. Each
		/// re-add recomputes the gauge, so n advisors mean n gauge updates.
		/// </summary>
		public void RefreshList()
		{
			if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
			{
                if (this.IsDisposed || this.Disposing)
                    return;

				this.Invoke(new MethodInvoker(RefreshList));
				return;
			}

			var copy = new Dictionary<string, ExpertAdvisor>(this.listExperts);
			this.listExperts.Clear();

			foreach (var r in copy)
				AddExpert(r.Value);

			this.lblEmpty.Visible = this.experts.Count == 0;
		}

		/// <summary>
		/// Unlike RefreshList, leaves the dictionary and list unchanged. It only detaches each
		/// advisor's notification and disposes it through that notification's own Invoke.
		/// </summary>
		public void RebuildList()
		{
			if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
			{
                if (this.IsDisposed || this.Disposing)
                    return;

				this.Invoke(new MethodInvoker(RebuildList));
				return;
			}

			foreach (var item in this.experts)
			{
				var name = item.Value;
				if (name == null)
					continue;

				if (name.notification != null)
				{
					var notification = name.notification.Value;
					name.notification = null;

					if (notification.IsDisposed == false && notification.Disposing == false)
						notification.Invoke(new MethodInvoker(() => notification.Dispose()));
				}
			}
		}

		/// <summary>
		/// Counts buy, sell and neutral votes and turns them into a side plus two ratios. Example:
		/// 3 buy, 1 sell, 1 none gives Buy, StopLoss 3/5 = 0.6, TakeProfit 0.6 × 5 × 0.1 = 0.3. Any
		/// exception is logged and a fresh TradeParams is returned.
		/// </summary>
		private TradeParams CalculateSignals(List<ExpertAdvisor> list)
		{
			try
			{
				var result = new TradeParams();
				// GetCheckedExperts returns null on a disposed control; that case gives the
				// default TradeParams.
				if (list == null)
					return result;

                var cntBuy = 0;
                var cntSell = 0;
                var cntSide = 0;

                foreach (var item in list)
                {
                    if (item == null)
                        continue;

                    // The advisor runs before its signal is read. GetSignal is then called again
                    // for each side checked, and a value matching none of the three is not
                    // counted.
                    TextWrapper.RunExpertAdvisor(item, 154, '¹');

                    if (beeChart.Resources.beeAnalyzerDialogManager.GetSignal(item, 381, 343) == ExpertAdvisor.BuyOrSell.Buy)
                    {
                        cntBuy++;
                        result.Notes.Add(ExportHelpers.ParseOrderMessage(item, ExpertAdvisor.BuyOrSell.Buy, 'Í', 239));
                        continue;
                    }

                    if (beeChart.Resources.beeAnalyzerDialogManager.GetSignal(item, 11, 33) == ExpertAdvisor.BuyOrSell.Sell)
                    {
                        cntSell++;
                        result.Notes.Add(ExportHelpers.ParseOrderMessage(item, ExpertAdvisor.BuyOrSell.Sell, 'ĉ', 299));
                        continue;
                    }

                    if (beeChart.Resources.beeAnalyzerDialogManager.GetSignal(item, 777, 803) == ExpertAdvisor.BuyOrSell.None)
                    {
                        cntSide++;
                        continue;
                    }
                }

				// max is the largest of the three counts.
				var max = cntBuy >= cntSell ? cntBuy : cntSell;
				max = max >= cntSide ? max : cntSide;

				// A neutral count that ties or leads always yields None, including 0/0/0.
				// Otherwise a buy/sell tie such as 2/2/1 also yields None.
				if (max == cntSide)
					result.Side = ExpertAdvisor.BuyOrSell.None;
				else
					if (cntBuy == cntSell)
						result.Side = ExpertAdvisor.BuyOrSell.None;
					else
						if (max == cntSell)
							result.Side = ExpertAdvisor.BuyOrSell.Sell;
						else
							result.Side = ExpertAdvisor.BuyOrSell.Buy;

                var total = cntBuy + cntSell + cntSide;
                if (total == 0)
					return result;

                // A ratio in the range 0 to 1: the share of advisors in the winning bucket, even
                // when that bucket is neutral.
                result.StopLoss = (double)max / total;

                // Capping at 10 means TakeProfit equals StopLoss once ten or more advisors vote,
                // and is proportionally smaller below that. Example: 4 votes give StopLoss × 0.4.
                if (total > 10)
                    total = 10;

                result.TakeProfit = result.StopLoss * total * 0.1;

				return result;
			}
			catch (Exception ex)
			{
                Logger.Main.Error(ex);
                return new TradeParams();
			}
		}

		/// <summary>
		/// Has the same effect as the first half of AddExpert's tail, but returns the result
		/// instead of drawing it.
		/// </summary>
		public TradeParams GetStatistics()
		{
			var list = GetCheckedExperts();
			return CalculateSignals(list);
		}

		/// <summary>
		/// Marshals to the UI thread, then gives up quietly on a missing, disposed or closing
		/// chart, or on null signals.
		/// </summary>
		public void UpdateGauge(ctlChart2 chart, TradeParams signals)
		{
			if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
			{
                if (this.IsDisposed || this.Disposing)
                    return;

				this.Invoke(new MethodInvoker(() => UpdateGauge(chart, signals)));
				return;
			}

			try
			{
				if (chart == null || chart.IsDisposed || chart.Disposing)
					return;

				if (beeChart.Resources.DataManager.ReadThreadSafeBool(chart.Closing, 'Ǘ', 409))
					return;

				if (signals == null)
					return;

				// The gauge is taken from the given chart's own panel, which can be a different
				// instance from this one.
				// (ContentPanel: the host's one ExpertListControl.)
				var gauge = chart.chartHost.ContentPanel.Gauge;

				// The label on scale 0 shows the side. The scales are indexed in the order
				// InitializeComponent added them: signal scale first, profit scale second.
				switch (signals.Side)
				{
					case ExpertAdvisor.BuyOrSell.Buy:
						gauge.CircularScales[0].CustomLabels[0].Text = beeChart.Resources.ctlSidebarExpert.ResourceTextThree();
						gauge.CircularScales[0].CustomLabels[0].Layout.ForeColor = Color.Coral;
						break;

					case ExpertAdvisor.BuyOrSell.Sell:
						gauge.CircularScales[0].CustomLabels[0].Text = beeChart.Resources.ctlSidebarExpert.ResourceTextSix();
						gauge.CircularScales[0].CustomLabels[0].Layout.ForeColor = ChartSettingsPanel.PickChartColor(390, 430);
						break;

					case ExpertAdvisor.BuyOrSell.None:
						gauge.CircularScales[0].CustomLabels[0].Text = beeChart.Resources.ctlSidebarExpert.ResourceTextFour();
						gauge.CircularScales[0].CustomLabels[0].Layout.ForeColor = ChartSettingsPanel.PickChartColor(235, 193);
						break;
				}

				// The ratios are multiplied by 100, so the needles move between 0 and 100. The
				// profit needle never passes the signal needle, because TakeProfit is at most
				// StopLoss.
				gauge.CircularScales[0].Pointers[0].Value = signals.StopLoss * 100d; // стрелка на буксах
				gauge.CircularScales[1].Pointers[0].Value = signals.TakeProfit * 100d; // стрелка на профите
			}
			catch (Exception ex)
			{
                Logger.Main.Error(ex);
			}
		}

		/// <summary>
		/// Только те ТС и индикаторы, что отмечены.
		/// </summary>
		/// <returns></returns>
		List<ExpertAdvisor> GetCheckedExperts()
		{
			// From a worker thread, the result is captured inside the synchronous Invoke and
			// returned afterwards. A disposed control yields null rather than an empty list.
			if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
			{
                if (this.IsDisposed || this.Disposing)
                    return null;

				List<ExpertAdvisor> temp = null;

				this.Invoke(new MethodInvoker(() => { temp = GetCheckedExperts(); }));

				return temp;
			}

			var result = new List<ExpertAdvisor>();
            foreach (ListViewItem item in this.lstExperts.Items)
            {
                if (item == null)
                    continue;

				if (item.Checked == false)
					continue;

				// The result follows the list view's order. Items without an ExpertAdvisor Tag are
				// skipped, so the dictionary and the list can differ without error here.
				var forUse = item.Tag as ExpertAdvisor;
                if (forUse == null)
                    continue;

				result.Add(forUse);
			}
			return result;
		}

		void AddExpert(ExpertAdvisor ps)
		{
			if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
			{
                if (this.IsDisposed || this.Disposing)
                    return;

				this.Invoke(new MethodInvoker(() => AddExpert(ps)));
				return;
			}

			if (ps == null)
				return;

			// The symbol name and bar data are set on ps before the dictionary insert, so a
			// duplicate-named advisor is still bound even though TryAdd then rejects it.
			OrderSignalHandler.SetSymbolName(ps, beeChart.Resources.frmStrategySettings.ResolveChartName(GetChart().Source, false, 843, 793), 608, 573);
			beeChart.Resources.frmObjectProperties.SetBars(ps, GetChart().GetDataFromChart(), '|', 14);
			this.listExperts.TryAdd(ps.Name, ps);

			this.lblEmpty.Visible = this.experts.Count == 0;

			// Every add recomputes and redraws the gauge from the checked items.
			var list = GetCheckedExperts();
			var signals = CalculateSignals(list);
			UpdateGauge(GetChart(), signals);
		}

		/// <summary>
		/// A dialog result whose name is already in the dictionary is dropped without any message.
		/// Otherwise the checked list item is added before AddExpert, so the new advisor counts
		/// towards the gauge.
		/// </summary>
		private void menuOpenIndicator_Click(object sender, EventArgs e)
		{
			if (this.GetChart() == null)
				return;

			using (var frm = new frmExpertProperties())
			{
				frm.ShowDialog();

				if (frm.result == null)
					return;

				// добавляем нового эксперта
				var indicator = frm.result;
				if (this.experts.ContainsKey(indicator.Name))
					return;

				var item = new ListViewItem(indicator.Name);
				item.Tag = indicator;
				item.Checked = true;

				this.lstExperts.Items.Add(item);

				AddExpert(indicator);

				Logger.Main.InfoFormat(beeChart.Resources.ctlSidebarExpert.ResourceTextOne(), indicator.Name, this.GetChart().Title);
			}
		}

		private void menuEdit_Click(object sender, EventArgs e)
		{
			if (lstExperts.SelectedItems == null)
				return;

			if (lstExperts.SelectedItems.Count < 1)
				return;

			var item = lstExperts.SelectedItems[0];
			if (item == null)
				return;

			var n = item.Text;
			if (listExperts.ContainsKey(n) == false)
				return;

			var indi = listExperts[n];
			if (indi == null)
				return;

			using (var frm = new frmExpertProperties())
			{
				TimeFrameSettingsPanel.EditExpert(frm, indi, 1011, 927);
				frm.ShowDialog();

				if (frm.result == null)
					return;

				// A result whose name is already used by another advisor is discarded; an unchanged
				// name replaces the old entry.
				if (frm.result.Name != n && listExperts.ContainsKey(frm.result.Name))
					return;

				// The replacement item goes back at the same index, so the list order is kept.
				var itemIndex = this.lstExperts.Items.IndexOf(item);
				this.lstExperts.Items.RemoveAt(itemIndex);

				item = new ListViewItem(frm.result.Name) { Tag = frm.result, Checked = true };
				this.lstExperts.Items.Insert(itemIndex, item);

				// The old entry must leave the dictionary before AddExpert. Otherwise TryAdd would
				// reject a result whose name did not change.
				this.listExperts.TryRemove(n, out indi);

				AddExpert(frm.result);
			}
		}

		/// <summary>
		/// Removes the advisor from the dictionary and the list, but does not recompute the gauge,
		/// which keeps its last values until the next add.
		/// </summary>
		private void menuDelete_Click(object sender, EventArgs e)
		{
			if (lstExperts.SelectedItems == null)
				return;

			if (lstExperts.SelectedItems.Count < 1)
				return;

			var item = lstExperts.SelectedItems[0];
			if (item == null)
				return;

			var n = item.Text;
			if (listExperts.ContainsKey(n) == false)
				return;

			ExpertAdvisor removed;
			listExperts.TryRemove(n, out removed);

			this.lstExperts.Items.Remove(item);
			beeChart.Resources.ctlSidebarBacktest.ResolveLogger(441, 'Ƶ').InfoFormat(beeChart.Resources.ctlSidebarExpert.ResourceTextFive(), n, this.GetChart().Title);

			this.lblEmpty.Visible = this.experts.Count == 0;
		}

		/// <summary>
		/// Opens the script editor and starts a new advisor there; the list itself does not change.
		/// </summary>
		private void menuNewExpert_Click(object sender, EventArgs e)
		{
			CodeEventArgs.BringEditorToFront(ControllerSelectionForm.GetEditorInstance('̵', 872), 453, 468);
			ControllerSelectionForm.GetEditorInstance('>', 99).Show();
			frmEditor.Instance.BtnNewExpert_Click(null, null);
		}

		private void menuLoad_Click(object sender, EventArgs e)
		{
			if (this.GetChart() == null)
				return;

			string filter = beeChart.Resources.chartStrategy.FormatMessage(beeChart.Resources.frmOrderCancelOrder.DecodeString(771365047, 6, 31), beeChart.Resources.ctlSidebarExpert.ResourceTextTwo(), 950, 'Ψ');
			string folder = brameDorFolders.expertListFolder;
			beeChart.beeOptimizationDialogManager.CreateDirectoryFrom(folder, 599, 614);

			string path = beeChart.Resources.frmOrderCancelOrder.OpenDialogText(filter, folder, beeChart.Resources.frmEditData.DecodeString(typeof(ctlChart2.PendingUpdate), 1554630096, 6), 'ǅ', 423);
			if (ChartExtensions.IsStringEmpty(path, 746, 684))
				return;

			var list = TimeFrameSettingsPanel.LoadAlerts(path, 356, 'ź');
			if (list == null)
				return;

			try
			{
				// Both collections are emptied before the file's entries are rebuilt. If an
				// exception occurs, it is logged and whatever was added so far stays.
				this.experts.Clear();
				this.lstExperts.Items.Clear();

				this.lblEmpty.Visible = this.experts.Count == 0;

				foreach (AlertIdentification identification in list)
				{
					// Entries that do not produce an ExpertAdvisor are skipped. Each accepted one
					// is added checked.
					var expert = ChartSelectionForm.GenerateExpertAdvisor(identification, 'ǡ', 418) as ExpertAdvisor;
					if (expert == null)
						continue;

					var item = new ListViewItem(expert.Name);
					item.Tag = expert;
					item.Checked = true;

					this.lstExperts.Items.Add(item);
					AddExpert(expert);
				}
			}
			catch (Exception ex)
			{
                Logger.Main.Error(ex);
			}
		}

		private void menuSave_Click(object sender, EventArgs e)
		{
			string filter = beeChart.Resources.chartStrategy.FormatMessage(beeChart.Resources.frmOrderCancelOrder.DecodeString(771365049, 8, 23), beeChart.Resources.ctlSidebarExpert.ResourceTextTwo(), 679, 'ʹ');
			string folder = brameDorFolders.expertListFolder;
			beeChart.beeOptimizationDialogManager.CreateDirectoryFrom(folder, 903, 950);

			string path = TradeParams.ShowSaveDialog(filter, folder, beeChart.Resources.frmEditData.DecodeString(typeof(SignalColorEditor), 1554630103, 1), 623, 'ɡ');
			if (ChartExtensions.IsStringEmpty(path, 316, 378))
				return;

			// Saves from the dictionary, not the list, so unchecked advisors are included and the
			// order is the dictionary's.
			var list = new AlertIdentificationList();
			foreach (var item in this.experts)
				list.Add(item.Value.identification);

			list.SaveToFile(path);
		}

		/// <summary>
		/// A right click on an item opens that advisor's script in the editor. Clicks on empty
		/// space, or on names missing from the dictionary, are ignored.
		/// </summary>
		private void lstExperts_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;

			var item = this.lstExperts.GetItemAt(e.X, e.Y);
			if (item == null)
				return;

			var n = item.Text;
			if (this.experts.ContainsKey(n) == false)
				return;

			var expert = this.experts[n];
			if (expert == null)
				return;

			EditorFileList.EditExpert(expert.identification.ScriptName);
		}

		private void lstExperts_DoubleClick(object sender, EventArgs e)
		{
			// Edits the selected item, not the one under the cursor.
			menuEdit_Click(null, null);
		}

		/// <summary>
		/// Builds the gauge with the signal scale first and the profit scale second, which is the
		/// order UpdateGauge's indices rely on. It also lays out the list, gauge and buttons in the
		/// table, and wires each button and list event to its handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpertListControl));
			GaugeCircularScale signalScale = new GaugeCircularScale();
			GaugeCustomLabel signalLabel = new GaugeCustomLabel();
			GradientFillColor signalMajorFill = new GradientFillColor();
			GradientFillColor signalMinorFill = new GradientFillColor();
			GaugePointer signalPointer = new GaugePointer();
			GaugeCircularScale profitScale = new GaugeCircularScale();
			GradientFillColor profitMajorFill = new GradientFillColor();
			GradientFillColor profitMinorFill = new GradientFillColor();
			GaugePointer profitPointer = new GaugePointer();
			GradientFillColor frameBackFill = new GradientFillColor();
			GradientFillColor frameFill = new GradientFillColor();
			this.lblEmpty = new System.Windows.Forms.Label();
			this.Gauge = new GaugeControl();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnDelete = new ButtonX();
			this.btnEdit = new ButtonX();
			this.btnAdd = new ButtonX();
			this.btnNew = new ButtonX();
			this.btnSave = new ButtonX();
			this.btnLoad = new ButtonX();
			this.tableLayout = new beeTableLayoutPanel();
			this.grpList = new GroupPanel();
			this.lstExperts = new beeCheckBoxList();
			this.grpGauge = new GroupPanel();
			this.panelMain = new PanelEx();
			((System.ComponentModel.ISupportInitialize)(this.Gauge)).BeginInit();
			this.tableLayout.SuspendLayout();
			this.grpList.SuspendLayout();
			this.grpGauge.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblEmpty
			// 
			resources.ApplyResources(this.lblEmpty, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlSidebarStrategy), 1554630289, 3));
			this.lblEmpty.ForeColor = ChartSettingsPanel.PickChartColor(562, 537);
			this.lblEmpty.Name = beeChart.Resources.frmEditData.DecodeString(typeof(MainTabsControl), 1554630289, 3);
			// 
			// Gauge
			// 
			this.Gauge.BackColor = beeChart.Resources.frmEditData.PickColor('õ', 144);
			signalScale.BorderColor = beeChart.Resources.frmEditData.PickColor('n', 11);
			signalLabel.Layout.Font = new Font(IndexRangeEventArgs.ResolveString(5, 3, 1836971058, 12L), 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			signalLabel.Layout.ForeColor = ChartSettingsPanel.PickChartColor(839, 877);
			signalLabel.Layout.Placement = DisplayPlacement.Center;
			signalLabel.Layout.ScaleOffset = -1.85F;
			signalLabel.Name = SignalColorEditor.DecodeString(8, 1637665852, 29, 15L);
			signalLabel.Text = SignalColorEditor.DecodeString(6, 1637665853, 3, 14L);
			signalLabel.TickMark.Visible = false;
			signalLabel.Value = 50D;
			signalScale.CustomLabels.AddRange(new GaugeCustomLabel[] { signalLabel });
			signalScale.Labels.Layout.Font = new Font(IndexRangeEventArgs.ResolveString(30, 7, 1836971062, 0L), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			signalScale.Labels.Layout.ForeColor = MainTabsControl.PickColor('¨', 211);
			signalMajorFill.BorderColor = Color.FromArgb(255, 128, 0);
			signalMajorFill.BorderWidth = 1;
			signalMajorFill.Color1 = MainTabsControl.PickColor('̊', 881);
			signalMajorFill.Color2 = MainTabsControl.PickColor('ɸ', 515);
			signalScale.MajorTickMarks.Layout.FillColor = signalMajorFill;
			signalScale.MajorTickMarks.Layout.Length = 0.1F;
			signalScale.MajorTickMarks.Layout.ScaleOffset = -0.02F;
			signalScale.MajorTickMarks.Layout.Style = GaugeMarkerStyle.None;
			signalScale.MajorTickMarks.Layout.Width = 0.07F;
			signalScale.MaxPin.Name = beeChart.Resources.frmEditData.DecodeString(typeof(SeriesStyle), 1554628964, 1);
			signalScale.MinorTickMarks.Interval = 5D;
			signalMinorFill.BorderColor = Color.FromArgb(255, 192, 128);
			signalMinorFill.BorderWidth = 1;
			signalMinorFill.Color1 = Color.FromArgb(255, 192, 128);
			signalMinorFill.Color2 = Color.FromArgb(255, 192, 128);
			signalScale.MinorTickMarks.Layout.FillColor = signalMinorFill;
			signalScale.MinorTickMarks.Layout.Length = 0.08F;
			signalScale.MinorTickMarks.Layout.ScaleOffset = -0.02F;
			signalScale.MinorTickMarks.Layout.Width = 0.03F;
			signalScale.MinPin.Name = beeChart.Resources.frmEditData.DecodeString(typeof(OptimizationRunner.ProgressReporter), 1554628972, 6);
			signalScale.Name = beeChart.Resources.frmEditData.DecodeString(typeof(AlertsPanel.AlertEditClosure), 1554628884, 7);
			signalPointer.CapFillColor.BorderColor = MainTabsControl.PickColor('ƭ', 464);
			signalPointer.CapFillColor.BorderWidth = 1;
			signalPointer.CapFillColor.Color1 = ChartSettingsPanel.PickChartColor(575, 534);
			signalPointer.CapFillColor.Color2 = MainTabsControl.PickColor('ĵ', 328);
			signalPointer.CapInnerBevel = 0.06F;
			signalPointer.CapStyle = NeedlePointerCapStyle.Style2;
			signalPointer.CapWidth = 0.18F;
			signalPointer.FillColor.BorderColor = Color.FromArgb(255, 128, 0);
			signalPointer.FillColor.BorderWidth = 1;
			signalPointer.FillColor.Color1 = Color.FromArgb(255, 128, 0);
			signalPointer.FillColor.Color2 = Color.FromArgb(255, 166, 32);
			signalPointer.FillColor.GradientFillType = GradientFillType.None;
			ChartPropertyApplier.SetGaugePointerSize(signalPointer, 0F, 'Ϗ', 966);
			signalPointer.Name = IndexRangeEventArgs.ResolveString(5, 1, 1836971670, 11L);
			signalPointer.NeedleStyle = NeedlePointerStyle.Style7;
			beeChart.Resources.DataManager.SetGaugePointerScaleOffset(signalPointer, -0.23F, 535, 625);
			signalPointer.Style = PointerStyle.Needle;
			signalPointer.Value = 0D;
			ChartPropertyApplier.SetGaugePointerSize(signalPointer, 0.06F, '̫', 801);
			signalScale.Pointers.AddRange(new GaugePointer[] { signalPointer });
			signalScale.Radius = 0.45F;
			signalScale.StartAngle = 135F;
			signalScale.SweepAngle = 270F;
			profitScale.BorderColor = beeChart.Resources.frmEditData.PickColor('\u0087', 226);
			profitScale.Labels.Layout.Font = new Font(IndexRangeEventArgs.ResolveString(17, 8, 1836971065, 15L), 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			profitScale.Labels.Layout.ForeColor = MainTabsControl.PickColor('ɾ', 517);
			profitMajorFill.BorderColor = ChartSettingsPanel.PickChartColor(125, 87);
			profitMajorFill.BorderWidth = 1;
			profitMajorFill.Color1 = MainTabsControl.PickColor('ŀ', 315);
			profitMajorFill.Color2 = MainTabsControl.PickColor('̭', 854);
			profitScale.MajorTickMarks.Layout.FillColor = profitMajorFill;
			profitScale.MajorTickMarks.Layout.Length = 0.1F;
			profitScale.MajorTickMarks.Layout.ScaleOffset = -0.02F;
			profitScale.MajorTickMarks.Layout.Style = GaugeMarkerStyle.None;
			profitScale.MajorTickMarks.Layout.Width = 0.07F;
			profitScale.MaxPin.Name = beeChart.Resources.frmEditData.DecodeString(typeof(ctlChart2.OrderSelector), 1554628967, 2);
			profitScale.MaxPin.Visible = false;
			profitScale.MinorTickMarks.Interval = 5D;
			profitMinorFill.BorderColor = ChartSettingsPanel.PickChartColor(888, 850);
			profitMinorFill.BorderWidth = 1;
			profitMinorFill.Color1 = ChartSettingsPanel.PickChartColor(737, 715);
			profitMinorFill.Color2 = ChartSettingsPanel.PickChartColor(240, 218);
			profitScale.MinorTickMarks.Layout.FillColor = profitMinorFill;
			profitScale.MinorTickMarks.Layout.Length = 0.08F;
			profitScale.MinorTickMarks.Layout.ScaleOffset = -0.02F;
			profitScale.MinorTickMarks.Layout.Width = 0.03F;
			profitScale.MinPin.Name = beeChart.Resources.frmEditData.DecodeString(typeof(ctlStrategySettingsBrokerCosts.BrokerCostSettings), 1554628973, 7);
			profitScale.MinPin.Visible = false;
			profitScale.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771365030, 4, 13);
			profitPointer.CapFillColor.BorderColor = MainTabsControl.PickColor('ƻ', 454);
			profitPointer.CapFillColor.BorderWidth = 1;
			profitPointer.CapFillColor.Color1 = ChartSettingsPanel.PickChartColor(703, 662);
			profitPointer.CapFillColor.Color2 = MainTabsControl.PickColor('ǚ', 423);
			profitPointer.CapInnerBevel = 0.06F;
			profitPointer.CapStyle = NeedlePointerCapStyle.Style2;
			profitPointer.CapWidth = 0.18F;
			profitPointer.FillColor.BorderColor = ChartSettingsPanel.PickChartColor(186, 144);
			profitPointer.FillColor.BorderWidth = 1;
			profitPointer.FillColor.Color1 = ChartSettingsPanel.PickChartColor(1017, 979);
			profitPointer.FillColor.Color2 = ChartSettingsPanel.PickChartColor(152, 178);
			ChartPropertyApplier.SetGaugePointerSize(profitPointer, 0F, 'Ǭ', 485);
			profitPointer.Name = IndexRangeEventArgs.ResolveString(26, 0, 1836971671, 4L);
			profitPointer.NeedleStyle = NeedlePointerStyle.Style7;
			beeChart.Resources.DataManager.SetGaugePointerScaleOffset(profitPointer, -0.23F, 344, 318);
			profitPointer.Style = PointerStyle.Needle;
			profitPointer.ThermoBackColor.BorderColor = ChartOrder.PickColor(777, '\u0379');
			profitPointer.ThermoBackColor.BorderWidth = 1;
			profitPointer.ThermoBackColor.Color1 = Color.FromArgb(100, 60, 60, 60);
			ChartPropertyApplier.SetGaugePointerSize(profitPointer, 0.06F, 'ʌ', 646);
			profitScale.Pointers.AddRange(new GaugePointer[] { profitPointer });
			profitScale.Radius = 0.28F;
			profitScale.StartAngle = 270F;
			profitScale.SweepAngle = 330F;
			this.Gauge.CircularScales.AddRange(new GaugeCircularScale[] { signalScale, profitScale });
			resources.ApplyResources(this.Gauge, SignalColorEditor.DecodeString(4, 1637666665, 28, 13L));
			frameBackFill.Color1 = Color.FromArgb(0, 100, 150);
			frameBackFill.Color2 = ChartOrder.PickColor(158, 'î');
			frameBackFill.GradientFillType = GradientFillType.Center;
			this.Gauge.Frame.BackColor = frameBackFill;
			beeChart.Resources.beeOptimizationDialogManager.SetGaugeBackSigma(this.Gauge.Frame, 0.2F, 895, '̱');
			OptimizeParameterForm.SetGaugeSigma(this.Gauge.Frame, 0.1F, 574, 608);
			frameFill.BorderColor = Color.FromArgb(64, 64, 64);
			frameFill.BorderWidth = 1;
			frameFill.Color1 = ChartGroupForm.ChooseColor('ʽ', 'ˍ');
			frameFill.Color2 = MainTabsControl.PickColor('Ƹ', 453);
			this.Gauge.Frame.FrameColor = frameFill;
			OptimizeParameterForm.SetGaugeSigma(this.Gauge.Frame, 0.2F, 867, 828);
			ChartPropertyApplier.SetGaugeFrameStyle(this.Gauge.Frame, 0.1F, 34, 109);
			beeChart.Resources.frmStrategySettings.SetInnerBevel(this.Gauge.Frame, 0.01F, 848, '̊');
			ChartPropertyApplier.SetGaugeFrameStyle(this.Gauge.Frame, 0.02F, 636, 556);
			ChartPropertyApplier.SetGaugeFrameStyle(this.Gauge.Frame, 0F, 505, 424);
			beeChart.Resources.DataManager.SetGaugeFrameStyle(this.Gauge.Frame, GaugeFrameStyle.Circular, 'Ȅ', 534);
			beeChart.Resources.frmSelectChart.SetLicenseKey(this.Gauge, beeChart.Resources.frmEditData.DecodeString(typeof(ctlChart2.PanelContext), 1554630098, 8), 972, 1002);
			this.Gauge.Name = SignalColorEditor.DecodeString(2, 1637666671, 30, 12L);
			// 
			// btnDelete
			// 
			this.btnDelete.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnDelete, beeChart.Resources.frmOptimizeParameter.DecodeString(78271719, null, 7, 'H'));
			this.btnDelete.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78271719, null, 7, '\u0004');
			this.btnDelete.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnDelete.Click += new EventHandler(this.menuDelete_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnEdit, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.frmSelectChart), 1554630096, 5));
			this.btnEdit.Name = beeChart.Resources.frmEditData.DecodeString(typeof(ReportSummary), 1554630097, 4);
			this.btnEdit.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnEdit.Click += new EventHandler(this.menuEdit_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAdd, ControllerSelectionForm.LookupString('\u001B', 7, 1681117560));
			this.btnAdd.Name = ControllerSelectionForm.LookupString('¹', 8, 1681117559);
			this.btnAdd.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnAdd.Click += new EventHandler(this.menuOpenIndicator_Click);
			// 
			// btnNew
			// 
			this.btnNew.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnNew, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366901, 2, 24));
			this.btnNew.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366899, 4, 19);
			this.btnNew.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnNew.Click += new EventHandler(this.menuNewExpert_Click);
			// 
			// btnSave
			// 
			this.btnSave.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnSave, SignalColorEditor.DecodeString(7, 1637666051, 21, 11L));
			this.btnSave.Name = SignalColorEditor.DecodeString(0, 1637666052, 0, 10L);
			this.btnSave.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnSave.Click += new EventHandler(this.menuSave_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnLoad, SignalColorEditor.DecodeString(4, 1637666059, 26, 1L));
			this.btnLoad.Name = SignalColorEditor.DecodeString(7, 1637666056, 21, 7L);
			this.btnLoad.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnLoad.Click += new EventHandler(this.menuLoad_Click);
			// 
			// tableLayout
			// 
			this.tableLayout.BackColor = Color.Transparent;
			resources.ApplyResources(this.tableLayout, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366901, 7, 11));
			this.tableLayout.Controls.Add(this.btnNew, 2, 4);
			this.tableLayout.Controls.Add(this.btnAdd, 0, 3);
			this.tableLayout.Controls.Add(this.btnEdit, 1, 3);
			this.tableLayout.Controls.Add(this.btnDelete, 2, 3);
			this.tableLayout.Controls.Add(this.btnLoad, 0, 4);
			this.tableLayout.Controls.Add(this.btnSave, 1, 4);
			this.tableLayout.Controls.Add(this.grpList, 0, 1);
			this.tableLayout.Controls.Add(this.grpGauge, 0, 2);
			this.tableLayout.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366900, 6, 9);
			// 
			// grpList
			// 
			this.grpList.CanvasColor = SystemColors.Control;
			this.grpList.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.tableLayout.SetColumnSpan(this.grpList, 3);
			this.grpList.Controls.Add(this.lblEmpty);
			this.grpList.Controls.Add(this.lstExperts);
			this.grpList.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.grpList, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(6, 14L, 1442576588, 1));
			this.grpList.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(10, 15L, 1442576584, 5);
			this.grpList.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grpList.Style.BackColorGradientAngle = 90;
			this.grpList.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grpList.Style.BorderBottom = eStyleBorderType.Solid;
			this.grpList.Style.BorderBottomWidth = 1;
			this.grpList.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grpList.Style.BorderLeft = eStyleBorderType.Solid;
			this.grpList.Style.BorderLeftWidth = 1;
			this.grpList.Style.BorderRight = eStyleBorderType.Solid;
			this.grpList.Style.BorderRightWidth = 1;
			this.grpList.Style.BorderTop = eStyleBorderType.Solid;
			this.grpList.Style.BorderTopWidth = 1;
			this.grpList.Style.CornerDiameter = 4;
			this.grpList.Style.CornerType = eCornerType.Rounded;
			this.grpList.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grpList.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grpList.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpList.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpList.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// lstExperts
			// 
			this.lstExperts.Border.Class = beeChart.Resources.frmEditData.DecodeString(typeof(OptimizationRunner.RowSelectionHandler), 1554630214, 5);
			this.lstExperts.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(this.lstExperts, IndexRangeEventArgs.ResolveString(25, 3, 1836971474, 9L));
			this.lstExperts.DoubleClick += new EventHandler(this.lstExperts_DoubleClick);
			this.lstExperts.MouseUp += new MouseEventHandler(this.lstExperts_MouseUp);
			// 
			// grpGauge
			// 
			this.grpGauge.CanvasColor = SystemColors.Control;
			this.grpGauge.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.tableLayout.SetColumnSpan(this.grpGauge, 3);
			this.grpGauge.Controls.Add(this.Gauge);
			this.grpGauge.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.grpGauge, ControllerSelectionForm.LookupString('!', 2, 1681117560));
			this.grpGauge.Name = ControllerSelectionForm.LookupString('\u0004', 1, 1681117563);
			this.grpGauge.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grpGauge.Style.BackColorGradientAngle = 90;
			this.grpGauge.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grpGauge.Style.BorderBottom = eStyleBorderType.Solid;
			this.grpGauge.Style.BorderBottomWidth = 1;
			this.grpGauge.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grpGauge.Style.BorderLeft = eStyleBorderType.Solid;
			this.grpGauge.Style.BorderLeftWidth = 1;
			this.grpGauge.Style.BorderRight = eStyleBorderType.Solid;
			this.grpGauge.Style.BorderRightWidth = 1;
			this.grpGauge.Style.BorderTop = eStyleBorderType.Solid;
			this.grpGauge.Style.BorderTopWidth = 1;
			this.grpGauge.Style.CornerDiameter = 4;
			this.grpGauge.Style.CornerType = eCornerType.Rounded;
			this.grpGauge.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grpGauge.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grpGauge.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpGauge.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpGauge.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// panelMain
			// 
			this.panelMain.CanvasColor = SystemColors.Control;
			this.panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelMain.Controls.Add(this.tableLayout);
			this.panelMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelMain, beeChart.Resources.frmOptimizeParameter.DecodeString(78272037, null, 6, 's'));
			this.panelMain.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272033, null, 2, '/');
			this.panelMain.Style.Alignment = StringAlignment.Center;
			this.panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelMain.Style.Border = eBorderType.SingleLine;
			this.panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelMain.Style.GradientAngle = 90;
			// 
			// ExpertListControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.panelMain);
			this.DoubleBuffered = true;
			resources.ApplyResources(this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(8, 13L, 1442576934, 4));
			this.Name = SignalColorEditor.DecodeString(6, 1637665799, 7, 12L);
			((System.ComponentModel.ISupportInitialize)(this.Gauge)).EndInit();
			this.tableLayout.ResumeLayout(false);
			this.grpList.ResumeLayout(false);
			this.grpGauge.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Types callers pass only as string-decoder keys.
		/// </summary>
		internal sealed class InvokeClosure
		{
		}

		internal sealed class AlertClosure
		{
		}

		internal sealed class NotificationClosure
		{
		}

		internal sealed class ExpertClosure
		{
		}
	}
}
