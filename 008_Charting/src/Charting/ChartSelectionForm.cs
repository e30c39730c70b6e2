/*
 * Lets the user pair two orders so each refers to the other by order id, a one-cancels-other link.
 * The constructor fills two drop-downs with the same sorted orders. When OK is clicked,
 * button1_Click validates both picks and resolves a data feed for each order's symbol. Only then
 * does it write the cross links into both orders' OcoIDs and log them. Any failed check shows a
 * task dialog and leaves DialogResult unset.
 */
namespace Charting
{
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    internal sealed partial class ChartSelectionForm : MetroForm
    {
        private Label label1;
        private PanelEx panel1;
        /// <summary>
        /// First drop-down; its pick becomes the "first" order in button1_Click.
        /// </summary>
        private ComboBoxEx comboTarget;
        /// <summary>
        /// Holds the layout panel, labels, OK/Cancel buttons and the second drop-down; it must
        /// exist before InitializeComponent, which assigns into its members.
        /// </summary>
        private DataEditorControl.EditorControls editorControls;

        /// <summary>
        /// A null or empty list leaves both drop-downs as the designer built them, with nothing
        /// selected.
        /// </summary>
        public ChartSelectionForm(List<OrderQuantityView> charts)
        {
            this.editorControls = new DataEditorControl.EditorControls();
            this.InitializeComponent();
            // The icon is loaded only if this path under the application base directory exists;
            // otherwise the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(8, 2L, 1442576944, 0), IndexRangeEventArgs.ResolveString(27, 4, 1836971036, 12L));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }
            if ((charts != null) && (charts.Count >= 1))
            {
                this.comboTarget.Items.Clear();
                this.editorControls.ChartComboBox.Items.Clear();
                // Items are ordered by their ToString text, so both lists show the same order of
                // entries.
                using (IEnumerator<OrderQuantityView> enumerator = (from c in charts
                    orderby c.ToString()
                    select c).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        OrderQuantityView current = enumerator.Current;
                        // Views with no Order are skipped, so the combos may hold fewer items than
                        // the list passed in.
                        if (current.Order != null)
                        {
                            IComparable text = DataEditForm.GetOrderText(current.Order, 1008, '϶');
                            this.comboTarget.Items.Add(new ComboItem(text as string, current));
                            this.editorControls.ChartComboBox.Items.Add(new ComboItem(text as string, current));
                        }
                    }
                }
                if (this.comboTarget.Items.Count > 0)
                {
                    this.comboTarget.SelectedIndex = 0;
                }
                // Defaulting the second list to index 1 and the first to index 0 preselects two
                // different orders, since selecting the same order twice is rejected on OK. With a
                // single item both default to index 0.
                if (this.editorControls.ChartComboBox.Items.Count > 1)
                {
                    this.editorControls.ChartComboBox.SelectedIndex = 1;
                }
                else if (this.editorControls.ChartComboBox.Items.Count > 0)
                {
                    this.editorControls.ChartComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Each check below must pass in turn: both combos have a selection, both values are
        /// OrderQuantityView, their OrderIds differ, both Orders are SingleRealMarketOrder, and
        /// both symbols resolve to a feed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ComboItem selectedItem = this.comboTarget.SelectedItem as ComboItem;
            ComboItem item2 = this.editorControls.ChartComboBox.SelectedItem as ComboItem;
            if (selectedItem == null)
            {
                ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmOrderCancelOrder.GetLocalizedMessage(), beeChart.Resources.frmOrderCancelOrder.GetLocalizedLabel(), true, null, 649, 746);
            }
            else if (item2 == null)
            {
                ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmOrderCancelOrder.GetLocalizedMessage(), beeChart.Resources.frmOrderCancelOrder.GetLocalizedLabel(), true, null, 649, 746);
            }
            else
            {
                OrderQuantityView first = selectedItem.Value as OrderQuantityView;
                if (first == null)
                {
                    ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmOrderCancelOrder.GetLocalizedMessage(), beeChart.Resources.frmOrderCancelOrder.GetLocalizedLabel(), true, null, 190, 221);
                }
                else
                {
                    OrderQuantityView second = item2.Value as OrderQuantityView;
                    if (second == null)
                    {
                        ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmOrderCancelOrder.GetLocalizedMessage(), beeChart.Resources.frmOrderCancelOrder.GetLocalizedLabel(), true, null, 190, 221);
                    }
                    else if (first.OrderId == second.OrderId)
                    {
                        // Pairing an order with itself is refused here.
                        ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmOrderCancelOrder.GetLocalizedMessage(), beeChart.Resources.frmOrderCancelOrder.GetLocalizedLabel(), true, null, 383, 284);
                    }
                    else
                    {
                        SingleRealMarketOrder cj = first.Order as SingleRealMarketOrder;
                        if (cj == null)
                        {
                            ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmOrderCancelOrder.GetLocalizedMessage(), beeChart.Resources.frmOrderCancelOrder.GetLocalizedLabel(), true, null, 951, 980);
                        }
                        else
                        {
                            SingleRealMarketOrder order2 = second.Order as SingleRealMarketOrder;
                            if (order2 == null)
                            {
                                ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmOrderCancelOrder.GetLocalizedMessage(), beeChart.Resources.frmOrderCancelOrder.GetLocalizedLabel(), true, null, 951, 980);
                            }
                            else
                            {
                                // Each order's symbol is mapped to its own feed. Both lookups run
                                // before either null check, so neither order is changed unless
                                // both succeed.
                                IDataFeed feed = beeChart.Resources.chartStrategy.GetDataFeed(beeChart.Resources.chartBacktest.SymbolSelectionOf(cj, 'ʷ', 'ʯ'), 620, 562);
                                IDataFeed feed2 = beeChart.Resources.chartStrategy.GetDataFeed(beeChart.Resources.chartBacktest.SymbolSelectionOf(order2, 'È', 'Ð'), 2, 92);
                                if (feed == null)
                                {
                                    ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmOrderCancelOrder.GetLocalizedMessage(), beeChart.Resources.frmOrderCancelOrder.GetLocalizedLabel(), true, null, 603, 568);
                                }
                                else if (feed2 == null)
                                {
                                    ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmOrderCancelOrder.GetLocalizedMessage(), beeChart.Resources.frmOrderCancelOrder.GetLocalizedLabel(), true, null, 603, 568);
                                }
                                else
                                {
                                    // Each order stores the other's id with the other's feed. For
                                    // example, with ids 5 and 9, order 5 gets key 9 with the
                                    // second feed, and order 9 gets key 5 with the first.
                                    // AddOrUpdate replaces an existing entry, so linking the same
                                    // pair again does not fail.
                                    first.Order.OcoIDs.AddOrUpdate(second.OrderId, feed2, (k, o) => feed2);
                                    second.Order.OcoIDs.AddOrUpdate(first.OrderId, feed, (k, o) => feed);
                                    // The log text is formatted from both views' text and both
                                    // order ids, in that order.
                                    string text = string.Format(beeChart.Resources.frmOrderCancelOrder.GetLocalizedString(), new object[] { first.ToString(), second.ToString(), first.OrderId.ToString(), second.OrderId.ToString() });
                                    zalneBex.Logger.Main.Info(text);
                                    // Only this success path sets DialogResult. The OK button has
                                    // no DialogResult of its own, so failures leave the form open.
                                    base.DialogResult = DialogResult.OK;
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The editor container is disposed only when disposing is true and a container exists,
            // then base disposal runs.
            if (disposing && (this.editorControls.Container != null))
            {
                this.editorControls.Container.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the table layout: label1 and the title label above the first combo (row 4), the
        /// value label above the second combo (row 6), and OK and Cancel in row 8. The OK button is
        /// wired to button1_Click, and Cancel closes the form with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartSelectionForm));
            this.editorControls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.editorControls.TitleLabel = new System.Windows.Forms.Label();
            this.editorControls.ValueLabel = new System.Windows.Forms.Label();
            this.editorControls.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.editorControls.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.comboTarget = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.editorControls.ChartComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.panel1 = new DevComponents.DotNetBar.PanelEx();
            this.editorControls.LayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.editorControls.LayoutPanel.BackColor = beeChart.Resources.frmEditData.PickColor('{', 30);
            resources.ApplyResources(this.editorControls.LayoutPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366041, 8, 30));
            this.editorControls.LayoutPanel.Controls.Add(this.label1, 1, 1);
            this.editorControls.LayoutPanel.Controls.Add(this.editorControls.TitleLabel, 1, 3);
            this.editorControls.LayoutPanel.Controls.Add(this.editorControls.ValueLabel, 1, 5);
            this.editorControls.LayoutPanel.Controls.Add(this.editorControls.OkButton, 2, 8);
            this.editorControls.LayoutPanel.Controls.Add(this.editorControls.CancelButton, 3, 8);
            this.editorControls.LayoutPanel.Controls.Add(this.comboTarget, 1, 4);
            this.editorControls.LayoutPanel.Controls.Add(this.editorControls.ChartComboBox, 1, 6);
            this.editorControls.LayoutPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366035, 2, 0);
            resources.ApplyResources(this.label1, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366020, 1, 20));
            this.editorControls.LayoutPanel.SetColumnSpan(this.label1, 3);
            this.label1.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366029, 8, 27);
            resources.ApplyResources(this.editorControls.TitleLabel, beeChart.Resources.frmOptimizeParameter.DecodeString(78271717, null, 5, 'Q'));
            this.editorControls.TitleLabel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78271719, null, 7, 'S');
            resources.ApplyResources(this.editorControls.ValueLabel, beeChart.Resources.frmOptimizeParameter.DecodeString(78272114, null, 7, ','));
            this.editorControls.ValueLabel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272119, null, 2, '\u0086');
            this.editorControls.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.editorControls.OkButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366037, 0, 20));
            this.editorControls.OkButton.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366034, 7, 10);
            this.editorControls.OkButton.Style = eDotNetBarStyle.Metro;
            this.editorControls.OkButton.Click += new EventHandler(this.button1_Click);
            this.editorControls.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.editorControls.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.editorControls.CancelButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366042, 3, 29));
            this.editorControls.CancelButton.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366045, 4, 31);
            this.editorControls.CancelButton.Style = eDotNetBarStyle.Metro;
            this.editorControls.LayoutPanel.SetColumnSpan(this.comboTarget, 3);
            this.comboTarget.DisplayMember = IndexRangeEventArgs.ResolveString(3, 5, 1836971506, 15L);
            resources.ApplyResources(this.comboTarget, SignalColorEditor.DecodeString(5, 1637666664, 5, 13L));
            this.comboTarget.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTarget.FormattingEnabled = true;
            this.comboTarget.Name = SignalColorEditor.DecodeString(4, 1637666665, 26, 2L);
            this.comboTarget.Style = eDotNetBarStyle.Metro;
            this.editorControls.LayoutPanel.SetColumnSpan(this.editorControls.ChartComboBox, 3);
            this.editorControls.ChartComboBox.DisplayMember = IndexRangeEventArgs.ResolveString(11, 5, 1836971506, 7L);
            resources.ApplyResources(this.editorControls.ChartComboBox, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.HLineMoveState), 1554630096, 5));
            this.editorControls.ChartComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.editorControls.ChartComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.editorControls.ChartComboBox.FormattingEnabled = true;
            this.editorControls.ChartComboBox.Name = beeChart.Resources.frmEditData.DecodeString(typeof(BacktestChartPanel.DelegateCache), 1554630103, 2);
            this.editorControls.ChartComboBox.Style = eDotNetBarStyle.Metro;
            this.panel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel1.ColorSchemeStyle = eDotNetBarStyle.Metro;
            this.panel1.Controls.Add(this.editorControls.LayoutPanel);
            this.panel1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panel1, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366046, 3, 11));
            this.panel1.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366041, 4, 24);
            this.panel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel1.Style.Border = eBorderType.SingleLine;
            this.panel1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel1.Style.GradientAngle = 90;
            resources.ApplyResources(this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(5, 9L, 1442576932, 6));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = SignalColorEditor.DecodeString(3, 1637666215, 13, 9L);
            this.editorControls.LayoutPanel.ResumeLayout(false);
            this.editorControls.LayoutPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// A type callers pass only as a string-decoder key.
        /// </summary>
        internal sealed class SortKeyCache
        {
        }

        /// <summary>
        /// Returns the order's requested quantity as stored.
        /// </summary>
        internal static double GetOrderQuantity<T0>(T0 order, int key1, char key2) where T0 : DataFeed.RealMarketOrder
        {
            return order.RequestQuantity;
        }

        /// <summary>
        /// Returns the requested price, or zero when the order has no price set.
        /// </summary>
        internal static double GetOrderLimitPrice<T0>(T0 order, int key1, char key2) where T0 : DataFeed.RealMarketOrder
        {
            return order.RequestPrice.GetValueOrDefault();
        }
    }
}
