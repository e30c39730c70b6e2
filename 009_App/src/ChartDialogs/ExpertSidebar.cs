/*
 * Hosts a sidebar that keeps a set of expert advisors, mirrors them in a checkbox list, and shows
 * their combined signal on a two-scale gauge. Advisors live in a concurrent dictionary keyed by
 * FullName, and each list item's Text must equal that key so edit, remove and right-click can look
 * the advisor up. Each time an advisor is added, the checked items are tallied into a TradeContext
 * whose side, threshold and tolerance are written to the gauge. Public entry points compare the
 * current thread with the one recorded in the constructor and re-run themselves through a
 * synchronous Invoke when called from elsewhere. Buttons add, edit, remove, load and save the
 * advisor set, with lists persisted as AlertIdentificationList files.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using miraFen;
using jallaLix;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Instrumentation;
using PrinoTec.EasyScript;

#endregion

namespace ChartDialogs
{
    internal sealed class ExpertSidebar : UserControl
    {
        /// <summary>
        /// Every constructed sidebar is appended here by the constructor and removed again in
        /// Dispose.
        /// </summary>
        public static List<ExpertSidebar> Instances = new List<ExpertSidebar>();

        /// <summary>
        /// Guards reads and writes of the chart and experts references; it does not guard the
        /// dictionary's contents.
        /// </summary>
        private object syncRoot;
        /// <summary>
        /// Keyed by ExpertAdvisor.FullName, so two advisors with the same FullName cannot both be
        /// held; Dispose sets this to null.
        /// </summary>
        private ConcurrentDictionary<string, ExpertAdvisor> experts;
        private IContainer components;
        /// <summary>
        /// Managed thread id of the thread that ran the constructor, used to decide when a call
        /// must be marshalled with Invoke.
        /// </summary>
        private int uiThreadId;

        private ctlChart chart;
        /// <summary>
        /// Public because ApplyChartData reaches the gauge through the chart's sidebar rather than
        /// through this field directly.
        /// </summary>
        public GaugeControl GaugeView;
        private ToolTip toolTip;
        private ButtonX removeButton;
        private ButtonX editButton;
        private ButtonX addButton;
        private ButtonX newButton;
        private ButtonX saveButton;
        private ButtonX loadButton;
        private beeTableLayoutPanel tableLayout;
        private System.Windows.Forms.Label emptyLabel;
        private PanelEx panel;
        private beeCheckBoxList expertList;
        private GroupPanel expertsGroupPanel;
        private GroupPanel gaugeGroupPanel;

        /// <summary>
        /// Must run on the UI thread: it records the current thread id and forces the window handle
        /// into existence (CreateControl, CreateHandle, reading Handle) so Invoke from worker
        /// threads works before the control is shown.
        /// </summary>
        public ExpertSidebar()
        {
            syncRoot = new object();
            experts = new ConcurrentDictionary<string, ExpertAdvisor>();
            InitializeComponent();
            CreateControl();

            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            var handle = Handle;
            uiThreadId = Thread.CurrentThread.ManagedThreadId;
            Instances.Add(this);
            tableLayout.BackColor = Color.Transparent;
            expertsGroupPanel.BackColor = Color.Transparent;
            gaugeGroupPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Returns the shared dictionary itself under the lock, so callers mutate the live
        /// collection.
        /// </summary>
        private ConcurrentDictionary<string, ExpertAdvisor> GetExperts()
        {
            ConcurrentDictionary<string, ExpertAdvisor> result;

            lock (this.syncRoot)
            {
                result = this.experts;
            }
            return result;
        }

        public ctlChart GetChart()
        {
            ctlChart result;
            lock (this.syncRoot)
            {
                result = this.chart;
            }
            return result;
        }

        public void SetChart(ctlChart value)
        {
            lock (this.syncRoot)
            {
                this.chart = value;
            }
        }

        /// <summary>
        /// Reads the field without the lock; only valid before Dispose, which sets experts to null.
        /// </summary>
        public int GetExpertCount()
        {
            return experts.Count;
        }

        /// <summary>
        /// Disposes each advisor's notification form through that form's own Invoke, clearing the
        /// reference first so it is not disposed again, then drops the dictionary and chart
        /// references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Instances.Remove(this);
                if (this.experts != null)
                {
                    foreach (KeyValuePair<string, ExpertAdvisor> current in this.experts)
                    {
                        if ((current.Value != null) && (current.Value.notification != null))
                        {
                            var signalForm = current.Value.notification.Value;
                            current.Value.notification = null;
                            if (!signalForm.Disposing && !signalForm.IsDisposed)
                            {
                                signalForm.Invoke(new MethodInvoker(() => signalForm.Dispose()));
                            }
                        }
                    }
                    this.experts = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
                this.chart = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds the dictionary by re-adding every advisor through AddExpert, which re-stamps
        /// Symbol and Bars from the current chart and re-keys by the current FullName.
        /// </summary>
        public void RefreshExpertList()
        {
            if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
            {
                // Invoke needs a live handle, so a call from another thread after disposal is
                // dropped instead of marshalled.
                if (IsDisposed || Disposing)
                {
                    return;
                }
                Invoke(new MethodInvoker(RefreshExpertList));
                return;
            }

            // A copy is taken because AddExpert inserts back into the same dictionary that is
            // being cleared.
            Dictionary<string, ExpertAdvisor> dictionary = new Dictionary<string, ExpertAdvisor>(this.GetExperts());
            this.GetExperts().Clear();
            foreach (KeyValuePair<string, ExpertAdvisor> current in dictionary)
            {
                this.AddExpert(current.Value);
            }
            this.emptyLabel.Visible = (this.experts.Count == 0);
        }

        /// <summary>
        /// Disposes each advisor's notification form on its own thread and clears the advisor's
        /// reference; it changes no chart or gauge state.
        /// </summary>
        public void RefreshChartSeries()
        {
            if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                Invoke(new MethodInvoker(RefreshChartSeries));
                return;
            }

            foreach (KeyValuePair<string, ExpertAdvisor> current in this.experts)
            {
                var ea = current.Value;
                if (ea != null && ea.notification != null)
                {
                    var signalForm = ea.notification.Value;
                    ea.notification = null;
                    if (!signalForm.Disposing && !signalForm.IsDisposed)
                    {
                        signalForm.Invoke(new MethodInvoker(() => signalForm.Dispose()));
                    }
                }
            }
        }

        /// <summary>
        /// Tallies checked advisors by Direction; Buy and Sell advisors also contribute their
        /// GetSignal result to Messages, Neutral ones only to the count. A null list yields a
        /// TradeContext as constructed.
        /// </summary>
        private TradeContext BuildTradeContext(List<ExpertAdvisor> checkedExperts)
        {
            try
            {
                var context = new TradeContext();
                if (checkedExperts == null)
                {
                    return context;
                }

                int buyCount     = 0;
                int sellCount    = 0;
                int neutralCount = 0;
                foreach (var item in checkedExperts)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    if (item.Direction == ExpertAdvisor.BuyOrSell.Buy)
                    {
                        buyCount++;
                        context.Messages.Add(item.GetSignal(ExpertAdvisor.BuyOrSell.Buy));
                    }
                    if (item.Direction == ExpertAdvisor.BuyOrSell.Sell)
                    {
                        sellCount++;
                        context.Messages.Add(item.GetSignal(ExpertAdvisor.BuyOrSell.Sell));
                    }
                    if (item.Direction == ExpertAdvisor.BuyOrSell.Neutral)
                    {
                        neutralCount++;
                    }
                }

                // Ties resolve to Neutral: buy 2, sell 2 gives Neutral, and buy 2, neutral 2 gives
                // Neutral because max equals neutralCount. Sell wins only when it alone is
                // largest, and Buy only when it is strictly largest.
                int max = Math.Max(Math.Max(buyCount, sellCount), neutralCount);
                if (max == neutralCount || buyCount == sellCount)
                {
                    context.Side = ExpertAdvisor.BuyOrSell.Neutral;
                }
                else if (max == sellCount)
                {
                    context.Side = ExpertAdvisor.BuyOrSell.Sell;
                }
                else
                {
                    context.Side = ExpertAdvisor.BuyOrSell.Buy;
                }

                // With no non-null advisors the side is already Neutral (max 0 equals
                // neutralCount) and Threshold and Tolerance stay as the constructor left them.
                int total = buyCount + sellCount + neutralCount;
                if (total == 0)
                {
                    return context;
                }

                // Example: buy 3, sell 1, neutral 1 gives max 3, total 5, Threshold 0.6 and
                // Tolerance 0.6 × 5 × 0.1 = 0.3. With 12 advisors total is capped at 10, so
                // Tolerance equals Threshold once ten or more are counted.
                context.Threshold = (double)max / total;
                if (total > 10)
                {
                    total = 10;
                }
                context.Tolerance = context.Threshold * total * 0.1;
                return context;
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return new TradeContext();
            }
        }

        /// <summary>
        /// Public wrapper that tallies whatever is currently checked; GetCheckedExperts marshals to
        /// the UI thread itself.
        /// </summary>
        public TradeContext BuildChartData()
        {
            return this.BuildTradeContext(this.GetCheckedExperts());
        }

        /// <summary>
        /// Writes the TradeContext onto the gauge of the ctlChart argument's sidebar; returns
        /// quietly when that chart is null, disposed, disposing or closing, or when the context is
        /// null.
        /// </summary>
        public void ApplyChartData(ctlChart c, TradeContext p)
        {
            if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                Invoke(new MethodInvoker(() => this.ApplyChartData(c, p)));
                return;
            }

            try
            {
                if (c == null || c.IsDisposed || c.Disposing || c.Closing || p == null)
                {
                    return;
                }

                var gauge = c.Sidebar.ExpertSidebar.GaugeView;
                // Scale 0's first custom label shows the side text; scale 0's pointer takes
                // Threshold and scale 1's pointer takes Tolerance, both multiplied by 100, so 0.6
                // becomes 60.
                var label = gauge.CircularScales[0].CustomLabels[0];
                switch (p.Side)
                {
                    case ExpertAdvisor.BuyOrSell.Buy:
                        label.Text = "Buy";
                        label.Layout.ForeColor = Color.LimeGreen;
                        break;
                    case ExpertAdvisor.BuyOrSell.Sell:
                        label.Text = "Sell";
                        label.Layout.ForeColor = Color.Coral;
                        break;
                    case ExpertAdvisor.BuyOrSell.Neutral:
                        label.Text = "Neutral";
                        label.Layout.ForeColor = Color.Silver;
                        break;
                }

                gauge.CircularScales[0].Pointers[0].Value = p.Threshold * 100d;
                gauge.CircularScales[1].Pointers[0].Value = p.Tolerance * 100d;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Off the UI thread it returns null once the control is disposing; otherwise it collects
        /// the Tag of each checked item, skipping tags that are not ExpertAdvisor.
        /// </summary>
        private List<ExpertAdvisor> GetCheckedExperts()
        {
            if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return null;
                }
                List<ExpertAdvisor> invoked = null;
                // The lambda assigns the captured local, and Invoke blocks until it has run, so
                // the value is set before it is returned.
                Invoke(new MethodInvoker(() => invoked = this.GetCheckedExperts()));
                return invoked;
            }

            List<ExpertAdvisor> list = new List<ExpertAdvisor>();
            foreach (ListViewItem listViewItem in this.expertList.Items)
            {
                if (listViewItem != null)
                {
                    if (listViewItem.Checked)
                    {
                        ExpertAdvisor expertAdvisor = listViewItem.Tag as ExpertAdvisor;
                        if (expertAdvisor != null)
                        {
                            list.Add(expertAdvisor);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Requires a chart to be set when the advisor is non-null, since Symbol and Bars are read
        /// from it. A null advisor skips registration but still recomputes the gauge.
        /// </summary>
        private void AddExpert(ExpertAdvisor expert)
        {
            if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }
                Invoke(new MethodInvoker(() => this.AddExpert(expert)));
                return;
            }

            if (expert != null)
            {
                expert.Symbol = this.GetChart().ChartSelection.Symbol;
                expert.Bars = this.GetChart().GetDataFromChart();
                // TryAdd leaves an existing entry in place and ignores the new advisor when its
                // FullName is already a key.
                this.GetExperts().TryAdd(expert.FullName, expert);
                this.emptyLabel.Visible = (this.experts.Count == 0);
            }
            // Recomputes from the list's checked items, not from the dictionary, so the caller
            // must add the list item first for a new advisor to count.
            TradeContext context = this.BuildTradeContext(this.GetCheckedExperts());
            this.ApplyChartData(this.GetChart(), context);
        }

        /// <summary>
        /// Shows the properties dialog; a null result or a FullName already present cancels.
        /// Otherwise a checked item is added to the list before AddExpert so the new advisor is
        /// included in the recompute.
        /// </summary>
        private void OnAddClick(object sender, EventArgs e)
        {
            if (this.GetChart() == null)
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

                ExpertAdvisor r = frmExpertProperties.result;
                if (this.experts.ContainsKey(r.FullName))
                {
                    return;
                }

                var lastNewExpert = new ListViewItem(r.FullName)
                                    {
                                        Tag = r,
                                        Checked = true
                                    };
                this.expertList.Items.Add(lastNewExpert);
                this.AddExpert(r);
                Logger.Main.InfoFormat("选择了策略{0}用于{1}", r.Name, this.GetChart().Title);
            }
        }

        /// <summary>
        /// Only the first selected item is edited, looked up by its Text. A double click on the
        /// list also lands here.
        /// </summary>
        private void OnEditClick(object sender, EventArgs e)
        {
            if (this.expertList.SelectedItems == null)
            {
                return;
            }
            if (this.expertList.SelectedItems.Count < 1)
            {
                return;
            }
            ListViewItem listViewItem = this.expertList.SelectedItems[0];
            if (listViewItem != null)
            {
                string text = listViewItem.Text;
                ExpertAdvisor expertAdvisor;
                if (this.GetExperts().TryGetValue(text, out expertAdvisor) && expertAdvisor != null)
                {
                    using (frmExpertProperties frmExpertProperties = new frmExpertProperties())
                    {
                        frmExpertProperties.LoadExpert(expertAdvisor);
                        frmExpertProperties.ShowDialog();
                        if (frmExpertProperties.result != null)
                        {
                            // If the edited result takes the FullName of another listed strategy,
                            // nothing is replaced and the edit is discarded; an unchanged name is
                            // replaced in place.
                            if (frmExpertProperties.result.FullName == text || !this.GetExperts().ContainsKey(frmExpertProperties.result.FullName))
                            {
                                // The new item is inserted at the old item's index so list order
                                // is kept, then the old key is removed before AddExpert registers
                                // the result under its possibly new FullName.
                                var index = this.expertList.Items.IndexOf(listViewItem);
                                this.expertList.Items.RemoveAt(index);
                                listViewItem =
                                    new ListViewItem(frmExpertProperties.result.FullName)
                                    {
                                        Tag = frmExpertProperties.result,
                                        Checked = true
                                    };
                                this.expertList.Items.Insert(index, listViewItem);
                                this.GetExperts().TryRemove(text, out expertAdvisor);
                                this.AddExpert(frmExpertProperties.result);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the first selected item, from both the dictionary and the list, and only if
        /// its Text is a current key.
        /// </summary>
        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (this.expertList.SelectedItems == null)
            {
                return;
            }
            if (this.expertList.SelectedItems.Count < 1)
            {
                return;
            }
            var selectedItem = this.expertList.SelectedItems[0];
            if (selectedItem != null)
            {
                var key = selectedItem.Text;
                if (this.GetExperts().ContainsKey(key))
                {
                    this.GetExperts().TryRemove(key, out ExpertAdvisor value);
                    this.expertList.Items.Remove(selectedItem);
                    Logger.Main.InfoFormat("Expert [{0}] removed from {1}", key, this.GetChart().Title);
                    this.emptyLabel.Visible = (this.experts.Count == 0);
                }
            }
        }

        /// <summary>
        /// Brings up the shared frmEditor instance and runs its new-expert handler directly with
        /// null arguments.
        /// </summary>
        private void OnNewClick(object sender, EventArgs e)
        {
            frmEditor.Instance.BringToFront();
            frmEditor.Instance.Show();
            frmEditor.Instance.BtnNewExpert_Click(null, null);
        }

        /// <summary>
        /// Does nothing without a chart, since AddExpert needs one for every loaded advisor.
        /// </summary>
        private void OnLoadClick(object sender, EventArgs e)
        {
            if (this.GetChart() == null)
            {
                return;
            }

            string title = string.Format("打开{0}...", "策略设置");
            string expertListFolder = brameDorFolders.expertListFolder;
            // Creates the folder if it is missing so the dialog can open there.
            Directory.CreateDirectory(expertListFolder);
            string input = ChartExtensions.ShowOpenDialogPath(title, expertListFolder, "策略列表文件(*.cslg)|*.cslg");
            if (string.IsNullOrEmpty(input))
            {
                return;
            }

            // Cancels when the loaded object is not an AlertIdentificationList, leaving the
            // current advisors untouched.
            if (!(ChartStyleData.LoadAlertList(input) is AlertIdentificationList identifications))
            {
                return;
            }

            try
            {
                // The current set is cleared before loading, so an exception part way through
                // leaves only the advisors added so far.
                this.experts.Clear();
                this.expertList.Items.Clear();
                this.emptyLabel.Visible = (this.experts.Count == 0);
                foreach (AlertIdentification identification in identifications)
                {
                    // Identifications that FromIdentification cannot turn into an advisor are
                    // skipped; each loaded advisor is added checked and triggers its own gauge
                    // recompute.
                    ExpertAdvisor expert = ExpertAdvisor.FromIdentification(identification);
                    if (expert == null)
                    {
                        continue;
                    }
                    var item = new ListViewItem(expert.FullName)
                               {
                                   Tag = expert,
                                   Checked = true
                               };
                    this.expertList.Items.Add(item);
                    this.AddExpert(expert);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Saves the identification of every advisor in the dictionary, checked or not, in the
        /// dictionary's enumeration order.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            string title = string.Format("保存{0}...", "策略设置");
            string expertListFolder = brameDorFolders.expertListFolder;
            Directory.CreateDirectory(expertListFolder);
            string input = StrategySettingsPanel.ShowSaveDialog(title, expertListFolder, "策略列表文件(*.cslg)|*.cslg");
            if (string.IsNullOrEmpty(input))
            {
                return;
            }

            var identifications = new AlertIdentificationList();
            foreach (var pair in this.experts)
            {
                identifications.Add(pair.Value.identification);
            }
            identifications.SaveToFile(input);
        }

        /// <summary>
        /// A right click on an item opens that advisor's script, named by its identification, in
        /// the editor; clicks on empty space or on items without a matching key do nothing.
        /// </summary>
        private void OnListMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            var container = this.expertList.GetItemAt(e.X, e.Y);
            if (container == null)
            {
                return;
            }

            string key = container.Text;

            if (!(this.experts.ContainsKey(key)))
            {
                return;
            }

            // The type pattern also rejects a null value stored under the key.
            if (!(this.experts[key] is ExpertAdvisor value))
            {
                return;
            }

            EditorFileList.EditExpert(value.identification.ScriptName);
        }

        private void OnListDoubleClick(object sender, EventArgs e)
        {
            OnEditClick(null, null);
        }

        /// <summary>
        /// Builds the layout: the list and gauge group panels span three table columns above two
        /// rows of three buttons, and the gauge gets an outer scale (start 135°, sweep 270°) with a
        /// Signal label and an inner scale (start 270°, sweep 330°), each with one needle pointer.
        /// ApplyChartData depends on this order of scales, labels and pointers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExpertSidebar));
            GaugeCircularScale gaugeCircularScale = new GaugeCircularScale();
            GaugeCustomLabel gaugeCustomLabel = new GaugeCustomLabel();
            GradientFillColor linearGradientColorTable = new GradientFillColor();
            GradientFillColor linearGradientColorTable2 = new GradientFillColor();
            GaugePointer gaugePointer = new GaugePointer();
            GaugeCircularScale gaugeCircularScale2 = new GaugeCircularScale();
            GradientFillColor linearGradientColorTable3 = new GradientFillColor();
            GradientFillColor linearGradientColorTable4 = new GradientFillColor();
            GaugePointer gaugePointer2 = new GaugePointer();
            GradientFillColor linearGradientColorTable5 = new GradientFillColor();
            GradientFillColor linearGradientColorTable6 = new GradientFillColor();
            this.emptyLabel = new System.Windows.Forms.Label();
            this.GaugeView = new GaugeControl();
            this.toolTip = new ToolTip(this.components);
            this.removeButton = new ButtonX();
            this.editButton = new ButtonX();
            this.addButton = new ButtonX();
            this.newButton = new ButtonX();
            this.saveButton = new ButtonX();
            this.loadButton = new ButtonX();
            this.tableLayout = new beeTableLayoutPanel();
            this.expertsGroupPanel = new GroupPanel();
            this.expertList = new beeCheckBoxList();
            this.gaugeGroupPanel = new GroupPanel();
            this.panel = new PanelEx();
            ((ISupportInitialize)this.GaugeView).BeginInit();
            this.tableLayout.SuspendLayout();
            this.expertsGroupPanel.SuspendLayout();
            this.gaugeGroupPanel.SuspendLayout();
            this.panel.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.emptyLabel, "signalRecordExpertFirstLabel");
            this.emptyLabel.ForeColor = Color.DarkGray;
            this.emptyLabel.Name = "signalRecordExpertFirstLabel";
            this.GaugeView.BackColor = Color.Transparent;
            gaugeCircularScale.BorderColor = Color.Transparent;
            gaugeCustomLabel.Layout.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            gaugeCustomLabel.Layout.ForeColor = Color.Silver;
            gaugeCustomLabel.Layout.Placement = DisplayPlacement.Center;
            gaugeCustomLabel.Layout.ScaleOffset = -1.85f;
            gaugeCustomLabel.Name = "CustomLabel";
            gaugeCustomLabel.Text = "Signal";
            gaugeCustomLabel.TickMark.Visible = false;
            gaugeCustomLabel.Value = 50d;
            gaugeCircularScale.CustomLabels.AddRange(new GaugeCustomLabel[]
                                                     {
                                                         gaugeCustomLabel
                                                     });
            gaugeCircularScale.Labels.Layout.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            gaugeCircularScale.Labels.Layout.ForeColor = Color.White;
            linearGradientColorTable.Color1 = Color.FromArgb(255, 128, 0);
            linearGradientColorTable.BorderWidth = 1;
            linearGradientColorTable.BorderColor = Color.White;
            linearGradientColorTable.Color2 = Color.White;
            gaugeCircularScale.MajorTickMarks.Layout.FillColor = linearGradientColorTable;
            gaugeCircularScale.MajorTickMarks.Layout.Length = 0.1f;
            gaugeCircularScale.MajorTickMarks.Layout.ScaleOffset = -0.02f;
            gaugeCircularScale.MajorTickMarks.Layout.Style = GaugeMarkerStyle.None;
            gaugeCircularScale.MajorTickMarks.Layout.Width = 0.07f;
            gaugeCircularScale.MaxPin.Name = "MaxPin";
            gaugeCircularScale.MinorTickMarks.Interval = 5d;
            linearGradientColorTable2.Color1 = Color.FromArgb(255, 192, 128);
            linearGradientColorTable2.BorderWidth = 1;
            linearGradientColorTable2.BorderColor = Color.FromArgb(255, 192, 128);
            linearGradientColorTable2.Color2 = Color.FromArgb(255, 192, 128);
            gaugeCircularScale.MinorTickMarks.Layout.FillColor = linearGradientColorTable2;
            gaugeCircularScale.MinorTickMarks.Layout.Length = 0.08f;
            gaugeCircularScale.MinorTickMarks.Layout.ScaleOffset = -0.02f;
            gaugeCircularScale.MinorTickMarks.Layout.Width = 0.03f;
            gaugeCircularScale.MinPin.Name = "MinPin";
            gaugeCircularScale.Name = "Scale1";
            gaugePointer.CapFillColor.Color1 = Color.DimGray;
            gaugePointer.CapFillColor.BorderWidth = 1;
            gaugePointer.CapFillColor.BorderColor = Color.Black;
            gaugePointer.CapFillColor.Color2 = Color.DimGray;
            gaugePointer.CapWidth = 0.06f;
            gaugePointer.CapStyle = NeedlePointerCapStyle.Style1;
            gaugePointer.Length = 0.18f;
            gaugePointer.FillColor.Color1 = Color.FromArgb(255, 128, 0);
            gaugePointer.FillColor.BorderWidth = 1;
            gaugePointer.FillColor.BorderColor = Color.FromArgb(255, 128, 0);
            gaugePointer.FillColor.Color2 = Color.FromArgb(255, 166, 32);
            gaugePointer.FillColor.GradientFillType = GradientFillType.None;
            gaugePointer.CapOuterBevel = 0f;
            gaugePointer.Name = "Pointer1";
            gaugePointer.NeedleStyle = NeedlePointerStyle.Style7;
            gaugePointer.ScaleOffset = -0.23f;
            gaugePointer.Style = PointerStyle.Needle;
            gaugePointer.Value = 0d;
            gaugePointer.Width = 0.06f;
            gaugeCircularScale.Pointers.AddRange(new GaugePointer[]
                                                 {
                                                     gaugePointer
                                                 });
            gaugeCircularScale.Radius = 0.45f;
            gaugeCircularScale.StartAngle = 135f;
            gaugeCircularScale.SweepAngle = 270f;
            gaugeCircularScale2.BorderColor = Color.Transparent;
            gaugeCircularScale2.Labels.Layout.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            gaugeCircularScale2.Labels.Layout.ForeColor = Color.White;
            linearGradientColorTable3.Color1 = Color.Silver;
            linearGradientColorTable3.BorderWidth = 1;
            linearGradientColorTable3.BorderColor = Color.White;
            linearGradientColorTable3.Color2 = Color.White;
            gaugeCircularScale2.MajorTickMarks.Layout.FillColor = linearGradientColorTable3;
            gaugeCircularScale2.MajorTickMarks.Layout.Length = 0.1f;
            gaugeCircularScale2.MajorTickMarks.Layout.ScaleOffset = -0.02f;
            gaugeCircularScale2.MajorTickMarks.Layout.Style = GaugeMarkerStyle.None;
            gaugeCircularScale2.MajorTickMarks.Layout.Width = 0.07f;
            gaugeCircularScale2.MaxPin.Name = "MaxPin";
            gaugeCircularScale2.MaxPin.Visible = false;
            gaugeCircularScale2.MinorTickMarks.Interval = 5d;
            linearGradientColorTable4.Color1 = Color.Silver;
            linearGradientColorTable4.BorderWidth = 1;
            linearGradientColorTable4.BorderColor = Color.Silver;
            linearGradientColorTable4.Color2 = Color.Silver;
            gaugeCircularScale2.MinorTickMarks.Layout.FillColor = linearGradientColorTable4;
            gaugeCircularScale2.MinorTickMarks.Layout.Length = 0.08f;
            gaugeCircularScale2.MinorTickMarks.Layout.ScaleOffset = -0.02f;
            gaugeCircularScale2.MinorTickMarks.Layout.Width = 0.03f;
            gaugeCircularScale2.MinPin.Name = "MinPin";
            gaugeCircularScale2.MinPin.Visible = false;
            gaugeCircularScale2.Name = "Scale2";
            gaugePointer2.CapFillColor.Color1 = Color.DimGray;
            gaugePointer2.CapFillColor.BorderWidth = 1;
            gaugePointer2.CapFillColor.BorderColor = Color.Black;
            gaugePointer2.CapFillColor.Color2 = Color.DimGray;
            gaugePointer2.CapWidth = 0.06f;
            gaugePointer2.CapStyle = NeedlePointerCapStyle.Style1;
            gaugePointer2.Length = 0.18f;
            gaugePointer2.FillColor.Color1 = Color.Silver;
            gaugePointer2.FillColor.BorderWidth = 1;
            gaugePointer2.FillColor.BorderColor = Color.Silver;
            gaugePointer2.FillColor.Color2 = Color.Silver;
            gaugePointer2.CapOuterBevel = 0f;
            gaugePointer2.Name = "Pointer1";
            gaugePointer2.NeedleStyle = NeedlePointerStyle.Style7;
            gaugePointer2.ScaleOffset = -0.23f;
            gaugePointer2.Style = PointerStyle.Needle;
            gaugePointer2.ThermoBackColor.Color1 = Color.DimGray;
            gaugePointer2.ThermoBackColor.BorderWidth = 1;
            gaugePointer2.ThermoBackColor.BorderColor = Color.FromArgb(100, 60, 60, 60);
            gaugePointer2.Width = 0.06f;
            gaugeCircularScale2.Pointers.AddRange(new GaugePointer[]
                                                  {
                                                      gaugePointer2
                                                  });
            gaugeCircularScale2.Radius = 0.28f;
            gaugeCircularScale2.StartAngle = 270f;
            gaugeCircularScale2.SweepAngle = 330f;
            this.GaugeView.CircularScales.AddRange(new GaugeCircularScale[]
                                                   {
                                                       gaugeCircularScale,
                                                       gaugeCircularScale2
                                                   });
            resources.ApplyResources(this.GaugeView, "signalIndicator");
            linearGradientColorTable5.BorderColor = Color.FromArgb(0, 100, 150);
            linearGradientColorTable5.Color2 = Color.Black;
            linearGradientColorTable5.GradientFillType = GradientFillType.Center;
            this.GaugeView.Frame.BackColor = linearGradientColorTable5;
            this.GaugeView.Frame.BackSigmaFocus = 0.2f;
            this.GaugeView.Frame.BackSigmaScale = 0.1f;
            linearGradientColorTable6.Color1 = Color.FromArgb(64, 64, 64);
            linearGradientColorTable6.BorderWidth = 1;
            linearGradientColorTable6.BorderColor = Color.Gray;
            linearGradientColorTable6.Color2 = Color.DimGray;
            this.GaugeView.Frame.FrameColor = linearGradientColorTable6;
            this.GaugeView.Frame.FrameSigmaFocus = 0.2f;
            this.GaugeView.Frame.FrameSigmaScale = 0.1f;
            this.GaugeView.Frame.InnerBevel = 0.01f;
            this.GaugeView.Frame.OuterBevel = 0.02f;
            this.GaugeView.Frame.RoundRectangleArc = 0f;
            this.GaugeView.Frame.Style = GaugeFrameStyle.Circular;
            this.GaugeView.Text = "signalIndicator";
            this.GaugeView.Name = "signalIndicator";
            this.removeButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.removeButton.Click += new EventHandler(this.OnRemoveClick);
            this.editButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.editButton.Click += new EventHandler(this.OnEditClick);
            this.addButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.addButton.Click += new EventHandler(this.OnAddClick);
            this.newButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.newButton, "newButton");
            this.newButton.Name = "newButton";
            this.newButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.newButton.Click += new EventHandler(this.OnNewClick);
            this.saveButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.saveButton.Click += new EventHandler(this.OnSaveClick);
            this.loadButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.loadButton, "loadButton");
            this.loadButton.Name = "loadButton";
            this.loadButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.loadButton.Click += new EventHandler(this.OnLoadClick);
            this.tableLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayout, "tableLayoutPanel1");
            this.tableLayout.Controls.Add(this.newButton, 2, 4);
            this.tableLayout.Controls.Add(this.addButton, 0, 3);
            this.tableLayout.Controls.Add(this.editButton, 1, 3);
            this.tableLayout.Controls.Add(this.removeButton, 2, 3);
            this.tableLayout.Controls.Add(this.loadButton, 0, 4);
            this.tableLayout.Controls.Add(this.saveButton, 1, 4);
            this.tableLayout.Controls.Add(this.expertsGroupPanel, 0, 1);
            this.tableLayout.Controls.Add(this.gaugeGroupPanel, 0, 2);
            this.tableLayout.Name = "tableLayoutPanel1";
            this.expertsGroupPanel.CanvasColor = SystemColors.Control;
            this.expertsGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tableLayout.SetColumnSpan(this.expertsGroupPanel, 3);
            this.expertsGroupPanel.Controls.Add(this.emptyLabel);
            this.expertsGroupPanel.Controls.Add(this.expertList);
            this.expertsGroupPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.expertsGroupPanel, "groupPanel4");
            this.expertsGroupPanel.Name = "groupPanel4";
            this.expertsGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.expertsGroupPanel.Style.BackColorGradientAngle = 90;
            this.expertsGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.expertsGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            this.expertsGroupPanel.Style.BorderBottomWidth = 1;
            this.expertsGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.expertsGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            this.expertsGroupPanel.Style.BorderLeftWidth = 1;
            this.expertsGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            this.expertsGroupPanel.Style.BorderRightWidth = 1;
            this.expertsGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            this.expertsGroupPanel.Style.BorderTopWidth = 1;
            this.expertsGroupPanel.Style.CornerDiameter = 4;
            this.expertsGroupPanel.Style.CornerType = eCornerType.Rounded;
            this.expertsGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            this.expertsGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.expertsGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.expertsGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.expertsGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
            this.expertList.Border.Class = "ListViewBorder";
            this.expertList.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(this.expertList, "signalRecordExpertList");
            this.expertList.DoubleClick += new EventHandler(this.OnListDoubleClick);
            this.expertList.MouseUp += new MouseEventHandler(this.OnListMouseUp);
            this.gaugeGroupPanel.CanvasColor = SystemColors.Control;
            this.gaugeGroupPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.tableLayout.SetColumnSpan(this.gaugeGroupPanel, 3);
            this.gaugeGroupPanel.Controls.Add(this.GaugeView);
            this.gaugeGroupPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.gaugeGroupPanel, "groupPanel3");
            this.gaugeGroupPanel.Name = "groupPanel3";
            this.gaugeGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gaugeGroupPanel.Style.BackColorGradientAngle = 90;
            this.gaugeGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gaugeGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            this.gaugeGroupPanel.Style.BorderBottomWidth = 1;
            this.gaugeGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gaugeGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            this.gaugeGroupPanel.Style.BorderLeftWidth = 1;
            this.gaugeGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            this.gaugeGroupPanel.Style.BorderRightWidth = 1;
            this.gaugeGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            this.gaugeGroupPanel.Style.BorderTopWidth = 1;
            this.gaugeGroupPanel.Style.CornerDiameter = 4;
            this.gaugeGroupPanel.Style.CornerType = eCornerType.Rounded;
            this.gaugeGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gaugeGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gaugeGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gaugeGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.gaugeGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
            this.panel.CanvasColor = SystemColors.Control;
            this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.tableLayout);
            this.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panel, "ctlExpert");
            this.panel.Name = "ctlExpert";
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel.Style.Border = eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            base.AutoScaleMode = AutoScaleMode.None;
            base.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            base.Name = "ctlExpert";
            ((ISupportInitialize)this.GaugeView).EndInit();
            this.tableLayout.ResumeLayout(false);
            this.expertsGroupPanel.ResumeLayout(false);
            this.gaugeGroupPanel.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
