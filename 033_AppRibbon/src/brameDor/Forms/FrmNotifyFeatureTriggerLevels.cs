/*
 * Shows a notice window with an icon, a picture, texts and a "don't show again" checkbox. The
 * constructor builds the controls through InitializeComponent, then adds the picture and loads
 * optional files from the Images folder beside the executable. It then replaces the texts with
 * looked-up messages. The button saves the checkbox state to a setting and closes the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Controls;

namespace brameDor.Forms
{
    public partial class FrmNotifyFeatureTriggerLevels : MetroForm
    {
        brameDor.Resources.UserControls.DataManager.ControlSet uc = new brameDor.Resources.UserControls.DataManager.ControlSet();

        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.PanelEx panel;

        private beeUI.beeTableLayoutPanel tableLayoutPanel1;

        private DevComponents.DotNetBar.ButtonX btnContinueWithoutPortfolio;

        public FrmNotifyFeatureTriggerLevels()
        {
              // This must run first, because it creates the uc controls and tableLayoutPanel1 that
              // the rest of the constructor uses.
              this.InitializeComponent();
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images");
            string background = Path.Combine(folder, "FeatureTriggerLevels.ico");

            // If the file is missing, this is skipped and the icon from the form resources stays
            // in place.
            if (File.Exists(background))
            {
                this.Icon = new Icon(background);
            }

            PictureBox pictureBoxBackg = new PictureBox(); ;
            pictureBoxBackg.Dock = DockStyle.Fill;
            pictureBoxBackg.SizeMode = PictureBoxSizeMode.CenterImage;
            var objPictureBoxBackg = pictureBoxBackg;
            uc.LogoPicture = objPictureBoxBackg;

            // The picture goes in column 0, row 1, beside the footer label that starts at column 1
            // of the same row.
            tableLayoutPanel1.Controls.Add(uc.LogoPicture, 0, 1);
            background = Path.Combine(folder, "FeatureTriggerLevels.png");
            if (File.Exists(background))
            {
                uc.LogoPicture.Image = Image.FromFile(background);
            }

            // These lookups overwrite the texts that ApplyResources set during
            // InitializeComponent.
            uc.DescriptionLabel.Text = App.Ribbon.MessageResources.LookupMessage();
            uc.FooterLabel.Text = App.Ribbon.MessageResources.LookupLabel();
            uc.TitleLabel.Text = App.Ribbon.MessageResources.LookupTitle();
            uc.OptOutCheckBox.Text = App.Ribbon.MessageResources.LookupText();


            btnContinueWithoutPortfolio.Click += BtnContinueWithoutPortfolio_Click;
        }

        private void BtnContinueWithoutPortfolio_Click(object sender, EventArgs e)
        {
            // An unchecked box writes false, so the setting follows the user's latest choice.
            beeSettings.brameDor.Misc.DontShowNewFeatureTriggerLevel = uc.OptOutCheckBox.Checked;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds nonvisual components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keys such as "uc.lblMessage1" must match the form's resource file, or ApplyResources
        /// sets nothing for that control. Layout stays suspended until every control is placed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmNotifyFeatureTriggerLevels));
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.uc.DescriptionLabel = new System.Windows.Forms.Label();
            this.uc.FooterLabel = new System.Windows.Forms.Label();
            this.uc.OptOutCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnContinueWithoutPortfolio = new DevComponents.DotNetBar.ButtonX();
            this.uc.TitleLabel = new System.Windows.Forms.Label();
            this.panel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.CanvasColor = System.Drawing.Color.Empty;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.tableLayoutPanel1);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            componentResourceManager.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            componentResourceManager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.uc.DescriptionLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.uc.FooterLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.uc.OptOutCheckBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnContinueWithoutPortfolio, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.uc.TitleLabel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // uc.DescriptionLabel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.uc.DescriptionLabel, 2);
            componentResourceManager.ApplyResources(this.uc.DescriptionLabel, "uc.lblMessage1");
            this.uc.DescriptionLabel.Name = "uc.lblMessage1";
            // 
            // uc.FooterLabel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.uc.FooterLabel, 2);
            componentResourceManager.ApplyResources(this.uc.FooterLabel, "uc.lblMessage2");
            this.uc.FooterLabel.Name = "uc.lblMessage2";
            // 
            // uc.OptOutCheckBox
            // 
            this.uc.OptOutCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.uc.OptOutCheckBox, 3);
            componentResourceManager.ApplyResources(this.uc.OptOutCheckBox, "uc.checkBoxDontShowAgain");
            this.uc.OptOutCheckBox.Name = "uc.checkBoxDontShowAgain";
            this.uc.OptOutCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnContinueWithoutPortfolio
            // 
            this.btnContinueWithoutPortfolio.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(this.btnContinueWithoutPortfolio, "btnContinueWithoutPortfolio");
            this.btnContinueWithoutPortfolio.Name = "btnContinueWithoutPortfolio";
            this.btnContinueWithoutPortfolio.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // uc.TitleLabel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.uc.TitleLabel, 4);
            componentResourceManager.ApplyResources(this.uc.TitleLabel, "uc.btnPortfolioScheme");
            this.uc.TitleLabel.Name = "uc.btnPortfolioScheme";
            // 
            // FrmNotifyFeatureTriggerLevels
            // 
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNotifyFeatureTriggerLevels";
            this.panel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string Ⴜ(int id, object unused, int salt, object unused2)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, object unused, int salt, object unused2)
        {
            return string.Empty;
        }

        internal static string GetText(int id, object unused, int salt, object unused2)
        {
            return string.Empty;
        }

        internal static string GetResourceString(int id, object unused, int salt, object unused2)
        {
            return string.Empty;
        }
    }
}
