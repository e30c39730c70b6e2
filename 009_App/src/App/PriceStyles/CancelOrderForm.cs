/*
 * Lets the user pair two existing chart orders so that each records the other as a
 * one-cancels-the-other partner. The constructor fills two drop-down lists with the same sorted
 * orders. The OK handler checks both choices, looks up a data feed for each order's symbol, writes
 * cross links into both orders' OcoIDs and logs the pair. Any failed check shows one shared error
 * message and leaves the dialog open.
 */
namespace App.PriceStyles
{
    using calneVo;
    using miraFen.Resources;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using StockChartDX;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using unvell.D2DLib;

    internal sealed class CancelOrderForm : MetroForm
    {
        private System.ComponentModel.IContainer components;
        private beeTableLayoutPanel tblMain;
        private Label lblDescription;
        private Label lblExistOrders;
        private Label lblOcoNext;
        private ButtonX btnOk;
        private ButtonX btnCancel;
        private ComboBoxEx cboExistOrders;
        private ComboBoxEx cboNewOrdersOCO;
        private PanelEx pnlOco;

        public CancelOrderForm(List<OrderChartHost> a)
        {
            this.InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "Order manipulation.ico");
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }
            // A null or empty list leaves both drop-downs as the designer built them, and hosts
            // without an Order are skipped.
            if ((a != null) && (a.Count >= 1))
            {
                this.cboExistOrders.Items.Clear();
                this.cboNewOrdersOCO.Items.Clear();
                // Both lists get the same items in the same sort order, so a given index refers to
                // the same order in each.
                foreach (OrderChartHost host in a.OrderBy<OrderChartHost, string>(order => order.ToString()))
                {
                    if (host.Order != null)
                    {
                        string symbol = ThreeLineBreakSettingsPanel.GetPrettyOrderText(host.Order, 261, 329);
                        this.cboExistOrders.Items.Add(new ComboItem(symbol, host));
                        this.cboNewOrdersOCO.Items.Add(new ComboItem(symbol, host));
                    }
                }
                if (this.cboExistOrders.Items.Count > 0)
                {
                    this.cboExistOrders.SelectedIndex = 0;
                }
                // Index 1 makes the two default selections differ. With three orders the defaults
                // are the first and second order. With one order it is selected in both lists, and
                // OK then rejects it as a self-pair.
                if (this.cboNewOrdersOCO.Items.Count > 1)
                {
                    this.cboNewOrdersOCO.SelectedIndex = 1;
                }
                else if (this.cboNewOrdersOCO.Items.Count > 0)
                {
                    this.cboNewOrdersOCO.SelectedIndex = 0;
                }
            }
        }

        private void btnOk_Click(object a, EventArgs c)
        {
            ComboItem firstItem = this.cboExistOrders.SelectedItem as ComboItem;
            if (firstItem == null)
            {
                this.ShowSelectionError();
                return;
            }
            ComboItem secondItem = this.cboNewOrdersOCO.SelectedItem as ComboItem;
            if (secondItem == null)
            {
                this.ShowSelectionError();
                return;
            }
            OrderChartHost first = firstItem.Value as OrderChartHost;
            OrderChartHost second = secondItem.Value as OrderChartHost;
            // Pairing an order with itself is caught by comparing order IDs, not object
            // references.
            if ((first == null) || (second == null) || (first.GetOrderId() == second.GetOrderId()))
            {
                this.ShowSelectionError();
                return;
            }
            SingleRealMarketOrder firstOrder = first.Order as SingleRealMarketOrder;
            SingleRealMarketOrder secondOrder = second.Order as SingleRealMarketOrder;
            if ((firstOrder == null) || (secondOrder == null))
            {
                this.ShowSelectionError();
                return;
            }
            // Each order needs a data feed found for its symbol, because that feed is the value
            // stored in the partner's link entry.
            IDataFeed firstFeed = ChartGroupDialog.FindDataFeed(ChartTemplateEditor.GetSymbol(firstOrder, 976, 912), 'ȫ', 536);
            IDataFeed secondFeed = ChartGroupDialog.FindDataFeed(ChartTemplateEditor.GetSymbol(secondOrder, 963, 899), '\u0089', 186);
            if ((firstFeed == null) || (secondFeed == null))
            {
                this.ShowSelectionError();
                return;
            }
            // Links are written both ways: the first order maps the second's ID to the second's
            // feed, and the reverse. An existing entry for the same ID has its feed replaced.
            first.Order.OcoIDs.AddOrUpdate(second.GetOrderId(), secondFeed, (id, feed) => secondFeed);
            second.Order.OcoIDs.AddOrUpdate(first.GetOrderId(), firstFeed, (id, feed) => firstFeed);

            string text = string.Format(frmOrderCancelOrder.GetLogFormat(), first, second, first.GetOrderId().ToString(), second.GetOrderId().ToString());
            zalneBex.Logger.Main.Info(text);
            // DialogResult is set only after every check passes, so only a completed pairing
            // closes the form with OK.
            base.DialogResult = DialogResult.OK;
        }

        private void ShowSelectionError()
        {
            beeOptimizationDialogManager.ShowMessage<string, IWin32Window, string>(frmOrderCancelOrder.GetErrorText(), frmOrderCancelOrder.GetCaption(), true, null, 383, 280);
        }

        internal static void SetPercentBoxSize<T0>(T0 a, double c, int e, char m) where T0 : KagiParameters
        {
            a.PercentBoxSize = c;
        }

        internal static void SetUpOutlineColor<T0>(T0 a, D2DColor c, char e, short m) where T0 : HeikinAshiParameters
        {
            a.UpOutlineColor = c;
        }

        /// <summary>
        /// Only two results change the control: when m XOR e is 78 the width is set, and when it is
        /// 79 the height is set. Any other value does nothing. For example, e = 70 and m = 8 give
        /// 78, so Width is set.
        /// </summary>
        internal static void SetDimension<T0>(T0 a, int c, char e, short m) where T0 : Control
        {
            switch ((m ^ e) - 78)
            {
                case 0:
                    a.Width = c;
                    break;

                case 1:
                    a.Height = c;
                    break;
            }
        }

        internal static double GetCrosshairValue(int a, int c)
        {
            return StockChartControl.CrosshairValue;
        }

        /// <summary>
        /// The argument a must be a string, and c must run from 0 to its length. When c equals the
        /// length, the result is an empty string.
        /// </summary>
        internal static string SliceFromIndex<T0>(T0 a, int c, short e, char m) where T0 : class
        {
            return ((string)(object)a).Substring(c);
        }

        internal static double GetTotalSeconds(ref TimeSpan a, char c, short e)
        {
            return a.TotalSeconds;
        }

        internal static void SetExecMode<T0>(T0 a, StrategyExecMode c, int e, char m) where T0 : StrategySettings
        {
            a.ExecMode = c;
        }

        protected override void Dispose(bool a)
        {
            // Designer components are released only on explicit disposal, not on the finalizer
            // path.
            if (a && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(a);
        }

        /// <summary>
        /// The controls sit in a table inside a bordered panel. The labels are in column 1, rows 1,
        /// 3 and 5, and the lists are in rows 4 and 6, spanning three columns. OK and Cancel sit
        /// side by side in row 8. Cancel closes the dialog through its DialogResult, while OK
        /// closes it only through its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CancelOrderForm));
            this.tblMain = new beeTableLayoutPanel();
            this.lblDescription = new Label();
            this.lblExistOrders = new Label();
            this.lblOcoNext = new Label();
            this.btnOk = new ButtonX();
            this.btnCancel = new ButtonX();
            this.cboExistOrders = new ComboBoxEx();
            this.cboNewOrdersOCO = new ComboBoxEx();
            this.pnlOco = new PanelEx();
            this.tblMain.SuspendLayout();
            this.pnlOco.SuspendLayout();
            base.SuspendLayout();
            this.tblMain.BackColor = Color.Transparent;
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.lblDescription, 1, 1);
            this.tblMain.Controls.Add(this.lblExistOrders, 1, 3);
            this.tblMain.Controls.Add(this.lblOcoNext, 1, 5);
            this.tblMain.Controls.Add(this.btnOk, 2, 8);
            this.tblMain.Controls.Add(this.btnCancel, 3, 8);
            this.tblMain.Controls.Add(this.cboExistOrders, 1, 4);
            this.tblMain.Controls.Add(this.cboNewOrdersOCO, 1, 6);
            this.tblMain.Name = "tblMain";
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.tblMain.SetColumnSpan(this.lblDescription, 3);
            this.lblDescription.Name = "lblDescription";
            resources.ApplyResources(this.lblExistOrders, "lblExistOrders");
            this.lblExistOrders.Name = "lblExistOrders";
            resources.ApplyResources(this.lblOcoNext, "lblOcoNext");
            this.lblOcoNext.Name = "lblOcoNext";
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.tblMain.SetColumnSpan(this.cboExistOrders, 3);
            this.cboExistOrders.DisplayMember = "Text";
            resources.ApplyResources(this.cboExistOrders, "cboExistOrders");
            this.cboExistOrders.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboExistOrders.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboExistOrders.FormattingEnabled = true;
            this.cboExistOrders.Name = "cboExistOrders";
            this.cboExistOrders.Style = eDotNetBarStyle.StyleManagerControlled;
            this.tblMain.SetColumnSpan(this.cboNewOrdersOCO, 3);
            this.cboNewOrdersOCO.DisplayMember = "Text";
            resources.ApplyResources(this.cboNewOrdersOCO, "cboNewOrdersOCO");
            this.cboNewOrdersOCO.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboNewOrdersOCO.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboNewOrdersOCO.FormattingEnabled = true;
            this.cboNewOrdersOCO.Name = "cboNewOrdersOCO";
            this.cboNewOrdersOCO.Style = eDotNetBarStyle.StyleManagerControlled;
            this.pnlOco.CanvasColor = SystemColors.Control;
            this.pnlOco.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlOco.Controls.Add(this.tblMain);
            this.pnlOco.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.pnlOco, "OcoPanel");
            this.pnlOco.Name = "OcoPanel";
            this.pnlOco.Style.Alignment = StringAlignment.Center;
            this.pnlOco.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlOco.Style.Border = eBorderType.SingleLine;
            this.pnlOco.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlOco.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlOco.Style.GradientAngle = 90;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.pnlOco);
            this.DoubleBuffered = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmOrderManipulating";
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.pnlOco.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
