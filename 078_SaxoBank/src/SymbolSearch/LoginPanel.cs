/*
 * A login panel for the data feed where the user picks an environment and whether to reuse a saved
 * session access token. The constructor loads the stored environment index into the combo box and
 * sets the token checkbox from the token file's age. ValidateLoginParameters writes the chosen
 * index back to settings. Reads of combo state move onto the UI thread with Invoke when called
 * from another thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using beeSettings;
using DataFeed;

namespace SymbolSearch
{
    /// <summary>
    /// Login control of the data feed
    /// </summary>
    internal sealed partial class LoginPanel : LoginControl
    {
        #region Properties

        public bool CheckLoginState
        {
            // True only when the second combo item is selected.
            get { return IsProductionEnvironment(); }
        }

        public bool IsRememberSet
        {
            get { return chkUseSessionAccessToken.Checked; }
        }
        #endregion

        public LoginPanel()
        {
            InitializeComponent();

            this.DoubleBuffered = true;

            ControlAccess.InitializeControl(this);

            // Forcing the window handle to exist lets InvokeRequired and Invoke below work from
            // other threads before the panel is shown.
            if (!IsHandleCreated)
                CreateHandle();

            IntPtr handle = Handle;

            cboEnvironment.SelectedIndex = beeSettings.Saxo.Environment;
            cboEnvironment.KeyDown += cboEnvironment_KeyDown;
            chkUseSessionAccessToken.Checked = true;

            object accessToken = SaxoBank.SaxoBank.GetOAuth2AccessToken();
            // The token is used as a file path; a non-string gives null through "as",
            // File.Exists(null) is false, and the checkbox is disabled.
            if (File.Exists(accessToken as string))
            {
                DateTime tokenDate = File.GetLastWriteTime((string)accessToken);
                // A file written 5 hours ago gives about 0.21 days, which unchecks the box; one
                // written 2 days ago leaves it checked.
                if ((DateTime.Now - tokenDate).TotalDays < 1)
                    chkUseSessionAccessToken.Checked = false;
            }
            else
            {
                chkUseSessionAccessToken.Enabled = false;
            }
        }

        #region LoginControl Implementation

        public override bool ValidateLoginParameters()
        {
            if (InvokeRequired)
            {
                bool isValid = false;
                Invoke(new MethodInvoker(delegate
                {
                    isValid = ValidateLoginParameters();
                }));
                return isValid;
            }

            // SelectedIndex is -1 when nothing is selected; settings then stay unchanged and
            // validation fails.
            if (cboEnvironment.SelectedIndex >= 0)
            {
                beeSettings.Saxo.Environment = cboEnvironment.SelectedIndex;
                return true;
            }

            return false;
        }


        private bool IsProductionEnvironment()
        {
            if (InvokeRequired)
            {
                bool isProduction = false;
                Invoke(new MethodInvoker(delegate { isProduction = IsProductionEnvironment(); }));
                return isProduction;
            }

            return cboEnvironment.SelectedIndex == 1;
        }

        void cboEnvironment_KeyDown(object sender, KeyEventArgs e)
        {
            // Submit OnCancel event when esc is pressed.
            if (e.KeyCode == Keys.Escape)
                RaiseOnCancel();

            // Submit OnContinue event if enter is pressed.
            if (e.KeyCode == Keys.Enter)
                RaiseOnContinue();
        }
        #endregion
        #region IDisposable Implementation

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
