/*
 * Shows a modal dialog where the user picks a select-width value for one option, and the caller
 * reads the result through ReadDoubleValue. The constructor fills the input from the option's
 * current interval and limits it to that interval. OK is enabled only when the option has a
 * symbol.
 */
using System.ComponentModel;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using galdaLio.Options;

namespace App.OptionStrategyEditors
{
    internal sealed partial class OptionEditorForm: MetroForm
    {
        private IContainer components = null;
        private PanelEx panelExMainContainerPanel;
        private beeUI.beeTableLayoutPanel panelHeader;
        private Label LabelBid;
        private Label label1;
        private beeUI.beeDoubleInput InputOptionsSelectWidth;
        private ButtonX ButtonOK;
        private ButtonX ButtonCancel;

        public OptionEditorForm(Option currentOption)
        {
            InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Icon.ico");
            if(File.Exists(iconPath))
                Icon = new Icon(iconPath);
            // The label is blanked and OK disabled first, so a null option leaves a dialog that
            // cannot be confirmed.
            LabelBid.Text = string.Empty;
            ButtonOK.Enabled = false;
            if(currentOption == null)
                return;
            LabelBid.Text = currentOption.Name;
            InputOptionsSelectWidth.Value = SecuritiesUIHelper.GetOptionSelectWidthInterval(currentOption);
            // The starting interval is also the ceiling, so the user can only narrow it.
            InputOptionsSelectWidth.MaxValue = InputOptionsSelectWidth.Value;
            if(currentOption.Symbol != null)
            {
                // With a block size of 10, the minimum is 10 and each up/down step changes the
                // value by 10.
                InputOptionsSelectWidth.MinValue = currentOption.Symbol.OrdersQuantityBlockSize;
                InputOptionsSelectWidth.Increment = InputOptionsSelectWidth.MinValue;
                ButtonOK.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the current input value whichever button closed the dialog.
        /// </summary>
        public double ReadDoubleValue() => InputOptionsSelectWidth.Value;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code ==========================================================================

        /// <summary>
        /// The designer's Increment of 1 holds only when the option has no symbol.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionEditorForm));
            panelExMainContainerPanel = new DevComponents.DotNetBar.PanelEx();
            panelHeader = new beeUI.beeTableLayoutPanel();
            LabelBid = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            InputOptionsSelectWidth = new beeUI.beeDoubleInput();
            ButtonOK = new DevComponents.DotNetBar.ButtonX();
            ButtonCancel = new DevComponents.DotNetBar.ButtonX();
            panelExMainContainerPanel.SuspendLayout();
            panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)InputOptionsSelectWidth).BeginInit();
            SuspendLayout();
            // 
            // panelExMainContainerPanel
            // 
            panelExMainContainerPanel.CanvasColor = System.Drawing.Color.Empty;
            panelExMainContainerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelExMainContainerPanel.Controls.Add(panelHeader);
            panelExMainContainerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panelExMainContainerPanel, "panelExMainContainerPanel");
            panelExMainContainerPanel.Name = "panelExMainContainerPanel";
            panelExMainContainerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelExMainContainerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelExMainContainerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelExMainContainerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelExMainContainerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelExMainContainerPanel.Style.GradientAngle = 90;
            // 
            // panelHeader
            // 
            resources.ApplyResources(panelHeader, "panelHeader");
            panelHeader.Controls.Add(LabelBid, 0, 0);
            panelHeader.Controls.Add(label1, 0, 2);
            panelHeader.Controls.Add(InputOptionsSelectWidth, 1, 2);
            panelHeader.Controls.Add(ButtonOK, 1, 4);
            panelHeader.Controls.Add(ButtonCancel, 2, 4);
            panelHeader.Name = "panelHeader";
            // 
            // label_ContractID
            // 
            resources.ApplyResources(LabelBid, "label_ContractID");
            panelHeader.SetColumnSpan(LabelBid, 3);
            LabelBid.Name = "label_ContractID";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // InputOptionsSelectWidth
            // 
            InputOptionsSelectWidth.AllowEmptyState = false;
            InputOptionsSelectWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            InputOptionsSelectWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            panelHeader.SetColumnSpan(InputOptionsSelectWidth, 2);
            resources.ApplyResources(InputOptionsSelectWidth, "InputOptionsSelectWidth");
            InputOptionsSelectWidth.Increment = 1D;
            InputOptionsSelectWidth.Name = "InputOptionsSelectWidth";
            InputOptionsSelectWidth.ShowUpDown = true;
            InputOptionsSelectWidth.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // ButtonOK
            // 
            ButtonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(ButtonOK, "ButtonOK");
            ButtonOK.Name = "ButtonOK";
            ButtonOK.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // ButtonCancel
            // 
            ButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(ButtonCancel, "ButtonCancel");
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // OptionEditorForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelExMainContainerPanel);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmCustomFilterStrikes";
            panelExMainContainerPanel.ResumeLayout(false);
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)InputOptionsSelectWidth).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
