using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace SymbolGrid {
    internal sealed partial class HistoricalDataProgressForm {
        private IContainer components = null;
        private PanelEx panBase;
        private beeTableLayoutPanel tbl;
        private Label lblLoading;
        private ProgressBarX prgBar;
        private ButtonX btnClose;

        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(HistoricalDataProgressForm));
            panBase = new PanelEx();
            tbl = new beeTableLayoutPanel();
            lblLoading = new Label();
            prgBar = new ProgressBarX();
            btnClose = new ButtonX();
            panBase.SuspendLayout();
            tbl.SuspendLayout();
            SuspendLayout();
            // 
            // panBase
            // 
            panBase.CanvasColor = Color.Empty;
            panBase.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panBase.Controls.Add(tbl);
            panBase.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panBase, "panBase");
            panBase.Name = "panBase";
            panBase.Style.Alignment = StringAlignment.Center;
            panBase.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panBase.Style.Border = eBorderType.SingleLine;
            panBase.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panBase.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panBase.Style.GradientAngle = 90;
            // 
            // tbl
            // 
            resources.ApplyResources(tbl, "tbl");
            tbl.Controls.Add(lblLoading, 1, 1);
            tbl.Controls.Add(prgBar, 1, 2);
            tbl.Controls.Add(btnClose, 2, 4);
            tbl.Name = "tbl";
            // 
            // lblLoading
            // 
            resources.ApplyResources(lblLoading, "lblLoading");
            tbl.SetColumnSpan(lblLoading, 3);
            lblLoading.Name = "lblLoading";
            // 
            // prgBar
            // 
            // 
            // 
            // 
            prgBar.BackgroundStyle.CornerType = eCornerType.Square;
            tbl.SetColumnSpan(prgBar, 3);
            resources.ApplyResources(prgBar, "prgBar");
            prgBar.Name = "prgBar";
            prgBar.Style = eDotNetBarStyle.StyleManagerControlled;
            prgBar.TextVisible = true;
            // 
            // btnClose
            // 
            btnClose.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.Style = eDotNetBarStyle.StyleManagerControlled;
            btnClose.Click += btnClose_Click;
            // 
            // 
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panBase);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLoginNotice";
            panBase.ResumeLayout(false);
            tbl.ResumeLayout(false);
            tbl.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
