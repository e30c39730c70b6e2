/*
 * Shows loading progress for work running on other threads, which drive it through SetStatusText,
 * UpdateProgress and RequestClose; each call is passed to the thread that built the form by
 * comparing managed thread ids. The form cancels every close until RequestClose has run. The close
 * button instead sets a flag that callers read through IsRunning, so they can stop their work and
 * then call RequestClose.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar.Metro;
using IB.Properties;

namespace SymbolGrid {
    /// <summary>
    ///     Loading progress form.
    /// </summary>
    internal sealed partial class HistoricalDataProgressForm : MetroForm {
        /// <summary>
        /// Id of the constructing thread, which the three public methods compare against to decide
        /// whether to Invoke.
        /// </summary>
        private readonly int threadid;
        private readonly ThreadSafeBool IsOkToClose = new ThreadSafeBool(false);
        private bool allowClose;

        public bool IsRunning {
            get { return IsOkToClose.Value; }
        }

        public HistoricalDataProgressForm() {
            InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "app.ico");
            if (File.Exists(iconPath)) {
                Icon = new Icon(iconPath);
            }

            threadid = Thread.CurrentThread.ManagedThreadId;
            // Forces the window handle to exist now, because Invoke from another thread needs a
            // handle even before the form is shown.
            CreateControl();
            if (!IsHandleCreated) {
                CreateHandle();
            }
            _ = Handle;

            FormClosing += HistoricalDataProgressForm_FormClosing;
        }

        public void SetStatusText(string state) {
            if (IsDisposed || Disposing) {
                return;
            }

            // Invoke blocks the calling thread until the form's thread has applied the text.
            if (Thread.CurrentThread.ManagedThreadId != threadid) {
                Invoke(new MethodInvoker(delegate { SetStatusText(state); }));
            } else {
                lblLoading.Text = state;
            }
        }

        public void UpdateProgress(int loaded, int total) {
            if (IsDisposed || Disposing) {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != threadid) {
                Invoke(new MethodInvoker(delegate { UpdateProgress(loaded, total); }));
            } else {
                prgBar.Maximum = total;
                prgBar.Value = loaded;

                // With 50 of 200 the label reads "25%"; a total of zero leaves the value at 0 so
                // the label reads "0%".
                double val = 0d;
                if (total > 0) {
                    val = (loaded / (double)total) * 100;
                }

                prgBar.Text = val.ToString("F0", CultureInfo.InvariantCulture) + "%";
            }
        }

        public void RequestClose() {
            if (IsDisposed || Disposing) {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != threadid) {
                Invoke(new MethodInvoker(delegate { RequestClose(); }));
            } else {
                allowClose = true;
                Close();
            }
        }

        private void HistoricalDataProgressForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancels any close, including the window's own close box, unless RequestClose set
            // allowClose first.
            e.Cancel = !allowClose;
        }

        private void btnClose_Click(object sender, EventArgs e) {
            lblLoading.Text = Resources.CloseFormMessage;
            IsOkToClose.Value = true;
            // Disabling the button keeps the user from repeating the request.
            btnClose.Enabled = false;
        }
    }
}
