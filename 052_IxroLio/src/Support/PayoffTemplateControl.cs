/*
 * Lets the user pick a payoff chart template's vertical overlay from a drop-down that lists each
 * VerticalOverlay enum value. The constructor fills and sizes the list. DisplaySettings copies the
 * template's current overlay into the selection, and ApplySettings writes the selection back,
 * returning false when any input or the selection is missing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DevComponents.DotNetBar.Controls;
using IxroLio.Payoff;

namespace Support
{
    sealed partial class PayoffTemplateControl : System.Windows.Forms.UserControl, IPayoffSettingsView
    {
        public PayoffTemplateControl() : base()
        {
            InitializeComponent();

            ComboBoxEx cb = cbCrossedOverlay;
            cb.Items.Clear();
            int maxWidth = 0;
            // The widest item text, measured in the control's font, decides whether the drop-down
            // must be wider than the box.
            foreach (PayoffChartTemplate.VerticalOverlay item in Enum.GetValues(typeof(PayoffChartTemplate.VerticalOverlay)))
            {
                cb.Items.Add(item);
                Size sizeItem = TextRenderer.MeasureText(item.ToString(), Font);
                if (sizeItem.Width > maxWidth)
                    maxWidth = sizeItem.Width;
            }
            cbCrossedOverlay.DropDownWidth = cbCrossedOverlay.Width;
            if (maxWidth > cbCrossedOverlay.Width)
                cbCrossedOverlay.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
            cbCrossedOverlay.SelectedIndex = 0;
        }


        public void DisplaySettings(StrategyContext Strategy, PayoffChartTemplate PayoffTemplate, PortfolioViewHistoryDataSettings PortfolioViewSettings)
        {
            if (Strategy is null)
                return;
            if (PayoffTemplate is null)
                return;

            // An overlay not found in the list falls back to the first entry, so the box never
            // shows no selection.
            int selectedIndex = cbCrossedOverlay.Items.IndexOf(PayoffTemplate.CrossedOverlay);
            if (selectedIndex >= 0)
                cbCrossedOverlay.SelectedIndex = selectedIndex;
            else
                cbCrossedOverlay.SelectedIndex = 0;
        }

        public bool ApplySettings(StrategyContext Strategy, PayoffChartTemplate PayoffTemplate, PortfolioViewHistoryDataSettings PortfolioViewSettings)
        {
            if (Strategy is null)
            {
                Program.Logger.Log("ApplySettings Call");
                return false;
            }
            if (PayoffTemplate is null)
            {
                Program.Logger.Log("ApplySettings Call");
                return false;
            }

            // With nothing selected, the template is left unchanged and failure is reported.
            if (cbCrossedOverlay.SelectedIndex < 0)
                return false;

            // This cast holds because the constructor fills the list only with VerticalOverlay
            // values.
            PayoffChartTemplate.VerticalOverlay Overlay = (PayoffChartTemplate.VerticalOverlay)cbCrossedOverlay.SelectedItem;
            PayoffTemplate.CrossedOverlay = Overlay;
        
            return true;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffTemplateControl));
            tlpMain = new global::beeUI.beeTableLayoutPanel();
            cbCrossedOverlay = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            lblPayoffOverlay = new System.Windows.Forms.Label();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(cbCrossedOverlay, 2, 1);
            tlpMain.Controls.Add(lblPayoffOverlay, 1, 1);
            tlpMain.Name = "tlpMain";
            // 
            // cbCrossedOverlay
            // 
            cbCrossedOverlay.DisplayMember = "Text";
            resources.ApplyResources(cbCrossedOverlay, "cbCrossedOverlay");
            cbCrossedOverlay.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbCrossedOverlay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbCrossedOverlay.FormattingEnabled = true;
            cbCrossedOverlay.Name = "cbCrossedOverlay";
            cbCrossedOverlay.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblPayoffOverlay
            // 
            resources.ApplyResources(lblPayoffOverlay, "lblPayoffOverlay");
            lblPayoffOverlay.Name = "lblPayoffOverlay";
            // 
            // PayoffTemplateControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tlpMain);
            DoubleBuffered = true;
            Name = "ctlPayoffTemplate";
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ResumeLayout(false);

        }
    }
}
