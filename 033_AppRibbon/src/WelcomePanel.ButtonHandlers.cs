/*
 * Click handlers for the welcome panel's buttons, labels and menu items, all built on one wrapper.
 * Every handler disables the control that raised the click, passes this panel to
 * frmConnectDataFeed.InvalidateControl and MainWindowWorkspace.HideControl, and then runs its
 * action inside try. The finally block re-enables that control even when the action throws. Some
 * actions launch a target decoded from constant arguments, in several handlers choosing between
 * frmStrategySettings.StartProcess and Process.Start by the current language. The rest forward to
 * the owner field through a null-conditional call. The tutorial handler runs this wrapper only
 * after a permission check.
 */
namespace App.Ribbon
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using brameDor;
    using brameDor.Resources.Forms;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls;
    using brameDor.Resources.UserControls.Sidebar;
    using calneVo;

    /// <summary>Represents the HOME USER CONTROL for the brameDor app.</summary>
    internal sealed partial class WelcomePanel : UserControl
    {
        /// <summary>
        /// settingsItemLabel is restored in finally whichever launch path runs or fails, but any
        /// exception from the launch still propagates out of the handler.
        /// </summary>
        private void OnSettingsMenuItemClick(object p, EventArgs @as)
        {
            WelcomeButtonSet.settingsItemLabel.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u0198', '\u0195');
            // Both helper calls run before the try block is entered, so the finally that
            // re-enables the label covers only the launch below, not these two calls.
            MainWindowWorkspace.HideControl(this, 275, '\u015B');
            try
            {
                // Only Italiano takes the StartProcess branch; every other language value falls
                // through to Process.Start in the else branch.
                if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(659, '\u028F') == calneVo.LanguageSettings.Language.Italiano)
                {
                    // The target string is decoded just before use and handed to
                    // frmStrategySettings.StartProcess together with two further constants.
                    frmStrategySettings.StartProcess(DataFeedGridForm.DecryptString(25, 470646109, 2, ')'), 166, '\u00A7');
                }
                else
                {
                    // Process.Start with one string starts the process or resource it names and
                    // throws if that fails; the finally below still runs before the exception
                    // leaves the handler.
                    Process.Start(ThemeSelectorControl.ResolveText('B', 29, 387665820, 3));
                }
            }
            finally
            {
                ((Control)WelcomeButtonSet.settingsItemLabel).Enabled = true;
            }
        }

        /// <summary>
        /// There is no language check here, so the same decoded target goes through
        /// frmStrategySettings.StartProcess for every language.
        /// </summary>
        private void OnPreviewButtonClick(object p, EventArgs @as)
        {
            WelcomeButtonSet.previewLabel.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u0350', '\u035D');
            MainWindowWorkspace.HideControl(this, 783, '\u0347');
            try
            {
                frmStrategySettings.StartProcess(frmUIPreview.DecodeString(5, 5, 6, 1081817220), 297, '\u0128');
            }
            finally
            {
                ((Control)WelcomeButtonSet.previewLabel).Enabled = true;
            }
        }

        /// <summary>
        /// This handler has the same single-path shape as OnPreviewButtonClick; only the toggled
        /// label, the constants and the decoded target differ.
        /// </summary>
        private void OnOpenSettingsButtonClick(object p, EventArgs @as)
        {
            WelcomeButtonSet.settingsLabel.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u034C', '\u0341');
            MainWindowWorkspace.HideControl(this, 32, 'h');
            try
            {
                frmStrategySettings.StartProcess(RibbonOverSpreadWatchlist.DecodeString(96012919, 8, null), 805, '\u0324');
            }
            finally
            {
                ((Control)WelcomeButtonSet.settingsLabel).Enabled = true;
            }
        }

        /// <summary>
        /// This handler toggles the panel's own helpButton field rather than a WelcomeButtonSet
        /// member, and it launches only through Process.Start, with no language branch.
        /// </summary>
        private void OnHelpButtonClick(object p, EventArgs @as)
        {
            helpButton.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u0335', '\u0338');
            MainWindowWorkspace.HideControl(this, 357, '\u012D');
            try
            {
                Process.Start(ctlWelcome.DecodeString(604961762, null, '\u00DE', 1));
            }
            finally
            {
                ((Control)helpButton).Enabled = true;
            }
        }

        /// <summary>
        /// dataFeedLabel follows the same language split as the settings handler, but the Italiano
        /// path decodes through RibbonIcebergStrategyGeneral.DecodeResourceKey instead.
        /// </summary>
        private void OnDataFeedButtonClick(object p, EventArgs @as)
        {
            WelcomeButtonSet.dataFeedLabel.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u0287', '\u028A');
            MainWindowWorkspace.HideControl(this, 482, '\u01AA');
            try
            {
                if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(134, '\u009A') == calneVo.LanguageSettings.Language.Italiano)
                {
                    frmStrategySettings.StartProcess(RibbonIcebergStrategyGeneral.DecodeResourceKey(2, 28, 1925661324, 5), 105, 'h');
                }
                else
                {
                    Process.Start(DataFeedGridForm.DecryptString(2, 470646162, 6, '\u00A0'));
                }
            }
            finally
            {
                ((Control)WelcomeButtonSet.dataFeedLabel).Enabled = true;
            }
        }

        /// <summary>
        /// The trade label uses the language split too: Italiano uses RibbonNew's decoder with
        /// StartProcess, and other languages use frmUIPreview's decoder with Process.Start.
        /// </summary>
        private void OnTradeButtonClick(object p, EventArgs @as)
        {
            WelcomeButtonSet.tradeLabel.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u016C', '\u0161');
            MainWindowWorkspace.HideControl(this, 393, '\u01C1');
            try
            {
                if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(420, '\u01B8') == calneVo.LanguageSettings.Language.Italiano)
                {
                    frmStrategySettings.StartProcess(RibbonNew.DecodeString(10, null, 4, 1391151545), 393, '\u0188');
                }
                else
                {
                    Process.Start(frmUIPreview.DecodeString(14, 6, 6, 1081817295));
                }
            }
            finally
            {
                ((Control)WelcomeButtonSet.tradeLabel).Enabled = true;
            }
        }

        /// <summary>
        /// supportLabel launches through StartProcess for every language, using the same
        /// ThemeSelectorControl.ResolveText decoder as the non-Italiano settings path but different
        /// arguments.
        /// </summary>
        private void OnSupportButtonClick2(object p, EventArgs @as)
        {
            WelcomeButtonSet.supportLabel.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u0252', '\u025F');
            MainWindowWorkspace.HideControl(this, 539, '\u0253');
            try
            {
                frmStrategySettings.StartProcess(ThemeSelectorControl.ResolveText('\u00FE', 14, 387664969, 7), 410, '\u019B');
            }
            finally
            {
                ((Control)WelcomeButtonSet.supportLabel).Enabled = true;
            }
        }

        /// <summary>
        /// owner?. makes the call do nothing when owner is null; chartButton is still disabled and
        /// re-enabled around it either way.
        /// </summary>
        private void OnWelcomeOpenClick(object p, EventArgs @as)
        {
            chartButton.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u00C2', '\u00CF');
            MainWindowWorkspace.HideControl(this, 318, '\u0176');
            try
            {
                owner?.ShowSelectedResult();
            }
            finally
            {
                chartButton.Enabled = true;
            }
        }

        /// <summary>
        /// This handler forwards its own sender and event args unchanged to owner.OnEmailClick, so
        /// that method receives the control that was actually clicked.
        /// </summary>
        private void OnWelcomeNewClick(object p, EventArgs @as)
        {
            reportButton.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u03A8', '\u03A5');
            MainWindowWorkspace.HideControl(this, 203, '\u0083');
            try
            {
                owner?.OnEmailClick(p, @as);
            }
            finally
            {
                reportButton.Enabled = true;
            }
        }

        /// <summary>
        /// OnHelpMenuItemClick and OnTradeMenuItemClick both call owner.ReloadWatchlist. They
        /// differ only in the argument, 0x01 here and 0x02 there, and in which menu item they
        /// toggle.
        /// </summary>
        private void OnHelpMenuItemClick(object p, EventArgs @as)
        {
            contextMenuItem.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u0357', '\u035A');
            MainWindowWorkspace.HideControl(this, 710, '\u028E');
            try
            {
                owner?.ReloadWatchlist(0x01);
            }
            finally
            {
                contextMenuItem.Enabled = true;
            }
        }

        private void OnTradeMenuItemClick(object p, EventArgs @as)
        {
            WelcomeButtonSet.speakMenuItem.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, 'g', 'j');
            MainWindowWorkspace.HideControl(this, 793, '\u0351');
            try
            {
                owner?.ReloadWatchlist(0x02);
            }
            finally
            {
                WelcomeButtonSet.speakMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// refreshButton stays disabled only while CreateStrategyView runs on this thread; if owner
        /// is null it is re-enabled at once.
        /// </summary>
        private void OnRefreshButtonClick(object p, EventArgs @as)
        {
            WelcomeButtonSet.refreshButton.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u01CC', '\u01C1');
            MainWindowWorkspace.HideControl(this, 211, '\u009B');
            try
            {
                owner?.CreateStrategyView(true);
            }
            finally
            {
                WelcomeButtonSet.refreshButton.Enabled = true;
            }
        }

        private void OnWelcomeTutorialClick(object p, EventArgs @as)
        {
            // When HasUserPermission returns false the handler does nothing: docsButton2 is not
            // disabled, both helper calls are skipped and ShowTutorial is not reached.
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.Data, 484, '\u01C8'))
            {
                docsButton2.Enabled = false;
                frmConnectDataFeed.InvalidateControl(this, '\u0399', '\u0394');
                MainWindowWorkspace.HideControl(this, 166, '\u00EE');
                try
                {
                    owner?.ShowTutorial();
                }
                finally
                {
                    docsButton2.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The Italiano path decodes through RibbonIcebergStrategyHedgingSettings and passes a type
        /// among the decoder's arguments; other languages decode through SplashForm and launch with
        /// Process.Start.
        /// </summary>
        private void OnAboutButtonClick(object p, EventArgs @as)
        {
            WelcomeButtonSet.aboutLabel.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u03A5', '\u03A8');
            MainWindowWorkspace.HideControl(this, 182, '\u00FE');
            try
            {
                if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(244, '\u00E8') == calneVo.LanguageSettings.Language.Italiano)
                {
                    frmStrategySettings.StartProcess(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040354, '\u009D', typeof(MainRibbonForm.AlertPanel4), 0), 908, '\u038D');
                }
                else
                {
                    Process.Start(
                        SplashForm.DecodeString(
                            7L,
                            '1',
                            0,
                            727892709));
                }
            }
            finally
            {
                ((Control)WelcomeButtonSet.aboutLabel).Enabled = true;
            }
        }

        /// <summary>
        /// This handler uses the same DecodeResourceKey decoder as the Italiano branch of
        /// OnDataFeedButtonClick, with different arguments, and launches through StartProcess for
        /// every language.
        /// </summary>
        private void OnStrategyListButtonClick(object p, EventArgs @as)
        {
            WelcomeButtonSet.strategyListLabel.Enabled = false;
            frmConnectDataFeed.InvalidateControl(this, '\u0289', '\u0284');
            MainWindowWorkspace.HideControl(this, 697, '\u02F1');
            try
            {
                frmStrategySettings.StartProcess(RibbonIcebergStrategyGeneral.DecodeResourceKey(5, 31, 1925661279, 6), 232, '\u00E9');
            }
            finally
            {
                ((Control)WelcomeButtonSet.strategyListLabel).Enabled = true;
            }
        }
    }
}
