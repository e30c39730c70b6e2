/*
 * Click handlers for the welcome panel's buttons, plus its disposal logic. Each handler follows
 * the same order: it calls RibbonOverSpreadView.SetEnabled with false for its own button, makes
 * the InvalidateControl and UpdateControl calls on this control, and then does its one action. The
 * action is opening a link, starting a process, or asking Controller to open a panel. A finally
 * block sets the button's Enabled back to true, so the button is usable again whether the action
 * returns or throws. The buttons come from the shared brokerButtons group or from separate fields.
 */
namespace App.Ribbon
{
    using brameDor.Forms;
    using brameDor.Forms.Subviews;
    using brameDor.Resources.Forms.Ribbon;
    using System;
    using System.Windows.Forms;

    internal sealed partial class WelcomeControl : UserControl
    {
        /// <summary>
        /// Support handler. The link target depends on the interface language: English goes through
        /// RibbonChart.OpenLink, and every other language goes straight to Process.Start with a
        /// different looked-up string.
        /// </summary>
        private void OnSupportClick2(object sender, EventArgs e)
        {
            // This call runs before the try block, so an exception here skips the finally block
            // and leaves the button's Enabled state as this call left it.
            RibbonOverSpreadView.SetEnabled(this.brokerButtons.SupportButton, false, '\u0381', 'Η');
            StrategyChartPanel.InvalidateControl(this, 0x3cd, '\u0383');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 355, 'Ľ');
            try
            {
                // A switch on a bool picks between two branches. The true case handles English
                // only; default covers every other language value.
                switch (RibbonIcebergVolatilityFinder.GetLanguage('ϻ', 'Ε') == calneVo.LanguageSettings.Language.English)
                {
                    case true:
                        RibbonChart.OpenLink(RibbonChartImages.GetText(7, 'Þ', 306868205), '͚', 847);
                        break;

                    default:
                        // Process.Start hands the string to the operating system shell. If it
                        // fails, the exception propagates to the caller after the finally block
                        // runs.
                        System.Diagnostics.Process.Start(SoundSettingsPanel.DecodeString(4, 683073807, 0L, '!'));
                        break;
                }
            }
            finally
            {
                // Copying brokerButtons into a local is only a read of the field. The re-enable
                // still acts on the SupportButton inside that group.
                RibbonBroker.BrokerButtons buttons;
                buttons = this.brokerButtons;
                buttons.SupportButton.Enabled = true;
            }
        }

