/*
 * A modal text-entry dialog that shows a formatted message about the given name and lets the user
 * edit it. The OK and Cancel buttons close it through their DialogResult, and Enter or Escape in
 * the text box do the same. The caller reads the edited text from GetDisplayText after closing.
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

namespace PortfolioCharts
{
    internal sealed partial class HistoryMeshDialog : MetroForm
    {
        private IContainer components;
        private beeTableLayoutPanel tableLayout;
        private PanelEx panelMain;
        private Label labelMessage;
        private TextBoxX textName;
        private ButtonX buttonOk;
        private ButtonX buttonCancel;

        public string GetDisplayText()
        {
            // Returns the text exactly as typed; only the initial value is trimmed.
            return textName.Text;
        }

        public HistoryMeshDialog(string name = "")
        {
            InitializeComponent();
            string text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
            if (File.Exists(text))
            {
                Icon = new Icon(text);
            }
            DialogResult = DialogResult.None;
            // The message trims only leading spaces while the box trims both ends, so " Alpha "
            // shows "Alpha " here but "Alpha" below.
            labelMessage.Text = string.Format(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.RenameStrategyText, name.TrimStart());
            textName.Text = name.Trim();
            textName.KeyUp += btnOkEventClose;
        }

        /// <summary>
        /// Other keys are ignored, and the dialog closes when the key is released.
        /// </summary>
        private void btnOkEventClose(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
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

        /// <summary>
        /// The table has three columns: the label and text box span all of rows 0 and 1, and OK and
        /// Cancel sit in columns 1 and 2 of row 2.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(HistoryMeshDialog));
            panelMain = new PanelEx();
            tableLayout = new beeTableLayoutPanel();
            labelMessage = new Label();
            textName = new TextBoxX();
            buttonOk = new ButtonX();
            buttonCancel = new ButtonX();
            panelMain.SuspendLayout();
            tableLayout.SuspendLayout();
            base.SuspendLayout();
            panelMain.CanvasColor = Color.Empty;
            panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelMain.Controls.Add(tableLayout);
            panelMain.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(panelMain, "panelMain");
            panelMain.Name = "panelMain";
            panelMain.Style.Alignment = StringAlignment.Center;
            panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelMain.Style.Border = eBorderType.SingleLine;
            panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelMain.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(tableLayout, "tableLayout");
            tableLayout.Controls.Add(labelMessage, 0, 0);
            tableLayout.Controls.Add(textName, 0, 1);
            tableLayout.Controls.Add(buttonOk, 1, 2);
            tableLayout.Controls.Add(buttonCancel, 2, 2);
            tableLayout.Name = "tableLayout";
            componentResourceManager.ApplyResources(labelMessage, "labelMessage");
            tableLayout.SetColumnSpan(labelMessage, 3);
            labelMessage.Name = "labelMessage";
            textName.BackColor = Color.White;
            textName.Border.Class = "TextBoxBorder";
            textName.Border.CornerType = eCornerType.Square;
            tableLayout.SetColumnSpan(textName, 3);
            textName.DisabledBackColor = Color.White;
            componentResourceManager.ApplyResources(textName, "textName");
            textName.ForeColor = Color.Black;
            textName.Name = "textName";
            textName.PreventEnterBeep = true;
            buttonOk.AccessibleRole = AccessibleRole.PushButton;
            buttonOk.DialogResult = DialogResult.OK;
            componentResourceManager.ApplyResources(buttonOk, "buttonOk");
            buttonOk.Name = "buttonOk";
            buttonOk.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            buttonCancel.DialogResult = DialogResult.Cancel;
            componentResourceManager.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(panelMain);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormRenameStrategy";
            panelMain.ResumeLayout(false);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
