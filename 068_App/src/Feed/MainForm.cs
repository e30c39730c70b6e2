/*
 * Shows a topmost, DotNetBar-styled window with one bordered panel and no minimize or maximize
 * buttons. Any attempt to close it is cancelled until a caller passes true to SetInitialized,
 * since the constructor leaves the flag false. Controls built during layout are kept in a nested
 * holder, whose container Dispose releases when one is set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Feed
{
    internal sealed class MainForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        bool initialized;
        public bool IsInitialized()
        {
            bool temp = initialized;
            return temp;
        }
        public void SetInitialized(bool value)
        {
            initialized = value;
        }

        /// <summary>
        /// The holder must exist before InitializeComponent runs, because that method stores the
        /// panel in it.
        /// </summary>
        public MainForm()
        {
            controls = new ControlHolder();
            InitializeComponent();
            string logoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Logo.ico");
            // If Logo.ico is missing, the icon from the form's resources is kept.
            if (File.Exists(logoPath))
            {
                this.Icon = new Icon(logoPath);
            }

            SetInitialized(false);
        }

        /// <summary>
        /// This handler is attached to FormClosing: while the flag is false, every close request is
        /// cancelled, including the title-bar button.
        /// </summary>
        void btnClose_Click(Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = !IsInitialized();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container is checked for null because it is disposed only if one has been
                // assigned.
                if (controls.Container != null)
                {
                    controls.Container.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));

            var panel = new DevComponents.DotNetBar.PanelEx();
            controls.Panel = panel;
            this.SuspendLayout();

            panel.CanvasColor = System.Drawing.Color.Empty;
            panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panel, "panelEx1");
            panel.Name = "panelEx1";
            panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panel.Style.GradientAngle = 90;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(panel);
            this.DoubleBuffered = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "CustomSymbolImport";

            base.TopMost = true;
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(btnClose_Click);
            this.ResumeLayout(false);
        }
        #endregion

        private ControlHolder controls;

        internal sealed class ControlHolder
        {
            internal ControlHolder()
            {
            }

            internal System.ComponentModel.IContainer Container;
            internal DevComponents.DotNetBar.PanelEx Panel;
        }
    }
}
