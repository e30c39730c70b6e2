/*
 * A modal prompt for renaming a strategy: it shows the current name in a label and an editable
 * text box, and the caller reads the edited text from FocusedControl after it closes. OK and
 * Cancel buttons, or Enter and Escape in the text box, set the dialog result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace PortfolioCharts
{
    internal sealed class RenameStrategyDialog : MetroForm
    {
        private IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblPrompt;
        private ButtonX btnOk;
        private CashFlowSettingsPanel.ControlGroup editControls;

        public string FocusedControl
        {
            // Edits are returned as typed, without trimming.
            get { return editControls.TextBox.Text; }
        }

        public RenameStrategyDialog(string strategyName = "")
        {
            InitializeComponent();
            var s = Path.Combine(
                        AppDomain.CurrentDomain.BaseDirectory,
                        IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(
                            29, 692730843, strategyName, 5),
                        CorrelationPartControl.ResolveText(
                            6, null, 2, 659708952));
            // The icon is replaced only if the combined path exists.
            if (File.Exists(s))
            {
                Icon = new Icon(s);
            }
            DialogResult = DialogResult.None;
            lblPrompt.Text = string.Format(
                IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.LabelFormat(), strategyName.Trim());
            // The label and text box both get the trimmed name, so a name of only spaces shows as
            // empty.
            editControls.TextBox.Text = strategyName.Trim();
            editControls.TextBox.KeyUp += TextBox_KeyUp;
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape returns early, so the Enter check never runs for it.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            if (e.KeyCode == Keys.Enter)
            {
                DialogResult = DialogResult.OK;
                Close();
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
        /// Fills editControls' Panel, TextBox and Button, so it must run before the constructor
        /// uses them; the prompt and text box span three columns, with OK and Cancel in row 2.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RenameStrategyDialog));
            editControls.Panel = new PanelEx();
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            lblPrompt = new System.Windows.Forms.Label();
            editControls.TextBox = new TextBoxX();
            btnOk = new ButtonX();
            editControls.Button = new ButtonX();
            editControls.Panel.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();

            editControls.Panel.CanvasColor = Color.Empty;
            editControls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            editControls.Panel.Controls.Add(tableLayoutPanel);
            editControls.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(editControls.Panel, ItemPickerForm.LookUpString(null, 1379919317, null, 5));
            editControls.Panel.Name = ItemPickerForm.LookUpString(null, 1379919318, null, 6);
            editControls.Panel.Style.Alignment = StringAlignment.Center;
            editControls.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            editControls.Panel.Style.Border = eBorderType.SingleLine;
            editControls.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            editControls.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            editControls.Panel.Style.GradientAngle = 90;

            resources.ApplyResources(tableLayoutPanel, PortfolioRecord.DecodeString(null, 2, 491054637, '#'));
            tableLayoutPanel.Controls.Add(lblPrompt, 0, 0);
            tableLayoutPanel.Controls.Add(editControls.TextBox, 0, 1);
            tableLayoutPanel.Controls.Add(btnOk, 1, 2);
            tableLayoutPanel.Controls.Add(editControls.Button, 2, 2);
            tableLayoutPanel.Name = PortfolioRecord.DecodeString(null, 7, 491054632, 'Å');

            resources.ApplyResources(lblPrompt, CorrelationPartControl.ResolveText(3, null, 6, 659709106));
            tableLayoutPanel.SetColumnSpan(lblPrompt, 3);
            lblPrompt.Name = CorrelationPartControl.ResolveText(17, null, 1, 659709109);

            editControls.TextBox.BackColor = CashFlowSettingsPanel.MakeColor('ʐ', '˯');
            editControls.TextBox.Border.Class = PortfolioWorkspaceControl.LookupString(2016742467, 3, null, '\u0004');
            editControls.TextBox.Border.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(editControls.TextBox, 3);
            editControls.TextBox.DisabledBackColor = CashFlowSettingsPanel.MakeColor('Õ', 'ª');
            resources.ApplyResources(editControls.TextBox,
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(8, 1365470083, typeof(PortfolioSimulationWizard)));
            editControls.TextBox.ForeColor = GridFontHelper.GetTextColor(428, 'Ɛ');
            editControls.TextBox.Name =
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(6, 1365470093, typeof(BloombergImportRule));
            editControls.TextBox.PreventEnterBeep = true;

            btnOk.AccessibleRole = AccessibleRole.PushButton;
            btnOk.DialogResult = DialogResult.OK;
            resources.ApplyResources(btnOk, PortfolioWorkspaceControl.LookupString(2016742632, 6, null, 'Ô'));
            btnOk.Name = PortfolioWorkspaceControl.LookupString(2016742635, 5, null, 'Ï');
            btnOk.Style = eDotNetBarStyle.StyleManagerControlled;

            editControls.Button.AccessibleRole = AccessibleRole.PushButton;
            editControls.Button.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(editControls.Button,
                IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(28, 692730792, null, 8));
            editControls.Button.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(16, 692730792, null, 8);
            editControls.Button.Style = eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this, PortfolioWorkspaceControl.LookupString(2016743206, 1, null, '\u001B'));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(editControls.Panel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = PortfolioWorkspaceControl.LookupString(2016742311, 0, null, 'w');
            editControls.Panel.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
