// The password form the Exporter (018) opens: not in this part's source, written from its callers
// (new, ShowDialog, txtPassword.Text) after the password form of the script editors; earlier it stood
// here only as a key type of the string decoder, which typeof(frmScriptPassword) still names.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace beeUI
{
    public class frmScriptPassword : MetroForm
    {
        public TextBoxX txtPassword = new TextBoxX();
        private ButtonX btnOK = new ButtonX();
        private ButtonX btnCancel = new ButtonX();

        public frmScriptPassword()
        {
            txtPassword.PasswordChar = '●';
            txtPassword.SetBounds(8, 8, 348, 22);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Text = "OK";
            btnOK.SetBounds(162, 50, 94, 22);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(262, 50, 94, 22);
            Controls.AddRange(new Control[] { txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(364, 82);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
