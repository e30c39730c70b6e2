/*
 * Shows a progress dialog whose public methods can be called from any thread. Each method compares
 * the calling thread with the UI thread recorded in the constructor and re-dispatches itself onto
 * the form when they differ. StartProgress resets the bar and shows the form. UpdateProgress
 * advances the bar one step per call and blocks closing. HandleCompletion allows closing again and
 * closes the form, and the FormClosing handler cancels any close attempted while closing is
 * blocked.
 */
using DataFeed;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using beeUI;

namespace DataImport
{
    internal sealed partial class ProgressForm : MetroForm
    {
        internal sealed class ProgressControls
        {
            /// <summary>
            /// Counts UpdateProgress calls and is copied into the bar's Value on each call.
            /// </summary>
            internal int progressValue;
            internal IContainer components;
            internal beeTableLayoutPanel layoutPanel;
            internal System.Windows.Forms.Label statusLabel;
            internal ProgressBarX progressBar;
        }

        internal sealed class OrderFormControls
        {
            internal OblaRel.OblaRel feed;
            internal SymbolSelection symbolSelection;
            internal Side side;
            internal beeTableLayoutPanel orderLayout;
            internal System.Windows.Forms.Label priceLabel;
            internal ButtonX submitButton;
            internal System.Windows.Forms.Label quantityLabel;
            internal PanelEx leftPanel;
            internal PanelEx rightPanel;
            internal beeTableLayoutPanel detailsLayout;
            internal System.Windows.Forms.Label titleLabel;
            internal System.Windows.Forms.Label subtitleLabel;
            internal ExpandablePanel advancedPanel;
            internal ComboBoxEx venueComboBox;
            internal ComboBoxEx sideComboBox;
            internal ComboBoxEx expiryComboBox;
            internal ComboBoxEx typeComboBox;
            internal ExpandablePanel settingsPanel;
            internal ComboBoxEx strikeComboBox;
            internal ComboBoxEx currencyComboBox;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct GridHolder
        {
            internal beeSuperGrid grid;
        }

        private int uiThreadId;

        /// <summary>
        /// Set to false by the first UpdateProgress and back to true by HandleCompletion;
        /// frmBig_FormClosing reads it to decide whether a close is cancelled.
        /// </summary>
        private bool canClose;

        private ProgressControls controls;

        public ProgressForm()
        {
            // Created before InitializeComponent because InitializeComponent stores the controls
            // it builds in this holder.
            controls = new ProgressControls();
            canClose = true;
            this.InitializeComponent();
            string text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "app.ico");
            if (File.Exists(text))
            {
                this.Icon = new Icon(text);
            }
            // Creates the window handle now, because Invoke and BeginInvoke from worker threads
            // need a created handle, even before Show is called.
            base.CreateControl();
            if (!base.IsHandleCreated)
            {
                this.CreateHandle();
            }
            IntPtr handle = base.Handle;
            // Records the constructing thread as the UI thread, so the form must be constructed on
            // the thread that runs its message loop.
            uiThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public void CloseSafely()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
            {
                // Invoke blocks the caller until the close has run on the UI thread.
                this.Invoke(new MethodInvoker(() => Close()));
                return;
            }
            base.Close();
        }

        public void StartProgress()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
            {
                this.Invoke(new MethodInvoker(() => StartProgress()));
                return;
            }
            controls.progressBar.Maximum = 100;
            controls.progressBar.Value = 0;
            base.Show();
        }

        public void UpdateProgress(int i)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
            {
                // BeginInvoke only queues the update, so a worker reporting many steps does not
                // wait for each repaint; the captured i is passed through unchanged.
                this.BeginInvoke(new MethodInvoker(() => UpdateProgress(i)));
                return;
            }
            canClose = false;
            // i is the total number of steps, so calling UpdateProgress(50) fifty times moves the
            // bar from 1/50 to 50/50.
            controls.progressBar.Maximum = i;
            controls.progressValue = controls.progressValue + 1;
            controls.progressBar.Value = controls.progressValue;
            // Invalidate followed by Update repaints immediately instead of waiting for the
            // message loop to become idle.
            base.Invalidate();
            base.Update();
        }

        public void HandleCompletion()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
            {
                this.Invoke(new MethodInvoker(() => HandleCompletion()));
                return;
            }
            // Must be set before CloseSafely, otherwise frmBig_FormClosing would cancel the close.
            canClose = true;
            CloseSafely();
        }

        private void frmBig_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !canClose;
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components, hence the check.
            if (disposing && controls.components != null)
            {
                controls.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the label and bar in a table layout, applies resources, and wires the FormClosing
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressForm));
            controls.layoutPanel = new beeTableLayoutPanel();
            controls.statusLabel = new System.Windows.Forms.Label();
            controls.progressBar = new ProgressBarX();
            controls.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            controls.layoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(controls.layoutPanel, "beeTableLayoutPanel1");
            controls.layoutPanel.Controls.Add(controls.statusLabel, 1, 1);
            controls.layoutPanel.Controls.Add(controls.progressBar, 1, 3);
            controls.layoutPanel.Name = "beeTableLayoutPanel1";
            resources.ApplyResources(controls.statusLabel, "label_progress");
            controls.statusLabel.Name = "label_progress";
            controls.progressBar.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(controls.progressBar, "progressBar1");
            controls.progressBar.Name = "progressBar1";
            controls.progressBar.Style = eDotNetBarStyle.OfficeMobile2014;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(controls.layoutPanel);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBig";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.frmBig_FormClosing);
            controls.layoutPanel.ResumeLayout(false);
            controls.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
