using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SymbolGrid
{
    internal sealed partial class DisclaimerForm
    {
        /// <summary>
        /// Holds designer-created components disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private global::beeUI.beeTableLayoutPanel layoutPanel;
        private global::System.Windows.Forms.Label titleLabel;
        private global::System.Windows.Forms.PictureBox logoPictureBox;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX agreeCheckBox;
        private global::DevComponents.DotNetBar.ButtonX closeButton;
        private global::System.Windows.Forms.Label disclaimerLabel;
        private global::System.Windows.Forms.LinkLabel supportLinkLabel;
        private global::DevComponents.DotNetBar.PanelEx panel;

        /// <summary>
        ///Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit dispose, not from finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(DisclaimerForm));
            layoutPanel = new global::beeUI.beeTableLayoutPanel();
            titleLabel = new global::System.Windows.Forms.Label();
            logoPictureBox = new global::System.Windows.Forms.PictureBox();
            agreeCheckBox = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            closeButton = new global::DevComponents.DotNetBar.ButtonX();
            disclaimerLabel = new global::System.Windows.Forms.Label();
            supportLinkLabel = new global::System.Windows.Forms.LinkLabel();
            panel = new global::DevComponents.DotNetBar.PanelEx();
            layoutPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)logoPictureBox).BeginInit();
            panel.SuspendLayout();
            SuspendLayout();

            GridAccessor.ႣႳ<System.Windows.Forms.Control>(layoutPanel, AtomicHelpers.Ⴄ(31, 64), 'Ǡ', 497);
            resources.ApplyResources(layoutPanel, BookSettingsPanel.DecodeText(5, 1855321102, null));
            layoutPanel.Controls.Add(titleLabel, 2, 1);
            layoutPanel.Controls.Add(logoPictureBox, 1, 1);
            layoutPanel.Controls.Add(agreeCheckBox, 1, 4);
            layoutPanel.Controls.Add(closeButton, 3, 4);
            layoutPanel.Controls.Add(disclaimerLabel, 2, 2);
            layoutPanel.Controls.Add(supportLinkLabel, 2, 3);
            layoutPanel.Name = BookSettingsPanel.DecodeText(3, 1855321096, null);

            resources.ApplyResources(titleLabel, IB.Resources.IB.Ⴗ(3, 1373077530, null, null));
            layoutPanel.SetColumnSpan(titleLabel, 3);
            titleLabel.Name = IB.Resources.IB.Ⴗ(3, 1373077530, null, null);

            resources.ApplyResources(logoPictureBox, StringDecoder.DecryptString('|', 399806157, null, 0));
            logoPictureBox.Name = StringDecoder.DecryptString('\u0094', 399806158, null, 3);
            logoPictureBox.TabStop = false;

            agreeCheckBox.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(agreeCheckBox, 2);
            resources.ApplyResources(agreeCheckBox, ContractReaders.Ⴐ(6, 1114227471, 3, null));
            agreeCheckBox.Name = ContractReaders.Ⴐ(5, 1114227468, 20, null);
            agreeCheckBox.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            closeButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(closeButton, CommandHelper.Ⴜ(2, 731005843, null));
            closeButton.Name = CommandHelper.Ⴜ(1, 731005840, null);
            closeButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            closeButton.Click += new global::System.EventHandler(OnCloseButtonClick);

            resources.ApplyResources(disclaimerLabel, StringDecoder.DecryptString('¡', 399806156, null, 5));
            layoutPanel.SetColumnSpan(disclaimerLabel, 3);
            disclaimerLabel.Name = StringDecoder.DecryptString('\u001C', 399806159, null, 6);

            supportLinkLabel.ActiveLinkColor = IB.FrmDisclaimer.Ⴍ(898, 999);
            resources.ApplyResources(supportLinkLabel, ContractReaders.Ⴐ(2, 1114228166, 30, null));
            layoutPanel.SetColumnSpan(supportLinkLabel, 3);
            GridAccessor.ႨႥ<System.Windows.Forms.LinkLabel>(supportLinkLabel, IB.FrmDisclaimer.Ⴍ(1001, 908), 931, 1021);
            supportLinkLabel.Name = ContractReaders.Ⴐ(3, 1114228167, 3, null);
            supportLinkLabel.TabStop = true;
            supportLinkLabel.VisitedLinkColor = global::System.Drawing.Color.White;
            supportLinkLabel.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnSupportLinkClicked);

            panel.CanvasColor = global::System.Drawing.SystemColors.Control;
            panel.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panel.Controls.Add(layoutPanel);
            panel.DisabledBackColor = global::System.Drawing.Color.Empty;
            resources.ApplyResources(panel, CommandHelper.Ⴜ(7, 731007651, null));
            panel.Name = CommandHelper.Ⴜ(1, 731007653, null);
            panel.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panel.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panel.Style.GradientAngle = 90;

            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, SerializationHelper.DecryptString(null, 3, 83101404));
            Controls.Add(panel);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = BookSettingsPanel.DecodeText(4, 1855321122, null);
            FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)logoPictureBox).EndInit();
            panel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