        /// <summary>
        /// Strategy link handler, with no language branch: it always passes one looked-up string to
        /// RibbonChart.OpenLink.
        /// </summary>
        private void OnStrategyLinkClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.brokerButtons.StrategyLinkButton, false, 'Ò', 'Ä');
            StrategyChartPanel.InvalidateControl(this, 150, 'Ø');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 890, '̤');
            try
            {
                RibbonChart.OpenLink(RibbonIcebergStrategyVolatilityCone.GetText(4, 655006108, null, null), 'ƹ', 428);
            }
            finally
            {
                RibbonBroker.BrokerButtons buttons;
                buttons = this.brokerButtons;
                buttons.StrategyLinkButton.Enabled = true;
            }
        }

        /// <summary>
        /// Help handler, with the same fixed-link pattern as the strategy link handler, but acting
        /// on HelpButton.
        /// </summary>
        private void OnHelpMenuClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.brokerButtons.HelpButton, false, '²', '¤');
            StrategyChartPanel.InvalidateControl(this, 0xa3, 'í');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 805, 'ͻ');
            try
            {
                RibbonChart.OpenLink(FrmNotifyFeatureTriggerLevels.GetText(2, null, 352863667, null), '˃', 726);
            }
            finally
            {
                RibbonBroker.BrokerButtons buttons;
                buttons = this.brokerButtons;
                buttons.HelpButton.Enabled = true;
            }
        }

        /// <summary>
        /// Forum handler. It uses the standalone forumButton field rather than the brokerButtons
        /// group, and it opens its target with Process.Start instead of OpenLink.
        /// </summary>
        private void OnForumClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.forumButton, false, 'À', 'Ö');
            StrategyChartPanel.InvalidateControl(this, 0x346, '̈');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 574, 'ɠ');
            try
            {
                // The string comes from WatchlistSettingsPanel.GetCachedString, keyed by the
                // arguments given here, including a Type.
                System.Diagnostics.Process.Start(WatchlistSettingsPanel.GetCachedString(0, null, typeof(StrategyChartPanel), 1626913974));
            }
            finally
            {
                this.forumButton.Enabled = true;
            }
        }

        /// <summary>
        /// The tutorial action is tied to tradeButtonA, so that field is both the button passed to
        /// SetEnabled and the one re-enabled in finally.
        /// </summary>
        private void OnTutorialClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.tradeButtonA, false, 'Ʃ', 'ƿ');
            StrategyChartPanel.InvalidateControl(this, 353, 'į');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 913, 'Ϗ');
            try
            {
                System.Diagnostics.Process.Start(RibbonOpen.GetText(5, 1269778484, null));
            }
            finally
            {
                this.tradeButtonA.Enabled = true;
            }
        }

        /// <summary>
        /// Settings handler. It opens no link; instead it asks Controller to open the portfolio
        /// tab.
        /// </summary>
        private void OnSettingsClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.brokerButtons.SettingsButton, false, '\u038B', 'Ν');
            StrategyChartPanel.InvalidateControl(this, 0x36e, '̠');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 0x3a, 'd');
            try
            {
                // If Controller is null the click does nothing beyond the enable calls, and the
                // button is still re-enabled.
                if (this.Controller != null)
                {
                    this.Controller.OpenPortfolioTab();
                }
            }
            finally
            {
                RibbonBroker.BrokerButtons buttons;
                buttons = this.brokerButtons;
                buttons.SettingsButton.Enabled = true;
            }
        }

        /// <summary>
        /// Feedback handler, with the same English versus other-language split as the support
        /// handler but its own lookup arguments. It re-enables the standalone feedbackButton.
        /// </summary>
        private void OnFeedbackClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.feedbackButton, false, 'ș', 'ȏ');
            StrategyChartPanel.InvalidateControl(this, 616, 'Ȧ');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 0x1c9, 'Ɨ');
            try
            {
                // True means the language is English, which routes through OpenLink; any other
                // language falls to Process.Start.
                switch (RibbonIcebergVolatilityFinder.GetLanguage('ϓ', 'ν') == calneVo.LanguageSettings.Language.English)
                {
                    case true:
                        RibbonChart.OpenLink(RibbonChartImages.GetText(3, 'È', 306868144), 'Ƴ', 0x1a6);
                        break;

                    default:
                        System.Diagnostics.Process.Start(SoundSettingsPanel.DecodeString(3, 683073755, 3L, '#'));
                        break;
                }
            }
            finally
            {
                this.feedbackButton.Enabled = true;
            }
        }

        /// <summary>
        /// Release notes handler. It opens a single cached string through OpenLink, keyed with the
        /// RibbonHandlerContext type.
        /// </summary>
        private void OnReleaseNotesClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.brokerButtons.ReleaseNotesButton, false, 'Ǫ', 'Ǽ');
            StrategyChartPanel.InvalidateControl(this, 0x277, 'ȹ');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 0x143, 'ĝ');
            try
            {
                RibbonChart.OpenLink(WatchlistSettingsPanel.GetCachedString(3, null, typeof(MainRibbonForm.RibbonHandlerContext), 1626913912), '¦', 0xb3);
            }
            finally
            {
                RibbonBroker.BrokerButtons buttons;
                buttons = this.brokerButtons;
                buttons.ReleaseNotesButton.Enabled = true;
            }
        }

        /// <summary>
        /// License handler. Like the settings handler, it delegates to Controller, this time
        /// calling OpenDpdPanel.
        /// </summary>
        private void OnLicenseClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.brokerButtons.LicenseButton, false, '±', '§');
            StrategyChartPanel.InvalidateControl(this, 156, 'Ò');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 952, 'Ϧ');
            try
            {
                // A missing Controller turns the click into a no-op, while the finally block still
                // re-enables LicenseButton.
                if (this.Controller != null)
                {
                    this.Controller.OpenDpdPanel();
                }
            }
            finally
            {
                RibbonBroker.BrokerButtons buttons;
                buttons = this.brokerButtons;
                buttons.LicenseButton.Enabled = true;
            }
        }

        /// <summary>
        /// Welcome handler. It splits on language like the support and feedback handlers, taking
        /// its English string from CtlSettingsSpeech and its other-language string from
        /// RibbonIcebergStrategyWhatIf.
        /// </summary>
        private void OnWelcomeClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.brokerButtons.WelcomeButton, false, 'Ψ', 'ξ');
            StrategyChartPanel.InvalidateControl(this, 0x174, 'ĺ');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 0x127, 'Ź');
            try
            {
                // Only the English result uses OpenLink; every other language uses Process.Start.
                switch (RibbonIcebergVolatilityFinder.GetLanguage('̚', 'ʹ') == calneVo.LanguageSettings.Language.English)
                {
                    case true:
                        RibbonChart.OpenLink(CtlSettingsSpeech.GetText(775826983, 0L, 4), 'Ǔ', 0x1c6);
                        break;

                    default:
                        System.Diagnostics.Process.Start(RibbonIcebergStrategyWhatIf.GetText(1, 4L, 1538806818, 10));
                        break;
                }
            }
            finally
            {
                RibbonBroker.BrokerButtons buttons;
                buttons = this.brokerButtons;
                buttons.WelcomeButton.Enabled = true;
            }
        }

        /// <summary>
        /// About handler. It starts a process from a RibbonChart lookup and re-enables the
        /// standalone aboutButton.
        /// </summary>
        private void OnAboutClick(object sender, EventArgs e)
        {
            RibbonOverSpreadView.SetEnabled(this.aboutButton, false, 'ʄ', 'ʒ');
            StrategyChartPanel.InvalidateControl(this, 0x3c4, 'Ί');
            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 390, 'ǘ');
            try
            {
                System.Diagnostics.Process.Start(RibbonChart.GetText(8, 2076730120, null));
            }
            finally
            {
                this.aboutButton.Enabled = true;
            }
        }

        /// <summary>
        /// Standard dispose pattern. Managed resources are released only when called with disposing
        /// true, not from a finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The components container can be null if nothing was added to it, hence the check
                // before disposing it.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // The base call runs on both paths, so the UserControl's own handle and resources are
            // released even when disposing is false.
            base.Dispose(disposing);
        }
    }
}
