/*
 * Provides a login panel whose single input is a language combo box listing five culture codes.
 * The constructor fills the list and preselects the entry matching the stored realm setting.
 * ValidateLoginParameters may be called from any thread: it moves onto the UI thread, reads the
 * selection into the two fields behind Realm and Language, and saves the realm back to settings.
 * Enter and Escape in the combo box raise the base continue and cancel events.
 */
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TelvaLio;
using System.Globalization;
using TelvaLio.Data.Neere;
using calneVo;
using beeUI;
using DataFeed;

namespace TelvaLio
{
    public class CtlLogin : LoginControl
    {
        /// <summary>
        /// Both start as empty strings and are filled only by ValidateLoginParameters, so Realm and
        /// Language return empty until it has run.
        /// </summary>
        private ThreadSafeObject<string> savedRealm;
        private ThreadSafeObject<string> savedLanguage;

        private IContainer components;
        private Label lblLanguage;
        private beeUI.beeTableLayoutPanel loginTablePanel;
        private ComboBoxEx cmbLanguage;

        public string Realm 
        {
            get { return savedRealm.Value; }
        }

        public string Language
        {
            get { return savedLanguage.Value; }
        }

        public CtlLogin()
            : base()
        {
            this.savedRealm = new ThreadSafeObject<string>(string.Empty);
            this.savedLanguage = new ThreadSafeObject<string>(string.Empty);
            InitializeComponent();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Creating the handle now lets InvokeRequired report true for calls from worker
            // threads; without a handle it reports false, and ValidateLoginParameters would read
            // the controls off the UI thread.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            IntPtr handle = Handle;

            cmbLanguage.Items.Clear();
            cmbLanguage.Items.Add(new ComboItem("Nederlands", "nl-NL"));
            cmbLanguage.Items.Add(new ComboItem("English", "en-GB"));
            cmbLanguage.Items.Add(new ComboItem("Français", "fr-FR"));
            cmbLanguage.Items.Add(new ComboItem("Deutsch", "de-DE"));
            cmbLanguage.Items.Add(new ComboItem("Dansk", "da-DK"));

            // Selects the item whose code equals the stored realm; an empty or unknown value
            // leaves nothing selected, so the getters fall back to the current UI culture.
            SelectLanguage(RalvezoSettings.Default.Realm);

            this.cmbLanguage.KeyUp += CmbLanguage_KeyUp;
        }
        public override bool ValidateLoginParameters()
        {
            bool isValid = false;
            string realm = string.Empty;

            try
            {
                if (this.InvokeRequired)
                {
                    // blocking call is okay here since it's done from another thread.
                    this.Invoke(new MethodInvoker(delegate()
                        {
                            isValid = ValidateLoginParameters();
                        }));
                    return isValid;
                }

                realm = GetSelectedRealm();

                savedRealm.Value = GetSelectedLanguageCode();
                savedLanguage.Value = realm;

                // Persisting the realm lets the next constructor call preselect the same entry.
                RalvezoSettings.Default.Realm = realm;
                RalvezoSettings.Default.Save();

            }
            catch (Exception e)
            {
                // Failures while reading or saving are logged here rather than propagated to the
                // caller.
                Logger.StreamLogger.Error(e);
            }

            return true;
        }

        private string GetSelectedLanguageCode()
        {
            ComboItem comboItem = cmbLanguage.SelectedItem as ComboItem;
            if (comboItem != null)
            {
                if (comboItem.Value == null)
                {
                    return CultureInfo.CurrentUICulture.EnglishName;
                }

                string language = comboItem.Value as string;

                if (string.IsNullOrEmpty(language))
                    return CultureInfo.CurrentUICulture.EnglishName;

                // Codes ending in an uppercase E collapse to "Neutral": "de-DE" gives "Neutral",
                // while "fr-FR" and "en-GB" come back unchanged.
                if (language.EndsWith("E"))
                    language = "Neutral";

                return language;
            }

            // With no selection, the UI culture's English display name is returned instead of a
            // code.
            return CultureInfo.CurrentUICulture.EnglishName;
        }

        private string GetSelectedRealm()
        {
            ComboItem comboItem = cmbLanguage.SelectedItem as ComboItem;

            if (comboItem != null)
            {
                string realm = comboItem.Value as string;

                if (string.IsNullOrEmpty(realm))
                {
                    // Falls back to the UI culture's two-letter code, such as "nl", rather than a
                    // full code like "nl-NL".
                    return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                }

                return realm;
            }

            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }

        private void SelectLanguage(string language)
        {
            if (string.IsNullOrEmpty(language))
                return;

            int realmIndex = -1;

            // Performs a linear, case-sensitive search on each item's code and skips entries
            // without a string code.
            for (int i = 0; i < cmbLanguage.Items.Count; i++)
            {
                ComboItem comboItem = cmbLanguage.Items[i] as ComboItem;

                if (comboItem != null)
                {
                    string realm = comboItem.Value as string;
                    if (string.IsNullOrEmpty(realm))
                        continue;

                    if (realm == language)
                    {
                        realmIndex = i;
                        break;
                    }
                }
            }

            // With no match, the current selection is left as it was.
            if (realmIndex >= 0)
                cmbLanguage.SelectedIndex = realmIndex;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components only on an explicit dispose, not from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlLogin));
            this.loginTablePanel = new beeUI.beeTableLayoutPanel();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.loginTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // loginTablePanel
            // 
            resources.ApplyResources(this.loginTablePanel, "loginTablePanel");
            this.loginTablePanel.Controls.Add(this.lblLanguage, 0, 0);
            this.loginTablePanel.Controls.Add(this.cmbLanguage, 1, 0);
            this.loginTablePanel.Name = "loginTablePanel";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // cmbLanguage
            // 
            this.loginTablePanel.SetColumnSpan(this.cmbLanguage, 4);
            this.cmbLanguage.DisplayMember = "Text";
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // CtlLogin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.loginTablePanel);
            this.Name = "CtlLogin";
            this.loginTablePanel.ResumeLayout(false);
            this.loginTablePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private void CmbLanguage_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter continues the login and Escape cancels it; any other key is ignored.
            if (e.KeyCode == Keys.Enter)
            {
                base.RaiseOnContinue();
            }

            if (e.KeyCode == Keys.Escape)
            {
                base.RaiseOnCancel();
            }
        }
    }
}
