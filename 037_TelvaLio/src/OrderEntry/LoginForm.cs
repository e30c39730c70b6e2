/*
 * A topmost, fixed-size form shows a status label above a progress bar and cancels every close
 * attempt except one made through CloseFormSafely. That method may be called from any thread: it
 * moves the call onto the UI thread, sets the allowClose flag, then closes the form.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OrderEntry
{
    internal sealed class LoginForm : MetroForm
    {
        public LoginForm()
        {
            InitializeComponent();
            DoubleBuffered = true;
            string text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stream.ico");
            if (File.Exists(text))
            {
                this.Icon = new Icon(text);
            }
            // The handle is created here so that InvokeRequired and Invoke work when another
            // thread calls CloseFormSafely before the form is shown.
            base.CreateControl();
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            IntPtr handle = base.Handle;
            base.FormClosing += new FormClosingEventHandler(this.LoginForm_FormClosing);
        }

        public void CloseFormSafely()
        {
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            // A call from another thread re-enters this method on the UI thread through the
            // callback.
            if (base.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.CloseFormSafelyCallback));
                return;
            }
            // The flag must be set before Close, because the FormClosing handler cancels any close
            // while it is false.
            this.allowClose = true;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources;

            resources = new ComponentResourceManager(typeof(LoginForm));
            this.mainPanel = new PanelEx();
            this.layoutPanel = new beeTableLayoutPanel();
            this.statusLabel = new Label();
            this.progressBar = new ProgressBarX();
            this.mainPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            this.mainPanel.CanvasColor = Color.Empty;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.layoutPanel);
            this.mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.mainPanel, NewOrderRequest.LookupString(2061515088, '\u0093', 4, 14L));
            this.mainPanel.Name = NewOrderRequest.LookupString(2061515091, '\u00DC', 7, 4L);
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this.layoutPanel, NewOrderRequest.LookupString(2061514912, '\u00E8', 8, 1L));
            this.layoutPanel.Controls.Add(this.statusLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.progressBar, 1, 2);
            this.layoutPanel.Name = NewOrderRequest.LookupString(2061514924, '\u0091', 4, 7L);
            resources.ApplyResources(this.statusLabel, BririRioParametersPanel.ResolveString(5, 997147907, 3));
            this.statusLabel.Name = BririRioParametersPanel.ResolveString(1, 997147911, 11);
            this.progressBar.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.progressBar, AssemblyResolverAttribute.DecodeStringKeyed(1, '\u00F0', 197283349, null));
            this.progressBar.Name = AssemblyResolverAttribute.DecodeStringKeyed(7, '\u008C', 197283347, null);
            this.progressBar.Style = eDotNetBarStyle.StyleManagerControlled;
            this.progressBar.TextVisible = true;
            resources.ApplyResources(this, BririRioParametersPanel.ResolveString(5, 997148616, 4));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = AssemblyResolverAttribute.DecodeStringKeyed(1, '\u00F9', 197283305, null);
            this.TopMost = true;
            this.mainPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            base.ResumeLayout(false);
        }

        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close requested while the flag is false, such as from the title-bar button, is
            // cancelled.
            e.Cancel = !this.allowClose;
        }

        private void CloseFormSafelyCallback()
        {
            this.CloseFormSafely();
        }

        private IContainer components;
        private PanelEx mainPanel;
        private Label statusLabel;
        private beeTableLayoutPanel layoutPanel;
        private ProgressBarX progressBar;
        private bool allowClose;
    }
}
