/*
 * Shows a drop-down holding every value of the LanguageSettings.Language enum, with the current
 * language preselected. ApplyLanguage writes the chosen value back to LanguageSettings and shows a
 * notice only when it differs from the language captured at construction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Ribbon
{
    internal sealed class LanguageSelectorControl : UserControl
    {
        private IContainer components = null;

        /// <summary>
        /// Snapshot taken in the constructor and never updated afterward, so every ApplyLanguage
        /// call compares against the starting language.
        /// </summary>
        private LanguageSettings.Language currentLanguage;

        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private Label labelLanguage;
        private ComboBoxEx comboLanguage;

        public LanguageSelectorControl()
        {
            InitializeComponent();

            comboLanguage.Items.Clear();
            foreach (object language in Enum.GetValues(typeof(LanguageSettings.Language)))
            {
                comboLanguage.Items.Add(language);
            }

            // Selection works because the items added above are the enum values themselves, not
            // their display strings.
            comboLanguage.SelectedItem = LanguageSettings.CurrentLanguageID;
            currentLanguage = LanguageSettings.CurrentLanguageID;
        }

        public void ApplyLanguage()
        {
            LanguageSettings.CurrentLanguageID = (LanguageSettings.Language)comboLanguage.SelectedItem;

            // The setting is always written first, and this check only decides whether the notice
            // appears.
            if (currentLanguage == LanguageSettings.CurrentLanguageID)
                return;

            beeUI.beeDialogs.ShowTaskMessage(
                brameDor.Resources.Forms.Common.LanguageChangeMessage(),
                brameDor.Resources.Forms.Common.LanguageChangeCaption(),
                true,
                null);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LanguageSelectorControl));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.labelLanguage = new Label();
            this.comboLanguage = new ComboBoxEx();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.labelLanguage, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.comboLanguage, 2, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // comboLanguage
            // 
            this.comboLanguage.DisplayMember = "Text";
            resources.ApplyResources(this.comboLanguage, "comboLanguage");
            this.comboLanguage.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Style = eDotNetBarStyle.OfficeMobile2014;
            // 
            // LanguageSelectorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "LanguageSelectorControl";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
