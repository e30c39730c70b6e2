/*
 * Lets the user pick a language from every value of the LanguageSettings.Language enum and applies
 * the choice. The constructor builds the controls, fills the drop-down and remembers the language
 * in effect at that moment. ApplyLanguageChange must be called after the user has chosen. It
 * stores the chosen language and shows a message when the resulting language differs from the
 * remembered one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using calneVo;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Ribbon
{
    internal sealed partial class LanguageSettingsPanel : UserControl
    {
        /// <summary>
        /// Set once in the constructor, before any call to ApplyLanguageChange, and used only for
        /// that comparison.
        /// </summary>
        private LanguageSettings.Language originalLanguage;
        private IContainer components;
        private RibbonOverSpreadWatchlist.LayoutControls layout;
        public LanguageSettingsPanel()
        {
            InitializeComponent();
            // Clearing first leaves exactly the enum values, in enum order, in the list.
            layout.ComboSelector.Items.Clear();
            foreach (var language in Enum.GetValues(typeof(LanguageSettings.Language)))
            {
                layout.ComboSelector.Items.Add(language);
            }
            layout.ComboSelector.SelectedItem = LanguageSettings.CurrentLanguageID;
            originalLanguage = LanguageSettings.CurrentLanguageID;
        }
        public void ApplyLanguageChange()
        {
            FrmSettings.SetCurrentLanguage((LanguageSettings.Language)layout.ComboSelector.SelectedItem, 661, '˾');
            // Reads the language back after setting it, so the message appears only when the new
            // value differs from the one at construction.
            if (originalLanguage != RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(961, 'ϝ'))
            {
                beeDialogs.ShowTaskMessage(Common.GetTitleText(), Common.GetPromptText(), true, null);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LanguageSettingsPanel));
            layout.TableLayout = new beeTableLayoutPanel();
            layout.StatusLabel = new Label();
            layout.ComboSelector = new ComboBoxEx();
            brameDor.frmAbout.PrepareControl(layout.TableLayout, 149, 175);
            MainWindowWorkspace.HideControl(this, 546, 'ɤ');
            RibbonWatchlist.SetControlBackColor(layout.TableLayout, DataManager.ChooseColor(830, 798), 'Ƒ', 493);
            resources.ApplyResources(layout.TableLayout, ThemeSelectorControl.ResolveText('ø', 17, 387665506, 8));
            BinaryStreamExtensions.AddToTableLayout(layout.TableLayout.Controls, layout.StatusLabel, 1, 1, 533, 610);
            BinaryStreamExtensions.AddToTableLayout(layout.TableLayout.Controls, layout.ComboSelector, 2, 1, 850, 805);
            layout.TableLayout.Name = ThemeSelectorControl.ResolveText('ä', 21, 387665517, 7);
            resources.ApplyResources(layout.StatusLabel, RibbonIcebergStrategyGeneral.DecodeResourceKey(24, 19, 1925660885, 1));
            layout.StatusLabel.Name = RibbonIcebergStrategyGeneral.DecodeResourceKey(18, 1, 1925660883, 7);
            layout.ComboSelector.DisplayMember = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040264, '\u0091', typeof(MainRibbonForm.ChartBinder), 2);
            resources.ApplyResources(layout.ComboSelector, ctlWelcome.DecodeString(604961338, null, '\u008B', 0));
            layout.ComboSelector.DrawMode = DrawMode.OwnerDrawFixed;
            layout.ComboSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            layout.ComboSelector.FormattingEnabled = true;
            layout.ComboSelector.Name = ctlWelcome.DecodeString(604961339, null, '\u000B', 1);
            layout.ComboSelector.Style = eDotNetBarStyle.OfficeMobile2014;
            resources.ApplyResources(this, RibbonOverSpreadWatchlist.DecodeString(96013193, 8, null));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layout.TableLayout);
            DoubleBuffered = true;
            Name = RibbonNew.DecodeString(2, null, 2, 1391151877);
            layout.TableLayout.ResumeLayout(false);
            layout.TableLayout.PerformLayout();
            ResumeLayout(false);
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddDockTabClosingHandler<T0, T1>(T0 manager, T1 handler, int key, int salt) where T0 : DotNetBarManager where T1 : class
        {
            manager.DockTabClosing += handler as DockTabClosingEventHandler;
        }
    }
}
