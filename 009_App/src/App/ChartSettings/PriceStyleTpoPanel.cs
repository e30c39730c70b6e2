/*
 * Builds a user control that shows a caption label in one table row and a progress bar in the
 * next, inside a styled DotNetBar panel. The constructor calls InitializeComponent, which creates
 * the child controls, applies their sizes and text from the class resources, and nests them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.ChartSettings
{
    /// <summary>
    /// Panel showing a caption and a progress bar
    /// </summary>
    internal sealed class PriceStyleTpoPanel : UserControl
    {
        private IContainer components = null;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private Label label;
        private DevComponents.DotNetBar.PanelEx panel;
        /// <summary>
        /// Internal so other code in the assembly can set the bar's value, which starts at 50.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.ProgressBarX progressBar;

        public PriceStyleTpoPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from a finalizer, and
            // only if one exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceStyleTpoPanel));
            layoutPanel = new beeUI.beeTableLayoutPanel();
            label = new Label();
            progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            panel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel.SuspendLayout();
            panel.SuspendLayout();
            SuspendLayout();
            //
            // layoutPanel
            //
            layoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(layoutPanel, "layoutPanel");
            layoutPanel.Controls.Add(label, 1, 1);
            layoutPanel.Controls.Add(progressBar, 1, 2);
            layoutPanel.Name = "layoutPanel";
            //
            // label
            //
            resources.ApplyResources(label, "label");
            label.Name = "label";
            //
            // progressBar
            //
            progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(progressBar, "progressBar");
            progressBar.Name = "progressBar";
            progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            progressBar.Value = 50;
            //
            // panel
            //
            panel.CanvasColor = SystemColors.Control;
            panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panel.Controls.Add(layoutPanel);
            panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panel, "panel");
            panel.Name = "panel";
            panel.Style.Alignment = StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panel.Style.GradientAngle = 90;
            //
            // PriceStyleTpoPanel
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel);
            Name = "PriceStyleTpoPanel";
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            panel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(System.Type keyType, int id, int salt, int length)
        {
            return string.Empty;
        }
    }
}
