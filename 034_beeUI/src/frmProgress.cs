/*
 * A progress dialog that any thread can drive. Each public instance method other than the
 * constructor checks InvokeRequired and, if needed, runs itself again on the form's UI thread
 * through a synchronous Invoke. A typical run is CreateProgress, Show, then either NotifySetup
 * followed by one NotifyItemCompleted call per item, or NotifyProgress with explicit counts, and
 * finally Close. The progress bar's Value and Maximum, together with _processed and _startTicks,
 * are shared state that the designer's timer reads on each tick to show elapsed and estimated
 * remaining seconds. The form refuses to close until Close or the cancel button has run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace beeUI
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;

    public partial class frmProgress : MetroForm
    {
        /// <summary>
        /// Run by the cancel button's click handler; null means nothing is called.
        /// </summary>
        private Action _onCancelled;
        /// <summary>
        /// Set only by Close, just before base.Close, so that OnFormClosing lets that close go
        /// through.
        /// </summary>
        private bool _closed;
        /// <summary>
        /// Running item count for NotifyItemCompleted; NotifySetup resets it to 0 and
        /// NotifyProgress sets it to the bar's clamped value.
        /// </summary>
        private int _processed;
        /// <summary>
        /// Environment.TickCount in milliseconds at the start of the current run; the timer
        /// subtracts it to get elapsed time.
        /// </summary>
        private int _startTicks;
        /// <summary>
        /// Set by the cancel button; like _closed, it allows the form to close.
        /// </summary>
        private bool _cancelled;

        /// <summary>
        /// Uses Globals.MainFormInstance as owner, or the first open form if that is not a Form. If
        /// the owner's thread is another thread, the dialog is built there through a synchronous
        /// Invoke, and the captured local is assigned before Invoke returns. Otherwise, including
        /// when there is no Form owner, it is built on the calling thread.
        /// </summary>
        public static frmProgress CreateProgress(string title, bool cancellable = false, Action onCancelled = null)
        {
            ContainerControl owner = Globals.MainFormInstance;

            if (!(owner is Form) && Application.OpenForms != null && Application.OpenForms.Count > 0)
            {
                owner = Application.OpenForms[0];
            }

            if (owner is Form && ((Form)owner).InvokeRequired)
            {
                frmProgress progress = null;

                owner.Invoke(new MethodInvoker(() => progress = new frmProgress(title, cancellable, onCancelled)));

                return progress;
            }
            else
            {
                return new frmProgress(title, cancellable, onCancelled);
            }
        }

        public frmProgress(string title, bool cancellable = false, Action onCancelled = null)
        {
            this._startTicks = Environment.TickCount;
            this.InitializeComponent();

            // The icon is loaded only if this file exists; otherwise the form keeps its default
            // icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICON_FOLDER", "ICON_FILE");

            if (File.Exists(iconPath))
            {
                this.Icon = new System.Drawing.Icon(iconPath);
            }

            // Forcing the handle to exist now binds the form to the constructing thread, so
            // InvokeRequired gives the right answer to worker threads even before Show.
            this.CreateControl();

            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            var h = this.Handle;

            this._cancellableButton.Visible = cancellable;
            this._onCancelled = onCancelled;
            this.Text = title;
            this._timer.Tick += _timer_Tick;

            // A form without a cancel button collapses the button's row to zero height and shrinks
            // by the same amount; a row height of 34.6 gives indent 35.
            if (!cancellable)
            {
                TableLayoutPanelCellPosition position = this._panel.GetCellPosition(this._cancellableButton);
                int indent = (int)Math.Round(this._panel.RowStyles[position.Row].Height);

                this._panel.RowStyles[position.Row].Height = 0;
                this.Height -= indent;
            }
        }

        public void ChangeTitle(string title)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.Text = title));
            }
            else
            {
                this.Text = title;
            }
        }

        public void ChangeText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this._label.Text = text));
            }
            else
            {
                this._label.Text = text;
            }
        }

        /// <summary>
        /// Sets the label, with null shown as empty, and then defers to the two-argument overload
        /// for the bar.
        /// </summary>
        public void NotifyProgress(int completed, int total, string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        () => this.NotifyProgress(completed, total, text)
                    )
                );
            }
            else
            {
                if (completed == 0)
                {
                    this._startTicks = Environment.TickCount;
                }

                this._label.Text = text ?? string.Empty;
                this.NotifyProgress(completed, total);
            }
        }

        public void NotifyProgress(int completed, int total)
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        () => this.NotifyProgress(completed, total)
                    )
                );
            }
            else
            {
                if (completed == 0)
                {
                    this._startTicks = Environment.TickCount;
                }

                // Maximum takes total as given and Value is clamped to it. With completed 3 and
                // total 8, the text becomes "37.50" plus the suffix; total 0 leaves the text
                // empty.
                this._progressBar.Maximum = total;
                this._progressBar.Value = Math.Min(completed, total);
                // Syncing _processed here lets later NotifyItemCompleted calls continue counting
                // from this point.
                this._processed = this._progressBar.Value;

                if (total > 0)
                {
                    double p = completed * 100.0 / total;

                    this._progressBar.Text = p.ToString("F2", CultureInfo.InvariantCulture) + Strings.PercentSuffix;
                }
                else
                {
                    this._progressBar.Text = string.Empty;
                }
            }
        }

        public void NotifySetup(int total)
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        () => this.NotifySetup(total)
                    )
                );
            }
            else
            {
                this._startTicks = Environment.TickCount;
                this._label.Text = string.Empty;
                // A total of 0 or below becomes 1, so Maximum stays positive and the timer keeps
                // running its estimate.
                this._progressBar.Maximum = total >= 1 ? total : 1;
                this._progressBar.Value = 0;
                this._processed = 0;
            }
        }

        /// <summary>
        /// Sets the label and counts one item inside a single marshalled call.
        /// </summary>
        public void NotifyItemCompleted(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        delegate
                        {
                            this._label.Text = text;
                            this.NotifyItemCompleted();
                        }
                    )
                );
            }
            else
            {
                this._label.Text = text;
                this.NotifyItemCompleted();
            }
        }

        public void NotifyItemCompleted()
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        this.NotifyItemCompleted
                    )
                );
            }
            else
            {
                // The count itself is not clamped; only the bar value is. After NotifySetup(4),
                // the third call shows "75.00" plus the suffix.
                this._processed++;

                int total = this._progressBar.Maximum;

                this._progressBar.Value = Math.Min(this._processed, total);

                if (total > 0)
                {
                    double p = this._processed * 100.0 / total;

                    this._progressBar.Text = p.ToString("F2", CultureInfo.InvariantCulture) + Strings.PercentSuffix;
                }
                else
                {
                    this._progressBar.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// These methods hide the Form members rather than override them, so the marshalling
        /// applies only when they are called through a frmProgress reference.
        /// </summary>
        public void Show()
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        this.Show
                    )
                );
            }
            else
            {
                base.Show();
            }
        }

        public void BringToFront()
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        this.BringToFront
                    )
                );
            }
            else
            {
                base.BringToFront();
            }
        }

        public void Close()
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        this.Close
                    )
                );
            }
            else
            {
                // Must be set before base.Close, because OnFormClosing runs inside that call.
                this._closed = true;

                base.Close();
            }
        }

        public void Hide()
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        this.Hide
                    )
                );
            }
            else
            {
                base.Hide();
            }
        }

        public void SetStayOnTop()
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        this.SetStayOnTop
                    )
                );
            }
            else
            {
                // This runs on the UI thread already, so the BringToFront call goes straight to
                // base.BringToFront.
                this.TopMost = true;
                this.BringToFront();
            }
        }

        /// <summary>
        /// With the bar hidden, later timer ticks also keep both time labels hidden.
        /// </summary>
        public void HideProgress()
        {
            if (this.InvokeRequired)
            {
                this.Invoke
                (
                    new MethodInvoker
                    (
                        this.HideProgress
                    )
                );
            }
            else
            {
                this._progressBar.Visible = false;
                this._elapsedLabel.Visible = false;
                this._remainingLabel.Visible = false;
            }
        }

        /// <summary>
        /// This does not close the form. It records the cancel, which unblocks closing, runs the
        /// callback, and disables the button so a second click cannot run the callback again.
        /// </summary>
        private void _cancellableButton_Click(object sender, EventArgs e)
        {
            this._cancelled = true;
            this._onCancelled?.Invoke();
            this._cancellableButton.Enabled = false;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other close attempt, such as the title-bar close button, is cancelled until
            // Close or cancel has run.
            e.Cancel = !this._closed && !this._cancelled;
        }

        /// <summary>
        /// Estimates time left from the rate so far: total time = elapsed / done. With 20000 ms
        /// elapsed and Value 25 of 100, done is 0.25, so total is 80000 ms and remaining is 60000
        /// ms, shown as 20 and 60 seconds.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            if (this._progressBar.Maximum > 0 && this._progressBar.Visible)
            {
                int elapsed = Environment.TickCount - this._startTicks;
                double done = (double)this._progressBar.Value / this._progressBar.Maximum;

                // Within the first 500 ms, or before any progress, there is no estimate; a done of
                // 0 would make the division below infinite.
                if (elapsed < 500 || double.IsInfinity(done) || double.IsNaN(done) || done < double.Epsilon)
                {
                    this._elapsedLabel.Visible = false;
                    this._remainingLabel.Visible = false;
                    return;
                }

                this._elapsedLabel.Text = string.Format(Strings.ElapsedIsWith, ((int)Math.Round(elapsed / 1000.0)).ToString());
                this._elapsedLabel.Visible = true;

                int value = (int)Math.Round(elapsed / done - elapsed);

                this._remainingLabel.Text = string.Format(Strings.RemainingIsWith, ((int)Math.Round(value / 1000.0)).ToString());

                this._remainingLabel.Visible = true;
            }
            else
            {
                this._elapsedLabel.Visible = false;
                this._remainingLabel.Visible = false;
            }
        }
    }
}
