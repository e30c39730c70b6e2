/*
 * Lets the payoff chart template's crossed overlay be picked from a drop-down filled with every
 * VerticalOverlay value. The constructor fills the list and widens the drop-down to fit the
 * longest name. DisplaySettings selects the template's current overlay, and ApplySettings writes
 * the chosen one back. Both return early when the context or template is null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using galdaLio;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using beeUI;
using static galdaLio.Strategies.PayoffChartTemplate;

namespace ColorSettingsPanels {
    internal sealed class PayoffSettingsControl : UserControl, IPortfolioViewSettings {
        #region height

        private IContainer components;
        public PayoffSettingsControl() {
            InitializeComponent();

            // Clearing first leaves the list holding only the enum values, in Enum.GetValues
            // order.
            comboBx_yData.Items.Clear();

            string text;
            Size size;
            int requiredDropdownWidth = 0;

            // Measures each value's text in the control's font and keeps the widest.
            foreach (VerticalOverlay content in Enum.GetValues(typeof(VerticalOverlay))) {
                comboBx_yData.Items.Add(content);

                text = content.ToString();
                size = TextRenderer.MeasureText(text, Font);
                
                if (size.Width > requiredDropdownWidth) {
                    requiredDropdownWidth = size.Width;
                }
            }

            comboBx_yData.DropDownWidth = comboBx_yData.Width;

            // For example, a 120-pixel box with a 150-pixel widest name and a 17-pixel scroll bar
            // gives a 175-pixel drop-down.
            if (requiredDropdownWidth > ((Control)comboBx_yData).Width) {
                ((ComboBox)comboBx_yData).DropDownWidth = requiredDropdownWidth + SystemInformation.VerticalScrollBarWidth + 8;
            }

            // The first overlay is preselected, so the enum needs at least one value.
            comboBx_yData.SelectedIndex = 0;
        }

        /// <inheritdoc />
        public void DisplaySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings viewSettings) {
            if (context is null || template is null) {
                return;
            }

            // An overlay missing from the list gives -1, which falls back to the first entry.
            int index = comboBx_yData.Items.Cast<VerticalOverlay>().ToList().IndexOf(template.CrossedOverlay);

            if (index < 0) {
                index = 0;
            }

            comboBx_yData.SelectedIndex = index;
        }

        /// <inheritdoc />
        public bool ApplySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings viewSettings) {
            if (context is null || template is null) {
                return false;
            }

            // With nothing selected, the template is left unchanged and false is returned.
            if (comboBx_yData.SelectedIndex < 0) {
                return false;
            }

            // This cast holds because the constructor adds only VerticalOverlay values.
            VerticalOverlay overlay = (VerticalOverlay) comboBx_yData.SelectedItem;

            template.CrossedOverlay = overlay;
            return true;
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region from designer

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PayoffSettingsControl));
            panel = new beeTableLayoutPanel();
            comboBx_yData = new ComboBoxEx();
            label1 = new Label();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // panel
            // 
            panel.BackColor = Color.Transparent;
            resources.ApplyResources(panel, "panel");
            panel.Controls.Add(comboBx_yData, 2, 1);
            panel.Controls.Add(label1, 1, 1);
            panel.Name = "panel";
            // 
            // comboBx_yData
            // 
            comboBx_yData.DisplayMember = "Name";
            resources.ApplyResources(comboBx_yData, "comboBx_yData");
            comboBx_yData.DrawMode = DrawMode.OwnerDrawFixed;
            comboBx_yData.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBx_yData.FormattingEnabled = true;
            comboBx_yData.Name = "comboBx_yData";
            comboBx_yData.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // ctlXHistoryRiskReward
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(panel);
            DoubleBuffered = true;
            Name = "ctlXHistoryRiskReward";
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
        }

        private beeTableLayoutPanel panel;
        private Label label1;
        private ComboBoxEx comboBx_yData;
        #endregion
    }
}
