/*
 * Shows a modal dialog that collects a masked password. The text box's content is read and set
 * through Password. Enter in the box or the OK button closes with OK, and the Cancel button closes
 * with Cancel. The constructor builds the controls and sets the window icon only when the icon
 * file exists. When the form is shown, it enlarges the client area to a minimum size.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace jallaLix
{
    public partial class frmScriptPassword : MetroForm
    {
        /// <summary>
        /// Reads and writes the text box directly, so a value assigned before showing appears
        /// prefilled.
        /// </summary>
        public string Password
        {
            get
            {
                return txtGroupName.Text;
            }
            set
            {
                txtGroupName.Text = value;
            }
        }

        public frmScriptPassword()
        {
            InitializeComponent();
            string iconPath = Path.Combine(GetDomainDirectory(AppDomain.CurrentDomain), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(17, 7, 1311665047), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 8, 1659750227));
            // If the file is missing, the form keeps its default icon and nothing throws.
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);
        }

        /// <summary>
        /// KeyUp, not KeyDown, so the Enter press ends the dialog after the key is released;
        /// Cancel ends the dialog with a cancel result.
        /// </summary>
        private void txtGroupName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Cancel)
                DialogResult = DialogResult.Cancel;
            else if (e.KeyCode == Keys.Enter)
                DialogResult = DialogResult.OK;
        }

        private void frmScriptPassword_Shown(object sender, EventArgs e)
        {
            // For example, the designer's 364x82 becomes 370x110, while a larger size from font
            // scaling is kept.
            int width = Math.Max(ClientSize.Width, 370);
            // These minimums apply to the client area.
            int height = Math.Max(ClientSize.Height, 110);
            ClientSize = new Size(width, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout grid has 8-pixel border rows and columns. The box spans three columns beside
        /// the label, and the buttons sit on row 3.
        /// </summary>
        private void InitializeComponent()
        {
            lblcbGroupName = new Label();
            btnOK = new ButtonX();
            btnCancel = new ButtonX();
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            txtGroupName = new TextBoxX();
            panelEx1 = new PanelEx();
            tableLayoutPanel.SuspendLayout();
            panelEx1.SuspendLayout();
            SuspendLayout();

            lblcbGroupName.AutoSize = true;
            lblcbGroupName.Dock = DockStyle.Fill;
            lblcbGroupName.Location = new Point(3, 8);
            lblcbGroupName.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 5, 1311664935);
            lblcbGroupName.Size = new Size(94, 26);
            lblcbGroupName.TabIndex = 0;
            lblcbGroupName.Text = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(10, 5, 1659750161);
            lblcbGroupName.TextAlign = ContentAlignment.MiddleRight;

            btnOK.AccessibleRole = AccessibleRole.PushButton;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Dock = DockStyle.Fill;
            btnOK.Location = new Point(159, 49);
            btnOK.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 5, 1311664949);
            btnOK.Size = new Size(94, 22);
            btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            btnOK.TabIndex = 2;
            btnOK.Text = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(0, 0, 1659750121);

            btnCancel.AccessibleRole = AccessibleRole.PushButton;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Fill;
            btnCancel.Location = new Point(259, 49);
            btnCancel.Name = global::IndicatorSerialization.LookupException.LookupString(1351681105, 8, null);
            btnCancel.Size = new Size(94, 22);
            btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            btnCancel.TabIndex = 3;
            btnCancel.Text = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(6, 4, 1311665126);

            tableLayoutPanel.BackColor = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('ö', 189);
            tableLayoutPanel.ColumnCount = 5;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            tableLayoutPanel.Controls.Add(lblcbGroupName, 0, 1);
            tableLayoutPanel.Controls.Add(btnOK, 2, 3);
            tableLayoutPanel.Controls.Add(btnCancel, 3, 3);
            tableLayoutPanel.Controls.Add(txtGroupName, 1, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(6, 6, 1311664922);
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tableLayoutPanel.Size = new Size(364, 82);
            tableLayoutPanel.TabIndex = 5;

            txtGroupName.Border.Class = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(10, 8, 1311665123);
            txtGroupName.Border.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(txtGroupName, 3);
            txtGroupName.Dock = DockStyle.Fill;
            txtGroupName.Location = new Point(103, 11);
            txtGroupName.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(13, 4, 1659750339);
            txtGroupName.PasswordChar = '●';
            txtGroupName.PreventEnterBeep = true;
            txtGroupName.Size = new Size(250, 22);
            txtGroupName.TabIndex = 1;
            txtGroupName.KeyUp += txtGroupName_KeyUp;

            panelEx1.CanvasColor = SystemColors.Control;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(tableLayoutPanel);
            panelEx1.DisabledBackColor = Color.Empty;
            panelEx1.Dock = DockStyle.Fill;
            panelEx1.Location = new Point(0, 0);
            panelEx1.Name = global::IndicatorSerialization.LookupException.LookupString(1351681106, 6, null);
            panelEx1.Size = new Size(364, 82);
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 5;

            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(364, 82);
            Controls.Add(panelEx1);
            DoubleBuffered = true;
            Font = new Font(global::IndicatorSerialization.LookupException.LookupString(1351681094, 3, null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846929, null);
            StartPosition = FormStartPosition.CenterScreen;
            Text = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630846927, null);
            Shown += frmScriptPassword_Shown;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
