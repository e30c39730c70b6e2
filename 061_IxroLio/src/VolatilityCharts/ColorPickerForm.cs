// The two-colour dialog the comparison view opens (CtlHistoricalImpliedComparison.ChangeColors: the
// cross-hair colour and the secondary line colour); no file holds the form. Plainest form: each colour button shows
// its colour and picks a new one through beeUI's frmColorSelection; OK and Cancel close it. No texts.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VolatilityCharts
{
    internal partial class ColorPickerForm : Form
    {
        private FlowLayoutPanel layoutPanel;
        private Button primaryButton;
        private Button secondaryButton;
        private Button okButton;
        private Button cancelButton;

        internal ColorPickerForm()
        {
            InitializeComponent();
        }

        internal Color PrimaryColor { get => primaryButton.BackColor; set => primaryButton.BackColor = value; }

        internal Color SecondaryColor { get => secondaryButton.BackColor; set => secondaryButton.BackColor = value; }

        private void PickColor(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            button.BackColor = beeUI.frmColorSelection.GetColor(button.BackColor);
        }

        private void InitializeComponent()
        {
            layoutPanel = new FlowLayoutPanel();
            primaryButton = new Button();
            secondaryButton = new Button();
            okButton = new Button();
            cancelButton = new Button();
            layoutPanel.SuspendLayout();
            SuspendLayout();
            layoutPanel.Dock = DockStyle.Fill;
            layoutPanel.Controls.Add(primaryButton);
            layoutPanel.Controls.Add(secondaryButton);
            layoutPanel.Controls.Add(okButton);
            layoutPanel.Controls.Add(cancelButton);
            primaryButton.Click += PickColor;
            secondaryButton.Click += PickColor;
            okButton.DialogResult = DialogResult.OK;
            cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.Add(layoutPanel);
            layoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
