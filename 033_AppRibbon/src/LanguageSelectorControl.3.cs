/*
 * Provides a user control for choosing the application language from a drop-down of every language
 * enumeration value. The constructor selects and remembers the current language;
 * ApplyLanguageSelection later stores the choice and asks for a restart only when it changed.
 */
namespace App.Ribbon
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using calneVo;

    using brameDor.Resources.Forms;

    using beeUI;

    using DevComponents.DotNetBar.Controls;

    internal sealed class LanguageSelectorControl : UserControl
    {
        /// <summary>
        /// Language current at construction, compared after applying to decide whether the restart
        /// message is shown.
        /// </summary>
        private LanguageSettings.Language previousSelection;

        private IContainer components;

        private Label lblHeader;

        private brameDor.Properties.Resources.ResourceHolder res = new brameDor.Properties.Resources.ResourceHolder();

        public LanguageSelectorControl()
        {
            this.InitializeComponent();

            // Clearing first leaves exactly the enumeration values in the list.
            this.res.cmbLanguages.Items.Clear();
            foreach (object item in Enum.GetValues(typeof(LanguageSettings.Language)))
            {
                this.res.cmbLanguages.Items.Add(item);
            }

            this.res.cmbLanguages.SelectedItem = LanguageSettings.CurrentLanguageID;

            this.previousSelection = LanguageSettings.CurrentLanguageID;
        }

        public void ApplyLanguageSelection()
        {
            // The cast needs a selected item; the constructor preselects the current language for
            // this.
            LanguageSettings.SetLanguage((LanguageSettings.Language)this.res.cmbLanguages.SelectedItem);

            // Reads the setting back after SetLanguage, so the message appears only if the stored
            // language actually changed.
            if (this.previousSelection != LanguageSettings.CurrentLanguageID)
            {
                beeDialogs.ShowTaskMessage(Common.MessagesClose(), Common.RestartToApply(), true);
            }
        }

        /// <summary>
        /// Odczyścić zasoby używane.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny być zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LanguageSelectorControl));
            this.res.tlpMain = new beeTableLayoutPanel();
            this.lblHeader = new Label();
            this.res.cmbLanguages = new ComboBoxEx();
            this.res.tlpMain.SuspendLayout();
            this.SuspendLayout();
            this.res.tlpMain.Tag = "_$tlpMain.Tag";
            resources.ApplyResources(this.res.tlpMain, "_$this.Images");
            this.res.tlpMain.Controls.Add(this.lblHeader, 1, 1);
            this.res.tlpMain.Controls.Add(this.res.cmbLanguages, 2, 1);
            this.res.tlpMain.Name = "_$tlpMain";
            resources.ApplyResources(this.lblHeader, "_$lblHeader");
            this.lblHeader.Name = "_$lblHeader";
            this.res.cmbLanguages.DisplayMember = "Text";
            resources.ApplyResources(this.res.cmbLanguages, "_$cmbLanguages.WatermarkText");
            this.res.cmbLanguages.DrawMode = DrawMode.OwnerDrawFixed;
            this.res.cmbLanguages.DropDownStyle = ComboBoxStyle.DropDownList;
            this.res.cmbLanguages.FormattingEnabled = true;
            this.res.cmbLanguages.Name = "_$cmbLanguages";
            this.res.cmbLanguages.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.res.tlpMain);
            this.DoubleBuffered = true;
            this.Name = "_$ctlLanguageSetup";
            this.res.tlpMain.ResumeLayout(false);
            this.res.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
