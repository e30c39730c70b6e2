/*
 * Modal dialog that asks for a symbol filter and exposes the typed text through InputText. The
 * constructor builds the controls, loads an icon if one is present, and wires the OK click. OK
 * closes the dialog with DialogResult.OK only when the text box is non-empty. The Cancel button
 * and the Escape key close it with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using beeUI;

namespace App.SymbolSelection
{
    internal sealed class BalanceDialog : MetroForm
    {
        private IContainer components = null;
        private PanelEx panelFormContainer;
        private beeTableLayoutPanel tableLayoutPanel;
        private Label lblInstructions;
        private TextBoxX txtSymbolFilter;
        private ButtonX btnOK;
        private ButtonX btnCancel;

        public string InputText => txtSymbolFilter.Text;

        public BalanceDialog()
        {
            InitializeComponent();
            // The icon file is optional: if it is missing from the application folder, the form
            // keeps its default icon.
            string text = AppDomain.CurrentDomain.BaseDirectory + ControlUtilities.DecodeText(5, 1392414099, null) + ControlUtilities.DecodeTextCached(5, null, 498817687);
            if (File.Exists(text))
            {
                Icon = new Icon(text);
            }
            DialogResult = DialogResult.None;
            btnOK.Click += btnOK_Click;
        }

        private void frmSymbolSelection_KeyUp(object sender, KeyEventArgs e)
        {
            Keys val = e.KeyCode;
            if (val == Keys.Enter)
            {
                e.Handled = true;
                // Enter does not confirm the dialog directly; it only moves focus to the OK
                // button.
                btnOK.Focus();
            }
            else if (val == Keys.Escape)
            {
                e.Handled = true;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty filter keeps the dialog open and puts focus back in the text box, so an OK
            // result always comes with a non-empty filter.
            if (string.IsNullOrEmpty(txtSymbolFilter.Text))
            {
                txtSymbolFilter.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(isDisposing);
        }

        private void InitializeComponent()
        {
            panelFormContainer = new PanelEx();
            tableLayoutPanel = new beeTableLayoutPanel();
            lblInstructions = new Label();
            txtSymbolFilter = new TextBoxX();
            btnOK = new ButtonX();
            btnCancel = new ButtonX();
            panelFormContainer.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            panelFormContainer.CanvasColor = Color.Empty;
            panelFormContainer.ColorSchemeStyle = (eDotNetBarStyle)9;
            panelFormContainer.Controls.Add(tableLayoutPanel);
            panelFormContainer.DisabledBackColor = Color.Empty;
            panelFormContainer.Dock = DockStyle.Fill;
            panelFormContainer.Location = new Point(0, 0);
            panelFormContainer.Name = "panelFormContainer";
            panelFormContainer.Size = new Size(364, 70);
            panelFormContainer.Style.Alignment = StringAlignment.Center;
            panelFormContainer.Style.BackColor1.ColorSchemePart = (eColorSchemePart)51;
            panelFormContainer.Style.Border = (eBorderType)1;
            panelFormContainer.Style.BorderColor.ColorSchemePart = (eColorSchemePart)53;
            panelFormContainer.Style.ForeColor.ColorSchemePart = (eColorSchemePart)54;
            panelFormContainer.Style.GradientAngle = 90;
            panelFormContainer.TabIndex = 0;
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanel.Controls.Add(lblInstructions, 0, 1);
            tableLayoutPanel.Controls.Add(txtSymbolFilter, 1, 1);
            tableLayoutPanel.Controls.Add(btnOK, 2, 3);
            tableLayoutPanel.Controls.Add(btnCancel, 3, 3);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            tableLayoutPanel.Size = new Size(364, 70);
            tableLayoutPanel.TabIndex = 0;
            lblInstructions.AutoSize = true;
            lblInstructions.Dock = DockStyle.Fill;
            lblInstructions.Location = new Point(3, 8);
            lblInstructions.Name = "lblInstructions";
            lblInstructions.Size = new Size(94, 28);
            lblInstructions.TabIndex = 0;
            lblInstructions.Text = " Matching symbols:";
            lblInstructions.TextAlign = ContentAlignment.MiddleRight;
            txtSymbolFilter.Border.Class = WaitForm.DecodeCachedName(1220341928, 7, 10);
            txtSymbolFilter.Border.CornerType = (eCornerType)1;
            tableLayoutPanel.SetColumnSpan(txtSymbolFilter, 3);
            txtSymbolFilter.Dock = DockStyle.Fill;
            txtSymbolFilter.Location = new Point(103, 11);
            txtSymbolFilter.Name = "txtSymbolFilter";
            txtSymbolFilter.PreventEnterBeep = true;
            txtSymbolFilter.Size = new Size(258, 22);
            txtSymbolFilter.TabIndex = 10;
            txtSymbolFilter.KeyUp += new KeyEventHandler(frmSymbolSelection_KeyUp);
            btnOK.AccessibleRole = AccessibleRole.PushButton;
            btnOK.Dock = DockStyle.Fill;
            btnOK.Location = new Point(167, 45);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(94, 22);
            btnOK.Style = (eDotNetBarStyle)9;
            btnOK.TabIndex = 20;
            btnOK.Text = "OK";
            btnCancel.AccessibleRole = AccessibleRole.PushButton;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Fill;
            btnCancel.Location = new Point(267, 45);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(94, 22);
            btnCancel.Style = (eDotNetBarStyle)9;
            btnCancel.TabIndex = 30;
            btnCancel.Text = "Cancel";
            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(364, 70);
            Controls.Add(panelFormContainer);
            DoubleBuffered = true;
            Font = new Font(AccountDetailsPanel.DecodeString(30, typeof(Checks), 213688625, 1), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSymbolSelection";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select Symbol";
            panelFormContainer.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
