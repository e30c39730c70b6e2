/*
 * Hosts a WebBrowser that fills the control, with its context menu and shortcuts turned off and
 * script errors suppressed. Navigate loads a page and records its URL and title, while
 * NavigateNoSave loads a page without changing them. On every navigation the Navigating handler
 * passes a pointer built from the recorded URL to WinINet's DeleteUrlCacheEntry. Each completed
 * document raises OnCompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace beeUI {
    public partial class ctlWeb : System.Windows.Forms.UserControl {
        #region "Graphics"
        #region "Constructor"
        public ctlWeb() {
            InitializeComponent();
        }
        [DllImport("wininet", EntryPoint = "DeleteUrlCacheEntryA", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean DeleteUrlCacheEntry(IntPtr pwszURL);

        public void Navigate(string url, string title) {
            this.wbctl.Navigate(url);
            this.URL= url;
            this.Title = title;
        }

        /// <summary>
        /// URL is left unchanged, so the cache entry targeted on this navigation is still the one
        /// for the last URL given to Navigate.
        /// </summary>
        public void NavigateNoSave(string url) {
            this.wbctl.Navigate(url);
        }

        public ctlWeb(string sURL, string sTitle) {
            InitializeComponent();

            Navigate(sURL, sTitle);
        }
        #endregion
        public string Title;
        public string URL;

        private void WebBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
            if (onCompleted != null) onCompleted(this, EventArgs.Empty);
        }
        private EventHandler onCompleted;
        /// <summary>
        /// Handlers are kept in onCompleted, and the completion handler checks it for null, so
        /// completing with no subscribers does nothing.
        /// </summary>
        public event EventHandler OnCompleted {
            add {
                onCompleted = (EventHandler)System.Delegate.Combine(onCompleted, value);
            }
            remove {
                onCompleted = (EventHandler)System.Delegate.Remove(onCompleted, value);
            }
        }
        #endregion
        /// <summary>
        /// This uses the saved URL field, not e.Url, so the page being navigated to is not what
        /// selects the cache entry.
        /// </summary>
        private void WebBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e) {
            DeleteUrlCacheEntry(beeUI.Properties.Resources.StringToHGlobalAnsi<string>(URL, 7, 'a'));
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        private void InitializeComponent() {
            this.wbctl = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // wbctl
            // 
            this.wbctl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbctl.IsWebBrowserContextMenuEnabled = false;
            this.wbctl.Location = new System.Drawing.Point(0, 0);
            this.wbctl.MinimumSize = new System.Drawing.Size(23, 22);
            this.wbctl.Name = "wbctl";
            this.wbctl.ScriptErrorsSuppressed = true;
            this.wbctl.Size = new System.Drawing.Size(742, 477);
            this.wbctl.TabIndex = 138;
            this.wbctl.Url = new System.Uri("about:blank", System.UriKind.Absolute); // the designer's start page was left empty, which no Uri accepts
            this.wbctl.WebBrowserShortcutsEnabled = false;
            this.wbctl.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebBrowser1_DocumentCompleted);
            this.wbctl.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebBrowser1_Navigating);
            // 
            // ctlWeb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wbctl);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlWeb";
            this.Size = new System.Drawing.Size(742, 477);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Internal, so other code in the assembly can reach the browser directly.
        /// </summary>
        internal System.Windows.Forms.WebBrowser wbctl;
    }
}
