/*
 * Shows a dialog that lets the user pick two orders from the same list and link them to each other
 * through their OcoIDs maps. The constructor fills two drop-down lists with the same sorted orders
 * and preselects different entries where it can. On OK, the handler checks both picks, records
 * each order's id and data feed in the other order's map, logs the link and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using beeUI;
using beeChart;
using zalneBex;
using DevComponents.DotNetBar.Metro;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Charting
{
    internal sealed class OcoOrderDialog : MetroForm
    {
        private IContainer components = null;
        private beeTableLayoutPanel tableLayoutPanel;
        private Label lblDescription;
        private Label lblFirst;
        private Label lblSecond;
        private ButtonX btnOk;
        private ButtonX btnCancel;
        private ComboBoxEx cbFirst;
        private ComboBoxEx cbSecond;
        private PanelEx panelEx;

        public OcoOrderDialog(List<OrderQuantityEditor> orders)
        {
            InitializeComponent();
            List<OrderQuantityEditor> placedOrders = orders;

            // The icon path comes from the app domain name with ".exe" swapped for ".ico", so
            // "Charting.exe" looks for "Charting.ico" relative to the working directory; if it is
            // missing, the form keeps its default icon.
            string iconPath = AppDomain.CurrentDomain.FriendlyName.Replace(".exe", ".ico");
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);

            // With a null or empty list both boxes stay empty, so OK can only report an error.
            if (placedOrders == null || placedOrders.Count < 1)
                return;

            cbFirst.Items.Clear();
            cbSecond.Items.Clear();

            // Items are sorted by the editor's ToString, but each item's text is the order's
            // symbol, so the shown order may not look alphabetical.
            foreach (var o in placedOrders.OrderBy(x => x.ToString()))
            {
                if (o.Order == null)
                    continue;

                var key = o.Order.Symbol.ToString();
                cbFirst.Items.Add(new ComboItem(key, o));
                cbSecond.Items.Add(new ComboItem(key, o));
            }

            // The second box defaults to index 1 so the two picks differ; with a single order both
            // select it, and OK then rejects them as the same OrderId.
            if (cbFirst.Items.Count > 0)
                cbFirst.SelectedIndex = 0;

            if (cbSecond.Items.Count > 1)
                cbSecond.SelectedIndex = 1;
            else if (cbSecond.Items.Count > 0)
                cbSecond.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var first = (cbFirst.SelectedItem as ComboItem)?.Value as OrderQuantityEditor;
            var second = (cbSecond.SelectedItem as ComboItem)?.Value as OrderQuantityEditor;

            if (first == null || second == null)
            {
                frmStrategySettings.ShowErrorMessage(beeChart.Resources.frmOrderCancelOrder.ႤႥ(), beeChart.Resources.frmOrderCancelOrder.ႤႤ(), true, null);
                return;
            }

            // Linking an order to itself is rejected.
            if (first.OrderId.Equals(second.OrderId))
            {
                frmStrategySettings.ShowErrorMessage(beeChart.Resources.frmOrderCancelOrder.ႤႥ(), beeChart.Resources.frmOrderCancelOrder.ႤႤ(), true, null);
                return;
            }

            // Only SingleRealMarketOrder instances can be linked; every other order type ends in
            // the error message.
            var realFirst = first.Order as SingleRealMarketOrder;
            var realSecond = second.Order as SingleRealMarketOrder;

            if (realFirst == null || realSecond == null)
            {
                frmStrategySettings.ShowErrorMessage(beeChart.Resources.frmOrderCancelOrder.ႤႥ(), beeChart.Resources.frmOrderCancelOrder.ႤႤ(), true, null);
                return;
            }

            var firstFeed = realFirst.Symbol.DataFeed;
            var secondFeed = realSecond.Symbol.DataFeed;

            if (firstFeed == null)
            {
                frmStrategySettings.ShowErrorMessage(beeChart.Resources.frmOrderCancelOrder.ႤႥ(), beeChart.Resources.frmOrderCancelOrder.ႤႤ(), true, null);
                return;
            }

            if (secondFeed == null)
            {
                frmStrategySettings.ShowErrorMessage(beeChart.Resources.frmOrderCancelOrder.ႤႥ(), beeChart.Resources.frmOrderCancelOrder.ႤႤ(), true, null);
                return;
            }

            // The link is stored both ways, with each map keyed by the other order's id; an
            // existing entry for that id is replaced by the current feed.
            first.Order.OcoIDs.AddOrUpdate(second.OrderId, secondFeed, (id, feed) => secondFeed);
            second.Order.OcoIDs.AddOrUpdate(first.OrderId, firstFeed, (id, feed) => firstFeed);

            var msg = string.Format(beeChart.Resources.frmOrderCancelOrder.ႤႭ(),
                first.ToString(),
                second.ToString(),
                first.OrderId.ToString(),
                second.OrderId.ToString());

            Logger.Main.Info(msg);
            // Setting DialogResult closes the modal dialog; Cancel closes through the button's own
            // DialogResult and never runs this handler.
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OcoOrderDialog));
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.lblDescription = new Label();
            this.lblFirst = new Label();
            this.lblSecond = new Label();
            this.btnOk = new ButtonX();
            this.btnCancel = new ButtonX();
            this.cbFirst = new ComboBoxEx();
            this.cbSecond = new ComboBoxEx();
            this.panelEx = new PanelEx();
            this.tableLayoutPanel.SuspendLayout();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblDescription, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblFirst, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblSecond, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.btnOk, 2, 8);
            this.tableLayoutPanel.Controls.Add(this.btnCancel, 3, 8);
            this.tableLayoutPanel.Controls.Add(this.cbFirst, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.cbSecond, 1, 6);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.tableLayoutPanel.SetColumnSpan(this.lblDescription, 3);
            this.lblDescription.Name = "lblDescription";
            // 
            // lblFirst
            // 
            resources.ApplyResources(this.lblFirst, "lblFirst");
            this.lblFirst.Name = "lblFirst";
            // 
            // lblSecond
            // 
            resources.ApplyResources(this.lblSecond, "lblSecond");
            this.lblSecond.Name = "lblSecond";
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbFirst
            // 
            this.tableLayoutPanel.SetColumnSpan(this.cbFirst, 3);
            this.cbFirst.DisplayMember = "Text";
            resources.ApplyResources(this.cbFirst, "cbFirst");
            this.cbFirst.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFirst.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFirst.FormattingEnabled = true;
            this.cbFirst.Name = "cbFirst";
            this.cbFirst.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbSecond
            // 
            this.tableLayoutPanel.SetColumnSpan(this.cbSecond, 3);
            this.cbSecond.DisplayMember = "Text";
            resources.ApplyResources(this.cbSecond, "cbSecond");
            this.cbSecond.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbSecond.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSecond.FormattingEnabled = true;
            this.cbSecond.Name = "cbSecond";
            this.cbSecond.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = SystemColors.Control;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayoutPanel);
            this.panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx, "panelEx");
            this.panelEx.Name = "panelEx";
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // OcoOrderDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OcoOrderDialog";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
