// The designer step InitializeComponent of the full-auto order notice, which no
// designer file holds; written from the fields frmFullAutoOrderNotification.cs declares (and the parts it keeps in
// Resources.ctlBasket.ControlGroup) and the handlers it holds (OK button, Load, FormClosing). A table of two columns: the icon beside
// the title, caption and outcome labels, then the information and time labels, the "don't show again" box and the OK button.
// The designer's texts are encoded (not in the source), so the labels start empty.
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace IxroLio.Strategy.Forms.Basket
{
    public partial class frmFullAutoOrderNotification
    {
        private void InitializeComponent()
        {
            controlGroup.Components = new System.ComponentModel.Container();
            tableLayoutPanel = new beeTableLayoutPanel();
            controlGroup.IconBox = new PictureBox();
            controlGroup.TitleLabel = new Label();
            controlGroup.CaptionLabel = new Label();
            controlGroup.ValueLabel = new Label();
            lblInfo = new Label();
            lblTime = new Label();
            chkDontShowAgain = new CheckBoxX();
            btnOk = new ButtonX();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)controlGroup.IconBox).BeginInit();
            SuspendLayout();
            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 64F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowCount = 7;
            for (int row = 0; row < 7; row++)
                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel.Controls.Add(controlGroup.IconBox, 0, 0);
            tableLayoutPanel.SetRowSpan(controlGroup.IconBox, 3);
            tableLayoutPanel.Controls.Add(controlGroup.TitleLabel, 1, 0);
            tableLayoutPanel.Controls.Add(controlGroup.CaptionLabel, 1, 1);
            tableLayoutPanel.Controls.Add(controlGroup.ValueLabel, 1, 2);
            tableLayoutPanel.Controls.Add(lblInfo, 1, 3);
            tableLayoutPanel.Controls.Add(lblTime, 1, 4);
            tableLayoutPanel.Controls.Add(chkDontShowAgain, 1, 5);
            tableLayoutPanel.Controls.Add(btnOk, 1, 6);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            // IconBox
            controlGroup.IconBox.Size = new Size(48, 48);
            controlGroup.IconBox.SizeMode = PictureBoxSizeMode.Zoom;
            // labels
            controlGroup.TitleLabel.AutoSize = true;
            controlGroup.TitleLabel.Font = new Font(Font, FontStyle.Bold);
            controlGroup.CaptionLabel.AutoSize = true;
            controlGroup.ValueLabel.AutoSize = true;
            lblInfo.AutoSize = true;
            lblInfo.Name = "lblInfo";
            lblTime.AutoSize = true;
            lblTime.Name = "lblTime";
            // chkDontShowAgain
            chkDontShowAgain.AutoSize = true;
            chkDontShowAgain.Name = "chkDontShowAgain";
            // btnOk
            btnOk.Anchor = AnchorStyles.Right;
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.Click += btnOk_Click;
            // frmFullAutoOrderNotification
            AcceptButton = btnOk;
            ClientSize = new Size(600, 250);
            Controls.Add(tableLayoutPanel);
            Name = "frmFullAutoOrderNotification";
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmFullAutoOrderNotification_Load;
            FormClosing += frmFullAutoOrderNotification_FormClosing;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)controlGroup.IconBox).EndInit();
            ResumeLayout(false);
        }
    }
}
