using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace beeCorrelation
{
    public class frmCorrelation : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer Components = null;

        private beeCorrelation.ctlCorrelation ctlCorrelation1;
        private DevComponents.DotNetBar.PanelEx tbpCorrelation;

        public frmCorrelation(
            Dictionary<string, DataFeed.BarSerie> data)

        {
            InitializeComponent();

            object ico
                = Path.Combine(
                    (string) (AppDomain
                        .CurrentDomain
                            .BaseDirectory),
                    (string) ctlCorrelation.Config.Section,
                    (string) ctlCorrelation.Config.Key);

            if (File.Exists(ico as string))
            {
                Icon
                    = new Icon(
                        (string) ico);
            }

            ctlCorrelation1
                .SetData(data);
        }

        protected override void Dispose(
            bool disposing)
        {
            if (disposing
                && Components != null)
            {
                Components.Dispose();
            }

            base
                .Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources 
                = new System.ComponentModel.ComponentResourceManager(typeof(frmCorrelation));

            this.ctlCorrelation1 
                = new beeCorrelation.ctlCorrelation();
            
            this.tbpCorrelation 
                = new DevComponents.DotNetBar.PanelEx();

            this.tbpCorrelation
                .SuspendLayout();

            this.SuspendLayout();

            resources.ApplyResources(this
                .ctlCorrelation1, "ctlCorrelation1");

            this.ctlCorrelation1.Name
                = "ctlCorrelation1";

            this.tbpCorrelation.CanvasColor
                = System.Drawing.SystemColors.Control;

            this.tbpCorrelation.ColorSchemeStyle
                = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.tbpCorrelation.Controls.Add(
                this.ctlCorrelation1);

            this.tbpCorrelation.DisabledBackColor
                = System.Drawing.Color.Empty;

            resources.ApplyResources(this
                .tbpCorrelation, "tbpCorrelation");

            this.tbpCorrelation.Name
                = "tbpCorrelation";

            this.tbpCorrelation.Style
                .Alignment
                    = System.Drawing.StringAlignment.Center;

            this.tbpCorrelation.Style
                .BackColor1.ColorSchemePart
                    = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;

            this.tbpCorrelation.Style
                .Border
                    = DevComponents.DotNetBar.eBorderType.SingleLine;

            this.tbpCorrelation.Style
                .BorderColor.ColorSchemePart
                    = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;

            this.tbpCorrelation.Style
                .ForeColor.ColorSchemePart
                    = DevComponents.DotNetBar.eColorSchemePart.PanelText;

            this.tbpCorrelation.Style
                .GradientAngle
                    = 90;

            resources.ApplyResources(this, "$this");

            this.AutoScaleMode
                = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(this.tbpCorrelation);

            this.DoubleBuffered = true;
            this.Name = ctlCorrelation.Config.Name;

            this.tbpCorrelation
                .ResumeLayout(false);

            this.ResumeLayout(false);
        }
    }
}
