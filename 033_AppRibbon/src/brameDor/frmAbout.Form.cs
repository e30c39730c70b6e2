// The About form (MainRibbonForm.EventHandlers.cs OnAboutClick, MainRibbonForm.86.4.cs ShowAboutDialog open it with
// new frmAbout().Show()); its designer part is in no file. It shows the program's version; its own texts
// (brameDor.Resources.Forms.frmAbout) are hidden and their table is not in the source, so none is shown.
using System.Windows.Forms;

namespace brameDor
{
    internal partial class frmAbout : Form
    {
        private Label lblVersion;

        public frmAbout()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblVersion = new Label();
            SuspendLayout();
            lblVersion.AutoSize = true;
            lblVersion.Location = new System.Drawing.Point(12, 12);
            lblVersion.Name = "lblVersion";
            lblVersion.Text = typeof(frmAbout).Assembly.GetName().Version.ToString();
            ClientSize = new System.Drawing.Size(300, 80);
            Controls.Add(lblVersion);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
