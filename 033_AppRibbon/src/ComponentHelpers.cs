// The data-feed login dialog that MainForm.Constructor.cs opens before the ribbon window (its class was not in the
// source): pick a registered feed, fill in that feed's own LoginControl, OK or Cancel. MainForm then
// logs in with DataManager(GetSelectedDataFeed()).Login(GetLoginInfo()).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class ComponentHelpers : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Feed registry keyed by display name; only entries with a non-null value are listed in
        /// the combo box, and GetSelectedDataFeed looks the selected name back up here.
        /// </summary>
        private readonly IDictionary<string, DataFeed.IDataFeed> dataFeeds;
        private readonly DevComponents.DotNetBar.Controls.ComboBoxEx cbDataFeed = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        private readonly Panel cxContainerControl = new Panel();
        private readonly DevComponents.DotNetBar.ButtonX btOK = new DevComponents.DotNetBar.ButtonX();
        private readonly DevComponents.DotNetBar.ButtonX btCancel = new DevComponents.DotNetBar.ButtonX();
        /// <summary>
        /// Login control of the currently selected feed, replaced on every selection change; it is
        /// null when nothing is selected or the feed returns no control, and GetLoginInfo hands it
        /// out unchanged.
        /// </summary>
        private DataFeed.LoginControl cxControl;

        /// <summary>
        /// feedNames are the program's arguments: the first that names a registered feed is
        /// selected, otherwise the first feed.
        /// </summary>
        public ComponentHelpers(IDictionary<string, DataFeed.IDataFeed> dataFeeds, string[] feedNames)
        {
            this.dataFeeds = dataFeeds;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(490, 260);

            cbDataFeed.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDataFeed.SetBounds(12, 12, 466, 24);
            cxContainerControl.SetBounds(12, 44, 466, 170);
            btOK.SetBounds(296, 224, 88, 26);
            // Captions come from the enum names, so the buttons read "OK" and "Cancel".
            btOK.Text = DialogResult.OK.ToString();
            btCancel.SetBounds(390, 224, 88, 26);
            btCancel.Text = DialogResult.Cancel.ToString();
            btOK.Click += btOK_Click;
            // Setting DialogResult on a form shown with ShowDialog closes it and returns that
            // result.
            btCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            cbDataFeed.SelectedIndexChanged += cbDataFeed_SelectedIndexChanged;
            Controls.AddRange(new Control[] { cbDataFeed, cxContainerControl, btOK, btCancel });
            // Enter goes through btOK_Click, so the feed's validation still applies; Escape
            // cancels.
            AcceptButton = btOK;
            CancelButton = btCancel;

            // Feeds whose value is null are skipped, so they can never be chosen.
            foreach (var feed in dataFeeds)
            {
                if (feed.Value != null)
                    cbDataFeed.Items.Add(feed.Key);
            }
            // Index 0 is kept when no argument matches, so the first listed feed is chosen. For
            // example, with items "A","B" and arguments "x","B", "x" is not found and "B" gives
            // index 1. Matching is exact, so case must agree.
            int selected = 0;
            if (feedNames != null)
            {
                foreach (string name in feedNames)
                {
                    int index = cbDataFeed.Items.IndexOf(name);
                    if (index >= 0)
                    {
                        selected = index;
                        break;
                    }
                }
            }
            // Moving from no selection to an index raises SelectedIndexChanged, which builds the
            // first login control; with an empty list cxControl stays null and OK does nothing.
            if (cbDataFeed.Items.Count > 0)
                cbDataFeed.SelectedIndex = selected;
        }

        public DataFeed.IDataFeed GetSelectedDataFeed()
        {
            return cbDataFeed.SelectedItem is string name && dataFeeds.TryGetValue(name, out var feed) ? feed : null;
        }

        public DataFeed.LoginControl GetLoginInfo()
        {
            return cxControl;
        }

        private void cbDataFeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Removes the previous feed's control so only the current one is shown.
            cxContainerControl.Controls.Clear();
            var feed = GetSelectedDataFeed();
            cxControl = feed?.GetLoginControl();
            if (cxControl == null)
                return;
            cxControl.OnCancel += (s, a) => DialogResult = DialogResult.Cancel;
            // A continue from inside the control takes the same validation path as the OK button.
            cxControl.OnContinue += btOK_Click;
            cxControl.Dock = DockStyle.Fill;
            cxContainerControl.Controls.Add(cxControl);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            var feed = GetSelectedDataFeed();
            // The feed checks its own login fields; the dialog stays open while they are invalid.
            if (feed == null || !feed.ValidateLoginParameters(cxControl))
                return;
            DialogResult = DialogResult.OK;
        }
    }
}
