/*
 * Lets the user turn off confirmation prompts for automatic and manual orders, backed by two
 * settings flags. The constructor loads both flags into their checkboxes and only then subscribes
 * the change handlers. Checking a box waits 50 ms on a background task, marshals back to the UI
 * thread with BeginInvoke and shows a dialog; any answer but the accepting one unchecks the box
 * again. DisableOrderConfirmations writes both box states back to the settings and, if either box
 * is checked, notifies each connected data feed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;


namespace App.Ribbon
{
    internal sealed partial class OrderConfirmationPanel : UserControl
    {
        #region Private fields

        /// <summary>
        /// Set once the manual-orders dialog has been accepted, so checking that box again skips
        /// the dialog for the life of this panel.
        /// </summary>
        private bool _initial = false;
        /// <summary>
        /// Same as _initial, but for the automatic-orders box.
        /// </summary>
        private bool _initialAuto = false;
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel4;
        private DevComponents.DotNetBar.Controls.GroupPanel panelConfirmOrders;
        private beeUI.beeTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label labelXAutoOrders;
        /// <summary>
        /// Bound to ManualOrders.NeverAskConfirm.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkXNeverAskConfirm;
        /// <summary>
        /// Bound to AutoOrders.NeverAskConfirm.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXNeverAskConfirm;
        private DevComponents.DotNetBar.Controls.GroupPanel panelExampleConfirmOrder;
        private beeUI.beeTableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label labelConfirmMessageExample;

        #endregion

        public OrderConfirmationPanel()
        {
            InitializeComponent();

            panelConfirmOrders.CanvasColor = brameDor.Resources.UserControls.DataManager.GetColor('Ɵ', 'ǈ');
            panelConfirmOrders.BackColor = brameDor.Resources.UserControls.DataManager.GetColor('ȋ', 'ɜ');
            panelExampleConfirmOrder.CanvasColor = brameDor.Resources.UserControls.DataManager.GetColor('\u0383', 'ϔ');
            panelExampleConfirmOrder.BackColor = brameDor.Resources.UserControls.DataManager.GetColor('\u0002', 'U');

            // The boxes are filled before the handlers are attached, so loading a saved true value
            // opens no dialog; subscribing first would prompt on every construction.
            this.checkBoxXNeverAskConfirm.Checked = beeSettings.brameDor.AutoOrders.NeverAskConfirm;
            this.checkXNeverAskConfirm.Checked = beeSettings.brameDor.ManualOrders.NeverAskConfirm;

            this.checkXNeverAskConfirm.CheckedChanged += checkXNeverAskConfirm_CheckedChanged;
            this.checkBoxXNeverAskConfirm.CheckedChanged += checkBoxXNeverAskConfirm_CheckedChanged;
        }

        void checkXNeverAskConfirm_CheckedChanged(object sender, EventArgs e)
        {
            // The continuation runs on a thread-pool thread, which is why BeginManualConfirm posts
            // the real work to the UI thread instead of touching controls here.
            Task.Delay(50).ContinueWith(t => this.BeginManualConfirm());
        }

        void checkBoxXNeverAskConfirm_CheckedChanged(object sender, EventArgs e)
        {
            Task.Delay(50).ContinueWith(t => this.BeginAutoConfirm());
        }

        /// <summary>
        /// Both settings are written even when both boxes are unchecked; the early return only
        /// skips the feed notification. Example: manual checked and auto unchecked stores true and
        /// false, then notifies the feeds.
        /// </summary>
        public void DisableOrderConfirmations()
        {
            beeSettings.brameDor.AutoOrders.NeverAskConfirm = this.checkBoxXNeverAskConfirm.Checked;
            beeSettings.brameDor.ManualOrders.NeverAskConfirm = this.checkXNeverAskConfirm.Checked;

            if (!this.checkBoxXNeverAskConfirm.Checked && !this.checkXNeverAskConfirm.Checked) return;

            foreach (KeyValuePair<string, IDataFeed> df in DataManager.ConnectedDataFeeds)
            {
                // Null feed entries are skipped rather than dereferenced.
                if (df.Value == null) continue;

                df.Value.OrderConfirmationDisabled();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderConfirmationPanel));
            this.tableLayoutPanel4 = new beeUI.beeTableLayoutPanel();
            this.panelConfirmOrders = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tableLayoutPanel2 = new beeUI.beeTableLayoutPanel();
            this.labelXAutoOrders = new System.Windows.Forms.Label();
            this.checkXNeverAskConfirm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelExampleConfirmOrder = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tableLayoutPanel5 = new beeUI.beeTableLayoutPanel();
            this.labelConfirmMessageExample = new System.Windows.Forms.Label();
            this.checkBoxXNeverAskConfirm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tableLayoutPanel4.SuspendLayout();
            this.panelConfirmOrders.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelExampleConfirmOrder.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.BackColor = brameDor.Resources.UserControls.DataManager.GetColor('ʄ', '˓');
            this.tableLayoutPanel4.Controls.Add(this.panelConfirmOrders, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.panelExampleConfirmOrder, 1, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // panelConfirmOrders
            // 
            this.panelConfirmOrders.CanvasColor = System.Drawing.Color.Empty;
            this.panelConfirmOrders.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelConfirmOrders.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panelConfirmOrders, "panelConfirmOrders");
            this.panelConfirmOrders.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelConfirmOrders.Name = "panelConfirmOrders";
            this.panelConfirmOrders.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelConfirmOrders.Style.BorderBottomWidth = 1;
            this.panelConfirmOrders.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelConfirmOrders.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelConfirmOrders.Style.BorderLeftWidth = 1;
            this.panelConfirmOrders.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelConfirmOrders.Style.BorderRightWidth = 1;
            this.panelConfirmOrders.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelConfirmOrders.Style.BorderTopWidth = 1;
            this.panelConfirmOrders.Style.CornerDiameter = 4;
            this.panelConfirmOrders.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelConfirmOrders.Style.BackColorGradientAngle = 90;
            this.panelConfirmOrders.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelConfirmOrders.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelConfirmOrders.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.panelConfirmOrders.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelConfirmOrders.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.panelConfirmOrders.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelConfirmOrders.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.labelXAutoOrders, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkXNeverAskConfirm, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // labelXAutoOrders
            // 
            resources.ApplyResources(this.labelXAutoOrders, "labelXAutoOrders");
            this.labelXAutoOrders.Name = "labelXAutoOrders";
            // 
            // checkXNeverAskConfirm
            // 
            resources.ApplyResources(this.checkXNeverAskConfirm, "checkXNeverAskConfirm");
            this.checkXNeverAskConfirm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkXNeverAskConfirm.Name = "checkXNeverAskConfirm";
            this.checkXNeverAskConfirm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelExampleConfirmOrder
            // 
            this.panelExampleConfirmOrder.CanvasColor = System.Drawing.Color.Empty;
            this.panelExampleConfirmOrder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExampleConfirmOrder.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.panelExampleConfirmOrder, "panelExampleConfirmOrder");
            this.panelExampleConfirmOrder.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExampleConfirmOrder.Name = "panelExampleConfirmOrder";
            this.panelExampleConfirmOrder.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelExampleConfirmOrder.Style.BorderBottomWidth = 1;
            this.panelExampleConfirmOrder.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExampleConfirmOrder.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelExampleConfirmOrder.Style.BorderLeftWidth = 1;
            this.panelExampleConfirmOrder.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelExampleConfirmOrder.Style.BorderRightWidth = 1;
            this.panelExampleConfirmOrder.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelExampleConfirmOrder.Style.BorderTopWidth = 1;
            this.panelExampleConfirmOrder.Style.CornerDiameter = 4;
            this.panelExampleConfirmOrder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelExampleConfirmOrder.Style.BackColorGradientAngle = 90;
            this.panelExampleConfirmOrder.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelExampleConfirmOrder.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExampleConfirmOrder.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.panelExampleConfirmOrder.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExampleConfirmOrder.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.panelExampleConfirmOrder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelExampleConfirmOrder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.labelConfirmMessageExample, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.checkBoxXNeverAskConfirm, 1, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // labelConfirmMessageExample
            // 
            resources.ApplyResources(this.labelConfirmMessageExample, "labelConfirmMessageExample");
            this.labelConfirmMessageExample.Name = "labelConfirmMessageExample";
            // 
            // checkBoxXNeverAskConfirm
            // 
            resources.ApplyResources(this.checkBoxXNeverAskConfirm, "checkBoxXNeverAskConfirm");
            this.checkBoxXNeverAskConfirm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXNeverAskConfirm.Name = "checkBoxXNeverAskConfirm";
            this.checkBoxXNeverAskConfirm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlIcebergSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel4);
            this.Name = "ctlIcebergSettings";
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panelConfirmOrders.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelExampleConfirmOrder.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private methods

        private void BeginManualConfirm()
        {
            // The panel may be disposed during the 50 ms delay, and BeginInvoke on a disposed
            // control fails.
            if (IsDisposed || Disposing) return;

            this.BeginInvoke(new MethodInvoker(this.ManualConfirm));
        }

        private void ManualConfirm()
        {
            // Checked again because disposal can happen between posting and running.
            if (IsDisposed || Disposing) return;
            if (_initial) return;
            // Unchecking a box never asks; only a change to checked reaches the dialog.
            if (!checkXNeverAskConfirm.Checked) return;

            // Only a result of 100 accepts. Any other result unchecks the box, which raises
            // CheckedChanged again, but that second pass stops at the Checked test above.
            if (StrategyChartPanel.ShowDialog(FrmSettings.ManualConfirmTitle(), FrmSettings.ManualConfirmText(),
                    new string[] { FrmSettings.ManualConfirmYes(), FrmSettings.ManualConfirmNo() }, null,
                    RibbonWatchlist.GetString(1162288545, 0, null), RibbonWatchlist.GetString(1162288553, 8, null), false,
                    RibbonWatchlist.GetString(1162288553, 8, null), 81, 83) == 100)
                _initial = true;
            else
                checkXNeverAskConfirm.Checked = false;
        }

        private void BeginAutoConfirm()
        {
            if (IsDisposed || Disposing) return;

            this.BeginInvoke(new MethodInvoker(this.AutoConfirm));
        }

        /// <summary>
        /// Mirrors ManualConfirm for the automatic-orders box, using _initialAuto and its own
        /// dialog texts.
        /// </summary>
        private void AutoConfirm()
        {
            if (IsDisposed || Disposing) return;
            if (_initialAuto) return;
            if (!checkBoxXNeverAskConfirm.Checked) return;

            if (StrategyChartPanel.ShowDialog(FrmSettings.AutoConfirmTitle(), FrmSettings.AutoConfirmText(),
                    new string[] { FrmSettings.AutoConfirmYes(), FrmSettings.AutoConfirmNo() }, null,
                    RibbonWatchlist.GetString(1162288550, 7, null), RibbonWatchlist.GetString(1162288544, 1, null), false,
                    RibbonWatchlist.GetString(1162288549, 4, null), 579, 577) == 100)
                _initialAuto = true;
            else
                checkBoxXNeverAskConfirm.Checked = false;
        }

        #endregion

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, int salt, long length, int extra)
        {
            return string.Empty;
        }
    }
}
