using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace brameDor
{
    public partial class frmConnectDataFeed : DevComponents.DotNetBar.Metro.MetroForm
    {
        private DataFeed.LoginControl cxControl;
        private System.Windows.Forms.Panel cxContainerControl;
        private DevComponents.DotNetBar.ButtonX btOK;
        private DevComponents.DotNetBar.ButtonX btCancel;
        private DevComponents.DotNetBar.PanelEx panel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbDataFeed;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbUser;
        private System.Windows.Forms.Label lbPassword;

        public frmConnectDataFeed()
        {
            InitializeComponent();

            string iconPath = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null),
                Resources.Forms.Ribbon.RibbonNew.DecodeString(4, null, 0, 1391151920));
            if (File.Exists(iconPath))
                Icon = new System.Drawing.Icon(iconPath);

            foreach (var key in DataFeed.AvailableDataFeeds.DataFeeds)
            {
                if (key.Value != null && !DataFeed.DataManager.ConnectedDataFeeds.ContainsKey(key.Key))
                {
                    cbDataFeed.Items.Add(key.Value);
                }
            }

            if (cbDataFeed.Items.Count > 0)
                cbDataFeed.SelectedIndex = 0;
        }

        #region Event Handlers

        private void cbDataFeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            cxContainerControl.Controls.Clear();

            var feed = cbDataFeed.SelectedItem as DataFeed.IDataFeed;

            if (feed == null) return;

            cxControl = feed.GetLoginControl();

            if (cxControl == null)
                return;

            cxControl.OnCancel += new System.EventHandler(this.cxDataFeedControl_Close);
            cxControl.OnContinue += new System.EventHandler(this.cxDataFeedControl_Login);

            cxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            cxContainerControl.Size = cxControl.Size;
            cxContainerControl.Controls.Add(cxControl);
        }

        void cxDataFeedControl_Close(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void cxDataFeedControl_Login(object sender, EventArgs e)
        {
            this.btOK_Click(null, null);
        }

        private void SetCancelable(bool cancel)
        {
            cbDataFeed.Enabled = cancel;
            btOK.Enabled = cancel;
            btCancel.Enabled = cancel;
            if (cxControl != null)
                cxControl.Enabled = cancel;

            if (cancel)
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            else
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Invalidate();
            Update();
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            this.SetCancelable(false);

            var feed = cbDataFeed.SelectedItem as DataFeed.IDataFeed;

            if (feed == null)
            {
                this.SetCancelable(true);
                return;
            }

            if (!feed.ValidateLoginParameters(this.cxControl))
            {
                this.SetCancelable(true);
                beeUI.beeDialogs.ShowTaskError(Resources.Forms.Common.GetLabelText(), Resources.Forms.Common.GetTooltipText(), true);
                return;
            }

            DataFeed.DataManager dataManager = new DataFeed.DataManager(feed);
            bool result = false;

            Task.Run(() =>
            {
                result = dataManager.Login(cxControl);
                if (result)
                    feed.PreloadSymbolsList();
            }).ContinueWith((p) =>
            {
                if (this.IsDisposed || this.Disposing)
                    return;

                this.BeginInvoke((MethodInvoker)(() =>
                {
                    if (this.IsDisposed || this.Disposing)
                        return;

                    if (result)
                    {
                        this.SetCancelable(true);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        return;
                    }

                    this.SetCancelable(true);
                    beeUI.beeDialogs.ShowTaskError(Resources.Forms.Common.GetHeaderText(), Resources.Forms.Common.GetCaptionText(), true);
                }));
            });
        }

        private void frmConnectDataFeed_Shown(object sender, EventArgs e)
        {
            Size size = this.ClientSize;
            int height = Math.Max(size.Height, 220);
            size = this.ClientSize;
            int width = Math.Max(size.Width, 490);

            this.Size = new System.Drawing.Size(width, height);
        }

        #endregion

        [System.Security.SecuritySafeCritical]
        internal static string GetNewLineText(char key, int salt)
        {
            return System.Environment.NewLine;
        }
    }
}
