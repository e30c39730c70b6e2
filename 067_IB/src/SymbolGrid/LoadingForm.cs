/*
 * Shows a loading window whose status text and progress bar can be driven from any thread:
 * SetStatusText, UpdateProgress and CompleteLoading each re-invoke themselves on the thread that
 * constructed the form, recorded in parentThread. The window refuses every close request until
 * CompleteLoading sets closeAllowed. The cancel button does not close it either; it only raises a
 * flag that callers read through IsFormClosing.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace SymbolGrid
{
    internal sealed class LoadingForm : MetroForm
    {
        /// <summary>
        /// Managed thread id of the constructing thread, compared against the caller's id to decide
        /// whether to marshal.
        /// </summary>
        private int parentThread = -1;

        /// <summary>
        /// Set on the UI thread by the cancel button; IsFormClosing exposes it to callers on other
        /// threads.
        /// </summary>
        private readonly ThreadSafeBool formClosed = new ThreadSafeBool(false);
        /// <summary>
        /// Only CompleteLoading sets this; while it is false OnClosing cancels each close attempt.
        /// </summary>
        private bool closeAllowed;

        public bool IsFormClosing()
        {
            return formClosed.Value;
        }

        public LoadingForm()
        {
            InitializeComponent();
            string value = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormIcon", "mainframe_icon_s4.ico");
            if (File.Exists(value))
            {
                this.Icon = new System.Drawing.Icon(value);
            }

            this.parentThread = Thread.CurrentThread.ManagedThreadId;

            // The handle must exist before another thread calls Invoke, which throws when the
            // control has no window handle.
            this.CreateControl();
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            _ = this.Handle; // Force handle creation.
            FormClosing += OnClosing;
        }

        private void OnClosing(object sender, FormClosingEventArgs args)
        {
            args.Cancel = !closeAllowed;
        }

        public void SetStatusText(string value)
        {
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != parentThread)
            {
                // Invoke blocks this thread until the UI thread runs the recursive call, which
                // then takes the direct path.
                Invoke(new MethodInvoker(delegate { SetStatusText(value); }));
                return;
            }

            lblMoreInfo.Text = value;
        }

        public void UpdateProgress(int current, int total)
        {
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != parentThread)
            {
                Invoke(new MethodInvoker(delegate { UpdateProgress(current, total); }));
                return;
            }

            ProgressBarEx_Progress.Maximum = total;
            ProgressBarEx_Progress.Value = current;
            double percentage = 0d;
            // With total 0 the percentage stays 0 rather than becoming NaN or infinity; for
            // current 25 and total 200 it is 12.5.
            if (total > 0)
            {
                percentage = (double)current / (double)total * 100d;
            }

            ProgressBarEx_Progress.Text = percentage.ToString("PROGRESS_FORMAT", CultureInfo.InvariantCulture) + "PROGRESS_SUFFIX";
        }

        public void CompleteLoading()
        {
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != parentThread)
            {
                Invoke(new MethodInvoker(delegate { CompleteLoading(); }));
                return;
            }

            // Must come before Close, or OnClosing would cancel it.
            closeAllowed = true;
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.lblMoreInfo.Text = global::IB.Resources.IB.CALN_UPDATING;
            // Only flags cancellation; the form stays open until CompleteLoading runs.
            formClosed.Value = true;
            cancelBtn.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoadingForm));
            this.panelEx1 = new PanelEx();
            this.tableLayoutPanel1 = new beeTableLayoutPanel();
            this.lblMoreInfo = new System.Windows.Forms.Label();
            this.ProgressBarEx_Progress = new ProgressBarX();
            this.cancelBtn = new ButtonX();
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblMoreInfo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ProgressBarEx_Progress, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cancelBtn, 2, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblMoreInfo
            // 
            resources.ApplyResources(this.lblMoreInfo, "lblMoreInfo");
            this.tableLayoutPanel1.SetColumnSpan(this.lblMoreInfo, 3);
            this.lblMoreInfo.Name = "lblMoreInfo";
            // 
            // ProgressBarEx_Progress
            // 
            this.ProgressBarEx_Progress.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.ProgressBarEx_Progress, 3);
            resources.ApplyResources(this.ProgressBarEx_Progress, "ProgressBarEx_Progress");
            this.ProgressBarEx_Progress.Name = "ProgressBarEx_Progress";
            this.ProgressBarEx_Progress.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ProgressBarEx_Progress.TextVisible = true;
            // 
            // cancelBtn
            // 
            this.cancelBtn.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cancelBtn.Click += new EventHandler(this.cancelBtn_Click);
            // 
            // LoadingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadingForm";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private PanelEx panelEx1;
        private beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblMoreInfo;
        private ProgressBarX ProgressBarEx_Progress;
        private ButtonX cancelBtn;
    }
}
