/*
 * Lists the data feeds that are not yet connected, hosts the selected feed's login control and
 * logs in on a background task. Choosing a feed swaps its login control into the panel. The
 * open-connection button, or the control's continue event, validates the login input, disables the
 * form, then logs in and preloads symbols off the UI thread. The result is marshalled back to set
 * DialogResult to OK or to show an error. A ConnectContext carries the feed, manager and login
 * result between the worker and the UI callback.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

using DataFeed;
using beeUI;

namespace SymbolManager2.Forms
{
    public partial class FrmConnectDataFeed : MetroForm
    {
        /// <summary>
        /// Login control of the selected feed, or null if that feed supplies none. It is passed
        /// as-is to validation and login.
        /// </summary>
        private LoginControl _CurrentLogin = null;

        public FrmConnectDataFeed()
        {
            InitializeComponent();

            string currentdatafeedicon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "DataFeed.ico");

            if (File.Exists(currentdatafeedicon))
            {
                Icon = new Icon(currentdatafeedicon);
            }

            // Only feeds with a non-null entry that are not already in
            // DataManager.ConnectedDataFeeds are offered.
            foreach (var deq in AvailableDataFeeds.DataFeeds)
            {
                if (deq.Value != null && !DataManager.ConnectedDataFeeds.ContainsKey(deq.Key))
                {
                    CB_StreamDataFeed.Items.Add(deq.Value);
                }
            }

            if (CB_StreamDataFeed.Items.Count > 0)
            {
                // Moving from -1 to 0 raises SelectedIndexChanged, so the first feed's login
                // control is loaded at once.
                CB_StreamDataFeed.SelectedIndex = 0;
            }
        }

        private void _CBStreamDataFeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first means a selection that is not an IDataFeed leaves the panel empty.
            _Panel_DataFeed.Controls.Clear();

            if (!(CB_StreamDataFeed.SelectedItem is IDataFeed DataFeed))
            {
                return;
            }

            _CurrentLogin = DataFeed.GetLoginControl();

            if (_CurrentLogin != null)
            {
                _CurrentLogin.OnCancel += _BT_LoginOffline_Click;
                _CurrentLogin.OnContinue += _Login_Click;

                _CurrentLogin.Dock = DockStyle.Fill;
                // The panel takes the control's own size so the docked control keeps its designed
                // dimensions.
                _Panel_DataFeed.Size = _CurrentLogin.Size;
                _Panel_DataFeed.Controls.Add(_CurrentLogin);
            }
        }

        private void _BT_LoginOffline_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void _Login_Click(object sender, EventArgs e)
        {
            _BT_OpenConnection_Click(null, null);
        }

        /// <summary>
        /// Toggles every input together so a second connect cannot start while one is running.
        /// Update repaints immediately rather than on a later message-loop pass.
        /// </summary>
        private void _TSOpenConnection(bool Enabled)
        {
            CB_StreamDataFeed.Enabled = Enabled;

            _BT_OpenConnection.Enabled = Enabled;
            BT_LoginOffline.Enabled = Enabled;

            if (_CurrentLogin != null)
            {
                _CurrentLogin.Enabled = Enabled;
            }

            Cursor.Current = Enabled ? Cursors.Default : Cursors.WaitCursor;

            Invalidate();
            Update();
        }

        private void _BT_OpenConnection_Click(object sender, EventArgs e)
        {
            var _up = new ConnectContext();

            _TSOpenConnection(false);

            _up.SelectedFeed = CB_StreamDataFeed.SelectedItem as IDataFeed;

            if (_up.SelectedFeed == null)
            {
                _TSOpenConnection(true);
                return;
            }

            // The form is re-enabled before the error dialog so the user can correct the input.
            if (!_up.SelectedFeed.ValidateLoginParameters(_CurrentLogin))
            {
                _TSOpenConnection(true);
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText23(), SymbolManager2.Resources.Forms.Common.ResourceText22(), true);
                return;
            }

            _up.Manager = new DataManager(_up.SelectedFeed);
            _up.IsLoginValid = false;

            // Runs on a thread-pool thread, and symbols are preloaded only after a successful
            // login.
            void PreloadIfValid()
            {
                _up.IsLoginValid = _up.Manager.Login(_CurrentLogin);

                if (_up.IsLoginValid)
                {
                    _up.SelectedFeed.PreloadSymbolsList();
                }
            }

            // Runs on the UI thread via BeginInvoke. The disposal check covers the form having
            // closed while the login was running.
            void ReportConnectResult()
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                if (_up.IsLoginValid)
                {
                    _TSOpenConnection(true);
                    // Setting DialogResult on a modal form closes it.
                    DialogResult = DialogResult.OK;
                    return;
                }

                _TSOpenConnection(true);
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText21(), SymbolManager2.Resources.Forms.Common.ResourceText20(), true);
            }

            // The task's outcome is not inspected, so if Login throws, IsLoginValid stays false
            // and a failure is reported.
            void OnConnectCompleted(Task _di)
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                BeginInvoke(new MethodInvoker(ReportConnectResult));
            }

            Task.Run(new Action(PreloadIfValid)).ContinueWith(OnConnectCompleted);
        }

        private void _ID_ConnectDataFeed_Shown(object sender, EventArgs e)
        {
            // Enforces a minimum size of 490 by 220 after the resource layout has been applied.
            int height = Math.Max(Size.Height, 220);
            int width = Math.Max(Size.Width, 490);
            Size = new Size(width, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private sealed class ConnectContext
        {
            public IDataFeed SelectedFeed = null;
            public bool IsLoginValid = false;
            public DataManager Manager = null;
        }
    }
}
