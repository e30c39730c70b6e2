/*
 * Shows a small dialog that collects symbol search text from the user. The constructor builds the
 * controls, loads an optional icon and wires the OK handler. Key presses in the text box either
 * move focus to OK or cancel the dialog. OK closes only when the box holds text, while the Cancel
 * button closes through its own DialogResult. The caller checks DialogResult and then reads the
 * text through GetCaption.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace App.Streaming
{
    internal sealed class SymbolSearchForm : MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx frmSearch;
        private beeUI.beeTableLayoutPanel tblSearchArea;
        private System.Windows.Forms.Label lblInstructionsSymbol;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSearch;
        private DevComponents.DotNetBar.ButtonX cmdOK;
        private DevComponents.DotNetBar.ButtonX cmdCancel;

        public SymbolSearchForm()
        {
            InitializeComponent();
            // The icon is read from an Images folder beside the executable; if the file is
            // missing, the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "app.ico");
            if (File.Exists(iconPath))
            {
                base.Icon = new System.Drawing.Icon(iconPath);
            }

            base.DialogResult = DialogResult.None;
            // cmdOK has no DialogResult of its own, so only this handler decides whether OK closes
            // the form.
            cmdOK.Click += cmdOK_Click;
        }

        public string GetCaption()
        {
            // Returns the raw box contents, untrimmed, so callers should read it only after an OK
            // result.
            return txtSearch.Text;
        }

        private void frmSymbolSelection_KeyUp(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;

            switch (keyCode)
            {
                // Enter only moves focus to the OK button and never closes the dialog by
                // itself.
                case Keys.Return:
                    e.Handled = true;
                    cmdOK.Focus();
                    break;
                // Escape gives the same Cancel result as the Cancel button.
                case Keys.Escape:
                    e.Handled = true;
                    base.DialogResult = DialogResult.Cancel;
                    base.Close();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.frmSearch = new DevComponents.DotNetBar.PanelEx();
            this.tblSearchArea = new beeUI.beeTableLayoutPanel();
            this.lblInstructionsSymbol = new System.Windows.Forms.Label();
            this.txtSearch = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cmdOK = new DevComponents.DotNetBar.ButtonX();
            this.cmdCancel = new DevComponents.DotNetBar.ButtonX();
            this.frmSearch.SuspendLayout();
            this.tblSearchArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // frmSearch
            // 
            this.frmSearch.CanvasColor = System.Drawing.Color.Empty;
            this.frmSearch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.frmSearch.Controls.Add(this.tblSearchArea);
            this.frmSearch.DisabledBackColor = System.Drawing.Color.Empty;
            this.frmSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmSearch.Location = new System.Drawing.Point(0, 0);
            this.frmSearch.Name = "frmSearch";
            this.frmSearch.Size = new System.Drawing.Size(364, 70);
            this.frmSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.frmSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.frmSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.frmSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.frmSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.frmSearch.Style.GradientAngle = 90;
            this.frmSearch.TabIndex = 0;
            // 
            // tblSearchArea
            // 
            this.tblSearchArea.ColumnCount = 4;
            this.tblSearchArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblSearchArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSearchArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblSearchArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblSearchArea.Controls.Add(this.lblInstructionsSymbol, 0, 1);
            this.tblSearchArea.Controls.Add(this.txtSearch, 1, 1);
            this.tblSearchArea.Controls.Add(this.cmdOK, 2, 3);
            this.tblSearchArea.Controls.Add(this.cmdCancel, 3, 3);
            this.tblSearchArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSearchArea.Location = new System.Drawing.Point(0, 0);
            this.tblSearchArea.Name = "tblSearchArea";
            this.tblSearchArea.RowCount = 4;
            this.tblSearchArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblSearchArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblSearchArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSearchArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblSearchArea.Size = new System.Drawing.Size(364, 70);
            this.tblSearchArea.TabIndex = 0;
            // 
            // lblInstructionsSymbol
            // 
            this.lblInstructionsSymbol.AutoSize = true;
            this.lblInstructionsSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstructionsSymbol.Location = new System.Drawing.Point(3, 8);
            this.lblInstructionsSymbol.Name = "lblInstructionsSymbol";
            this.lblInstructionsSymbol.Size = new System.Drawing.Size(94, 28);
            this.lblInstructionsSymbol.TabIndex = 0;
            this.lblInstructionsSymbol.Text = "Enter at least the first 3 characters of symbol";
            this.lblInstructionsSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSearch
            // 
            this.txtSearch.Border.Class = "TextBoxBorder";
            this.txtSearch.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tblSearchArea.SetColumnSpan(this.txtSearch, 3);
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(103, 11);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.PreventEnterBeep = true;
            this.txtSearch.Size = new System.Drawing.Size(258, 22);
            this.txtSearch.TabIndex = 10;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSymbolSelection_KeyUp);
            // 
            // cmdOK
            // 
            this.cmdOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdOK.Location = new System.Drawing.Point(167, 45);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(94, 22);
            this.cmdOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmdOK.TabIndex = 20;
            this.cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancel.Location = new System.Drawing.Point(267, 45);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(94, 22);
            this.cmdCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmdCancel.TabIndex = 30;
            this.cmdCancel.Text = "Cancel";
            // 
            // SymbolSearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 70);
            this.Controls.Add(this.frmSearch);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSymbolSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Symbol Search";
            this.frmSearch.ResumeLayout(false);
            this.tblSearchArea.ResumeLayout(false);
            this.tblSearchArea.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Wired to the OK button. It closes with OK only when the search box holds text; on
        /// empty text the dialog stays open and focus goes back to the box.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only text such as "   " counts as non-empty here and closes the dialog
            // with OK.
            if (!string.IsNullOrEmpty(txtSearch.Text))
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
                return;
            }
            txtSearch.Focus();
        }
    }
}
