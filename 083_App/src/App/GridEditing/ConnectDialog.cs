// The dialog that MainForm2 shows before the editor opens: where the symbol database is (server and
// port). No file of this part holds it; written from its callers. The users and passwords come from
// SymbolManagerConnector.ConnectionSettings.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SymbolManagerConnector;

namespace App.GridEditing
{
    internal sealed partial class ConnectDialog : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal readonly TextBoxX HostTextBox = new TextBoxX();
        internal readonly DevComponents.Editors.IntegerInput PortInput = new DevComponents.Editors.IntegerInput();
        internal readonly ButtonX OkButton = new ButtonX();
        internal readonly ButtonX CancelButtonX = new ButtonX();

        public ConnectDialog()
        {
            HostTextBox.SetBounds(12, 12, 200, 22);
            HostTextBox.Text = ConnectionSettings.Server;
            PortInput.SetBounds(220, 12, 70, 22);
            PortInput.MinValue = 1;
            PortInput.MaxValue = 65535;
            PortInput.Value = (int)ConnectionSettings.Port;
            OkButton.SetBounds(134, 46, 75, 23);
            OkButton.Text = "OK";
            OkButton.Click += OnOkClick;
            CancelButtonX.SetBounds(215, 46, 75, 23);
            CancelButtonX.Text = "Cancel";
            CancelButtonX.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { HostTextBox, PortInput, OkButton, CancelButtonX });
            AcceptButton = OkButton;
            CancelButton = CancelButtonX;
            ClientSize = new Size(302, 81);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// An empty server is refused (the dialog stays open); otherwise the server and port become
        /// the ones every connection of the program uses.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            string host = HostTextBox.Text.Trim();
            if (host.Length < 1)
            {
                beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText27(), false, this);
                HostTextBox.Focus();
                return;
            }
            ConnectionSettings.Server = host;
            ConnectionSettings.Port = (uint)PortInput.Value;
            DialogResult = DialogResult.OK;
        }

        internal static void ShowControl<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            control.Show();
        }
    }
}
