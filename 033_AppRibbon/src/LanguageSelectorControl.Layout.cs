/*
 * Lets the user pick an interface language from a combo box filled with every value of
 * LanguageSettings.Language. The constructor builds the controls, fills the list, preselects the
 * current language and records it. ValidateLanguage later saves the choice and asks about
 * restarting if the current language then differs from the recorded one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;

using calneVo;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class LanguageSelectorControl : UserControl
    {
        #region Languages
        private LanguageSettings.Language originalLanguage;
        private IContainer components;
        private beeTableLayoutPanel mainLayout;
        private Label languageLabel;
        /// <summary>
        /// Created during field initialization, before the constructor runs InitializeComponent,
        /// which assigns its ComboBox.
        /// </summary>
        private brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ComboBoxHolder languageCombo = new brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ComboBoxHolder();
        #endregion
        public LanguageSelectorControl()
        {
            InitializeComponent();

            languageCombo.ComboBox.Items.Clear();
            foreach (var lang in Enum.GetValues(typeof(LanguageSettings.Language)))
                languageCombo.ComboBox.Items.Add(lang);
            // The items are boxed enum values, so the current language matches its item by value.
            languageCombo.ComboBox.SelectedItem = LanguageSettings.CurrentLanguageID;

            originalLanguage = LanguageSettings.CurrentLanguageID;
        }

        public void ValidateLanguage()
        {
            LanguageSettings.SaveUserLanguage((LanguageSettings.Language)languageCombo.ComboBox.SelectedItem);
            // Compares against the language recorded when the control was built, so the restart
            // prompt appears only when the language has actually changed.
            if (originalLanguage != LanguageSettings.CurrentLanguageID)
                beeDialogs.ShowTaskMessage(
                    "Restart", "Changes will take effect at the next program start. Do you want to quit and restart?", true, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LanguageSelectorControl));
            this.mainLayout = new beeTableLayoutPanel();
            this.languageLabel = new Label();
            languageCombo.ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.mainLayout.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.mainLayout, "tlpnlMain");
            this.mainLayout.Controls.Add(this.languageLabel, 1, 1);
            this.mainLayout.Controls.Add(languageCombo.ComboBox, 2, 1);
            this.mainLayout.Name = "tlpnlMain";
            resources.ApplyResources(this.languageLabel, "lblLanguage");
            this.languageLabel.Name = "lblLanguage";
            resources.ApplyResources(languageCombo.ComboBox, "cmbLanguage");
            languageCombo.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            languageCombo.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            languageCombo.ComboBox.FormattingEnabled = true;
            languageCombo.ComboBox.Name = "cmbLanguage";
            languageCombo.ComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.mainLayout);
            this.DoubleBuffered = true;
            base.Name = "ctlLanguageSelection";
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            base.ResumeLayout(false);
        }   

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetTempFileOrTag()
        {
            return string.Empty;
        }
    }
}
