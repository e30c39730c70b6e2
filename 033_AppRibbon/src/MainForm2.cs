/*
 * A form that closes itself once a delayed action fires. The constructor forces a window handle to
 * exist, records the creating thread and registers a delayed callback. That callback calls
 * RefreshContent, which hops onto the creating thread through Invoke when needed and then closes
 * the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar.Metro;

using calneVo;

namespace App.Ribbon
{
    internal sealed partial class MainForm2
        : MetroForm
    {
        private int m_parentThreadId;
        private WelcomePanel.ComponentsHolder m_components;

        public MainForm2()
        {
            m_components = new WelcomePanel.ComponentsHolder();
            InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            Refresh();

            if (!IsHandleCreated)
                CreateHandle();
            // Reading Handle makes sure the native window exists, so a later Invoke from another
            // thread has a target.
            _ = Handle;
            m_parentThreadId = Thread.CurrentThread.ManagedThreadId;

            // setup the timer for the delayed close
            DelayedActions.AddAction(100, OnDelayedAction);
        }

        public void RefreshContent()
        {
            // Returning early avoids invoking on, or closing, a form that is already being torn
            // down.
            if (IsDisposed || Disposing)
                return;

            // The delayed callback may run on another thread, so the call is rerun through
            // OnInvoke on the recorded thread before Close.
            if (Thread.CurrentThread.ManagedThreadId != m_parentThreadId)
            {
                Invoke((MethodInvoker)(OnInvoke));
                return;
            }
            else
            {
                // we are on the right thread
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_components.Components != null)
                    m_components.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(116, 0);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "";
            ResumeLayout(false);
        }

        private void OnDelayedAction()
        {
            RefreshContent();
        }

        private void OnInvoke()
        {
            RefreshContent();
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddFormClosingHandler<T0, T1>(T1 form, T0 handler, int key, int salt) where T0 : class where T1 : Form
        {
            // The as cast gives null for any other delegate type, and adding null leaves the event
            // unchanged.
            form.FormClosing += handler as FormClosingEventHandler;
        }
    }
}
