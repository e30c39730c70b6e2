/*
 * Builds a dialog that lets the user pick two orders from the chart handlers given to the
 * constructor. On OK, it stores each order's id in the other order's OcoIDs map, together with the
 * data feed for that order's symbol. The constructor fills both combo boxes from the same sorted
 * list, so either box can hold any order. btnOK_Click checks the pair in stages and stops at the
 * first failure with the same message, leaving DialogResult unset. Only when every check passes
 * does it write both links, log them and set DialogResult to OK. Init must run before the combo
 * boxes are filled, because it creates them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar.Metro;

using miraFen.Resources;
using zalneBex;
using beeUI;

using DataFeed;

namespace ChartDialogs
{
	/// <summary>
	/// Links two orders so that one cancels the other.
	/// </summary>
	internal sealed class DataEditForm : MetroForm
    {
        /// <summary>
        /// Label kept directly on the form instead of in the control set; Init creates it and
        /// places it at column 1, row 5 of the layout table.
        /// </summary>
        private Label lbArena;
        /// <summary>
        /// Holds the other controls and the components container that Dispose releases; it is
        /// created in the constructor before Init assigns controls into it.
        /// </summary>
        private miraFen.Resources.frmEditData.EditorControlSet controls;

        /// <summary>
        /// A null or empty list still yields a working dialog, but with both combo boxes empty,
        /// because the method returns after Init and the icon step.
        /// </summary>
        public DataEditForm(List<OrderChartHandler> list)
        {
            // Must exist before Init runs, since Init writes every control it creates into this
            // set.
            controls = new miraFen.Resources.frmEditData.EditorControlSet();
            Init();


            // The icon is looked up beside the application's base directory; if the file is absent
            // the form keeps its default icon.
            string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "app.ico");


            if (File.Exists(icon))
                this.Icon = new Icon(icon);

            if (list == null || list.Count < 1)
                return;

            // Clearing keeps the boxes holding only the entries built below.
            this.controls.cmbMLPOrders   .Items.Clear();
            this.controls.cmbPendingTrade.Items.Clear();

            // Sorting by ToString gives both boxes the same order. Handlers whose Order is null
            // are skipped, so a box can hold fewer items than the list.
            foreach (OrderChartHandler item in list.OrderBy(t => t.ToString()))
            {
                if(item.Order == null)
                    continue;

                // The result is cast with as, so a non-string result leaves the display text null.
                string OrderType  = VolumeOverlaySettingsPanel.GetPrettyOrderText(item.Order, 545, 553) as string;

                // Both boxes get separate ComboItem objects that wrap the same handler, so
                // choosing in one box never changes the other.
                this.controls.cmbMLPOrders.Items.Add(
                    new ComboItem(OrderType, item));

                this.controls.cmbPendingTrade.Items.Add(
                    new ComboItem(OrderType, item));
            }
            
            // The first box starts on the first order whenever any order was added.
            if(this.controls.cmbMLPOrders.Items.Count > 0)
                this.controls.cmbMLPOrders.SelectedIndex = 0;

            // The second box starts on index 1 so that the two boxes show different orders. With a
            // single order both point to index 0, and OK then rejects the pair because the ids
            // match.
            if(this.controls.cmbPendingTrade.Items.Count > 1)
                this.controls.cmbPendingTrade.SelectedIndex = 1;
            else if(this.controls.cmbPendingTrade.Items.Count > 0)
                this.controls.cmbPendingTrade.SelectedIndex = 0;
        }

        /// <summary>
        /// Validates the chosen pair and links the two orders in both directions; each failed check
        /// shows the same message and returns before anything is changed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ComboItem mValue = this.controls.cmbMLPOrders   .SelectedItem as ComboItem;
            ComboItem pValue = this.controls.cmbPendingTrade.SelectedItem as ComboItem;


            // The as casts turn a missing selection or a non-handler value into null, which the
            // next check catches.
            OrderChartHandler ItemCancelOrder
                     = mValue == null ? null : mValue.Value as OrderChartHandler;
            

            OrderChartHandler ItemOrderToChange
                     = pValue == null ? null : pValue.Value as OrderChartHandler;


            // ReferenceEquals tests for null without going through any == operator the handler
            // type might define. The id comparison stops an order from being linked to itself.
            if (ItemOrderToChange == null 
            || (ReferenceEquals(ItemCancelOrder,null))
            || ItemCancelOrder.OrderId() == ItemOrderToChange.OrderId()
            )
            {
                TpoPriceStyleSettings.ShowMessageForm(frmOrderCancelOrder.MessageText(), frmOrderCancelOrder.MessageCaption(), true, (IWin32Window)null, 'ʴ', 647);
                return;
            }


            // Only SingleRealMarketOrder orders can be linked; any other order type becomes null
            // here and is rejected below.
            SingleRealMarketOrder
                FeedCancelOrder      = ItemCancelOrder .Order as SingleRealMarketOrder;

            SingleRealMarketOrder
                FeedOrderToChange      = ItemOrderToChange.Order as SingleRealMarketOrder;


            if (FeedOrderToChange == null || FeedCancelOrder == null)
            {
                TpoPriceStyleSettings.ShowMessageForm(frmOrderCancelOrder.MessageText(), frmOrderCancelOrder.MessageCaption(), true, (IWin32Window)null, 'ʴ', 647);
                return;
            }


            // Each order's feed is resolved from its own symbol selection; the feed stored in one
            // order's map is the one belonging to the other order.
            IDataFeed cancelOrderFeed
                = ColoredAreasForm.GetDataFeedForSelection(KagiSettingsPanel.GetSymbolSelection(FeedCancelOrder, 'f', 47), 935, 1012);

            IDataFeed orderToChangeFeed
                = ColoredAreasForm.GetDataFeedForSelection(KagiSettingsPanel.GetSymbolSelection(FeedOrderToChange, 'Ř', 273), 32, 115);


            if (cancelOrderFeed == null || orderToChangeFeed == null)
            {
                TpoPriceStyleSettings.ShowMessageForm(frmOrderCancelOrder.MessageText(), frmOrderCancelOrder.MessageCaption(), true, (IWin32Window)null, 'ʴ', 647);
                return;
            }


            // Keyed by the other order's id. Because the update delegate returns the same feed,
            // linking the same pair again overwrites the entry instead of adding a second one.
            ItemCancelOrder.Order.OcoIDs
                           .AddOrUpdate(ItemOrderToChange.OrderId(),
                                        orderToChangeFeed,
                                        (g,fd)=> orderToChangeFeed);


            // The mirror entry, so each order knows the other and the feed for its symbol.
            ItemOrderToChange.Order.OcoIDs
                             .AddOrUpdate(ItemCancelOrder.OrderId(), 
                                          cancelOrderFeed, 
                                          (g,fd)=> cancelOrderFeed);

            // The log text gets both handlers' ToString text and both ids, in the order the format
            // expects.
            string
                log = string.Format(frmOrderCancelOrder.LogFormat(),
                                    ItemCancelOrder,
                                    ItemOrderToChange,
                                    ItemCancelOrder.OrderId().ToString(),
                                    ItemOrderToChange.OrderId().ToString());

            Logger.Main.Info(log);


            // When the form is shown with ShowDialog, setting DialogResult closes it; the failure
            // paths leave it unset so the user can correct the choice.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not during
        /// finalization; base.Dispose still runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && controls.components != null)
                controls.components.Dispose();

            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates, configures and lays out every control; property values not set in code come
        /// from the form's resources through ApplyResources.
        /// </summary>
        private void Init()
        {
            #region ComponentDesigner generated

            // The resource manager reads resources stored under this form's type.
            ComponentResourceManager res = new ComponentResourceManager(typeof(DataEditForm));

            #region Init
            controls.ctlRealTimeData = new beeTableLayoutPanel();
            controls.lbMLPOrders = new Label();
            controls.lbPendingOrder = new Label();
            this.lbArena = new Label();
            controls.btnButtons = new DevComponents.DotNetBar.ButtonX();
            controls.btnCancel = new DevComponents.DotNetBar.ButtonX();
            controls.cmbMLPOrders = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            controls.cmbPendingTrade = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            controls.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            #endregion Init

            #region SuspendLayout
            // Layout is suspended on the table, the panel and the form so the many property
            // changes below cause a single layout pass at the end.
            controls.ctlRealTimeData.SuspendLayout();
            controls.panelEx1.SuspendLayout();
            SuspendLayout();
            #endregion SuspendLayout

            #region ctlRealTimeData
            controls.ctlRealTimeData.BackColor = Color.Transparent;
            res.ApplyResources(controls.ctlRealTimeData, "ctlRealTimeData");
            // The Add overload takes column and then row, so the labels and combo boxes alternate
            // down column 1 and the two buttons share row 8.
            controls.ctlRealTimeData.Controls.Add(controls.lbMLPOrders    , 1, 1);
            controls.ctlRealTimeData.Controls.Add(controls.lbPendingOrder , 1, 3);
            controls.ctlRealTimeData.Controls.Add(this.lbArena            , 1, 5);
            controls.ctlRealTimeData.Controls.Add(controls.btnButtons     , 2, 8);
            controls.ctlRealTimeData.Controls.Add(controls.btnCancel      , 3, 8);
            controls.ctlRealTimeData.Controls.Add(controls.cmbMLPOrders   , 1, 4);
            controls.ctlRealTimeData.Controls.Add(controls.cmbPendingTrade, 1, 6);
            controls.ctlRealTimeData.Name = "ctlRealTimeData";
            #endregion ctlRealTimeData

            #region lbMLPOrders
            res.ApplyResources(controls.lbMLPOrders, "lbMLPOrders");
            controls.ctlRealTimeData.SetColumnSpan(controls.lbMLPOrders, 3);
            controls.lbMLPOrders.Name = "lbMLPOrders";
            #endregion lbMLPOrders

            #region lbPendingOrder
            res.ApplyResources(controls.lbPendingOrder, "lbPendingOrder");
            controls.lbPendingOrder.Name = "lbPendingOrder";
            #endregion lbPendingOrder

            #region lbArena
            res.ApplyResources(this.lbArena, "lbArena");
            this.lbArena.Name = "lbArena";
            #endregion lbArena

            #region btnButtons
            controls.btnButtons.AccessibleRole = AccessibleRole.PushButton;
            res.ApplyResources(controls.btnButtons, "btnButtons");
            controls.btnButtons.Name = "btnButtons";
            controls.btnButtons.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // Only the OK button has a click handler; it sets DialogResult itself, but only after
            // validation passes.
            controls.btnButtons.Click += new EventHandler(btnOK_Click);
            #endregion btnButtons

            #region btnCancel
            controls.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            // Cancel closes the dialog through its DialogResult alone, without any handler.
            controls.btnCancel.DialogResult = DialogResult.Cancel;
            res.ApplyResources(controls.btnCancel, "btnCancel");
            controls.btnCancel.Name = "btnCancel";
            controls.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion btnCancel

            #region cmbMLPOrders
            controls.ctlRealTimeData.SetColumnSpan(controls.cmbMLPOrders, 3);
            controls.cmbMLPOrders.DisplayMember = "Text";
            res.ApplyResources(controls.cmbMLPOrders, "cmbMLPOrders");
            // Owner drawing is handed to the styled combo box, and DisplayMember names the item
            // property whose value is shown.
            controls.cmbMLPOrders.DrawMode = DrawMode.OwnerDrawFixed;
            // DropDownList stops free typing, so SelectedItem is always one of the ComboItem
            // entries or null.
            controls.cmbMLPOrders.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.cmbMLPOrders.FormattingEnabled = true;
            controls.cmbMLPOrders.Name = "cmbMLPOrders";
            controls.cmbMLPOrders.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion cmbMLPOrders

            #region cmbPendingTrade
            controls.ctlRealTimeData.SetColumnSpan(controls.cmbPendingTrade, 3);
            controls.cmbPendingTrade.DisplayMember = "Text";
            res.ApplyResources(controls.cmbPendingTrade, "cmbPendingTrade");
            controls.cmbPendingTrade.DrawMode = DrawMode.OwnerDrawFixed;
            controls.cmbPendingTrade.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.cmbPendingTrade.FormattingEnabled = true;
            controls.cmbPendingTrade.Name = "cmbPendingTrade";
            controls.cmbPendingTrade.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion cmbPendingTrade

            #region panelEx1
            controls.panelEx1.CanvasColor = SystemColors.Control;
            controls.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controls.panelEx1.Controls.Add(controls.ctlRealTimeData);
            controls.panelEx1.DisabledBackColor = Color.Empty;
            res.ApplyResources(controls.panelEx1, "panelEx1");
            controls.panelEx1.Name = "panelEx1";
            controls.panelEx1.Style.Alignment = StringAlignment.Center;
            controls.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            controls.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            controls.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            controls.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            controls.panelEx1.Style.GradientAngle = 90;
            #endregion panelEx1

            #region frmEditData
            // "$this" is the resource key for the form's own properties, such as its size and
            // title.
            res.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(controls.panelEx1);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditData";
            #endregion frmEditData

            #region ResumeLayout
            // Layout resumes from the innermost container outward, and PerformLayout forces the
            // table to arrange its cells once.
            controls.ctlRealTimeData.ResumeLayout(false);
            controls.ctlRealTimeData.PerformLayout();
            controls.panelEx1.ResumeLayout(false);
            ResumeLayout(false);
            #endregion ResumeLayout

            #endregion ComponentDesigner generated
        }
    }
}
