/*
 * Hosts a list of expert advisors for one chart and shows their combined trading signal on a
 * circular gauge. Adding, editing or loading an expert runs it through ApplyExpert, which binds it
 * to the chart's data and stores it by name in a concurrent dictionary. It then recomputes the
 * summary from the checked list items with BuildSignalSummary and draws it with UpdateChartGauges.
 * Public entry points may be called from any thread; each one compares the current thread with the
 * thread that built the panel and re-enters itself through a blocking Invoke. The experts
 * dictionary and the chart reference are shared state read under syncRoot.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using jallaLix;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Instrumentation;
using PrinoTec.EasyScript;

namespace Charting
{
	internal sealed partial class ExpertChartPanel : UserControl
	{
		/// <summary>
		/// Registry of live panels: each constructor adds itself here and Dispose(true) removes it.
		/// </summary>
		public static List<ExpertChartPanel> OpenPanels = new List<ExpertChartPanel>();

		private beeChart.ctlChart2 chart;

		private IContainer components;

		public GaugeControl Gauge;

		private ButtonX saveListButton;

		private ButtonX loadListButton;

		private beeTableLayoutPanel tableLayoutPanel;

		private System.Windows.Forms.Label noExpertLabel;

		private PanelEx panelEx;

		private GroupPanel gaugeGroupPanel;

		private GroupPanel expertGroupPanel;

		private beeCheckBoxList expertList;

		private ToolTip toolTip;

		private ButtonX removeButton;

		private ButtonX editButton;

		private ButtonX addButton;

		private ButtonX newExpertButton;

		/// <summary>
		/// Experts keyed by name, so at most one expert per name; set to null once the panel is
		/// disposed.
		/// </summary>
		private ConcurrentDictionary<string, ExpertAdvisor> experts;

		/// <summary>
		/// Guards reads and writes of the chart reference and of the experts reference.
		/// </summary>
		private object syncRoot;

		/// <summary>
		/// Managed id of the thread that ran the constructor; methods compare against it to decide
		/// whether to marshal through Invoke.
		/// </summary>
		private int uiThreadId;

		private ConcurrentDictionary<string, ExpertAdvisor> Experts
		{
			get
			{
				lock (syncRoot)
				{
					return experts;
				}
			}
		}

		public beeChart.ctlChart2 GetChart()
		{
			lock (syncRoot)
			{
				return chart;
			}
		}

		public void SetChart(beeChart.ctlChart2 value)
		{
			lock (syncRoot)
			{
				chart = value;
			}
		}

		/// <summary>
		/// Returns the number of experts held by this panel, not the size of OpenPanels.
		/// </summary>
		public int GetOpenPanelCount()
		{
			return experts.Count;
		}

		/// <summary>
		/// The handle is created here, before uiThreadId is recorded, so that Invoke from worker
		/// threads has a window handle to post to. Creating the handle binds it to the constructing
		/// thread.
		/// </summary>
		public ExpertChartPanel()
		{
			experts = new ConcurrentDictionary<string, ExpertAdvisor>();
			syncRoot = new object();
			InitializeComponent();
			beeChart.Resources.DataManager.ႠႷ<Control>(this, 651, 658);
			if (!IsDisposed)
			{
				CreateHandle();
			}
			_ = Handle;
			uiThreadId = Thread.CurrentThread.ManagedThreadId;
			OpenPanels.Add(this);
			tableLayoutPanel.BackColor = beeChart.Resources.frmSelectChartGroup.Ⴜ(378, 315);
			expertGroupPanel.BackColor = Color.Transparent;
			gaugeGroupPanel.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Each expert's notification form is disposed through its own Invoke so that it is torn
		/// down on the thread that owns it. The reference is cleared first, so a second pass skips
		/// it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				OpenPanels.Remove(this);
				if (experts != null)
				{
					foreach (KeyValuePair<string, ExpertAdvisor> pair in experts)
					{
						if (pair.Value == null || pair.Value.notification == null)
						{
							continue;
						}
						frmSignalNotification notification = pair.Value.notification.Value;
						pair.Value.notification = null;
						if (notification.IsDisposed || notification.Disposing)
						{
							continue;
						}
						notification.Invoke(new MethodInvoker(() => notification.Dispose()));
					}
					experts = null;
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
		/// Re-binds every expert to the current chart. It works from a snapshot because ApplyExpert
		/// adds back into the dictionary being cleared. ApplyExpert also redraws the gauge once per
		/// expert.
		/// </summary>
		public void RefreshExperts()
		{
			if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				Invoke(new MethodInvoker(() => RefreshExperts()));
				return;
			}
			Dictionary<string, ExpertAdvisor> copy = new Dictionary<string, ExpertAdvisor>(Experts);
			Experts.Clear();
			foreach (KeyValuePair<string, ExpertAdvisor> pair in copy)
			{
				ApplyExpert(pair.Value);
			}
			noExpertLabel.Visible = experts.Count == 0;
		}

		/// <summary>
		/// Despite its name, it only closes and releases each expert's notification form, in the
		/// same way Dispose does. It leaves the experts themselves in the dictionary.
		/// </summary>
		public void UpdateGauges()
		{
			if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				Invoke(new MethodInvoker(() => UpdateGauges()));
				return;
			}
			foreach (KeyValuePair<string, ExpertAdvisor> pair in experts)
			{
				if (pair.Value == null || pair.Value.notification == null)
				{
					continue;
				}
				frmSignalNotification notification = pair.Value.notification.Value;
				pair.Value.notification = null;
				if (notification.IsDisposed || notification.Disposing)
				{
					continue;
				}
				notification.Invoke(new MethodInvoker(() => notification.Dispose()));
			}
		}

		/// <summary>
		/// Each expert's script runs before its side is read. BUY and SELL results add a parsed
		/// order message to Tags. If both sides tie, or BOTH has the highest count, the side is
		/// BOTH. With no experts the result is also BOTH, with default Price and Volume. Price is
		/// the winning share of all votes. Volume is Price times the vote count, capped at 10,
		/// times 0.1, so both stay within 0 to 1. Example: buy 3, sell 1, both 0 gives BUY, Price
		/// 0.75 and Volume 0.75*4*0.1 = 0.3. Exceptions are logged and yield an empty summary.
		/// </summary>
		private OrderRequest BuildSignalSummary(List<ExpertAdvisor> checkedExperts)
		{
			try
			{
				OrderRequest summary = new OrderRequest();
				if (checkedExperts == null)
				{
					return summary;
				}
				int buyCount = 0;
				int sellCount = 0;
				int bothCount = 0;
				foreach (object item in checkedExperts)
				{
					ExpertAdvisor expert = item as ExpertAdvisor;
					if (expert == null)
					{
						continue;
					}
					ProgressPanel.ExecuteScript(expert, 285, 361);
					if (beeChart.Resources.Common.ႰႤ(expert, 678, 707) == ExpertAdvisor.BuyOrSell.BUY)
					{
						buyCount++;
						summary.Tags.Add(SelectChartControl.ParseOrderMessage(expert, ExpertAdvisor.BuyOrSell.BUY, 555, 576));
					}
					if (beeChart.Resources.Common.ႰႤ(expert, 219, 190) == ExpertAdvisor.BuyOrSell.SELL)
					{
						sellCount++;
						summary.Tags.Add(SelectChartControl.ParseOrderMessage(expert, ExpertAdvisor.BuyOrSell.SELL, 636, 535));
					}
					if (beeChart.Resources.Common.ႰႤ(expert, 866, 775) == ExpertAdvisor.BuyOrSell.BOTH)
					{
						bothCount++;
					}
				}
				int maxCount = (buyCount < sellCount) ? sellCount : buyCount;
				maxCount = (maxCount < bothCount) ? bothCount : maxCount;
				if (maxCount == bothCount)
				{
					summary.Side = ExpertAdvisor.BuyOrSell.BOTH;
				}
				else if (buyCount == sellCount)
				{
					summary.Side = ExpertAdvisor.BuyOrSell.BOTH;
				}
				else if (maxCount == sellCount)
				{
					summary.Side = ExpertAdvisor.BuyOrSell.SELL;
				}
				else
				{
					summary.Side = ExpertAdvisor.BuyOrSell.BUY;
				}
				int total = buyCount + sellCount + bothCount;
				if (total == 0)
				{
					return summary;
				}
				summary.Price = (double)maxCount / (double)total;
				if (total > 10)
				{
					total = 10;
				}
				summary.Volume = summary.Price * total * 0.1;
				return summary;
			}
			catch (Exception exception)
			{
				zalneBex.Logger.Main.Error(exception);
				return new OrderRequest();
			}
		}

		/// <summary>
		/// Only list items that are checked take part; when the panel is disposed off-thread the
		/// list is null, and BuildSignalSummary then returns an empty summary.
		/// </summary>
		public OrderRequest CreateSignalSummary()
		{
			List<ExpertAdvisor> checkedExperts = GetCheckedExperts();
			return BuildSignalSummary(checkedExperts);
		}

		/// <summary>
		/// It draws on the gauge reached through targetChart, not on this panel's own Gauge field.
		/// Scale 0 takes the side label and colour and Price*100 on its needle; scale 1 takes
		/// Volume*100. These indexes rely on the order in which InitializeComponent adds the scales
		/// and labels. Closed, disposed or closing charts and a null summary are skipped; errors
		/// are logged.
		/// </summary>
		public void UpdateChartGauges(beeChart.ctlChart2 targetChart, OrderRequest summary)
		{
			if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				Invoke(new MethodInvoker(() => UpdateChartGauges(targetChart, summary)));
				return;
			}
			try
			{
				if (targetChart == null)
				{
					return;
				}
				if (targetChart.Disposing || targetChart.IsDisposed)
				{
					return;
				}
				if (beeChart.Resources.ctlSidebarBacktest.ႰႳ<ThreadSafeBool>(targetChart.Closing, 'Ņ', 340))
				{
					return;
				}
				if (summary == null)
				{
					return;
				}
				GaugeControl gauge = targetChart.ႥႣ.Ⴀ.Gauge;
				GaugeCustomLabel label = gauge.CircularScales[0].CustomLabels[0];
				switch (summary.Side)
				{
				case ExpertAdvisor.BuyOrSell.BUY:
					label.Text = beeChart.Resources.ctlSidebarExpert.ႰႰ();
					label.Layout.ForeColor = TabbedBookView.PickStatusColor('\u0019', 39);
					break;
				case ExpertAdvisor.BuyOrSell.SELL:
					label.Text = beeChart.Resources.ctlSidebarExpert.ႰႨ();
					label.Layout.ForeColor = Color.Coral;
					break;
				case ExpertAdvisor.BuyOrSell.BOTH:
					label.Text = beeChart.Resources.ctlSidebarExpert.ႰႥ();
					label.Layout.ForeColor = ChartSettingsForm.GetFallbackColor(3, 125);
					break;
				}
				gauge.CircularScales[0].Pointers[0].Value = summary.Price * 100.0;
				gauge.CircularScales[1].Pointers[0].Value = summary.Volume * 100.0;
			}
			catch (Exception exception)
			{
				zalneBex.Logger.Main.Error(exception);
			}
		}

		/// <summary>
		/// Off the UI thread it runs itself through Invoke and returns the captured list, or null
		/// if the panel is already disposed. Items whose Tag is not an ExpertAdvisor are skipped.
		/// </summary>
		private List<ExpertAdvisor> GetCheckedExperts()
		{
			if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return null;
				}
				List<ExpertAdvisor> result = null;
				Invoke(new MethodInvoker(() => result = GetCheckedExperts()));
				return result;
			}
			List<ExpertAdvisor> list = new List<ExpertAdvisor>();
			foreach (object obj in expertList.Items)
			{
				ListViewItem listViewItem = (ListViewItem)obj;
				if (listViewItem == null || !listViewItem.Checked)
				{
					continue;
				}
				ExpertAdvisor expertAdvisor = listViewItem.Tag as ExpertAdvisor;
				if (expertAdvisor != null)
				{
					list.Add(expertAdvisor);
				}
			}
			return list;
		}

		/// <summary>
		/// Requires a chart to be set, since it reads the chart's source and bar data. TryAdd keeps
		/// the existing expert when the name is already present. The gauge is then redrawn from the
		/// checked items.
		/// </summary>
		private void ApplyExpert(ExpertAdvisor expert)
		{
			if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
			{
				if (IsDisposed || Disposing)
				{
					return;
				}
				Invoke(new MethodInvoker(() => ApplyExpert(expert)));
				return;
			}
			if (expert == null)
			{
				return;
			}
			beeChart.Resources.frmObjectProperties.ႨႠ(expert, beeChart.Resources.frmSelectChart.ႷႨ(GetChart().Source, false, 'ʘ', 746), 574, 557);
			OcoOrderDialog.SetBarSerie(expert, GetChart().GetDataFromChart(), 858, 886);
			Experts.TryAdd(expert.Name, expert);
			noExpertLabel.Visible = experts.Count == 0;
			UpdateChartGauges(GetChart(), BuildSignalSummary(GetCheckedExperts()));
		}

		/// <summary>
		/// A cancelled dialog or a name already in use adds nothing. The new item starts checked,
		/// so it counts towards the gauge at once.
		/// </summary>
		private void AddButton_Click(object sender, EventArgs e)
		{
			if (GetChart() == null)
			{
				return;
			}
			using (frmExpertProperties frmExpertProperties = new frmExpertProperties())
			{
				frmExpertProperties.ShowDialog();
				if (frmExpertProperties.result == null)
				{
					return;
				}
				ExpertAdvisor expert = frmExpertProperties.result;
				if (experts.ContainsKey(expert.Name))
				{
					return;
				}
				ListViewItem listViewItem = new ListViewItem(expert.Name);
				listViewItem.Tag = expert;
				listViewItem.Checked = true;
				expertList.Items.Add(listViewItem);
				ApplyExpert(expert);
				zalneBex.Logger.Main.InfoFormat(beeChart.Resources.ctlSidebarExpert.Ⴃ(), expert.Name, GetChart().Title);
			}
		}

		/// <summary>
		/// Looks up the expert by the selected item's text, which is its name. After editing, the
		/// new item goes back at the same index so the list order holds. The old key is removed
		/// before ApplyExpert so that TryAdd can store an expert under the same name.
		/// </summary>
		private void EditButton_Click(object sender, EventArgs e)
		{
			if (expertList.SelectedItems == null)
			{
				return;
			}
			if (expertList.SelectedItems.Count < 1)
			{
				return;
			}
			ListViewItem selectedItem = expertList.SelectedItems[0];
			if (selectedItem == null)
			{
				return;
			}
			string key = selectedItem.Text;
			if (!Experts.ContainsKey(key))
			{
				return;
			}
			ExpertAdvisor expertAdvisor = Experts[key];
			if (expertAdvisor == null)
			{
				return;
			}
			using (frmExpertProperties frmExpertProperties = new frmExpertProperties())
			{
				beeChart.Resources.chartBacktest.ႷႠ(frmExpertProperties, expertAdvisor, 'ϧ', 'υ');
				frmExpertProperties.ShowDialog();
				if (frmExpertProperties.result == null)
				{
					return;
				}
				// The edited expert is rejected if its name is already taken by another expert; an
				// unchanged name replaces the old entry.
				if (frmExpertProperties.result.Name != key && Experts.ContainsKey(frmExpertProperties.result.Name))
				{
					return;
				}
				int index = expertList.Items.IndexOf(selectedItem);
				expertList.Items.RemoveAt(index);
				ListViewItem listViewItem = new ListViewItem(frmExpertProperties.result.Name);
				listViewItem.Tag = frmExpertProperties.result;
				listViewItem.Checked = true;
				expertList.Items.Insert(index, listViewItem);
				Experts.TryRemove(key, out expertAdvisor);
				ApplyExpert(frmExpertProperties.result);
			}
		}

		/// <summary>
		/// Removes the expert from both the dictionary and the list and logs it against the chart
		/// title.
		/// </summary>
		private void RemoveButton_Click(object sender, EventArgs e)
		{
			if (expertList.SelectedItems == null)
			{
				return;
			}
			if (expertList.SelectedItems.Count < 1)
			{
				return;
			}
			ListViewItem selectedItem = expertList.SelectedItems[0];
			if (selectedItem == null)
			{
				return;
			}
			string key = selectedItem.Text;
			if (!Experts.ContainsKey(key))
			{
				return;
			}
			ExpertAdvisor expertAdvisor;
			Experts.TryRemove(key, out expertAdvisor);
			expertList.Items.Remove(selectedItem);
			zalneBex.Logger.Main.InfoFormat(beeChart.Resources.ctlSidebarExpert.ႰႷ(), key, GetChart().Title);
			noExpertLabel.Visible = experts.Count == 0;
		}

		/// <summary>
		/// Opens the script editor and starts a new expert there; the panel's list is not changed.
		/// </summary>
		private void NewExpertButton_Click(object sender, EventArgs e)
		{
			beeChart.ctlStrategySettingsBrokerCosts.ႥႣ(beeChart.Resources.ctlSidebarBacktest.ႰႷ('ȝ', 'ȧ'), 146, 'Ñ');
			beeChart.Resources.ctlSidebarBacktest.ႰႷ('ŵ', 'ŏ').Show();
			frmEditor.Instance.BtnNewExpert_Click(null, null);
		}

		/// <summary>
		/// Only a file that yields an AlertIdentificationList is accepted. The current experts and
		/// items are cleared first, then one checked item is built per entry, skipping entries that
		/// do not convert to an ExpertAdvisor. An exception stops the loop and is logged, leaving
		/// the experts added so far in place.
		/// </summary>
		private void LoadListButton_Click(object sender, EventArgs e)
		{
			if (GetChart() == null)
			{
				return;
			}
			string title = AlignmentHelper.ႳႳ<object, string>(ParameterEditForm.DecodeString(1, 1473980195, null), beeChart.Resources.ctlSidebarExpert.ႰႠ(), '˲', 708);
			string folder = brameDorFolders.expertListFolder;
			beeChart.Resources.frmOrderCancelOrder.ႰႭ<string>(folder, 531, 'ɴ');
			string path = beeChart.Resources.ctlSidebarExpert.ႷႳ<string, string, string>(title, folder, ReflectionHelper.ႰႠ('Å', 7, typeof(OrderRequest), 1390856837), 'S', 25);
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			List<AlertIdentification> list = beeChart.Resources.beeAnalyzerDialogManager.ႠႥ<string>(path, 713, 766);
			if (!(list is AlertIdentificationList))
			{
				return;
			}
			try
			{
				experts.Clear();
				expertList.Items.Clear();
				noExpertLabel.Visible = experts.Count == 0;
				foreach (AlertIdentification identification in (AlertIdentificationList)list)
				{
					ExpertAdvisor expertAdvisor = StrategySettingsForm.CreateExpertAdvisor(identification, 'ʛ', '˷') as ExpertAdvisor;
					if (expertAdvisor == null)
					{
						continue;
					}
					ListViewItem listViewItem = new ListViewItem(expertAdvisor.Name);
					listViewItem.Tag = expertAdvisor;
					listViewItem.Checked = true;
					expertList.Items.Add(listViewItem);
					ApplyExpert(expertAdvisor);
				}
			}
			catch (Exception exception)
			{
				zalneBex.Logger.Main.Error(exception);
			}
		}

		/// <summary>
		/// Writes the identification of every expert in the dictionary, checked or not. The order
		/// follows dictionary enumeration, not the list view.
		/// </summary>
		private void SaveListButton_Click(object sender, EventArgs e)
		{
			string title = AlignmentHelper.ႳႳ<object, string>(ParameterEditForm.DecodeString(1, 1473980195, null), beeChart.Resources.ctlSidebarExpert.ႰႠ(), 'Ů', 344);
			string folder = brameDorFolders.expertListFolder;
			beeChart.Resources.frmOrderCancelOrder.ႰႭ<string>(folder, 501, 'ƒ');
			string path = beeChart.Resources.ctlSidebarExpert.Ⴗ<string, string, string>(title, folder, ReflectionHelper.ႰႠ('a', 2, typeof(beeChart.Properties.Resources), 1390856832), 314, 349);
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			AlertIdentificationList list = new AlertIdentificationList();
			foreach (KeyValuePair<string, ExpertAdvisor> pair in experts)
			{
				list.Add(pair.Value.identification);
			}
			list.SaveToFile(path);
		}

		/// <summary>
		/// A right click on an item opens that expert's script in the editor by its script name;
		/// other buttons and empty space do nothing.
		/// </summary>
		private void ExpertList_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			ListViewItem listViewItem = expertList.GetItemAt(e.X, e.Y);
			if (listViewItem == null)
			{
				return;
			}
			string key = listViewItem.Text;
			if (!experts.ContainsKey(key))
			{
				return;
			}
			ExpertAdvisor expertAdvisor = experts[key];
			if (expertAdvisor == null)
			{
				return;
			}
			EditorFileList.EditExpert(expertAdvisor.identification.ScriptName);
		}

		/// <summary>
		/// A double click behaves like the edit button, acting on the first selected item.
		/// </summary>
		private void ExpertList_DoubleClick(object sender, EventArgs e)
		{
			EditButton_Click(null, null);
		}

		/// <summary>
		/// Builds the layout: the expert list in row 1, the gauge in row 2 and the buttons in rows
		/// 3 and 4, spanning three columns. The gauge has an outer signal scale (radius 0.45, a
		/// 270-degree sweep from 135) with a centre label, and an inner strength scale (radius
		/// 0.28) whose tick marks are hidden. Layout and gauge initialisation are suspended until
		/// everything has been added.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ExpertChartPanel));
			GaugeCircularScale signalScale = new GaugeCircularScale();
			GaugeCustomLabel signalLabel = new GaugeCustomLabel();
			GradientFillColor signalMajorTickFill = new GradientFillColor();
			GradientFillColor signalMinorTickFill = new GradientFillColor();
			GaugePointer signalPointer = new GaugePointer();
			GaugeCircularScale strengthScale = new GaugeCircularScale();
			GradientFillColor strengthMajorTickFill = new GradientFillColor();
			GradientFillColor strengthMinorTickFill = new GradientFillColor();
			GaugePointer strengthPointer = new GaugePointer();
			GradientFillColor frameBackColor = new GradientFillColor();
			GradientFillColor frameColor = new GradientFillColor();
			noExpertLabel = new System.Windows.Forms.Label();
			Gauge = new GaugeControl();
			toolTip = new ToolTip(components);
			removeButton = new ButtonX();
			editButton = new ButtonX();
			addButton = new ButtonX();
			newExpertButton = new ButtonX();
			saveListButton = new ButtonX();
			loadListButton = new ButtonX();
			tableLayoutPanel = new beeTableLayoutPanel();
			expertGroupPanel = new GroupPanel();
			expertList = new beeCheckBoxList();
			gaugeGroupPanel = new GroupPanel();
			panelEx = new PanelEx();
			((ISupportInitialize)Gauge).BeginInit();
			tableLayoutPanel.SuspendLayout();
			expertGroupPanel.SuspendLayout();
			gaugeGroupPanel.SuspendLayout();
			panelEx.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(noExpertLabel, "_lblNoExpert");
			noExpertLabel.BackColor = OptimizationProgressPanel.PickStateColor(1009, 923);
			noExpertLabel.Name = "_lblNoExpert";
			Gauge.BackColor = beeChart.Resources.frmSelectChartGroup.Ⴜ(226, 163);
			signalScale.BorderColor = beeChart.Resources.frmSelectChartGroup.Ⴜ(116, 53);
			signalLabel.Layout.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			signalLabel.Layout.ForeColor = ChartSettingsForm.GetFallbackColor(987, 933);
			signalLabel.Layout.Placement = DisplayPlacement.Center;
			signalLabel.Layout.ScaleOffset = -1.85f;
			signalLabel.Name = beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(6, 376258791, 2, '·');
			signalLabel.Text = beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(9, 376258798, 0, 'ß');
			signalLabel.TickMark.Visible = false;
			signalLabel.Value = 50.0;
			signalScale.CustomLabels.AddRange(new GaugeCustomLabel[] { signalLabel });
			signalScale.Labels.Layout.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			signalScale.Labels.Layout.ForeColor = TabbedBookView.PickStatusColor('\u038D', 944);
			signalMajorTickFill.BorderColor = Color.FromArgb(255, 128, 0);
			signalMajorTickFill.BorderWidth = 1;
			signalMajorTickFill.Color1 = TabbedBookView.PickStatusColor('Ǝ', 435);
			signalMajorTickFill.Color2 = TabbedBookView.PickStatusColor('©', 148);
			signalScale.MajorTickMarks.Layout.FillColor = signalMajorTickFill;
			signalScale.MajorTickMarks.Layout.Length = 0.1f;
			signalScale.MajorTickMarks.Layout.ScaleOffset = -0.02f;
			signalScale.MajorTickMarks.Layout.Style = GaugeMarkerStyle.Wedge;
			signalScale.MajorTickMarks.Layout.Width = 0.07f;
			signalScale.MajorTickMarks.Name = ColorSettingsPanel.ResolveString(null, typeof(beeChart.ctlChart2.ႤႠႷ), 1102898681, 8);
			signalScale.MinorTickMarks.Interval = 5.0;
			signalMinorTickFill.BorderColor = Color.FromArgb(255, 192, 128);
			signalMinorTickFill.BorderWidth = 1;
			signalMinorTickFill.Color1 = Color.FromArgb(255, 192, 128);
			signalMinorTickFill.Color2 = Color.FromArgb(255, 192, 128);
			signalScale.MinorTickMarks.Layout.FillColor = signalMinorTickFill;
			signalScale.MinorTickMarks.Layout.Length = 0.08f;
			signalScale.MinorTickMarks.Layout.ScaleOffset = -0.02f;
			signalScale.MinorTickMarks.Layout.Width = 0.03f;
			signalScale.MinorTickMarks.Name = ColorSettingsPanel.ResolveString(null, typeof(ChartPanelBase.ႤႠႥ), 1102898637, 5);
			signalScale.Name = ColorSettingsPanel.ResolveString(null, typeof(ChartPanelBase.ႤႠႥ), 1102898649, 6);
			signalPointer.CapFillColor.BorderColor = beeChart.Resources.frmSelectChartGroup.Ⴜ(951, 1013);
			signalPointer.CapFillColor.BorderWidth = 1;
			signalPointer.CapFillColor.Color1 = ChartSettingsForm.GetFallbackColor(809, 853);
			signalPointer.CapFillColor.Color2 = beeChart.Resources.frmSelectChartGroup.Ⴜ(543, 605);
			beeChart.Properties.Resources.ႤႷ<GaugePointer>(signalPointer, 0.06f, 883, 780);
			signalPointer.CapStyle = NeedlePointerCapStyle.Style1;
			signalPointer.CapWidth = 0.18f;
			signalPointer.FillColor.BorderColor = Color.FromArgb(255, 128, 0);
			signalPointer.FillColor.BorderWidth = 1;
			signalPointer.FillColor.Color1 = Color.FromArgb(255, 128, 0);
			signalPointer.FillColor.Color2 = Color.FromArgb(255, 166, 32);
			signalPointer.FillColor.GradientFillType = GradientFillType.None;
			beeChart.Properties.Resources.ႤႳ<GaugePointer>(signalPointer, 0f, 898, 908);
			signalPointer.Name = ControlNameLookup.Ⴗ(376840142, 'l', 7);
			signalPointer.NeedleStyle = NeedlePointerStyle.Style7;
			signalPointer.ScaleOffset = -0.23f;
			signalPointer.Style = PointerStyle.Needle;
			signalPointer.Value = 0.0;
			signalPointer.Width = 0.06f;
			signalScale.Pointers.AddRange(new GaugePointer[] { signalPointer });
			signalScale.Radius = 0.45f;
			signalScale.StartAngle = 135f;
			signalScale.SweepAngle = 270f;
			strengthScale.BorderColor = beeChart.Resources.frmSelectChartGroup.Ⴜ(279, 342);
			strengthScale.Labels.Layout.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			strengthScale.Labels.Layout.ForeColor = TabbedBookView.PickStatusColor('̻', 774);
			strengthMajorTickFill.BorderColor = ChartSettingsForm.GetFallbackColor(885, 779);
			strengthMajorTickFill.BorderWidth = 1;
			strengthMajorTickFill.Color1 = TabbedBookView.PickStatusColor('ȴ', 521);
			strengthMajorTickFill.Color2 = TabbedBookView.PickStatusColor('ȉ', 564);
			strengthScale.MajorTickMarks.Layout.FillColor = strengthMajorTickFill;
			strengthScale.MajorTickMarks.Layout.Length = 0.1f;
			strengthScale.MajorTickMarks.Layout.ScaleOffset = -0.02f;
			strengthScale.MajorTickMarks.Layout.Style = GaugeMarkerStyle.Wedge;
			strengthScale.MajorTickMarks.Layout.Width = 0.07f;
			strengthScale.MajorTickMarks.Name = ColorSettingsPanel.ResolveString(null, typeof(beeChart.Resources.ctlSidebarBacktest), 1102898673, 0);
			strengthScale.MajorTickMarks.Visible = false;
			strengthScale.MinorTickMarks.Interval = 5.0;
			strengthMinorTickFill.BorderColor = ChartSettingsForm.GetFallbackColor(529, 623);
			strengthMinorTickFill.BorderWidth = 1;
			strengthMinorTickFill.Color1 = ChartSettingsForm.GetFallbackColor(444, 450);
			strengthMinorTickFill.Color2 = ChartSettingsForm.GetFallbackColor(118, 8);
			strengthScale.MinorTickMarks.Layout.FillColor = strengthMinorTickFill;
			strengthScale.MinorTickMarks.Layout.Length = 0.08f;
			strengthScale.MinorTickMarks.Layout.ScaleOffset = -0.02f;
			strengthScale.MinorTickMarks.Layout.Width = 0.03f;
			strengthScale.MinorTickMarks.Name = ColorSettingsPanel.ResolveString(null, typeof(beeChart.ctlChart2.OnGetActiveChartDelegate), 1102898634, 2);
			strengthScale.MinorTickMarks.Visible = false;
			strengthScale.Name = ParameterInputDialog.ResolveText(1857343808, typeof(ResourceKeys), 5);
			strengthPointer.CapFillColor.BorderColor = beeChart.Resources.frmSelectChartGroup.Ⴜ(571, 633);
			strengthPointer.CapFillColor.BorderWidth = 1;
			strengthPointer.CapFillColor.Color1 = ChartSettingsForm.GetFallbackColor(490, 406);
			strengthPointer.CapFillColor.Color2 = beeChart.Resources.frmSelectChartGroup.Ⴜ(859, 793);
			beeChart.Properties.Resources.ႤႷ<GaugePointer>(strengthPointer, 0.06f, 1020, 899);
			strengthPointer.CapStyle = NeedlePointerCapStyle.Style1;
			strengthPointer.CapWidth = 0.18f;
			strengthPointer.FillColor.BorderColor = ChartSettingsForm.GetFallbackColor(973, 947);
			strengthPointer.FillColor.BorderWidth = 1;
			strengthPointer.FillColor.Color1 = ChartSettingsForm.GetFallbackColor(656, 750);
			strengthPointer.FillColor.Color2 = ChartSettingsForm.GetFallbackColor(207, 177);
			beeChart.Properties.Resources.ႤႳ<GaugePointer>(strengthPointer, 0f, 369, 383);
			strengthPointer.Name = ControlNameLookup.Ⴗ(376840139, '\u0085', 2);
			strengthPointer.NeedleStyle = NeedlePointerStyle.Style7;
			strengthPointer.ScaleOffset = -0.23f;
			strengthPointer.Style = PointerStyle.Needle;
			strengthPointer.ThermoBackColor.BorderColor = beeChart.Resources.ctlSidebarAlerts.Ⴄ('ʺ', 'ˍ');
			strengthPointer.ThermoBackColor.BorderWidth = 1;
			strengthPointer.ThermoBackColor.Color1 = Color.FromArgb(100, 60, 60, 60);
			strengthPointer.Width = 0.06f;
			strengthScale.Pointers.AddRange(new GaugePointer[] { strengthPointer });
			strengthScale.Radius = 0.28f;
			strengthScale.StartAngle = 270f;
			strengthScale.SweepAngle = 330f;
			Gauge.CircularScales.AddRange(new GaugeCircularScale[] { signalScale, strengthScale });
			resources.ApplyResources(Gauge, "displayIndicatorGauge");
			frameBackColor.Color1 = Color.FromArgb(0, 100, 150);
			frameBackColor.Color2 = beeChart.Resources.ctlSidebarAlerts.Ⴄ('ĩ', 'Ş');
			frameBackColor.GradientFillType = GradientFillType.Center;
			Gauge.Frame.BackColor = frameBackColor;
			Gauge.Frame.BackSigmaFocus = 0.2f;
			Gauge.Frame.BackSigmaScale = 0.1f;
			frameColor.BorderColor = Color.FromArgb(64, 64, 64);
			frameColor.BorderWidth = 1;
			frameColor.Color1 = OptimizationProgressPanel.PickColor(381, 364);
			frameColor.Color2 = beeChart.Resources.frmSelectChartGroup.Ⴜ(921, 987);
			Gauge.Frame.FrameColor = frameColor;
			Gauge.Frame.FrameSigmaFocus = 0.2f;
			Gauge.Frame.FrameSigmaScale = 0.1f;
			Gauge.Frame.InnerBevel = 0.01f;
			Gauge.Frame.OuterBevel = 0.02f;
			Gauge.Frame.RoundRectangleArc = 0f;
			Gauge.Frame.Style = GaugeFrameStyle.Circular;
			Gauge.LicenseKey = ReflectionHelper.ႰႠ('Õ', 0, typeof(beeChart.Resources.ctlChart), 1390857186);
			Gauge.Name = ColorSettingsPanel.ResolveString(null, typeof(DefaultState), 1102898405, 3);
			removeButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(removeButton, beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(5, 376258828, 8, 'C'));
			removeButton.Name = beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(1, 376258817, 5, '\n');
			removeButton.Style = eDotNetBarStyle.StyleManagerControlled;
			removeButton.Click += RemoveButton_Click;
			editButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(editButton, beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(8, 376258823, 7, '\u008A'));
			editButton.Name = beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(8, 376258824, 8, 'Á');
			editButton.Style = eDotNetBarStyle.StyleManagerControlled;
			editButton.Click += EditButton_Click;
			addButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(addButton, ColorSettingsPanel.ResolveString(null, typeof(AlertSidebar.ႤႣႰ), 1102898377, 7));
			addButton.Name = ColorSettingsPanel.ResolveString(null, typeof(beeChart.ctlChart2.ႼႣ), 1102898382, 0);
			addButton.Style = eDotNetBarStyle.StyleManagerControlled;
			addButton.Click += AddButton_Click;
			newExpertButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(newExpertButton, beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(15, 376258874, 8, '\u008D'));
			newExpertButton.Name = beeChart.ctlStrategySettingsBrokerCosts.ႷႣ(8, 376258867, 1, 'f');
			newExpertButton.Style = eDotNetBarStyle.StyleManagerControlled;
			newExpertButton.Click += NewExpertButton_Click;
			saveListButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(saveListButton, "_btnDel");
			saveListButton.Name = "_btnDel";
			saveListButton.Style = eDotNetBarStyle.StyleManagerControlled;
			saveListButton.Click += SaveListButton_Click;
			loadListButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(loadListButton, "_btnSave");
			loadListButton.Name = "_btnSave";
			loadListButton.Style = eDotNetBarStyle.StyleManagerControlled;
			loadListButton.Click += LoadListButton_Click;
			tableLayoutPanel.BackColor = Color.Transparent;
			resources.ApplyResources(tableLayoutPanel, "treeTableLayoutPanel");
			tableLayoutPanel.Controls.Add(newExpertButton, 2, 4);
			tableLayoutPanel.Controls.Add(addButton, 0, 3);
			tableLayoutPanel.Controls.Add(editButton, 1, 3);
			tableLayoutPanel.Controls.Add(removeButton, 2, 3);
			tableLayoutPanel.Controls.Add(loadListButton, 0, 4);
			tableLayoutPanel.Controls.Add(saveListButton, 1, 4);
			tableLayoutPanel.Controls.Add(expertGroupPanel, 0, 1);
			tableLayoutPanel.Controls.Add(gaugeGroupPanel, 0, 2);
			tableLayoutPanel.Name = "treeTableLayoutPanel";
			expertGroupPanel.CanvasColor = SystemColors.Control;
			expertGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			tableLayoutPanel.SetColumnSpan(expertGroupPanel, 3);
			expertGroupPanel.Controls.Add(noExpertLabel);
			expertGroupPanel.Controls.Add(expertList);
			expertGroupPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(expertGroupPanel, "_panelExpertList");
			expertGroupPanel.Name = "_panelExpertList";
			expertGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			expertGroupPanel.Style.BackColorGradientAngle = 90;
			expertGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			expertGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
			expertGroupPanel.Style.BorderBottomWidth = 1;
			expertGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			expertGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
			expertGroupPanel.Style.BorderLeftWidth = 1;
			expertGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
			expertGroupPanel.Style.BorderRightWidth = 1;
			expertGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
			expertGroupPanel.Style.BorderTopWidth = 1;
			expertGroupPanel.Style.CornerDiameter = 4;
			expertGroupPanel.Style.CornerType = eCornerType.Rounded;
			expertGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
			expertGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			expertGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			expertGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
			expertGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
			expertList.Border.Class = "ListViewBorder";
			expertList.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(expertList, "listviewEx1");
			expertList.DoubleClick += ExpertList_DoubleClick;
			expertList.MouseUp += ExpertList_MouseUp;
			gaugeGroupPanel.CanvasColor = SystemColors.Control;
			gaugeGroupPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			tableLayoutPanel.SetColumnSpan(gaugeGroupPanel, 3);
			gaugeGroupPanel.Controls.Add(Gauge);
			gaugeGroupPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(gaugeGroupPanel, "groupPanel1");
			gaugeGroupPanel.Name = "groupPanel1";
			gaugeGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			gaugeGroupPanel.Style.BackColorGradientAngle = 90;
			gaugeGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			gaugeGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
			gaugeGroupPanel.Style.BorderBottomWidth = 1;
			gaugeGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			gaugeGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
			gaugeGroupPanel.Style.BorderLeftWidth = 1;
			gaugeGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
			gaugeGroupPanel.Style.BorderRightWidth = 1;
			gaugeGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
			gaugeGroupPanel.Style.BorderTopWidth = 1;
			gaugeGroupPanel.Style.CornerDiameter = 4;
			gaugeGroupPanel.Style.CornerType = eCornerType.Rounded;
			gaugeGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
			gaugeGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			gaugeGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			gaugeGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
			gaugeGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
			panelEx.CanvasColor = SystemColors.Control;
			panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx.Controls.Add(tableLayoutPanel);
			panelEx.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panelEx, "panelEx1");
			panelEx.Name = "panelEx1";
			panelEx.Style.Alignment = StringAlignment.Center;
			panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx.Style.Border = eBorderType.SingleLine;
			panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx.Style.GradientAngle = 90;
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(panelEx);
			DoubleBuffered = true;
			resources.ApplyResources(this, "$this");
			Name = ParameterInputDialog.ResolveText(1857343822, typeof(beeChart.ctlChart2.ႼႣ), 2);
			((ISupportInitialize)Gauge).EndInit();
			tableLayoutPanel.ResumeLayout(false);
			expertGroupPanel.ResumeLayout(false);
			gaugeGroupPanel.ResumeLayout(false);
			panelEx.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Has no members; here it only serves as a type argument when the gauge's name is
		/// resolved.
		/// </summary>
		private sealed class DefaultState
		{
		}
	}
}
