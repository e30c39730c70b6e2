/*
 * Hosts one volatility calculator control on a fixed-size Metro window with no maximize or
 * minimize box, takes its icon from the icon scheme folder when present, and on first display
 * widens or heightens the client area to at least 330 pixels each way.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using IxroLio.Tools.Resources;
using DevComponents.DotNetBar.Metro;

namespace IxroLio.Tools.Forms
{
    public partial class frmVolatilityCalculator : MetroForm
    {
        private ctlVolatilityCalculator _ctlVolatilityCalculator;
        private IContainer components = null;

        private void frmVolatilityCalculator_Shown(object sender, EventArgs e)
        {
            var tmpClient = ClientSize;
            // Size includes the border while ClientSize does not, so a 300x400 client area becomes
            // 330x400 and the frame is added outside the client area.
            ClientSize = new(Math.Max(tmpClient.Width, 330), Math.Max(tmpClient.Height, 330));
        }
        public frmVolatilityCalculator()
        {
            InitializeComponent();

            var iconPath = Path.Combine(BeeGlobal.IconScheme, Resources.VOLATILITY);
            // When the icon file is missing, the form keeps its default icon rather than failing
            // to load.
            if (File.Exists(iconPath))
                Icon = new(iconPath);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                // The null-conditional call skips disposal while components is still null.
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmVolatilityCalculator));
            _ctlVolatilityCalculator = new ctlVolatilityCalculator();
            SuspendLayout();

            resources.ApplyResources(_ctlVolatilityCalculator, "");
            _ctlVolatilityCalculator.Name = "";

            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "");
            Controls.Add(_ctlVolatilityCalculator);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "";
            Shown += frmVolatilityCalculator_Shown;
            ResumeLayout(false);
        }
    }
}
